/*
 * Buys the light colour at the scroll centre for the current car. It deducts the cost from the
 * car's score, records the colour as bought and installed, flags the data for saving and starts a
 * background sync.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyLightOnClick : MonoBehaviour 
{

	int scoreCar;
	int idElement;
	int idCurrentCar;
	int costElement;
	public static bool needToSave;

	void OnClick()
	{
        idCurrentCar = ChangeCar.obj.idCurrentCar;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		idElement = LightScrollController.idLight;
		costElement = SetCarInfo.obj.lightUpgrade [idElement].cost;
		// No balance check happens here; ShowOptionOnCenter shows the buy button only when the
		// score covers the cost.
		scoreCar -= costElement;
		ScoreCar.SetTotalScoreCar (idCurrentCar, scoreCar);

        ObscuredPrefs.SetInt ("CarLight" + idCurrentCar.ToString(), idElement);
        ObscuredPrefs.SetBool (idCurrentCar.ToString() + "IsBuyedElementLight" + idElement.ToString(), true);
        ObscuredPrefs.SetInt("IdLight" + idCurrentCar.ToString(), idElement);

		ShowingScores.update = true;

		needToSave = true;
		NotifyOutDate.SetOutDate (true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
	}
}
