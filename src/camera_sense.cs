using UnityEngine;
using UnityEngine.UI;

public class camerasense : MonoBehaviour
{
    public Slider sensitivitySlider; // Assign the Slider in the Inspector
    public CameraFollow cameraFollow; // Assign your CameraFollow script in the Inspector

    void Start()
    {
        // Ensure the slider is initialized with the correct range and value
        if (sensitivitySlider != null)
        {
            // These override Inspector settings, so sensitivity is always a whole number from 1 to
            // 25.
            sensitivitySlider.minValue = 1f;
            sensitivitySlider.maxValue = 25f;
            sensitivitySlider.wholeNumbers = true;
            // Set before subscribing, so this write does not flow back; a sensitivity outside 1 to
            // 25 shows clamped on the slider.
            sensitivitySlider.value = cameraFollow != null ? cameraFollow.sensitivity : 1f;

            // Add listener to handle slider value changes
            sensitivitySlider.onValueChanged.AddListener(OnSensitivityChanged);
        }
    }

    void OnSensitivityChanged(float value)
    {
        if (cameraFollow != null)
        {
            cameraFollow.sensitivity = value;
        }
    }

    void Update()
    {
    }
}
