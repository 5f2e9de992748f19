/*
 * Holds the wheel id set by ActivateMenuBuyWheel and refreshes the current car id from
 * ChangeCar.obj on each enable.
 */
using UnityEngine;

public class SetInfoWheel : MonoBehaviour
{
    [HideInInspector]
    public int idElement;

    [HideInInspector]
    public int idCurrentCar;

    public void OnEnable()
    {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
    }

}
