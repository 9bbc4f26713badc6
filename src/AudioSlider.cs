/*
 * Keeps an audio source's volume in step with a UI slider: the slider starts at the source's
 * current volume, and each later slider change is written back to the source.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioSlider : MonoBehaviour
{
    public Slider volumeSlider;
    public AudioSource audioSource;

    void Start()
    {
        if (volumeSlider != null && audioSource != null)
        {
            // The slider is synced before the listener is attached, so this first assignment does
            // not call SetVolume.
            volumeSlider.value = audioSource.volume;
            volumeSlider.onValueChanged.AddListener(SetVolume);
        }
    }

    public void SetVolume(float value)
    {
        if (audioSource != null)
        {
            audioSource.volume = value;
        }
    }
}
