using UnityEngine;

/// <summary>
/// Call Method to change texture on toggle change
/// </summary>
public class ShowTextureCurrentLevel : MonoBehaviour
{
    public UIToggle toggle;



    void Awake()
    {
        // Redraws the current level whenever the day or night toggle changes.
        EventDelegate.Add(toggle.onChange, OnValueChangeToggle);
    }

    public void OnValueChangeToggle()
    {
        LevelNavigation.obj.ChangeLevel(LevelNavigation.idCurrentLevel);
    }
}
