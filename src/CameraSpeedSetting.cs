using UnityEngine;

/// <summary>
/// Range attributes bound only the Inspector slider; values assigned from code are not clamped.
/// </summary>
public class CameraSpeedConfiguration
{
    [Range(1f, 200f)]
    public float mainSpeed = 20f; // Movement speed

    [Range(1f, 500f)]
    public float shiftAdd = 50f; // Speed when sprinting

    [Range(1f, 1000f)]
    public float maxShift = 200f; // Maximum sprint speed limit

    [Range(0.01f, 1f)]
    public float camSens = 0.1f; // Camera sensitivity
}
