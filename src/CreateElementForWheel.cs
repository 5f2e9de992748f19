/*
 * Builds the scrolling list of wheel upgrades for the current car each time it is enabled and
 * destroys the items when disabled. OnEnable reads the car index and id from ChangeCar.obj, calls
 * CreateElements to instantiate one item per whellUpgrade entry, then scrolls the panel so the
 * installed wheel sits in view. Each item gets its index, icon, new and installed marks and a cost
 * label; the installed item's mark is kept in the static textureOldInstall, which
 * InstallWheelOnClick swaps when another wheel is installed.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CreateElementForWheel : MonoBehaviour
{
    public static CreateElementForWheel obj;

    public GameObject itemPrefab;
    public GameObject parentPrefab;

    public GameObject buttonBuy;
    public GameObject buttonClose;
    public GameObject buttonInstall;

    public static UITexture textureOldInstall;
    public static UITexture textureOldSelected;

    int idElement;
    int idCurrentCar;
    int indexCar;
    int scoreCar;
    bool isBuyedElement;

    [HideInInspector]
    public GameObject[] instantiateObject;

    public UIPanel panel;
    public UIGrid grid;
    public GameObject panelGO;
    int size;
    int len;

    void Awake()
    {
        obj = this;
        // Cell height cast to int, used as the scroll step per item.
        size = (int)grid.cellHeight;
    }

    void CreateElements()
    {
        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        instantiateObject = new GameObject[SetCarInfo.obj.cars[indexCar].whellUpgrade.Length];

        // Installed wheel index saved under "IdWheel" plus the car id.
        int idElementWheel = ObscuredPrefs.GetInt("IdWheel" + idCurrentCar);

        for (int i = 0; i < SetCarInfo.obj.cars[indexCar].whellUpgrade.Length; i++)
        {
            // Every wheel of a car gets the same cost, written back into the shared car data: for
            // example needScoreCar 5000 and wheelPricePercent 10 give 500.
            SetCarInfo.obj.cars[indexCar].whellUpgrade[i].cost = SetCarInfo.obj.cars[indexCar].needScoreCar * SetCarInfo.obj.upgradesPrices.wheelPricePercent / 100;

            instantiateObject[i] = Instantiate(itemPrefab, parentPrefab.transform, false);

            IdElementForWheel idWheel = instantiateObject[i].GetComponent<IdElementForWheel>();

            idWheel.idElement = i;
            idWheel.iconTexture.mainTexture = SetCarInfo.obj.cars[indexCar].whellUpgrade[i].icon;

            isBuyedElement = ObscuredPrefs.GetBool(idCurrentCar + "IsBuyedElementWheel" + i);

            // The new mark shows only on entries flagged isNew that the car has not bought yet.
            if (SetCarInfo.obj.cars[indexCar].whellUpgrade[i].isNew && !isBuyedElement)
                idWheel.textureNew.SetActive(true);

            if (idElementWheel == i)
            {
                idWheel.textureInstall.gameObject.SetActive(true);
                textureOldInstall = idWheel.textureInstall;
            }

            // Only unbought wheels get a visible cost label.
            if (!isBuyedElement)
            {
                if (scoreCar >= SetCarInfo.obj.cars[indexCar].whellUpgrade[i].cost)
                {
                    idWheel.lblCost.gameObject.SetActive(true);
                    idWheel.lblCost.text = SetCarInfo.obj.cars[indexCar].whellUpgrade[i].cost.ToString();
                }
                else
                {
                    idWheel.lblCost.gameObject.SetActive(true);
                    idWheel.lblCost.text = SetCarInfo.obj.cars[indexCar].whellUpgrade[i].cost.ToString();
                }
            }
        }

        // With more than three items, the first two center on item 1 and the last one on item
        // len-2 instead of themselves; for len 6, items 0 and 1 center on 1 and item 5 on 4.
        if (len > 3)
        {
            for (int i = 0; i < 2; i++)
            {
                UICenterOnClick centerOnClick = instantiateObject[i].GetComponent<UICenterOnClick>();
                Destroy(centerOnClick);
                CenterOnTransform centerOnTransform = instantiateObject[i].AddComponent<CenterOnTransform>();
                centerOnTransform.transformToCenter = instantiateObject[1].transform;
            }

            for (int i = len - 1; i > len - 2; i--)
            {
                UICenterOnClick centerOnClick = instantiateObject[i].GetComponent<UICenterOnClick>();
                Destroy(centerOnClick);
                CenterOnTransform centerOnTransform = instantiateObject[i].AddComponent<CenterOnTransform>();
                centerOnTransform.transformToCenter = instantiateObject[len - 2].transform;
            }
        }
    }

    void OnEnable()
    {
        indexCar = ChangeCar.obj.indexCar;
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        idElement = ObscuredPrefs.GetInt("IdWheel" + idCurrentCar);

        len = SetCarInfo.obj.cars[indexCar].whellUpgrade.Length;
        CreateElements();

        // Clamps the target to 1..len-2 to match the centering above; for len 6 an installed id of
        // 5 scrolls to 4.
        if (len > 3)
        {
            if (idElement <= 1)
                idElement = 1;
            else if (idElement >= len - 2)
                idElement = len - 2;
        }

        // Lays out the new cells before the panel position is derived from their index.
        grid.Reposition();

        Vector3 tempPos = panelGO.transform.localPosition;
        // Cell height 100 and index 4 give y 400, and clipOffset.y becomes -400 so the clip region
        // follows the moved panel.
        tempPos.y = size * idElement;
        panelGO.transform.localPosition = tempPos;
        panel.clipOffset = new Vector2(panel.clipOffset.x, -tempPos.y);
    }

    void OnDisable()
    {
        // Destroys every item built by the last CreateElements and removes the SpringPanel
        // component from the panel object.
        int len = instantiateObject.Length;

        for (int i = 0; i < len; i++)
        {
            Destroy(instantiateObject[i]);
        }

        SpringPanel sprPanel = panelGO.GetComponent<SpringPanel>();
        Destroy(sprPanel);
    }
}
