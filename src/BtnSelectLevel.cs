/*
 * Makes the currently browsed level the chosen one: it saves its id, switches to it, marks the
 * data for saving and starts a background sync.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BtnSelectLevel : MonoBehaviour
{
    public static bool needToSave;
    void OnClick()
    {
        ObscuredPrefs.SetInt("IdLevel", LevelNavigation.idCurrentLevel);
        LevelNavigation.obj.ChangeLevel(LevelNavigation.idCurrentLevel);

        needToSave = true;
        GetCurrentData.GetCurrentDataNow();
        NotifyOutDate.SetOutDate(true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
    }
}
