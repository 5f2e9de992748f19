using UnityEngine;

/// <summary>
/// Completes a transmission purchase that was chosen in the buy dialog, paying with the current
/// car's points.
/// </summary>
public class BuyOnClickTransmision : MonoBehaviour {
	private int scoreCar;
	private int idElement;
	private int idCurrentCar;
	private int indexCar;
	private int costElement;
	public static bool needToSave = false;

	void OnClick(){
		SetInfoTransmision setInfoTransmision = ReferenceObjectTransmision.obj.menuPBuyTransmision.gameObject.GetComponent<SetInfoTransmision> ();
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		indexCar = ChangeCar.obj.indexCar;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		idElement = setInfoTransmision.idElement;
		// The cost CreateElementsTransmision set when the list was shown.
		costElement = SetCarInfo.obj.cars [indexCar].transmisionUpgrade [idElement].cost;
		scoreCar = scoreCar - costElement;
		ScoreCar.SetTotalScoreCar (idCurrentCar, scoreCar);
		BuyTransmision.BuyTransmisionNow (idCurrentCar, idElement);
		ShowingScores.update = true;
		needToSave = true;
		NotifyOutDate.SetOutDate (true);
		SynchronizationManager.obj.StartSyncronizeWithoutUI ();
	}
}
