/*
 * Installs the already-bought neon whose index ShowOptionOnCenter put in idNeon. It moves the
 * selected marker, saves the choice, swaps this button for the uninstall button and flags the data
 * for saving.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class InstallNeonOnClick : MonoBehaviour 
{

	int idCurrentCar;
	[HideInInspector]
	public int idNeon;
	
	public static bool needToSave;
	void OnClick()
	{
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        int old = ObscuredPrefs.GetInt("IdNeon" + idCurrentCar.ToString());
		// -1 means no neon was installed, so there is no old marker to clear.
		if(old != -1)
		{
			CreateElementsForNeon.idElementsForNeon[old].textureSelected.gameObject.SetActive(false);
		}
        ObscuredPrefs.SetInt ("IdNeon" + idCurrentCar.ToString(), idNeon);
		CreateElementsForNeon.idElementsForNeon [idNeon].textureSelected.gameObject.SetActive (true);
		NeonScrollController.obj.buttonUninstall.SetActive (true);
		gameObject.SetActive (false);

		needToSave = true;
	}
}
