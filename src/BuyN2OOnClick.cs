using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Buy handler for one nitro upgrade: deducts its cost from the current car's points and records it
/// as bought for that car.
/// </summary>
public class BuyN2OOnClick : MonoBehaviour
{
	int scoreCar;
	int idElement;
	int indexCar;
	int idCurrentCar;
	int costElement;
	public static bool needToSave;

	//при нажатии на кнопку купить в гриде нитро, обновляет кол-во очков у машины, последний купленный
	// элемент у машины, и помечает элемент как купленный
	void OnClick ()
	{
		var setInfo = ReferenceN2O.obj.menuPBuy.gameObject.GetComponent <SetInfoN20> ();
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		indexCar = ChangeCar.obj.indexCar;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		idElement = setInfo.idElement;
		// Cost is the value CreateElementsN2O wrote when the grid was built, so the grid must have
		// been shown before this popup.
		costElement = SetCarInfo.obj.cars [indexCar].n20Upgrade [idElement].cost;
		// No balance check here; the buy button is only shown when points cover the cost.
		scoreCar -= costElement;
		ScoreCar.SetTotalScoreCar (idCurrentCar, scoreCar);
		var lastId = ObscuredPrefs.GetInt ("N2OLastId" + idCurrentCar, -1);
		// Keeps the highest bought index, so buying a lower element later never moves it back.
		if (lastId <= idElement) {
			ObscuredPrefs.SetInt ("N2OLastId" + idCurrentCar, idElement);
		}
		ObscuredPrefs.SetBool (idCurrentCar + "IsBuyedElementN2O" + idElement, true);

		ShowingScores.update = true;
		needToSave = true;
		NotifyOutDate.SetOutDate (true);

		// Local prefs are written first so the sync sends the new balance and bought flags.
		SynchronizationManager.obj.StartSyncronizeWithoutUI ();

	}
}
