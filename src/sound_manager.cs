using UnityEngine;
using UnityEngine.UI;

public class soundslider : MonoBehaviour
{
    [SerializeField] private AudioSource audioSource; // Assign in Inspector
    [SerializeField] private Slider volumeSlider;   // Assign in Inspector

    /// <summary>
    /// The slider is set before subscribing, so this first sync does not call SetVolume.
    /// </summary>
    void Start()
    {
        // If either reference is missing, the slider stays unconnected.
        if (volumeSlider != null && audioSource != null)
        {
            // Initialize the slider value to the AudioSource's current volume
            volumeSlider.value = audioSource.volume;

            // Add a listener to handle changes in the slider
            volumeSlider.onValueChanged.AddListener(SetVolume);
        }
    }

    private void SetVolume(float value)
    {
        if (audioSource != null)
        {
            // Adjust the AudioSource's volume based on the slider value
            audioSource.volume = value;
        }
    }
}
