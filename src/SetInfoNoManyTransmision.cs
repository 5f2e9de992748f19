using UnityEngine;

/// <summary>
/// Fills the transmission not-enough-points panel for the element index set by
/// ActivateMenuNoManyTransmision before it is shown. Transmissions have no shared name,
/// description or icon, so only the price is written.
/// </summary>
public class SetInfoNoManyTransmision : MonoBehaviour
{
    [HideInInspector]
    public int idElement;
    [HideInInspector]
    public int idCurrentCar;
    public int indexCar;

    public UILabel lblCost;

    int scoreCar;

    public void OnEnable()
    {
        indexCar = ChangeCar.obj.indexCar;
        idCurrentCar = ChangeCar.obj.idCurrentCar;

        // No list computes transmission prices, so the cost is set here, as the other lists do: a
        // percent of the car's price, for the buy to read.
        TransmisionUpgrade upgrade = SetCarInfo.obj.cars[indexCar].transmisionUpgrade[idElement];
        upgrade.cost = SetCarInfo.obj.cars[indexCar].needScoreCar * SetCarInfo.obj.upgradesPrices.transmisionPricePercent[idElement] / 100;

        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        lblCost.text = Language.Get("UPGRADE_PRICE") + " " + upgrade.cost.ToString() + " " + Language.Get("POINTS") + ". " + Language.Get("YOU_HAVE") + " " + scoreCar + " " + Language.Get("POINTS") + ".";
    }
}
