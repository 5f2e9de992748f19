using UnityEngine;

/// <summary>
/// Fills the transmission buy panel for the element index set by ActivateMenuBuyTransmision before
/// it is shown. Transmissions have no shared name, description or icon, so only the price is
/// written.
/// </summary>
public class SetInfoTransmision : MonoBehaviour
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

        // Reads the cost stored by CreateElementsTransmision.
        TransmisionUpgrade upgrade = SetCarInfo.obj.cars[indexCar].transmisionUpgrade[idElement];

        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        lblCost.text = Language.Get("UPGRADE_PRICE") + " " + upgrade.cost.ToString() + " " + Language.Get("POINTS") + ". " + Language.Get("YOU_HAVE") + " " + scoreCar + " " + Language.Get("POINTS") + ".";
    }
}
