using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Tracks which neon sits at the centre of the scroll view, previews it under the car and shows the
/// fitting button, including uninstall for the installed neon. Awake takes the item arrays from
/// CreateElementsForNeon, so those must already exist. The centre is recomputed on enable, in every
/// LateUpdate while scrollStart is set, and once more when UICenterOnChild finishes, which clears
/// scrollStart. The result is kept in the static idNeon, and obj is exposed for the install and
/// uninstall buttons.
/// </summary>
public class NeonScrollController : MonoBehaviour 
{
	public static NeonScrollController obj;
	GameObject [] instantiateObject;
	IdElementForNeon[] idElementsForNeon;
	/// <summary>
	/// Holds the last index previewed; -1 means nothing has been previewed yet.
	/// </summary>
	int idNeonOld = -1;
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
	public GameObject buttonUninstall;
    public static int idNeon = -1;
    
    void Awake ()
    {
		scrollStart = false;
		panelScrollView = GetComponent<UIPanel> ();
		instantiateObject = CreateElementsForNeon.instantiateObject;
		idElementsForNeon = CreateElementsForNeon.idElementsForNeon;
        centeronChild.onFinished += OnFinish;
		scrollView.onDragStarted += OnDragStartScroll;

		obj = this;
    }

	void OnEnable()
	{
		// Resetting to -1 makes the first check after enabling always preview the car and refresh
		// the buttons.
		idNeonOld = -1;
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
			Vector3 tempPos = idElementsForNeon [i].textureBackground.transform.position;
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

		idNeon = centralIndex;
		// The preview and buttons update only when the centred index changes. centralIndex is
		// never -1, so the preview always shows a colour.
		if (idNeon != idNeonOld) 
		{
			GameObject currentCar = ChangeCar.obj.currentCar;
            int idCurrentCar = ChangeCar.obj.idCurrentCar;
			SetNeon.SetNewNeonPlane (idCurrentCar, centralIndex, currentCar);
			idNeonOld = idNeon;
			ShowOptionOnCenter (idNeon);
		}

	}

	public void ShowOptionOnCenter (int indexCentral)
	{
        int idCurrentCar = ChangeCar.obj.idCurrentCar;
        int idElement = ObscuredPrefs.GetInt("IdNeon" + idCurrentCar.ToString());
		if (idElement != indexCentral) 
		{
			// A centred neon that is not installed can't be uninstalled.
			buttonUninstall.SetActive (false);
			bool isBuyedElement = ObscuredPrefs.GetBool (idCurrentCar.ToString () + "IsBuyedElementNeon" + indexCentral.ToString ());
			int scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);
			// A bought neon shows install, an affordable one shows buy and any other shows close;
			// for example, score 300 against cost 200 shows buy.
			if (isBuyedElement) 
			{
				buttonClose.SetActive (false);
				buttonBuy.SetActive (false);
                buttonInstall.SetActive(true);
				buttonInstall.GetComponent<InstallNeonOnClick> ().idNeon = indexCentral;
			} 
            else if (scoreCar >= SetCarInfo.obj.neonUpgrade[indexCentral].cost) 
            {
                buttonClose.SetActive(false);
				buttonInstall.SetActive (false);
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
			buttonUninstall.SetActive (true);
			// The index is stored on the hidden install button, so once UninstallNeonOnClick shows
			// it again, it reinstalls this neon.
			buttonInstall.GetComponent<InstallNeonOnClick> ().idNeon = indexCentral;
		}
	}

    void LateUpdate()
    {
        if(scrollStart)
        {
			DetermineCentralElement();
        }

    }
}
