/*
 * Buys the neon at the scroll centre for the current car. It deducts the cost from the car's
 * score, records the neon as bought and installed, flags the data for saving and starts a
 * background sync.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyNeonOnClick : MonoBehaviour 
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
		idElement = NeonScrollController.idNeon;
		costElement = SetCarInfo.obj.neonUpgrade [idElement].cost;
		// No balance check happens here; ShowOptionOnCenter shows the buy button only when the
		// score covers the cost.
		scoreCar -= costElement;
		ScoreCar.SetTotalScoreCar (idCurrentCar, scoreCar);
        ObscuredPrefs.SetInt ("CarNeon" + idCurrentCar.ToString(), idElement);
        ObscuredPrefs.SetBool (idCurrentCar.ToString() + "IsBuyedElementNeon" + idElement.ToString(), true);
        ObscuredPrefs.SetInt("IdNeon" + idCurrentCar.ToString(), idElement);
		ShowingScores.update = true;

		needToSave = true;
		NotifyOutDate.SetOutDate (true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
    }
}
