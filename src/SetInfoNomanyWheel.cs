/*
 * Fills the popup's cost label with the price of the wheel upgrade idElement and the current car's
 * score, using localized words.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetInfoNoManyWheel : MonoBehaviour
{
	[HideInInspector]
	public int idElement;
	[HideInInspector]
	public	int idCurrentCar;
	int indexCar;
	public UILabel lblCost;
	int scoreCar;

		
	//устанавливаем информацию во всплывающее окно
	public void OnEnable ()
	{
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		indexCar = ChangeCar.obj.indexCar;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
		// idElement has to be set before enabling, because the text is built only here.
		lblCost.text = Language.Get ("UPGRADE_PRICE") + " " + SetCarInfo.obj.cars [indexCar].whellUpgrade [idElement].cost + " " + Language.Get ("POINTS") + ". " + Language.Get ("YOU_HAVE") + " " + scoreCar + " " + Language.Get ("POINTS") + ".";
	}

}
