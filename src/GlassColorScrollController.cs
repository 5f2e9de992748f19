/*
 * Makes the glass colour scroll list act as a picker. The item whose texture is nearest the
 * panel's centre becomes the selected colour, and items shrink the further they are from that
 * centre. SetColorAndResize does this work; it runs on enable, when centring finishes, and every
 * LateUpdate while scrollStart is set by a drag start or an item click. A new selection is saved
 * per car under "MaterialIdGlass" and applied, together with the saved transparency, to the car's
 * glass material. The item data comes from the static arrays filled by CreateItemsGlassColor.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlassColorScrollController : MonoBehaviour {
	[HideInInspector]
	public Color[] color;
	public CreateItemsGlassColor createItemsGlassColor;
	/// <summary>
	/// Holds the item indices 0 to n-1 in creation order; it is only iterated.
	/// </summary>
	private LinkedList <int> permutateList;
	private Vector3 pos = new Vector3(0f, 0f, 0f);
	private int length;

	public UIScrollView scrollView;
	/// <summary>
	/// Stays -1 until the first selection is made.
	/// </summary>
	public static int idColor = -1;
	private Material glassMaterial;
	public UICenterOnChild centeronChild;
	public static bool scrollStart;
	private UIPanel panelScrollView;
	private Vector3[] corners;
	/// <summary>
	/// Reset on enable, so the selected colour is applied again to the current car's material even
	/// when its index has not changed.
	/// </summary>
	private int idColorOld = -1;

	void Awake ()
	{
		scrollStart = false;
		panelScrollView = GetComponent<UIPanel> ();
		color = SetCarInfo.obj.glassColor;
		permutateList = new LinkedList<int> ();

		// Needs CreateItemsGlassColor.items to be filled already.
		for (int i = 0, imax = CreateItemsGlassColor.items.Length; i < imax; ++i) {
			permutateList.AddLast (i);
		}
		centeronChild.onFinished += OnFinish;
		scrollView.onDragStarted += OnDragStartScroll;
	}

	void OnEnable ()
	{
		idColorOld = -1;
		glassMaterial = ChangeCar.obj.currentCar.GetComponent<ReferenceMaterialGlass> ().glassMaterial;
		SetColorAndResize ();

	}

	public void OnDragStartScroll ()
	{
		scrollStart = true;	
	}

	public void OnFinish ()
	{
		
		SetColorAndResize ();
		scrollStart = false;
	}

	public void SetColorAndResize ()
	{
		 // NGUI orders worldCorners bottom-left, top-left, top-right, bottom-right. The midpoint
		 // of the left edge therefore gives the centre height, and the midpoint of the top edge
		 // gives the centre x.
		 corners = panelScrollView.worldCorners;

		float distanceToDel = 0f;
		if (scrollView.movement == UIScrollView.Movement.Vertical) {
			pos = (corners [0] + corners [1]) * 0.5f;
			pos.x = 0f;
			pos.z = 0f;
			// Half the panel's length along the scroll axis; items this far away or further get
			// the minimum size.
			distanceToDel = Vector3.Distance (corners [0], corners [1]) / 2;
		} else {
			pos = (corners [1] + corners [2]) * 0.5f;
			pos.y = 0f;
			pos.z = 0f;
			distanceToDel = Vector3.Distance (corners [1], corners [2]) / 2;
		}


		float minDistance = float.MaxValue;
		int id = 0;

		foreach (var idItem in permutateList) {
			Vector3 posItem = CreateItemsGlassColor.textures [idItem].transform.position;
			if (scrollView.movement == UIScrollView.Movement.Vertical) {
				posItem.z = 0f;
				posItem.x = 0f;
			} else {
				posItem.z = 0f;
				posItem.y = 0f;
			}

			// Distance is measured only along the scroll axis, because the other coordinates are
			// zeroed.
			float d = Vector3.Distance (pos, posItem);

			if (d < minDistance) {
				id = idItem;
				minDistance = d;
			}
			// InverseLerp clamps to 0–1. Example: with a half-length of 200, an item 100 away gets
			// 0.5, so with sizes 100 and 70 it is drawn at 85.
			float timeResize = Mathf.InverseLerp (0f, distanceToDel, d);

			float sizeSprite = Mathf.Lerp (createItemsGlassColor.maxValueSprite, createItemsGlassColor.minValueSprite, timeResize);
			float sizeSpriteBack = Mathf.Lerp (createItemsGlassColor.maxValueSpriteBack, createItemsGlassColor.minValueSpriteBack, timeResize);
			CreateItemsGlassColor.textures [idItem].width = (int)sizeSprite;
			CreateItemsGlassColor.textures [idItem].height = (int)sizeSprite;

			CreateItemsGlassColor.backs [idItem].width = (int)sizeSpriteBack;
			CreateItemsGlassColor.backs [idItem].height = (int)sizeSpriteBack;

			// The collider follows the drawn size, so smaller items have smaller hit areas.
			CreateItemsGlassColor.boxColider [idItem].size = new Vector3 ((int)sizeSprite, (int)sizeSprite, 0f);

		}

		IdGlassColor itemInfo = CreateItemsGlassColor.items [id].GetComponent<IdGlassColor> ();
		idColor = itemInfo.idColor;
		// Work is done only when the nearest item changes, so repeated calls during a drag do not
		// rewrite the prefs or the material every frame.
		if (idColor != idColorOld) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("MaterialIdGlass" + ChangeCar.obj.idCurrentCar.ToString (), idColor);
			glassMaterial.SetColor ("_TintColor", color [idColor]);

			float tranparency = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat ("TransparencyGlass" + ChangeCar.obj.idCurrentCar);

			float transparecncyValue = Mathf.Lerp (0.4f, 0.8f, tranparency);
			glassMaterial.SetFloat ("_AlphaPower", transparecncyValue);
			idColorOld = idColor;
		}
	}

	void LateUpdate ()
	{
		// While a drag or click is active, reselects and resizes after the scroll has moved this
		// frame.
		if (scrollStart) {
			SetColorAndResize ();
		}

	}


}
