/*
 * Builds the light-colour list. Awake instantiates one item per lightUpgrade entry, colours each
 * item and stores them in static arrays that LightScrollController and InstallLightOnClick read,
 * so this must run before they use them. Each OnEnable then refreshes the list for the current
 * car: it recomputes prices, marks the installed colour, shows prices only on colours not yet
 * bought and scrolls to the installed item.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CreateElementsForLight : MonoBehaviour 
{
	public GameObject itemPrefab;
	public GameObject parent;
	public static GameObject [] instantiateObject;
	public static IdElementForLight [] idElementsForLight;
	int len;
	Color [] colors;
	int idCurrentCar;
	int idElement;
	int indexCar;
    public UIPanel panel;
	public UIGrid grid;
	public GameObject panelGO;
	int size;
	bool isBuyedElement;
	

	void Awake()
	{
		// This is the spacing of one item, used to scroll the panel to the installed colour.
		size = (int)grid.cellHeight;
		len = SetCarInfo.obj.lightUpgrade.Length;
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		idElement = ObscuredPrefs.GetInt ("IdLight" + idCurrentCar.ToString());
		CreateElements ();
		// panelGO is activated only after the static arrays are filled.
		panelGO.SetActive (true);
	}

	void CreateElements()
	{
		instantiateObject = new GameObject[len];
		idElementsForLight = new IdElementForLight[len];
		for (int i = 0; i < len; i++) 
		{
			instantiateObject [i] = Instantiate (itemPrefab, parent.transform, false);
			IdElementForLight idElementForLight = instantiateObject [i].GetComponent<IdElementForLight> ();
			idElementForLight.idElement = i;
			idElementForLight.textureBackground.color = SetCarInfo.obj.lightUpgrade [i].color;
			idElementsForLight [i] = idElementForLight;
		}
	}

	void UpdateElements()
	{
		indexCar = ChangeCar.obj.indexCar;
		for (int i = 0; i < len; i++) 
		{
			// The price is a percentage of the car's needScoreCar; for example, 2000 at 10 percent
			// gives 200. It is rewritten on every enable, so it matches the car current at that
			// time.
			SetCarInfo.obj.lightUpgrade [i].cost = ((SetCarInfo.obj.cars [indexCar].needScoreCar * 
													SetCarInfo.obj.upgradesPrices.lightPricePercent) / 100);
			if (idElement == i) 
			{
				idElementsForLight [i].textureSelected.gameObject.SetActive (true);
			}
			else
			{
				idElementsForLight [i].textureSelected.gameObject.SetActive (false);
			}
			// A bought colour hides its price label; an unbought one shows the price.
			isBuyedElement = ObscuredPrefs.GetBool (idCurrentCar.ToString () + "IsBuyedElementLight" + i.ToString ());
			if (!isBuyedElement) 
			{
				idElementsForLight [i].lblCost.gameObject.SetActive (true);
                idElementsForLight [i].lblCost.text = SetCarInfo.obj.lightUpgrade [i].cost.ToString ();
			}
			else
			{
				idElementsForLight [i].lblCost.gameObject.SetActive (false);
			}
		}
	}
	void OnEnable()
	{
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        idElement = ObscuredPrefs.GetInt ("IdLight" + idCurrentCar.ToString());
		UpdateElements ();
		Vector3 pos = panelGO.transform.localPosition;
		// The panel moves one cell per index and clipOffset shifts the opposite way. For example,
		// a cell height of 100 and index 3 give y 300 and clip offset -300, which brings the
		// installed item into view.
		pos.y = size * idElement;
		panelGO.transform.localPosition = pos;
        panel.clipOffset = new Vector2(panel.clipOffset.x, -pos.y);
	}


}
