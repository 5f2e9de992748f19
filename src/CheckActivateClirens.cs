/*
 * Each time it is enabled, shows the ride-height slider only when BuySuspension has stored the
 * Clirens flag for the current car.
 */
using UnityEngine;

public class CheckActivateClirens : MonoBehaviour {
	private int idCurrentCar;
	private bool activateClirens;
	public GameObject sliderClirensGO;
	void OnEnable(){
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		activateClirens = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("Clirens" + idCurrentCar.ToString ());
		if(activateClirens){
			sliderClirensGO.SetActive (true);
		}else{
			sliderClirensGO.SetActive (false);
		}
	}
}
