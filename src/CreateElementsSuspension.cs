/*
 * Builds the suspension upgrade list each time it is enabled and destroys it on disable. For each
 * of the current car's upgrades it creates an item, fills in the shared name, icon and
 * description, and computes and shows the price. It then shows one marker per item: bought icon,
 * buy button or closed button.
 */
using UnityEngine;

public class CreateElementsSuspension : MonoBehaviour {
	public GameObject itemPrefab;
	public GameObject parentPrefab;
	private int idCurrentCar;
	private int indexCar;
	private int scoreCar;
	[HideInInspector]
	public GameObject[] instantiateObject;
	private bool isBuyedElement;
	public UIGrid grid;

	void OnEnable () {
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		indexCar = ChangeCar.obj.indexCar;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		// The item count follows the car's own upgrades, while text and icons come from
		// suspensionGeneralUpgrade at the same index.
		instantiateObject = new GameObject[SetCarInfo.obj.cars[indexCar].suspensionUpgrade.Length];
		for(int i = 0; i < SetCarInfo.obj.cars[indexCar].suspensionUpgrade.Length; i++){
			instantiateObject [i] = Instantiate (itemPrefab, parentPrefab.transform, false);
			IdElement idElement = instantiateObject [i].GetComponent<IdElement> ();
			idElement.idElement = i;
			idElement.lblDescription.text = Language.Get (SetCarInfo.obj.suspensionGeneralUpgrade [i].description);
			idElement.iconTexture.mainTexture = SetCarInfo.obj.suspensionGeneralUpgrade [i].icon;
			idElement.lblName.text = Language.Get (SetCarInfo.obj.suspensionGeneralUpgrade [i].name);
			// The price is a percentage of the car's needScoreCar. For example, 20000 at 15
			// percent gives 3000. The result is written back into the car data, where
			// BuyOnClickSuspension reads it.
			SetCarInfo.obj.cars [indexCar].suspensionUpgrade [i].cost =  (SetCarInfo.obj.cars [indexCar].needScoreCar * SetCarInfo.obj.upgradesPrices.suspensionPricePercent[i]) / 100;
			idElement.lblCost.text = SetCarInfo.obj.cars [indexCar].suspensionUpgrade [i].cost.ToString ();
			isBuyedElement = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool (idCurrentCar.ToString () + "IsBuyedElementSuspension" + i.ToString ());
			bool lastIsBuiedElement = false;
			// The first item counts as having a bought predecessor. Later items need the previous
			// one bought unless canBuyAnySuspension is set.
			if(i == 0){
				lastIsBuiedElement = true;
			}else{
				lastIsBuiedElement = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool (idCurrentCar.ToString () + "IsBuyedElementSuspension" + (i - 1).ToString ());
			}

			if(SetCarInfo.obj.cars[indexCar].suspensionUpgrade[i].isNew && !isBuyedElement){
				idElement.spriteNew.SetActive (true);
			}
			// An unbought item that cannot yet be reached shows neither button.
			if(!isBuyedElement){
				if(lastIsBuiedElement || SetCarInfo.obj.elementsModeForBuy.canBuyAnySuspension){
					// The buy button appears only when the score covers the cost; otherwise the
					// closed button appears.
					if(scoreCar >= SetCarInfo.obj.cars [indexCar].suspensionUpgrade [i].cost){
						idElement.buttonBuy.SetActive (true);
					}else{
						idElement.buttonClose.SetActive (true);
					}
				}
			}else{
				instantiateObject [i].GetComponent<IdElement> ().boughtIcon.SetActive(true);
			}
		}
		// Called after every item exists so the grid lays them all out.
		grid.Reposition ();
	}

	/// <summary>
	/// Destroys the items made in OnEnable, so enabling the list again does not add duplicates.
	/// </summary>
	void OnDisable () {
		for(int i = 0; i < instantiateObject.Length; i++){
			Destroy (instantiateObject[i]);
		}
	}
}
