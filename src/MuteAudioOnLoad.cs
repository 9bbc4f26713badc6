/*
 * Mutes one audio source as soon as the scene starts, then unmutes it four seconds later.
 */
using UnityEngine;

public class MuteAudioOnLoad : MonoBehaviour
{
    [Header("Audio Source")]
    public AudioSource audioSourceToMute;

    private float muteDuration = 4f; // Duration to mute audio (4 seconds)

    void Start()
    {
        if (audioSourceToMute != null)
        {
            audioSourceToMute.mute = true;
        }

        if (audioSourceToMute != null)
        {
            // Invoke counts scaled game time, so a pause (time scale 0) lengthens the mute.
            Invoke("UnmuteAudio", muteDuration);
        }
    }

    void UnmuteAudio()
    {
        if (audioSourceToMute != null)
        {
            audioSourceToMute.mute = false;
        }
    }
}
