using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Builds the transmission list for the current car each time the panel is enabled and removes it
/// when the panel is disabled. Transmissions have no shared name, description or icon.
/// </summary>
public class CreateElementsTransmision : MonoBehaviour {
	public GameObject itemPrefab;
	public GameObject parentPrefab;
	[HideInInspector]
	public GameObject[] instantiateObject;
	public UIGrid grid;

	void OnEnable () {
		int idCurrentCar = ChangeCar.obj.idCurrentCar;
		CarInfo car = SetCarInfo.obj.cars[ChangeCar.obj.indexCar];
		int scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		instantiateObject = new GameObject[car.transmisionUpgrade.Length];
		for(int i = 0; i < car.transmisionUpgrade.Length; i++){
			instantiateObject [i] = Instantiate (itemPrefab, parentPrefab.transform, false);
			IdElement idElement = instantiateObject [i].GetComponent<IdElement> ();
			idElement.idElement = i;
			// The cost the transmission panels and BuyOnClickTransmision read.
			car.transmisionUpgrade [i].cost = car.needScoreCar * SetCarInfo.obj.upgradesPrices.transmisionPricePercent [i] / 100;
			idElement.lblCost.text = car.transmisionUpgrade [i].cost.ToString ();
			bool isBuyedElement = ObscuredPrefs.GetBool (idCurrentCar + "IsBuyedElementTransmision" + i);
			bool lastIsBuiedElement = i == 0 || ObscuredPrefs.GetBool (idCurrentCar + "IsBuyedElementTransmision" + (i - 1));
			idElement.spriteNew.SetActive (car.transmisionUpgrade [i].isNew && !isBuyedElement);
			if(isBuyedElement){
				idElement.boughtIcon.SetActive (true);
			}else if(lastIsBuiedElement || SetCarInfo.obj.elementsModeForBuy.canBuyAnyTransmision){
				idElement.buttonBuy.SetActive (scoreCar >= car.transmisionUpgrade [i].cost);
				idElement.buttonClose.SetActive (scoreCar < car.transmisionUpgrade [i].cost);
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
