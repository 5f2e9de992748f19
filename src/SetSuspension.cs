/*
 * Applies bought suspension upgrades to a car instance. It sums each stat over every item marked
 * bought for that car. It then sets every axle of the instance to the prefab's base value plus
 * that sum, which means reapplying never stacks bonuses.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class SetSuspension : MonoBehaviour {
	public static void SetSuspensionNow(int idCurrentCar, GameObject currentCar){
		Axles axles = currentCar.GetComponent<Axles>();
		float suspensionTravel = 0;
		float suspensionRate = 0;
		float bumpRate = 0;
		float reboundRate = 0;
		float antiRollBarRate = 0;
		int indexCar = ConvertIdToGPId.GPIdToId(idCurrentCar);
		// Base values come from the car prefab, not the live instance.
		Axles carAxles= SetCarInfo.obj.cars [indexCar].carPrefab.GetComponent<Axles> ();
		for(int i = 0; i < SetCarInfo.obj.cars[indexCar].suspensionUpgrade.Length; i++){
			bool isBuyedElement = ObscuredPrefs.GetBool (idCurrentCar.ToString () + "IsBuyedElementSuspension" + i.ToString ());
			// For example, bought items 0 and 2 with suspensionRate 100 and 50 add 150 to every
			// axle's base rate.
			if(isBuyedElement){
				suspensionTravel += SetCarInfo.obj.cars [indexCar].suspensionUpgrade [i].suspensionTravel;
				suspensionRate += SetCarInfo.obj.cars [indexCar].suspensionUpgrade [i].suspensionRate;
				bumpRate += SetCarInfo.obj.cars [indexCar].suspensionUpgrade [i].bumpRate;
				reboundRate += SetCarInfo.obj.cars [indexCar].suspensionUpgrade [i].reboundRate;
				antiRollBarRate += SetCarInfo.obj.cars [indexCar].suspensionUpgrade [i].antiRollBarRate;
			}
		}
		// The same summed bonus goes to the front, rear and all other axles.
		axles.frontAxle.suspensionTravel = carAxles.frontAxle.suspensionTravel + suspensionTravel;
		axles.frontAxle.suspensionRate = carAxles.frontAxle.suspensionRate + suspensionRate;
		axles.frontAxle.bumpRate = carAxles.frontAxle.bumpRate + bumpRate;
		axles.frontAxle.reboundRate = carAxles.frontAxle.reboundRate + reboundRate;
		axles.frontAxle.antiRollBarRate = carAxles.frontAxle.antiRollBarRate + antiRollBarRate;
		axles.rearAxle.suspensionTravel = carAxles.rearAxle.suspensionTravel + suspensionTravel;
		axles.rearAxle.suspensionRate = carAxles.rearAxle.suspensionRate + suspensionRate;
		axles.rearAxle.bumpRate = carAxles.rearAxle.bumpRate + bumpRate;
		axles.rearAxle.reboundRate = carAxles.rearAxle.reboundRate + reboundRate;
		axles.rearAxle.antiRollBarRate = carAxles.rearAxle.antiRollBarRate + antiRollBarRate;
		// The loop follows the instance's otherAxles and reads the prefab's at the same index, so
		// the prefab needs at least as many.
		for(int i = 0; i < axles.otherAxles.Length; i++){
			axles.otherAxles[i].suspensionTravel = carAxles.otherAxles[i].suspensionTravel + suspensionTravel;
			axles.otherAxles[i].suspensionRate = carAxles.otherAxles[i].suspensionRate + suspensionRate;
			axles.otherAxles[i].bumpRate = carAxles.otherAxles[i].bumpRate + bumpRate;
			axles.otherAxles[i].reboundRate = carAxles.otherAxles[i].reboundRate + reboundRate;
			axles.otherAxles[i].antiRollBarRate = carAxles.otherAxles[i].antiRollBarRate + antiRollBarRate;
		}
	}
}
