/*
 * Each frame, until it has switched once, picks the track for the upcoming level from
 * LevelTrackList using the title object's nextLevel, then fades over to it.
 */
using UnityEngine;

public class Intermission_AudioConductor : MonoBehaviour
{
    private titleChanger titleRef;
    public int[] LevelTrackList;
    private AudioConductor Mozart;
    private bool done = false;

    // Use this for initialization
    void Start()
    {
        Mozart = GameObject.Find("Mozart").GetComponent<AudioConductor>();
        titleRef = GameObject.Find("title").GetComponent<titleChanger>();

    }

    // Update is called once per frame
    void Update()
    {
        if (!done)
        {
            if (Mozart.CurrentlyPlaying() != LevelTrackList[titleRef.nextLevel])
            {
                if (Mozart.CurrentlyPlaying() != -1)
                    Mozart.FadeOutMusic(Mozart.CurrentlyPlaying());

                Mozart.PlayMusic(LevelTrackList[titleRef.nextLevel]);

                // Set only after a switch; while the right track is already playing, the check
                // repeats every frame.
                done = true;
            }
        }
    }
}
