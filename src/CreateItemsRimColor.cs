/*
 * Creates one item per rim color at Awake and publishes their objects, textures, backs and
 * colliders in static arrays for RimColorScrollController. It derives the largest and smallest
 * item sizes from the prefab collider. On each enable it scrolls the list to the color index saved
 * for the current car.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CreateItemsRimColor : MonoBehaviour
{
	[HideInInspector]
	public Color[] colors;
	public GameObject itemPrefab;
	public GameObject parentItem;

	/// <summary>
	/// Static and indexed by color index; RimColorScrollController reads them, so this Awake must
	/// run before that one.
	/// </summary>
	public static GameObject[] items;
	public static UITexture[] textures;
	public static UITexture[] backs;
	public static BoxCollider[] boxColider;
	[HideInInspector]
	public float maxValueSprite;
	[HideInInspector]
	public float minValueSprite;
	[HideInInspector]
	public float maxValueSpriteBack;
	[HideInInspector]
	public float minValueSpriteBack;

	public UIScrollView scrollView;
	public UIPanel panel;
	int index;
	public UIWrapContent wrap;

	public GameObject panelGO;
	int size;

	void Awake ()
	{
		size = wrap.itemSize;
		colors = SetCarInfo.obj.color;
		maxValueSprite = itemPrefab.GetComponent<BoxCollider> ().size.x;
		// For a prefab collider 100 wide this gives sizes of 100 down to 70, and backs of 110 down
		// to 80.
		minValueSprite = maxValueSprite * 0.7f;


		maxValueSpriteBack = maxValueSprite + 10f;
		minValueSpriteBack = minValueSprite + 10f;


		items = new GameObject[colors.Length];
		textures = new UITexture[colors.Length];
		backs = new UITexture[colors.Length];
		boxColider = new BoxCollider[colors.Length];
		//создание объектов цветов
		for (int i = 0; i < colors.Length; i++) {
			items [i] = Instantiate (itemPrefab, parentItem.transform, false);

			IdRimColor idRim = items [i].GetComponent<IdRimColor> ();
			idRim.idColor = i;
			var texture = idRim.texture;
			var back = idRim.back;
			boxColider [i] = items [i].GetComponent<BoxCollider> ();
			texture.color = colors [i];
			textures [i] = texture;
			backs [i] = back;
		}

	}

	void OnEnable ()
	{
		// The list is positioned at the saved index times the item size, e.g. item size 120 and
		// index 3 give y = 360.
		index = ObscuredPrefs.GetInt ("MaterialIdRim" + ChangeCar.obj.idCurrentCar);
		// Points a pending spring at the restored position so it does not pull the panel away
		// from it.
		var sp = scrollView.GetComponent <SpringPanel> ();
		if (sp != null) {
			var spPos = sp.target;
			if (scrollView.movement == UIScrollView.Movement.Vertical) {
				spPos.y = size * index;
			}
			else {
				spPos.x = panelGO.transform.localPosition.x;
			}
			sp.target = spPos;
		}

		var pos = panelGO.transform.localPosition;
		// The clip offset moves opposite to the panel so the clipped region stays fixed on screen
		// while the content shifts.
		pos.y = size * index;
		panelGO.transform.localPosition = pos;
		panel.clipOffset = new Vector2 (panel.clipOffset.x, -pos.y);

	}
}
