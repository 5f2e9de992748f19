/*
 * Buys the currently shown car. It deducts the car's needScoreCar from the score stored for the
 * car before it and marks the car as opened in ObscuredPrefs. It then saves it as the selected
 * car, refreshes the score display and data, and starts a background sync.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyCarOnClick : MonoBehaviour {

    int scoreCar;
    int idCurrentCar;
    int indexCar;
    int costElement;
    int idPrevCar;
    public static bool needToSave;

    void OnClick() {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        indexCar = ChangeCar.obj.indexCar;

        // The previous car is one index below the current one, clamped to 0 for the first car.
        if (ChangeCar.obj.indexCar == 0) {
            idPrevCar = 0;
        }
        else {
            idPrevCar = ChangeCar.obj.indexCar - 1;
        }

        scoreCar = ScoreCar.GetTotalScoreCar(idPrevCar);
        costElement = SetCarInfo.obj.cars[indexCar].needScoreCar;

        // For example, a stored score of 500 and a cost of 300 leave 200.
        scoreCar = scoreCar - costElement;

        // The score was read by index, but it is written back under the converted id.
        idPrevCar = ConvertIdToGPId.ToIdGP(idPrevCar);


        ScoreCar.SetTotalScoreCar(idPrevCar, scoreCar);
        // The key is built from the car id, e.g. id 7 gives "IsOpenCar7".
        ObscuredPrefs.SetBool("IsOpenCar" + idCurrentCar.ToString(), true);
        ShowingScores.update = true;

        ChangeCar.obj.ChangeCarNow(idCurrentCar);
        ObscuredPrefs.SetInt("IdCar", ChangeCar.obj.idCurrentCar);

        ChangeCar.obj.ChangeCarNow(ChangeCar.obj.idCurrentCar);
        // Static flag raised after every purchase.
        needToSave = true;
        GetCurrentData.GetCurrentDataNow();
        NotifyOutDate.SetOutDate(true);
        SynchronizationManager.obj.StartSyncronizeWithoutUI();
    }
}
