/*
 * Restores the saved car id and switches the displayed car back to it.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeCarOnBackMenu : MonoBehaviour
{
    private int idCurrentCar;

  
    void OnClick()
    {
        idCurrentCar = ObscuredPrefs.GetInt("IdCar");
        ChangeCar.obj.idCurrentCar = idCurrentCar;
        ChangeCar.obj.ChangeCarNow(idCurrentCar);
    }
}
