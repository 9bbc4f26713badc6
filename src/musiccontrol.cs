/*
 * Keeps a music source playing at normal pitch, resetting it each frame. The source is set to keep
 * playing even when the audio listener is paused.
 */
using UnityEngine;

public class musiccontrol : MonoBehaviour
{
    public AudioSource musicSource;

    void Start()
    {
        if (musicSource != null)
        {
            musicSource.pitch = 1f;
            // This setting makes the music ignore AudioListener.pause.
            musicSource.ignoreListenerPause = true;
            musicSource.ignoreListenerVolume = false;
        }
    }

    void Update()
    {
        // Keep the music pitch at normal speed
        if (musicSource != null)
        {
            if (musicSource.pitch != 1f)
            {
                musicSource.pitch = 1f;
            }
        }
    }
}
