using UnityEngine;
using UnityEngine.UI;

public class AudioSlider : MonoBehaviour
{
    public Slider volumeSlider;  // Assign this in the Inspector
    public AudioSource audioSource; // Assign AudioSource in the Inspector

    /// <summary>
    /// Seeding the slider before subscribing keeps this first assignment from calling SetVolume.
    /// </summary>
    void Start()
    {
        // If either reference is missing, no listener is added and the slider never drives the
        // volume.
        if (volumeSlider != null && audioSource != null)
        {
            // Initialize the slider value to the AudioSource's current volume
            volumeSlider.value = audioSource.volume;

            // Add a listener to handle changes in the slider
            volumeSlider.onValueChanged.AddListener(SetVolume);
        }
    }

    public void SetVolume(float value)
    {
        if (audioSource != null)
        {
            // Adjust the AudioSource's volume based on the slider value
            audioSource.volume = value;
        }
    }
}
