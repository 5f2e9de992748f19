/*
 * On enable, shows the selected car's name and a localized price label built from needScoreCar at
 * the current car index.
 */
using UnityEngine;

public class ShowCostCar : MonoBehaviour {

    public UILabel lblCarName;
    public UILabel lblPrice;

    int indexCar;

    void OnEnable() {
        indexCar = ChangeCar.obj.indexCar;
        lblCarName.text = SetCarInfo.obj.cars[indexCar].carName;
        lblPrice.text = (Language.Get("PRICE") + " " + SetCarInfo.obj.cars[indexCar].needScoreCar.ToString());
    }
}
