/*
 * Makes the browsed car the chosen one: the button state changes, the car id is saved, the data is
 * marked for saving and a background sync starts.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SelectCar : MonoBehaviour
{
    public static bool needToSave;
    public OnChangeStateBtn changeStateBtn;

    void OnClick()
    {
        changeStateBtn.ChangeState(false); // меняем состояния кнопок

        ObscuredPrefs.SetInt("IdCar", ChangeCar.obj.idCurrentCar);

        needToSave = true;

        GetCurrentData.GetCurrentDataNow();

        NotifyOutDate.SetOutDate(true);


        SynchronizationManager.obj.StartSyncronizeWithoutUI();
    }
}
