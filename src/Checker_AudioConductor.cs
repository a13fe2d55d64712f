/*
 * Makes sure the persistent "Mozart" conductor exists when a scene starts and plays this scene's
 * track. It either creates the conductor from the prefab or fades over from the current track.
 */
using UnityEngine;

public class Checker_AudioConductor : MonoBehaviour
{
    private AudioConductor Mozart;
    private GameObject MozartGO;
    public GameObject AudioConductorPrefab;
    public int TrackToPlay;

    // Use this for initialization
    void Start()
    {
        MozartGO = GameObject.Find("Mozart");
        if (MozartGO == null)
        {
            GameObject newMozart = Instantiate(AudioConductorPrefab, this.gameObject.transform.position, Quaternion.identity);
            // Instantiate runs the new conductor's Awake first, so its sources already exist here.
            newMozart.GetComponent<AudioConductor>().PlayMusic(TrackToPlay);
            return;
        }
        else
        {
            Mozart = MozartGO.GetComponent<AudioConductor>();
            // If the wanted track is already playing, nothing changes and the music carries on
            // across scenes.
            if (Mozart.CurrentlyPlaying() != TrackToPlay)
            {
                if(Mozart.CurrentlyPlaying() != -1)
                    Mozart.FadeOutMusic(Mozart.CurrentlyPlaying());

                Mozart.PlayMusic(TrackToPlay);
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
