/*
 * Tracks which light colour sits at the centre of the scroll view, previews it on the car and
 * shows the fitting button. Awake takes the item arrays from CreateElementsForLight, so those must
 * already exist. The centre is recomputed on enable, in every LateUpdate while scrollStart is set
 * by a drag start or an item click, and once more when UICenterOnChild finishes, which clears
 * scrollStart. The result is kept in the static idLight, which the buy and no-money views read.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LightScrollController : MonoBehaviour 
{
	GameObject [] instantiateObject;
	IdElementForLight[] idElementsForLight;
	/// <summary>
	/// Holds the last index previewed; -1 means nothing has been previewed yet.
	/// </summary>
	int idLightOld = -1;
	public UIScrollView scrollView;
	public UICenterOnChild centeronChild;
	public static bool scrollStart;
	UIPanel panelScrollView;
	Vector3[] corners;
	Vector3 pos = new Vector3(0f, 0f, 0f);
	int length;
	public GameObject buttonBuy;
	public GameObject buttonClose;
    public GameObject buttonInstall;
    public static int idLight = -1;

	void Awake ()
	{
		scrollStart = false;
        panelScrollView = GetComponent<UIPanel>();
        instantiateObject = CreateElementsForLight.instantiateObject;
		 idElementsForLight = CreateElementsForLight.idElementsForLight;

		centeronChild.onFinished += OnFinish;
		scrollView.onDragStarted += OnDragStartScroll;
	}

	void OnEnable()
	{
		// Resetting to -1 makes the first check after enabling always preview the car and refresh
		// the buttons.
		idLightOld = -1;
		DetermineCentralElement ();
	}

	public void OnDragStartScroll ()
	{
		scrollStart = true;
	}

	public void OnFinish ()
	{
		DetermineCentralElement ();
		scrollStart = false;
	}

	public void DetermineCentralElement ()
	{
		corners = panelScrollView.worldCorners;
		// Only the coordinate along the scroll axis is kept, for both the view centre and each
		// item, so the distance is the gap along that axis alone.
		if (scrollView.movement == UIScrollView.Movement.Vertical) 
		{
			pos = (corners [0] + corners [1]) * 0.5f;
			pos.x = 0f;
			pos.z = 0f;
		} 
		else 
		{
			pos = (corners [1] + corners [2]) * 0.5f;
			pos.y = 0f;
			pos.z = 0f;
		}
		float minDistance = float.MaxValue;
		int centralIndex = 0;
		length = instantiateObject.Length;
		for (int i = 0; i < length; i++) 
		{
			Vector3 tempPos = idElementsForLight [i].textureBackground.transform.position;
			if (scrollView.movement == UIScrollView.Movement.Vertical) 
			{
				tempPos.z = 0f;
				tempPos.x = 0f;
			}
			else
			{
				tempPos.z = 0f;
				tempPos.y = 0f;
			}
			float distanse = Vector3.Distance (pos, tempPos);
			// Strict < keeps the first of equally close items; with no items, the index stays 0.
			if(distanse < minDistance)
			{
				centralIndex = i;
				minDistance = distanse;
			}
		}

		idLight = centralIndex;
		// The car preview and buttons update only when the centred index changes, not on every
		// frame of a drag.
		if (idLight != idLightOld) 
		{
            int idCurrentCar = ChangeCar.obj.idCurrentCar;
			GameObject currentCar = ChangeCar.obj.currentCar;
			SetLightColor.SetNewLightColor (idCurrentCar, centralIndex, currentCar);
			idLightOld = idLight;
			ShowOptionOnCenter (idLight);
		}
	}

	public void ShowOptionOnCenter (int indexCentral)
	{
        int idCurrentCar = ChangeCar.obj.idCurrentCar;
        int idElement = ObscuredPrefs.GetInt("IdLight" + idCurrentCar.ToString());
		// If the installed colour is centred, all buttons are hidden. Otherwise a bought colour
		// shows install, an affordable one shows buy and any other shows close; for example, score
		// 300 against cost 200 shows buy, while score 150 shows close.
		if (idElement != indexCentral) 
		{
			bool isBuyedElement = ObscuredPrefs.GetBool (idCurrentCar.ToString () + "IsBuyedElementLight" + indexCentral.ToString ());
			int scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);
			if (isBuyedElement) 
			{
				buttonClose.SetActive (false);
				buttonBuy.SetActive (false);
				buttonInstall.SetActive (true);
				// The install button is told which colour to install.
				buttonInstall.GetComponent<InstallLightOnClick> ().idLight = indexCentral;
			} 
            else if (scoreCar >= SetCarInfo.obj.lightUpgrade[indexCentral].cost) 
            {
				buttonClose.SetActive (false);
                buttonInstall.SetActive(false);
				buttonBuy.SetActive (true);
			} 
			else
			{
				buttonInstall.SetActive (false);
				buttonBuy.SetActive (false);
				buttonClose.SetActive (true);
			}
		} 
		else 
		{
			buttonInstall.SetActive (false);
			buttonBuy.SetActive (false);
			buttonClose.SetActive (false);
		}
	}

	void LateUpdate ()
	{
		if (scrollStart)
		{
			DetermineCentralElement();
		}
	}
}
