/*
 * Fills the not-enough-points panel each time it is enabled. It reads the current car from
 * ChangeCar and looks up the brake element given by idElement. It shows that element's localized
 * name, description and icon, and this car's upgrade cost beside the player's score.
 */
using UnityEngine;

public class SetInfoNoMoneyBrake : MonoBehaviour {

    /// <summary>
    /// Set by the opening button before activation; OnEnable uses it to index both upgrade tables.
    /// </summary>
    [HideInInspector]
    public int idElement;
    [HideInInspector]
    public int idCurrentCar;
    public int indexCar;
    public UITexture iconTexture;
    public UILabel lblDescription;
    public UILabel lblName;
    public UILabel lblCost;

    int scoreCar;

    public void OnEnable() {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        indexCar = ChangeCar.obj.indexCar;

        lblDescription.text = Language.Get(SetCarInfo.obj.brakeGeneralUpgrade[idElement].description);
        lblName.text = Language.Get(SetCarInfo.obj.brakeGeneralUpgrade[idElement].name);
        iconTexture.mainTexture = SetCarInfo.obj.brakeGeneralUpgrade[idElement].icon;

        // The score is looked up by car id, while the cost uses the car index.
        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        // For example, cost 150 and score 90 give the localized UPGRADE_PRICE, 150, POINTS,
        // YOU_HAVE, 90 and POINTS, joined by spaces and periods.
        lblCost.text = Language.Get("UPGRADE_PRICE") + " " + SetCarInfo.obj.cars[indexCar].brakeUpgrade[idElement].cost.ToString() + " " + Language.Get("POINTS") + ". " + Language.Get("YOU_HAVE") + " " + scoreCar + " " + Language.Get("POINTS") + ".";
    }
}
