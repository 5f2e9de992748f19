using UnityEngine;

/// <summary>
/// Fills the not-enough-points panel of a tuning part; idElement is set by ActivateMenuNoManuTuning
/// before it is shown, the group by BtnTuningInfo through StaticTuningInfo.
/// </summary>
public class SetInfoNoManyTuning : MonoBehaviour
{
    public int tuningElementId;//id tuning group

    [HideInInspector]
    public int idElement;
    [HideInInspector]
    public int idCurrentCar;
    int indexCar;
    public UILabel lblCost;
    int scoreCar;

    public void OnEnable()
    {
        tuningElementId = StaticTuningInfo.tuningElementId;
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        indexCar = ChangeCar.obj.indexCar;
        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);
        // Every tuning part costs the same percent of the car's price.
        int cost = SetCarInfo.obj.cars[indexCar].needScoreCar * SetCarInfo.obj.upgradesPrices.tuningPricePercent / 100;
        lblCost.text = Language.Get("UPGRADE_PRICE") + " " + cost + " " + Language.Get("POINTS") + ". " + Language.Get("YOU_HAVE") + " " + scoreCar + " " + Language.Get("POINTS") + ".";
    }
}
