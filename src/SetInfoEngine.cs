/*
 * Fills the buy confirmation panel each time it is enabled, for the upgrade whose index
 * ActivateMenuBuyEngine set just before activating it. The cost shown is the one
 * CreateElementsEngine stored in the car data, next to the car's current score. BuyOnClickEngine
 * later reads idElement from this component to charge that same upgrade.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class SetInfoEngine : MonoBehaviour
{
    [HideInInspector]
    public int idElement;

    [HideInInspector]
    public int idCurrentCar;
    public int indexCar;

    public UITexture iconTexture;
    public UILabel lblDescription;
    public UILabel lblName;
    public UILabel lblCost;

    private int scoreCar;

    public void OnEnable()
    {
        indexCar = ChangeCar.obj.indexCar;
        idCurrentCar = ChangeCar.obj.idCurrentCar;

        // idElement must already be set when OnEnable runs, since texts, icon and cost all index
        // by it.
        lblDescription.text = Language.Get(SetCarInfo.obj.engineGeneralUpgrade[idElement].description);

        lblName.text = Language.Get(SetCarInfo.obj.engineGeneralUpgrade[idElement].name);

        iconTexture.mainTexture = SetCarInfo.obj.engineGeneralUpgrade[idElement].icon;

        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        lblCost.text = Language.Get("UPGRADE_PRICE") + " " + SetCarInfo.obj.cars[indexCar].engineUpgrade[idElement].cost.ToString() + " " + Language.Get("POINTS") + ". " + Language.Get("YOU_HAVE") + " " + scoreCar + " " + Language.Get("POINTS") + ".";
    }
}
