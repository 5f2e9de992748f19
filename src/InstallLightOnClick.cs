/*
 * Installs the already-bought colour whose index ShowOptionOnCenter put in idLight. It moves the
 * selected marker from the old colour to the new one, saves the choice, hides this button and
 * flags the data for saving.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class InstallLightOnClick : MonoBehaviour 
{

	int idCurrentCar;
	[HideInInspector]
	public int idLight;

	public static bool needToSave;
	void OnClick()
	{
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        int old = ObscuredPrefs.GetInt("IdLight" + idCurrentCar.ToString());
		CreateElementsForLight.idElementsForLight[old].textureSelected.gameObject.SetActive(false);
        ObscuredPrefs.SetInt ("IdLight" + idCurrentCar.ToString(), idLight);
		CreateElementsForLight.idElementsForLight [idLight].textureSelected.gameObject.SetActive (true);
		gameObject.SetActive (false);
		needToSave = true;
	}
}
