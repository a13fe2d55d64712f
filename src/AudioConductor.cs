/*
 * Keeps one persistent music player with a looping AudioSource per clip, plus a metronome. Awake
 * builds the sources and starts the metronome. It then keeps the existing object named "Mozart"
 * across scene loads and destroys later copies. Other scripts find the player by that name and
 * fade tracks in and out by clip index. The metronome raises a flag for one frame every four
 * real-time seconds, and FourBeatCheck reports that flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioConductor : MonoBehaviour
{
    private enum state
    {
        Playing,
        Stopped
    }

    public GameObject metronomeCount;
    public AudioClip click;
    public bool metronomeclick;
    public AudioClip[] AudioClip;
    private Dictionary<int, AudioSource> MusicSource = new Dictionary<int, AudioSource>();

    private float beatCounter;
    bool CounterStarted = false;
    private float startTime;
    private bool timer = false;

    private AudioSource audioSrc;

    public int CurrentTier = 1;

    private state currState = state.Playing;


    public bool FourBeatCheck()
    {
        if (timer == true)
            return true;

        return false;
    }

    public void StopMetronome()
    {
        currState = state.Stopped;
    }

    public void ResetMetronome()
    {
        // Only resets the flag; once the loop in StartMetronome has ended, it must be started
        // again as a new coroutine.
        currState = state.Playing;
    }

    public IEnumerator StartMetronome()
    {
        while (currState == state.Playing)
        {
            // Real-time wait, so a changed Time.timeScale does not stretch the four-second beat.
            yield return new WaitForSecondsRealtime(4);
            timer = true;
            if (metronomeclick)
                gameObject.GetComponent<AudioSource>().PlayOneShot(click, 0.7F);
            // The flag stays true for a single frame, so FourBeatCheck must be polled every frame
            // to catch it.
            yield return null;
            timer = false;
        }

    }

    public int CurrentlyPlaying()
    {
        // Checks the first three sources and returns the lowest playing index, or -1 when none is
        // playing.
        for ( int i = 0; i < 3; i++)
        {
            if (MusicSource[i].isPlaying)
                return i;
        }

        return -1;
    }

    public void PlayMusic(int music)
    {
        StartCoroutine(AudioFadeIn.FadeIn(MusicSource[music], 0.2f));
    }

    public void FadeOutMusic(int music)
    {
        StartCoroutine(AudioFadeOut.FadeOut(MusicSource[music], 0.2f));
    }

    public void FadeInMusic(int music)
    {
        StartCoroutine(AudioFadeIn.FadeIn(MusicSource[music], 0.2f));
    }

    private void PopulateSources()
    {
        for(int i = 0; i < AudioClip.Length; i++)
        {
            MusicSource.Add(i, AddAudio(AudioClip[i], true, true, 0.25f));
        }
    }

    public AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake,float vol)
    {
        AudioSource newAudio = gameObject.AddComponent<AudioSource>();
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }

    void Awake()
    {
        PopulateSources();
        metronomeCount = GameObject.Find("Mozart");
        StartCoroutine(StartMetronome());
        if (metronomeCount == null)
        {
            metronomeCount = gameObject;
            metronomeCount.name = "Mozart";
            DontDestroyOnLoad(metronomeCount);
        }
        else
        {
            if (gameObject.name != "Mozart")
                Destroy(this.gameObject);
        }
    }

    void Update()
    {
    }
}
