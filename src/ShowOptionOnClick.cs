/*
 * Handles a click on one wheel element. It moves the selection highlight from the previously
 * clicked element to this one. It then shows at most one of CreateElementForWheel's install, buy
 * and close buttons, depending on whether the wheel is already fitted, bought, affordable or none
 * of these, and hands this element's IdElementForWheel to the shown button's script.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShowOptionOnClick : MonoBehaviour {

	private int idCurrentCar; //id текущей машины
	private int indexCar;

	private bool isBuyedElement;
	private int idElement;
	private int scoreCar;
	
	private void OnClick(){
		idElement = GetComponent<IdElementForWheel>().idElement;
		idCurrentCar = ChangeCar.obj.idCurrentCar; //id текущей машины
		indexCar = ChangeCar.obj.indexCar;
		int idWheel = ObscuredPrefs.GetInt("IdWheel" + idCurrentCar.ToString());

		//Удаляем старый выделенный элемент
		if(CreateElementForWheel.textureOldSelected != null)
		{
			// The static textureOldSelected remembers the last highlight so only one element shows
			// as selected; it is null before the first click.
			CreateElementForWheel.textureOldSelected.transform.gameObject.SetActive(false);
		}

		IdElementForWheel idElementForWheel = GetComponent<IdElementForWheel>();
		idElementForWheel.textureSelected.transform.gameObject.SetActive(true);
		CreateElementForWheel.textureOldSelected = idElementForWheel.textureSelected;


		//Если выбран не установленный элемент
		if(idWheel != idElement)
		{

			// Checks run in order: a bought wheel gets Install, otherwise Buy when coins are at
			// least the cost (equal counts), otherwise Close. Pref keys use idCurrentCar, but the
			// cost table is indexed by indexCar.
			isBuyedElement = ObscuredPrefs.GetBool(idCurrentCar.ToString() + "IsBuyedElementWheel" + idElement.ToString());
			scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);//получаем количество монет

			if(isBuyedElement == true)
			{
				CreateElementForWheel.obj.buttonClose.SetActive(false);
				CreateElementForWheel.obj.buttonBuy.SetActive(false);
				CreateElementForWheel.obj.buttonInstall.SetActive(true);
				CreateElementForWheel.obj.buttonInstall.GetComponent<InstallWheelOnClick>().idElementForWheel = GetComponent<IdElementForWheel>();
			}
			else if(scoreCar >= SetCarInfo.obj.cars[indexCar].whellUpgrade[idElement].cost)
			{
				CreateElementForWheel.obj.buttonClose.SetActive(false);
				CreateElementForWheel.obj.buttonInstall.SetActive(false);
				CreateElementForWheel.obj.buttonBuy.SetActive(true);
				CreateElementForWheel.obj.buttonBuy.GetComponent<ActivateMenuBuyWheel>().idElementWheel = GetComponent<IdElementForWheel>();//Присваиваем айди элемента скрипту
			}
			else
			{
				CreateElementForWheel.obj.buttonInstall.SetActive(false);
				CreateElementForWheel.obj.buttonBuy.SetActive(false);
				CreateElementForWheel.obj.buttonClose.SetActive(true);
				CreateElementForWheel.obj.buttonClose.GetComponent<ActivateMenuNoManyWheel>().idElementWheel = GetComponent<IdElementForWheel>();//Присваиваем айди элемента скрипту
			}
		}
		else
		{
			// The fitted wheel, saved under "IdWheel" plus the car id, shows no button.
			CreateElementForWheel.obj.buttonInstall.SetActive(false);
			CreateElementForWheel.obj.buttonBuy.SetActive(false);
			CreateElementForWheel.obj.buttonClose.SetActive(false);
		}
	}
}
