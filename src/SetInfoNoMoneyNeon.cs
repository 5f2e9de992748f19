/*
 * On each enable, fills lblCost with a localised message giving the price of the centred neon and
 * the current car's score.
 */
using UnityEngine;

public class SetInfoNoMoneyNeon : MonoBehaviour 
{
	[HideInInspector]
	public int idElement;
	[HideInInspector]
	public int idCurrentCar;
	public UILabel lblCost;
	int scoreCar;

	public void OnEnable()
	{
		idElement = NeonScrollController.idNeon;
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		scoreCar = ScoreCar.GetTotalScoreCar (idCurrentCar);
        lblCost.text = Language.Get("UPGRADE_PRICE") + " " + SetCarInfo.obj.neonUpgrade[idElement].cost.ToString() + " " + Language.Get("POINTS") + ". " + Language.Get("YOU_HAVE") + " " + scoreCar + " " + Language.Get("POINTS") + ".";
	}
}
