using UnityEngine;

/// <summary>
/// Limits of the garage's wheel sliders: ride height offsets and camber angle.
/// </summary>
public class ConfigurationPlayer : MonoBehaviour
{
    public static ConfigurationPlayer obj;

    public float minHeightWheels;   // offset at the slider's end (1)
    public float maxHeightWheels;   // offset at the slider's start (0)
    public float maxCamberAngle;    // degrees at the slider's end

    void Awake()
    {
        obj = this;
    }
}
