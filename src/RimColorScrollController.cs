/*
 * Sizes the rim color items by their distance from the scroll panel's center and makes the nearest
 * one the selected color. Dragging sets scrollStart, and LateUpdate then recalculates every frame.
 * When centering finishes it recalculates once more and clears the flag. A change of selection
 * saves the per-car "MaterialIdRim" index and recolors the current wheel material.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class RimColorScrollController : MonoBehaviour
{

	[HideInInspector]
	public Color[] colors;
	public static int idColor = -1;

	public CreateItemsRimColor createItemsRimColor;

	/// <summary>
	/// Holds the item indices 0..n-1; building it needs CreateItemsRimColor.items to exist at
	/// Awake.
	/// </summary>
	LinkedList<int> permutateList;
	int idColorOld = -1;
	Vector3 pos = new Vector3 (0f, 0f, 0f);
	int length;
	public UIScrollView scrollView;

	Material material;

	public UICenterOnChild centeronChild;
	public static bool scrollStart;

	UIPanel panelScrollView;
	Vector3[] corners;


	void Awake ()
	{
		scrollStart = false;
		panelScrollView = GetComponent<UIPanel> ();

		colors = SetCarInfo.obj.color;
		permutateList = new LinkedList<int> ();
		for (int i = 0, length = CreateItemsRimColor.items.Length; i < length; i++) {

			permutateList.AddLast (i);
		}

		// The scroll flag's life cycle comes from these hooks together with IdRimColor.OnClick,
		// which also sets it.
		centeronChild.onFinished += OnFinish;


		scrollView.onDragStarted += OnDragStartScroll;
	}

	public	void OnDragStartScroll ()
	{
		scrollStart = true;
	}

	public void OnFinish ()
	{

		SetColorAndResize ();
		scrollStart = false;

	}

	//смена цвета дисков при странице курсора
	void OnEnable ()
	{
		int idCurrentCar = ChangeCar.obj.idCurrentCar;
		int indexCar = ChangeCar.obj.indexCar;
		int idWheel = ObscuredPrefs.GetInt ("IdWheel" + idCurrentCar);
		int idMaterial = SetCarInfo.obj.cars [indexCar].whellUpgrade [idWheel].idMaterial;
		// The material comes from the front left wheel renderer, at the slot given by the current
		// wheel upgrade, so a wheel change needs a fresh OnEnable.
		material = ChangeCar.obj.currentCar.GetComponent<Axles> ().frontAxle.leftWheel.GetComponentInChildren<MeshRenderer> ().sharedMaterials [idMaterial];
		// Resetting to -1 forces the first pass to save the index and apply the color, even when
		// the nearest item is unchanged.
		idColorOld = -1;
		SetColorAndResize ();

	}

	public void SetColorAndResize ()
	{
		// The reference point is the midpoint of one panel edge with only the scroll axis kept,
		// and distMax is half the panel length along that axis.
		corners = panelScrollView.worldCorners;
		float distMax = 0f;
		if (scrollView.movement == UIScrollView.Movement.Vertical) {
			pos = (corners [0] + corners [1]) * 0.5f;
			pos.x = 0f;
			pos.z = 0f;
			distMax = (Vector3.Distance (corners [0], corners [1])) / 2f;
		}
		else {
			pos = (corners [1] + corners [2]) * 0.5f;
			pos.y = 0f;
			pos.z = 0f;
			distMax = (Vector3.Distance (corners [1], corners [2])) / 2f;
		}

		float minDistance = float.MaxValue;

		int indexNearItem = 0;
		foreach (var idItem in permutateList) {



			Vector3 posItem = CreateItemsRimColor.textures [idItem].transform.position;
			if (scrollView.movement == UIScrollView.Movement.Vertical) {
				posItem.z = 0f;
				posItem.x = 0f;
			}
			else {
				posItem.z = 0f;
				posItem.y = 0f;
			}

			float distanceFromCenter = Vector3.Distance (pos, posItem);

			if (distanceFromCenter < minDistance) {
				indexNearItem = idItem;
				minDistance = distanceFromCenter;
			}



			// Example: with distMax 200 and a distance of 50, trans is 0.25, so the width is
			// Lerp(100, 70, 0.25) = 92.5, stored as 92; beyond distMax it clamps to the minimum.
			float trans = Mathf.InverseLerp (0f, distMax, distanceFromCenter);





			float width = Mathf.Lerp (createItemsRimColor.maxValueSprite, createItemsRimColor.minValueSprite, trans);
			float widthBack = Mathf.Lerp (createItemsRimColor.maxValueSpriteBack, createItemsRimColor.minValueSpriteBack, trans);


			CreateItemsRimColor.textures [idItem].width = (int)width;
			CreateItemsRimColor.textures [idItem].height = (int)width;

			CreateItemsRimColor.backs [idItem].width = (int)widthBack;
			CreateItemsRimColor.backs [idItem].height = (int)widthBack;

			CreateItemsRimColor.boxColider [idItem].size = new Vector3 ((int)width, (int)width, 0);

		}


		// The item nearest the center wins; ties keep the earlier one in list order.
		IdRimColor idRim = CreateItemsRimColor.items [indexNearItem].GetComponent <IdRimColor> ();
		idColor = idRim.idColor;
		// устанавливаем выбранный цвет
		if (idColor != idColorOld) {
			ObscuredPrefs.SetInt ("MaterialIdRim" + ChangeCar.obj.idCurrentCar, idColor);
			material.color = colors [idColor];
			idColorOld = idColor;
		}

	}

	//если перетаскивают элемент по оси то обновляем цвет
	void LateUpdate ()
	{
		// Runs after the scroll view has moved this frame, so sizes match the final positions.
		if (scrollStart) {
			SetColorAndResize ();
		}
	}
}
