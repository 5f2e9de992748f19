/*
 * Each time it is enabled, shows the camber slider only when BuySuspension has stored the Camber
 * flag for the current car.
 */
using UnityEngine;

public class CheckActivateCamber : MonoBehaviour {
	private int idCurrentCar;
	private bool activateCamber;
	public GameObject sliderCamberGO;
	void OnEnable(){
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		activateCamber = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("Camber" + idCurrentCar.ToString ());
		if(activateCamber){
			sliderCamberGO.SetActive (true);
		}else{
			sliderCamberGO.SetActive (false);
		}
	}
}
