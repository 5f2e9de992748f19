using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Spends the car's points on the wheel chosen in the wheel buy panel and marks it bought, so the
/// list offers to install it.
/// </summary>
public class BuyWheelOnClick : MonoBehaviour
{
    public SetInfoWheel setInfoWheel;

    void OnClick()
    {
        int idCurrentCar = setInfoWheel.idCurrentCar;
        int idElement = setInfoWheel.idElement;
        // The cost CreateElementForWheel wrote for the shown car.
        int costElement = SetCarInfo.obj.cars[ChangeCar.obj.indexCar].whellUpgrade[idElement].cost;
        ScoreCar.SetTotalScoreCar(idCurrentCar, ScoreCar.GetTotalScoreCar(idCurrentCar) - costElement);
        ObscuredPrefs.SetBool(idCurrentCar.ToString() + "IsBuyedElementWheel" + idElement.ToString(), true);

        ShowingScores.update = true;
        NotifyOutDate.SetOutDate(true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
    }
}
