/*
 * Makes the centered swatch in a scrolling car color list the car's color. Each pass finds the
 * panel's center on the scroll axis and resizes every swatch, largest at the center and smallest
 * at the panel's edge. It takes the nearest swatch's color id, and when that id changes it saves
 * the id under the current car and recolors the car's material. A pass runs when enabled, on every
 * LateUpdate while a drag is flagged, and once more when centering finishes. The flag is also set
 * by a click on a swatch.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class CarColorScrollController : MonoBehaviour
{
    [HideInInspector]
    public Material[] materialCars;
    [HideInInspector]
    public Color[] colors;

    /// <summary>
    /// Holds the swatch indices 0..n-1 in order. It is built from CreateItemsCarColor.items, so
    /// that array must already be filled.
    /// </summary>
    LinkedList<int> permutateList;

    public UIScrollView scrollView;
    public CreateItemsCarColor createItems;
    public UICenterOnChild centeronChild;

    //Если скролл нажат тру - иначе - фолс
    public static bool scrollStart = false;
    private UIPanel panelScrollView;

    Vector3 pos = new Vector3(0, 0, 0);

    Vector3[] corners;
    //Вершины панели

    int idColorOld = -1;

    void Awake()
    {
        scrollStart = false;
        panelScrollView = GetComponent<UIPanel>();
        colors = SetCarInfo.obj.color;
        materialCars = SetCarInfo.obj.materialCars;

        permutateList = new LinkedList<int>();
        int tempLength = CreateItemsCarColor.items.Length;
        for (int i = 0; i < tempLength; i++)
        {
            permutateList.AddLast(i);
        }


        centeronChild.onFinished += OnFinish;
        scrollView.onDragStarted += OnDragStartScroll;
    }

    void OnEnable()
    {
        // Clearing the old id makes the first pass on enable always reapply and save the nearest
        // color.
        idColorOld = -1;
        SetColorAndResize();
    }

    public void OnDragStartScroll()
    {
        scrollStart = true;
    }

    public void OnFinish()
    {
        SetColorAndResize();
        scrollStart = false;
    }

    /// <summary>
    /// Only the scroll axis counts: the other two coordinates are zeroed for both the center and
    /// each swatch. maxLong is half the panel's length on that axis.
    /// </summary>
    public void SetColorAndResize()
    {
        corners = panelScrollView.worldCorners; // Установка вершин панели

        float maxLong = 0;
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            pos = (corners[0] + corners[1]) * 0.5f; //Центр панели
            pos.x = 0;
            pos.z = 0;
            maxLong = Vector3.Distance(corners[0], corners[1]) / 2f; // Дистанция от центра до нижней части панели
        }
        else
        {
            pos = (corners[1] + corners[2]) * 0.5f; //Центр панели
            pos.y = 0;
            pos.z = 0;
            maxLong = Vector3.Distance(corners[1], corners[2]) / 2f; // Дистанция от центра до нижней части панели
        }

        float minDistance = float.MaxValue;
        int idNearest = 0;


        foreach (int index in permutateList)
        {
            Vector3 posTexture = CreateItemsCarColor.textures[index].transform.position;
            if (scrollView.movement == UIScrollView.Movement.Vertical)
            {
                posTexture.z = 0;
                posTexture.x = 0;
            }
            else
            {
                posTexture.z = 0;
                posTexture.y = 0;
            }
            float distance = Vector3.Distance(pos, posTexture);
            if (distance < minDistance)
            {
                idNearest = index;
                minDistance = distance;
            }

            // InverseLerp clamps t to 0..1. With maxLong 200 and a distance of 100, t is 0.5. With
            // sizes 100 and 70 the swatch becomes 85, and anything past the edge stays at 70.
            float t = Mathf.InverseLerp(0, maxLong, distance);
            float lerpValue = Mathf.Lerp(createItems.maxValueSprite, createItems.minValueSprite, t);
            float lerpBackValue = Mathf.Lerp(createItems.maxValueSpriteBack, createItems.minValueSpriteBack, t);
            CreateItemsCarColor.textures[index].width = (int)lerpValue;
            CreateItemsCarColor.textures[index].height = (int)lerpValue;
            CreateItemsCarColor.backs[index].width = (int)lerpBackValue;
            CreateItemsCarColor.backs[index].height = (int)lerpBackValue;
            // The collider is resized with the swatch, so the click area matches what is drawn.
            CreateItemsCarColor.boxColider[index].size = new Vector3((int)lerpValue, (int)lerpValue, 0);
        }

        idColor = CreateItemsCarColor.items[idNearest].GetComponent<IdCarColor>().idColor;

        // Saving and recoloring happen only when the nearest color changes, not on every frame of
        // a drag.
        if (idColor != idColorOld)
        {
            ObscuredPrefs.SetInt("MaterialId" + ChangeCar.obj.idCurrentCar.ToString(), idColor);

            materialCars[ChangeCar.obj.indexCar].color = colors[idColor];
            idColorOld = idColor;
            SetNewTuning.UpdateColor(ChangeCar.obj.idCurrentCar);
        }
    }



    void LateUpdate()
    {
        if (scrollStart)
        {
            SetColorAndResize();
        }
    }

    public static int idColor = -1;
}
