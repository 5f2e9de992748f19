/*
 * On click, hides the level screen's day/night toggle and its navigation, select, info, back and
 * close buttons, then shows the level info view.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Activate buttons for interface and show the information about the chosen level
/// </summary>
public class ShowMenuInfo : MonoBehaviour
{
    public GameObject btnPrevGO;
    public GameObject btnNextGO;
    public GameObject btnSelectGO;
    public GameObject btnInfoGO;
    public GameObject btnBackGO;
    public GameObject btnCloseGO;
    public GameObject menuForView;
    public GameObject toggleDayNight;

    /// <summary>
    /// Hiding everything first leaves only the info view visible while it is open.
    /// </summary>
    void OnClick()
    {
        toggleDayNight.SetActive(false);
        btnPrevGO.SetActive(false);
        btnNextGO.SetActive(false);
        btnSelectGO.SetActive(false);
        btnInfoGO.SetActive(false);
        btnBackGO.SetActive(false);
        btnCloseGO.SetActive(false);
        menuForView.SetActive(true);
    }
}
