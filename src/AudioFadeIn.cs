/*
 * Fades a source in from silence; the caller must run it as a coroutine. Each frame adds 0.01 ×
 * deltaTime / FadeTime until the volume reaches 0.25, so a FadeTime of 0.2 gives 0.05 per second,
 * about five seconds.
 */
using UnityEngine;
using System.Collections;
public static class AudioFadeIn
{
    public static IEnumerator FadeIn(AudioSource audioSource, float FadeTime)
    {
        float startVolume = 0.01f;

        audioSource.volume = 0f;
        audioSource.Play();

        while (audioSource.volume < 0.25f)
        {
            audioSource.volume += startVolume * Time.deltaTime / FadeTime;

            yield return null;
        }
    }

}
