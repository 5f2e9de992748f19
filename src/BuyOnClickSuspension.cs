/*
 * Completes a suspension purchase. It reads the item id held by the buy menu's SetInfoSuspension
 * and subtracts that upgrade's cost from the current car's score. It then records the purchase
 * through BuySuspension and calls ChangeCarNow for the car. Finally it raises the score-refresh,
 * save and out-of-date flags and starts a background sync.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyOnClickSuspension : MonoBehaviour {
	private int scoreCar;
	private int idElement;
	private int idCurrentCar;
	private int indexCar;
	private int costElement;
	private int brakeFrictionTorque;
	public static bool needToSave = false;
	void OnClick(){
		SetInfoSuspension setInfoSuspension = ReferenceObjectSuspension.obj.menuPBuySuspension.gameObject.GetComponent<SetInfoSuspension> ();
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		indexCar = ChangeCar.obj.indexCar;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		idElement = setInfoSuspension.idElement;
		// The cost is the value CreateElementsSuspension wrote when the list was built. indexCar
		// selects the cars entry, while idCurrentCar keys stored values.
		costElement = SetCarInfo.obj.cars [indexCar].suspensionUpgrade [idElement].cost;
		scoreCar = scoreCar - costElement;
		ScoreCar.SetTotalScoreCar (idCurrentCar, scoreCar);
		BuySuspension.BuySuspensionNow (idCurrentCar, idElement);
		ChangeCar.obj.ChangeCarNow (idCurrentCar);
		ShowingScores.update = true;
		needToSave = true;
		NotifyOutDate.SetOutDate (true);
		SynchronizationManager.obj.StartSyncronizeWithoutUI ();
	}
}
