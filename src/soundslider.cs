using UnityEngine;
using UnityEngine.UI;

public class soundslider : MonoBehaviour
{
    [SerializeField]
    private AudioSource audioSource;

    [SerializeField]
    private Slider volumeSlider;

    void Start()
    {
        // Set the value of the slider to match the AudioSource's volume
        if (volumeSlider != null && audioSource != null)
        {
            // Set before the listener is added, so the initial value isn't written back; SetVolume
            // is wired only here.
            volumeSlider.value = audioSource.volume;
            volumeSlider.onValueChanged.AddListener(SetVolume);
        }
    }

    void SetVolume(float value)
    {
        // Set the AudioSource's volume when the slider's value changes
        if (audioSource != null)
        {
            audioSource.volume = value;
        }
    }
}
