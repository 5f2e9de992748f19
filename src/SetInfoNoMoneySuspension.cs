using UnityEngine;

/// <summary>
/// Fills the suspension not-enough-points panel for the element index set by
/// ActivateMenuNoMoneySuspension before it is shown.
/// </summary>
public class SetInfoNoMoneySuspension : MonoBehaviour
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

    int scoreCar;

    public void OnEnable()
    {
        indexCar = ChangeCar.obj.indexCar;
        idCurrentCar = ChangeCar.obj.idCurrentCar;

        lblDescription.text = Language.Get(SetCarInfo.obj.suspensionGeneralUpgrade[idElement].description);
        lblName.text = Language.Get(SetCarInfo.obj.suspensionGeneralUpgrade[idElement].name);
        iconTexture.mainTexture = SetCarInfo.obj.suspensionGeneralUpgrade[idElement].icon;

        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        // Reads the cost stored by CreateElementsSuspension.
        lblCost.text = Language.Get("UPGRADE_PRICE") + " " + SetCarInfo.obj.cars[indexCar].suspensionUpgrade[idElement].cost.ToString() + " " + Language.Get("POINTS") + ". " + Language.Get("YOU_HAVE") + " " + scoreCar + " " + Language.Get("POINTS") + ".";
    }
}
