/*
 * Builds one list item per car color and shares its pieces through static arrays that the scroll
 * controller reads. On enable it scrolls the list so the car's saved color sits at the start
 * position.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CreateItemsCarColor : MonoBehaviour
{
    [HideInInspector]
    public Color[] colors;
    public GameObject itemPrefab;
    public GameObject parentItem;

    [HideInInspector]
    public float maxValueSprite;

    [HideInInspector]
    public float minValueSprite;

    // Параметры для подложки под текстурой
    [HideInInspector]
    public float maxValueSpriteBack;

    [HideInInspector]
    public float minValueSpriteBack;

    // Экземпляры и элементы 
    public static GameObject[] items;
    public static UITexture[] textures;
    public static UITexture[] backs;
    public static BoxCollider[] boxColider;

    public UIScrollView scrollView;
    public UIPanel panel;
    public UIWrapContent wrap;
    public GameObject panelGO;

    int index;
    int size;


    void Awake()
    {
        colors = SetCarInfo.obj.color;

        // The item spacing of the wrap content, used to turn a color index into a scroll offset.
        size = wrap.itemSize;

        //Базовые настройки спрайтов
        maxValueSprite = itemPrefab.GetComponent<BoxCollider>().size.x;
        // Sizes come from the prefab's collider width. A width of 100 gives swatches from 70 to
        // 100 and backs from 80 to 110.
        minValueSprite = maxValueSprite * 0.7f;

        maxValueSpriteBack = maxValueSprite + 10;
        minValueSpriteBack = minValueSprite + 10;


        // The four arrays share indices, and item i always shows color i.
        items = new GameObject[colors.Length];
        textures = new UITexture[colors.Length];
        backs = new UITexture[colors.Length];
        boxColider = new BoxCollider[colors.Length];
        for (int i = 0; i < colors.Length; i++)
        {
            items[i] = Instantiate(itemPrefab, parentItem.transform, false);
            IdCarColor idColor = items[i].GetComponent<IdCarColor>();
            idColor.idColor = i;
            UITexture texture = idColor.texture;
            UITexture back = idColor.back;
            boxColider[i] = items[i].GetComponent<BoxCollider>();
            texture.color = colors[i];
            textures[i] = texture;
            backs[i] = back;
        }

    }

    void OnEnable()
    {
        //Позиция панели
        SpringPanel spPanel = scrollView.GetComponent<SpringPanel>();
        // Zeroes the spring's target on the scroll axis so a pending spring move does not pull the
        // list away from the position set below.
        if (spPanel != null)
        {
            Vector3 v = spPanel.target;
            if (scrollView.movement == UIScrollView.Movement.Vertical)
            {
                v.y = 0;
            }
            else
            {
                v.x = 0;
            }
            spPanel.target = v;
        }

        //Сохранение Position

        index = ObscuredPrefs.GetInt("MaterialId" + ChangeCar.obj.idCurrentCar.ToString());

        // Example: an item size of 120 and a saved index of 3 give an offset of 360. The panel
        // moves by it and the clip offset moves the opposite way, which keeps the visible window
        // fixed while the content shifts by three items.
        Vector3 pos = panelGO.transform.localPosition;

        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            pos.y = size * index;
            panelGO.transform.localPosition = pos;
            panel.clipOffset = new Vector2(panel.clipOffset.x, -pos.y);
        }
        else
        {
            int dist = size * index;
            pos.x = -dist;
            panelGO.transform.localPosition = pos;
            panel.clipOffset = new Vector2(dist, panel.clipOffset.y);
        }
    }
}
