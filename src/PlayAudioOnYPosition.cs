/*
 * Plays an audio source while this object stays above a height and stops it once the object drops
 * to that height or below.
 */
using UnityEngine;

public class PlayAudioOnYPosition : MonoBehaviour
{
    public AudioSource audioSource;
    public float threshold = -10f;

    private void Update()
    {
        if (transform.position.y > threshold)
        {
            // The isPlaying check keeps the clip from restarting every frame.
            if (!audioSource.isPlaying)
            {
                audioSource.Play();
            }
        }
        else
        {
            audioSource.Stop();
        }
    }
}
