/*
 * Shows the player's total score and total distance in two UI Text labels, refreshed on enable or
 * whenever SetNewScore is called.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine;
using UnityEngine.UI;

public class CurrencyUpdater : MonoBehaviour {

    public Text labelPoints;
    public Text labelKilometers;

    public static CurrencyUpdater obj;

    void Awake()
    {
        obj = this;
    }

    void OnEnable()
    {
        SetNewScore(string.Empty);
    }

    public void SetNewScore(string id)
    {
        StartCoroutine(WaitFrame());
    }

    /// <summary>
    /// Waits one frame before reading the totals, then truncates the distance, so 12.7 shows as 12.
    /// </summary>
    public IEnumerator WaitFrame()
    {
        yield return null;

        int points = 0;
        float kilometer = 0;
  
        points = ScoreCar.GetTotalScoreCar(0);
        kilometer = (int)DistanceLevel.GetTotalDistance(0);
        labelKilometers.text = kilometer.ToString();
        labelPoints.text = points.ToString();
    }

}
