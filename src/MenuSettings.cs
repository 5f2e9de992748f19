using UnityEngine;

/// <summary>
/// Finds out once, in the menu, whether the device can record video; the game reads it everywhere.
/// </summary>
public class MenuSettings : MonoBehaviour
{
    public static bool isRecordingSuport;

    void Awake()
    {
        isRecordingSuport = Everyplay.IsRecordingSupported();
    }
}
