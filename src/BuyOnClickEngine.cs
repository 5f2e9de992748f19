/*
 * On click, charges the current car's score for the engine upgrade chosen in the buy panel. It
 * then saves a purchase flag keyed by car id and upgrade index, the same key CreateElementsEngine
 * reads to mark entries as bought. Finally it flags the score display for a redraw and starts a
 * background sync.
 */
using UnityEngine;

/// <summary>
/// Spend scores for buying the set engine element
/// </summary>

public class BuyOnClickEngine : MonoBehaviour
{
    private int scoreCar;
    private int idElement;
    private int idCurrentCar;
    private int indexCar;

    private int costElement;

    public float maxPower;
    public float maxPowerRPM;
    public float maxTorque;
    public float maxTorqueRPM;
    public float minRPM; //also called idle RPM
    public float maxRPM;
    public float shiftUpRPM;
    public float shiftDownRpm;
    public float engineInertia;
    public float drivetrainInertia;
    public float engineFrictionFactor;

    public static bool needToSave;

    void OnClick()
    {
        SetInfoEngine temp;
        temp = ReferenceObjectEngine.obj.menuPBuy.gameObject.GetComponent<SetInfoEngine>();

        idCurrentCar = ChangeCar.obj.idCurrentCar;
        indexCar = ChangeCar.obj.indexCar;

        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        // The index was placed on SetInfoEngine by ActivateMenuBuyEngine, and the cost was written
        // into the car data by CreateElementsEngine when the list was built.
        idElement = temp.idElement;
        costElement = SetCarInfo.obj.cars[indexCar].engineUpgrade[idElement].cost;

        // For example, a score of 500 and a cost of 300 leave 200 to store back for this car.
        scoreCar = scoreCar - costElement;

        ScoreCar.SetTotalScoreCar(idCurrentCar, scoreCar);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(idCurrentCar.ToString() + "IsBuyedElement" + idElement.ToString(), true);

        ShowingScores.update = true;

        // Static flag that other code can poll to know that purchase data changed.
        needToSave = true;
        NotifyOutDate.SetOutDate(true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
    }
}
