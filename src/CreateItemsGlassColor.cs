/*
 * Builds one picker item per glass colour from SetCarInfo. Each item's index, texture, back and
 * collider go into static arrays that GlassColorScrollController reads, so this Awake must run
 * before that controller's Awake. OnEnable scrolls the list to the colour saved for the current
 * car. The stored size bounds let the controller shrink items as they move away from the centre.
 */
using UnityEngine;

public class CreateItemsGlassColor : MonoBehaviour {
	[HideInInspector]
	public Color[] colors;

	public GameObject itemPrefab;
	public GameObject parentItem;

	public static GameObject [] items;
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
	public UIWrapContent wrap;
	public GameObject panelGO;

	private int index;
	private int size;
	private UICenterOnChild centerOnChild;
	private bool ifAwake = false;

	void Awake(){
		size = wrap.itemSize;
		colors = SetCarInfo.obj.glassColor;

		size = wrap.itemSize;
		maxValueSprite = itemPrefab.GetComponent<BoxCollider>().size.x;
		// The smallest item size is 70% of the prefab collider width, and the backs are 10 larger.
		// For example, a width of 100 gives 100 and 70, with backs of 110 and 80.
		minValueSprite = maxValueSprite * 0.7f;

		maxValueSpriteBack = maxValueSprite + 10f;
		minValueSpriteBack = minValueSprite + 10f;

		// The static arrays are recreated on every Awake, so they always describe the instance
		// created most recently.
		items = new GameObject[colors.Length];
		textures = new UITexture[colors.Length];
		backs = new UITexture[colors.Length];
		boxColider = new BoxCollider[colors.Length];

		for (int i = 0; i < colors.Length; i++) {
			
			// Passing false keeps the prefab's local transform under the parent.
			items [i] = Instantiate (itemPrefab, parentItem.transform, false);
			IdGlassColor itemInfo = items [i].GetComponent<IdGlassColor> ();
			// The colour index is stored on the item so the scroll controller can map the nearest
			// item back to a colour.
			itemInfo.idColor = i;

			UITexture texture = itemInfo.texture;
			UITexture back = itemInfo.back;
			boxColider [i] = items [i].GetComponent<BoxCollider> ();
			texture.color = colors [i];
			textures [i] = texture;
			backs [i] = back;
		}
	}

	public void OnEnable(){
		// Zeroes a running spring's target on the scroll axis, so it does not pull the panel away
		// from the position set below.
		SpringPanel springPanel = scrollView.GetComponent<SpringPanel> ();
		if (springPanel != null) {
			Vector3 goTo = springPanel.target;
			if (scrollView.movement == UIScrollView.Movement.Vertical) {
				goTo.y = 0f;
			} else {
				goTo.x = 0f;
			}
			springPanel.target = goTo;
		}

		index = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("MaterialIdGlass" + ChangeCar.obj.idCurrentCar);
		Vector3 panelPosition = panelGO.transform.localPosition;
		// Moves the panel by one item size per saved index; for example, an item size of 100 and
		// index 3 give 300. The clip offset takes the opposite value, as NGUI scrolling does, so
		// the clip area stays in place while the content shifts.
		panelPosition.y = size * index;
		panelGO.transform.localPosition = panelPosition;
		panel.clipOffset = new Vector2 (panel.clipOffset.x, -panelPosition.y);
	}
		

}
