/*
 * Each time it is enabled, builds one grid item per nitro upgrade of the current car and fills in
 * its name, icon, description and cost. Purchase state comes from per-car ObscuredPrefs keys. Each
 * item is marked bought, buyable, unaffordable, or left without buttons. OnDisable destroys the
 * items, so every opening reflects fresh purchases and score.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CreateElementsN2O : MonoBehaviour
{
	public GameObject itemPrefab;
	public GameObject parentPrefab;
	int idCurrentCar;
	int indexCar;
	int scoreCar;

	[HideInInspector]
	public GameObject[] instantiateObject;

	public UIGrid grid;
	bool isBuyedElement;

	void OnEnable ()
	{
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		indexCar = ChangeCar.obj.indexCar;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);

		// N2OGeneralUpgrade is indexed with the same i, so it needs at least as many entries as
		// n20Upgrade.
		instantiateObject = new GameObject[SetCarInfo.obj.cars [indexCar].n20Upgrade.Length];

		for (int i = 0; i < SetCarInfo.obj.cars [indexCar].n20Upgrade.Length; i++) {

			instantiateObject [i] = Instantiate (itemPrefab, parentPrefab.transform, false);
			var elem = instantiateObject [i].GetComponent <IdElement> ();
			elem.idElement = i;
			elem.lblDescription.text = Language.Get (SetCarInfo.obj.N2OGeneralUpgrade [i].description);
			elem.iconTexture.mainTexture = SetCarInfo.obj.N2OGeneralUpgrade [i].icon;
			elem.lblName.text = Language.Get (SetCarInfo.obj.N2OGeneralUpgrade [i].name);
			// The cost is written back into the shared car data, and SetInfoN20 and BuyN2OOnClick
			// read it later, e.g. needScoreCar 2000 at 15 percent gives 2000 * 15 / 100 = 300.
			SetCarInfo.obj.cars [indexCar].n20Upgrade [i].cost = SetCarInfo.obj.cars [indexCar].needScoreCar * SetCarInfo.obj.upgradesPrices.nitroPricePercent [i] / 100;
			elem.lblCost.text = SetCarInfo.obj.cars [indexCar].n20Upgrade [i].cost.ToString ();
			isBuyedElement = ObscuredPrefs.GetBool (idCurrentCar + "IsBuyedElementN2O" + i);
			bool prevIsBuyed;
			// The first element counts as unlocked; every later one is unlocked only once the
			// previous one is bought.
			if (i == 0) {
				prevIsBuyed = true;
			}
			else {
				prevIsBuyed = ObscuredPrefs.GetBool (idCurrentCar + "IsBuyedElementN2O" + (i - 1));
			}

			if (SetCarInfo.obj.cars [indexCar].n20Upgrade [i].isNew && !isBuyedElement) {
				elem.spriteNew.SetActive (true);
			}

			// Not bought and unlocked shows Buy if the score covers the cost, otherwise the closed
			// button; not bought and locked shows neither.
			if (!isBuyedElement) {
				//если предыдущий элемент куплен или разрешена покупка любого элемента
				if (prevIsBuyed || SetCarInfo.obj.elementsModeForBuy.canBuyAnyN20) {
					if (scoreCar >= SetCarInfo.obj.cars [indexCar].n20Upgrade [i].cost) {
						elem.buttonBuy.SetActive (true);
					}
					else {
						elem.buttonClose.SetActive (true);
					}
				}
			}
			else {

				// ставим галку покупки
				instantiateObject [i].GetComponent <IdElement> ().boughtIcon.SetActive (true);
			}

		}
		grid.Reposition ();
	}

	void OnDisable ()
	{

		// Destroying the items here lets OnEnable rebuild them from scratch, so the grid does not
		// duplicate items.
		for (var i = instantiateObject.Length; i-- > 0; ) {
			Destroy (instantiateObject [i]);
		}
	}

}
