using UnityEngine;
using System.Collections;
public static class AudioFadeOut
{
    public static IEnumerator FadeOut(AudioSource audioSource, float FadeTime)
    {
        float startVolume = 0.01f;

        // Mirror of AudioFadeIn: the volume falls by 0.01/FadeTime per second, and the source
        // stops once it reaches zero.
        while (audioSource.volume > 0f)
        {
            audioSource.volume -= startVolume * Time.deltaTime / FadeTime;

            yield return null;
        }
        audioSource.Stop();
    }

}
