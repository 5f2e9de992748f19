/*
 * Fills the not-enough-points panel each time it is enabled, for the upgrade index
 * ActivateMenuNoMoneyEngine set just before activating it. It shows that upgrade's texts and icon,
 * plus the cost CreateElementsEngine stored beside the car's current score, so the shortfall can
 * be read off.
 */
using UnityEngine;

public class SetInfoNoMoneyEngine : MonoBehaviour
{
    [HideInInspector]
    public int idElement;

    [HideInInspector]
    public int idCurrentCar;
    private int indexCar;

    public UITexture iconTexture;
    public UILabel lblDescription;
    public UILabel lblName;
    public UILabel lblCost;

    private int scoreCar;

    public void OnEnable()
    {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        indexCar = ChangeCar.obj.indexCar;

        // idElement must be set before activation, because every lookup here indexes by it.
        lblDescription.text = Language.Get(SetCarInfo.obj.engineGeneralUpgrade[idElement].description);

        lblName.text = Language.Get(SetCarInfo.obj.engineGeneralUpgrade[idElement].name);

        iconTexture.mainTexture = SetCarInfo.obj.engineGeneralUpgrade[idElement].icon;

        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        lblCost.text = Language.Get("UPGRADE_PRICE") + " " + SetCarInfo.obj.cars[indexCar].engineUpgrade[idElement].cost.ToString() + " " + Language.Get("POINTS") + ". " + Language.Get("YOU_HAVE") + " " + scoreCar + " " + Language.Get("POINTS") + ".";
    }
}
