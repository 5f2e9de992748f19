/*
 * Builds the neon list. Awake instantiates one item per neonUpgrade entry, colours each item and
 * stores them in static arrays that NeonScrollController and the install and uninstall buttons
 * read, so this must run before they use them. Each OnEnable refreshes the list for the current
 * car: it recomputes prices, marks the installed neon, shows prices only on neons not yet bought
 * and scrolls to the installed item.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CreateElementsForNeon : MonoBehaviour 
{
	public static CreateElementsForNeon obj;
	public GameObject itemPrefab;
	public GameObject parentPrefab;
	int idCurrentCar;
	bool isBuyedElement;

	[HideInInspector]
	public static GameObject [] instantiateObject;
	public static IdElementForNeon [] idElementsForNeon;
	public UIPanel panel;
	public UIGrid grid;
	public GameObject panelGO;
	int size;
    int len;
    int idElement;
    int indexCar;

	void Awake()
	{
		obj = this;
		// This is the spacing of one item, used to scroll the panel to the installed neon.
		size = (int)grid.cellHeight;
		len = SetCarInfo.obj.neonUpgrade.Length;
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        idElement = ObscuredPrefs.GetInt("IdNeon" + idCurrentCar.ToString());
        CreateElements();
        // panelGO is activated only after the static arrays are filled.
        panelGO.SetActive (true);	
    }

    void CreateElements ()
    {
		instantiateObject = new GameObject[len];
		idElementsForNeon = new IdElementForNeon[len];
		for (int i = 0; i < len; i++) 
		{
			instantiateObject [i] = Instantiate (itemPrefab, parentPrefab.transform, false);
			IdElementForNeon idElementForNeon = instantiateObject [i].GetComponent<IdElementForNeon> ();
			idElementForNeon.idElement = i;
			idElementForNeon.textureBackground.color = SetCarInfo.obj.neonUpgrade [i].color;
			idElementsForNeon [i] = idElementForNeon;
		}
	}

	void OnEnable()
	{
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        idElement = ObscuredPrefs.GetInt("IdNeon" + idCurrentCar.ToString());
        UpdateElements();
		Vector3 pos = panelGO.transform.localPosition;
		// -1 means no neon is installed. The list then stays at the top and no item gets the
		// selected marker, since no index equals -1.
		if (idElement == -1) 
		{
			pos.y = 0f;
		}
		else
		{
			// For example, a cell height of 100 and index 2 give y 200 and clip offset -200.
			pos.y = size*idElement;
		}
		panelGO.transform.localPosition = pos;
		panel.clipOffset = new Vector2(panel.clipOffset.x, -pos.y);
	}

	void UpdateElements()
	{
		indexCar = ChangeCar.obj.indexCar;
		for (int i = 0; i < len; i++) 
		{
			// The price is a percentage of the car's needScoreCar; for example, 2000 at 10 percent
			// gives 200. It is recomputed on every enable for the current car.
			SetCarInfo.obj.neonUpgrade [i].cost = ((SetCarInfo.obj.cars [indexCar].needScoreCar * 
				SetCarInfo.obj.upgradesPrices.neonPricePercent) / 100);
			if (idElement == i) 
			{
				idElementsForNeon [i].textureSelected.gameObject.SetActive (true);
			}
			else
			{
				idElementsForNeon [i].textureSelected.gameObject.SetActive (false);
			}
			isBuyedElement = ObscuredPrefs.GetBool (idCurrentCar.ToString () + "IsBuyedElementNeon" + i.ToString ());
			if (!isBuyedElement) 
			{
				idElementsForNeon [i].lblCost.gameObject.SetActive (true);
				idElementsForNeon [i].lblCost.text = SetCarInfo.obj.neonUpgrade [i].cost.ToString ();
			}
			else
			{
				idElementsForNeon [i].lblCost.gameObject.SetActive (false);
			}
		}
	}
}
