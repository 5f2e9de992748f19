using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetTuningOnClick : MonoBehaviour
{


    /// <summary>
    /// Buy button of the tuning buy panel: spends the car's points on the part the panel shows, marks
    /// it bought under the key CheckNewElements reads, then flags the data as changed and starts a sync.
    /// </summary>
    void OnClick()
    {
        SetInfoTuning setInfoTuning = GetComponentInParent<SetInfoTuning>();
        int idCurrentCar = ChangeCar.obj.idCurrentCar;
        CarInfo car = SetCarInfo.obj.cars[ChangeCar.obj.indexCar];
        // No balance check here; the part list only offers Buy when the points cover the cost.
        int costElement = car.needScoreCar * SetCarInfo.obj.upgradesPrices.tuningPricePercent / 100;
        ScoreCar.SetTotalScoreCar(idCurrentCar, ScoreCar.GetTotalScoreCar(idCurrentCar) - costElement);
        ObscuredPrefs.SetBool(idCurrentCar + "IsBuyedElementTuning" + car.tuningUpgradeArr[setInfoTuning.tuningElementId].name + setInfoTuning.idElement, true);
        ShowingScores.update = true;
        NotifyOutDate.SetOutDate(true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
        // Applies tuning to the current car through the shared ChangeCar instance.
        ChangeCar.obj.SetTuning();
    }
}
