/*
 * Records a transmission item as bought for a car. It stores a wheel-drive flag and the highest
 * drivetrain item bought, plus a general and a per-item bought flag.
 */
using UnityEngine;

public class BuyTransmision : MonoBehaviour {
	public static void BuyTransmisionNow(int idCurrentCar, int idElement){
		if(SetCarInfo.obj.cars[ConvertIdToGPId.GPIdToId(idCurrentCar)].transmisionUpgrade[idElement].wheelDrive){
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("WheelDrive" + idCurrentCar.ToString (), true);
		}
		// Only items with gear ratios take part in this step.
		if(SetCarInfo.obj.cars[ConvertIdToGPId.GPIdToId(idCurrentCar)].transmisionUpgrade[idElement].gearRatio.Length > 0){
			int lastId = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("LastBuyedDrivetrainId" + idCurrentCar.ToString ());
			// A lower id never replaces a higher one. For example, with 2 stored, buying 1 keeps 2
			// and buying 3 stores 3.
			if(lastId <= idElement){
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("LastBuyedDrivetrainId" + idCurrentCar.ToString (), idElement);
			}
		}
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("IsBuyedTransmissionUpgrade" + idCurrentCar.ToString (), true);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool (idCurrentCar.ToString () + "IsBuyedElementTransmision" + idElement.ToString (), true);
	}
}
