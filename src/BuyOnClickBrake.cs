using UnityEngine;

/// <summary>
/// Spend scores for buying the brake element chosen in the brake buy panel
/// </summary>
public class BuyOnClickBrake : MonoBehaviour
{
    private int scoreCar;
    private int idElement;
    private int idCurrentCar;
    private int indexCar;

    private int costElement;

    public static bool needToSave;

    /// <summary>
    /// Spends the car's points on the element shown in the buy panel, marks it bought under the key
    /// CheckNewElements reads, then flags the data as changed and starts a sync.
    /// </summary>
    void OnClick()
    {
        SetInfoBrake setInfoBrake = ReferenceObjectBrake.obj.menuPBuyBrake.gameObject.GetComponent<SetInfoBrake>();

        idCurrentCar = ChangeCar.obj.idCurrentCar;
        indexCar = ChangeCar.obj.indexCar;

        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        idElement = setInfoBrake.idElement;
        // The same cost the panel shows.
        costElement = SetCarInfo.obj.cars[indexCar].brakeUpgrade[idElement].cost;

        scoreCar = scoreCar - costElement;

        ScoreCar.SetTotalScoreCar(idCurrentCar, scoreCar);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(idCurrentCar.ToString() + "IsBuyedElementBrake" + idElement.ToString(), true);

        ShowingScores.update = true;

        needToSave = true;
        NotifyOutDate.SetOutDate(true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
    }
}
