/*
 * Fills the nitro info popup with the localized name, description and icon of the element
 * idElement, plus a localized price line showing its cost and the car's current score.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetInfoN20 : MonoBehaviour
{
	[HideInInspector]
	public int idElement;
	[HideInInspector]
	public int idCurrentCar;
	int indexCar;
	public UITexture iconTexture;
	public UILabel lblDescription;
	public UILabel lblName;
	public UILabel lblCost;
	int scoreCar;

	//устанавливаем информацию во всплывающее окно
	public void OnEnable ()
	{
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		indexCar = ChangeCar.obj.indexCar;
		lblDescription.text = Language.Get (SetCarInfo.obj.N2OGeneralUpgrade [idElement].description);
		lblName.text = Language.Get (SetCarInfo.obj.N2OGeneralUpgrade [idElement].name);
		iconTexture.mainTexture = SetCarInfo.obj.N2OGeneralUpgrade [idElement].icon;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		// The cost comes from the car data filled in by CreateElementsN2O; idElement must be set
		// before the popup is enabled, since only OnEnable reads it.
		lblCost.text = Language.Get ("UPGRADE_PRICE") + " " + SetCarInfo.obj.cars [indexCar].n20Upgrade [idElement].cost + " " + Language.Get ("POINTS") + ". " + Language.Get ("YOU_HAVE") + " " + scoreCar + " " + Language.Get ("POINTS") + ".";
	}
}
