/*
 * Removes the installed neon. It stores -1 for the car, clears the old item's marker, hides this
 * button and shows install again, whose index ShowOptionOnCenter already set to the centred neon.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UninstallNeonOnClick : MonoBehaviour 
{

	int idCurrentCar;

	public static bool needToSave;
	void OnClick()
	{
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		int old = ObscuredPrefs.GetInt("IdNeon" + idCurrentCar.ToString());
        ObscuredPrefs.SetInt ("IdNeon" + idCurrentCar.ToString(), - 1);
		CreateElementsForNeon.idElementsForNeon [old].textureSelected.gameObject.SetActive (false);
		NeonScrollController.obj.buttonInstall.SetActive (true);
		gameObject.SetActive (false);
		needToSave = true;
	}
}
