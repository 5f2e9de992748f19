/*
 * Records a suspension item as bought for a car. It sets the car's Clirens and Camber unlock flags
 * when the item carries them, and always sets the per-item bought flag.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuySuspension  {
	public static void BuySuspensionNow(int idCurrentCar, int idElement){
		// The id is converted with GPIdToId to index the cars array, while the raw id forms the
		// stored keys.
		if(SetCarInfo.obj.cars[ConvertIdToGPId.GPIdToId(idCurrentCar)].suspensionUpgrade[idElement].clirens){
			ObscuredPrefs.SetBool ("Clirens" + idCurrentCar.ToString (), true);
		}
		if(SetCarInfo.obj.cars[ConvertIdToGPId.GPIdToId(idCurrentCar)].suspensionUpgrade[idElement].camber){
			ObscuredPrefs.SetBool ("Camber" + idCurrentCar.ToString (), true);
		}
		ObscuredPrefs.SetBool (idCurrentCar.ToString () + "IsBuyedElementSuspension" + idElement.ToString (), true);
	}
}
