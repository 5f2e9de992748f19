/*
 * Each time it is enabled, shows the suspension settings button when the current car has either
 * the Clirens or the Camber flag stored. The button is hidden only when both flags are unset.
 */
using UnityEngine;

public class CheckActivateSuspensionSettings : MonoBehaviour {
	private int idCurrentCar;
	private bool activateClirens;
	private bool activateCamber;
	public GameObject btnSuspensionSettingsGO;
	
	void OnEnable(){
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		activateClirens = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("Clirens" + idCurrentCar.ToString ());
		activateCamber = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("Camber" + idCurrentCar.ToString ());
		if(activateClirens || activateCamber){
			btnSuspensionSettingsGO.SetActive (true);
		}else{
			btnSuspensionSettingsGO.SetActive (false);
		}
	}
}
