using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Holds the sound effects volume saved by the SFX slider, for the effects to play at.
/// </summary>
public class SetSFXVolume : MonoBehaviour
{
    public static SetSFXVolume obj;
    public static float ratioSound;

    void Awake()
    {
        obj = this;
    }

    public void SetNewVolume()
    {
        ratioSound = ObscuredPrefs.GetFloat("SFXVolume");
    }
}
