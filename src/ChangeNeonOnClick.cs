/*
 * Previews the clicked neon colour on the current car through SetNewNeonPlane; nothing is saved.
 */
using UnityEngine;

public class ChangeNeonOnClick : MonoBehaviour 
{
	GameObject parentCar;
    int idElement;
    int idCurrentCar;

    void OnClick()
    {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
		idElement = GetComponent<IdElementForNeon> ().idElement;
		parentCar = ChangeCar.obj.currentCar;
		SetNeon.SetNewNeonPlane (idCurrentCar, idElement, parentCar);
    }
}
