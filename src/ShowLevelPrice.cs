/*
 * At start, converts the current level id to a level index and shows that level's needScoreLevel
 * with a localized range label.
 */
using UnityEngine;

public class ShowLevelPrice : MonoBehaviour {

    public UILabel lblLevelPrice;

    void Start() {
        int currentId = LevelNavigation.idCurrentLevel;
        int indexLevel = ConvertIdToGPId.GPIdToIdForLevel(currentId);
        int scoreCost = SetLevelInfo.obj.levels[indexLevel].needScoreLevel;
        // The "0.00" format gives two decimals, e.g. 12 shows as 12.00.
        lblLevelPrice.text = scoreCost.ToString("0.00") + " " + Language.Get("KILOMETER_RANGE");
    }
}
