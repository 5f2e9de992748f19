/*
 * Each brake entry takes its name, description and icon from the shared brakeGeneralUpgrade list
 * at the same index, its price from the car's price and a percent, and its state from per-car,
 * per-index bought flags; unless canBuyAnyBrake is set, brakes are offered only in order.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Builds the brake list for the current car each time the panel is enabled and removes it when the
/// panel is disabled.
/// </summary>
public class CreateElementsBrake : MonoBehaviour {
	public GameObject itemPrefab;
	public GameObject parentPrefab;
	[HideInInspector]
	public GameObject[] instantiateObject;
	public UIGrid grid;

	void OnEnable () {
		int idCurrentCar = ChangeCar.obj.idCurrentCar;
		CarInfo car = SetCarInfo.obj.cars[ChangeCar.obj.indexCar];
		int scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		instantiateObject = new GameObject[car.brakeUpgrade.Length];
		for(int i = 0; i < car.brakeUpgrade.Length; i++){
			instantiateObject [i] = Instantiate (itemPrefab, parentPrefab.transform, false);
			IdElement idElement = instantiateObject [i].GetComponent<IdElement> ();
			idElement.idElement = i;
			// brakeGeneralUpgrade must have at least as many entries as this car has brakes, as
			// both are read with the same index.
			idElement.lblDescription.text = Language.Get (SetCarInfo.obj.brakeGeneralUpgrade [i].description);
			idElement.iconTexture.mainTexture = SetCarInfo.obj.brakeGeneralUpgrade [i].icon;
			idElement.lblName.text = Language.Get (SetCarInfo.obj.brakeGeneralUpgrade [i].name);
			// The cost the brake panels and BuyOnClickBrake read.
			car.brakeUpgrade [i].cost = car.needScoreCar * SetCarInfo.obj.upgradesPrices.brakePricePercent [i] / 100;
			// Integer arithmetic truncates: a car priced 999 with a brake at 15 percent gives
			// 14985 / 100 = 149.
			idElement.lblCost.text = car.brakeUpgrade [i].cost.ToString ();
			bool isBuyedElement = ObscuredPrefs.GetBool (idCurrentCar + "IsBuyedElementBrake" + i);
			bool lastIsBuiedElement = i == 0 || ObscuredPrefs.GetBool (idCurrentCar + "IsBuyedElementBrake" + (i - 1));
			idElement.spriteNew.SetActive (car.brakeUpgrade [i].isNew && !isBuyedElement);
			if(isBuyedElement){
				idElement.boughtIcon.SetActive (true);
			}else if(lastIsBuiedElement || SetCarInfo.obj.elementsModeForBuy.canBuyAnyBrake){
				idElement.buttonBuy.SetActive (scoreCar >= car.brakeUpgrade [i].cost);
				idElement.buttonClose.SetActive (scoreCar < car.brakeUpgrade [i].cost);
			}
		}
		grid.Reposition ();
	}

	void OnDisable () {
		for(int i = 0; i < instantiateObject.Length; i++){
			Destroy (instantiateObject[i]);
		}
	}
}
