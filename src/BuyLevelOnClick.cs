/*
 * Buys and selects the browsed level in one click. It subtracts the level's needScoreLevel from
 * total distance slot 0 (for example 1500 - 1000 leaves 500), saves the level as open and current,
 * switches to it, then marks the data for saving and starts a background sync.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyLevelOnClick : MonoBehaviour
{

    float distanceLevel;
    int idCurrentLevel;
    int costElement;
    public static bool needToSave;

    void OnClick()
    {
        idCurrentLevel = LevelNavigation.idCurrentLevel;
        // The index into SetLevelInfo.obj.levels comes from this conversion, not from the raw
        // level id.
        int costGPId = ConvertIdToGPId.GPIdToIdForLevel(idCurrentLevel);
        distanceLevel = DistanceLevel.GetTotalDistance(0);
        costElement = SetLevelInfo.obj.levels[costGPId].needScoreLevel;
        float result = distanceLevel - costElement;
        DistanceLevel.SetTotalDistance(0, result);
        ShowingScores.update = true;
        ObscuredPrefs.SetBool("IsOpenLevel" + idCurrentLevel, true);
        ObscuredPrefs.SetInt("IdLevel", LevelNavigation.idCurrentLevel);
        needToSave = true;
        GetCurrentData.GetCurrentDataNow();
        LevelNavigation.obj.ChangeLevel(LevelNavigation.idCurrentLevel);
        NotifyOutDate.SetOutDate(true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
    }

}
