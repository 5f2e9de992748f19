/*
 * Each enable copies the static tuning element id and the current car's id, while idElement is set
 * by the menu buttons.
 */
using UnityEngine;

public class SetInfoTuning : MonoBehaviour
{


    public int tuningElementId;//id tuning element

    [HideInInspector]
    public int idElement;
    [HideInInspector]
    public int idCurrentCar;
    public void OnEnable()
    {
        tuningElementId = StaticTuningInfo.tuningElementId;
        idCurrentCar = ChangeCar.obj.idCurrentCar;       
    }





}
