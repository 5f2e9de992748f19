/*
 * Rebuilds the engine upgrade list for the current car each time it is enabled and destroys it
 * again on disable. For each upgrade it spawns an entry, fills its texts and icon, computes the
 * cost and stores it back into the car data. It then shows the bought, buy or locked state from
 * the saved purchase flags and the car's score. Upgrades unlock in order unless
 * elementsModeForBuy.canBuyAnyEngine is set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CreateElementsEngine : MonoBehaviour
{
    public GameObject itemPrefab;
    public GameObject parentPrefab;

    private int idCurrentCar;
    private int indexCar;
    private int scoreCar;

    private bool isBuyedElement;

    public UIGrid grid;

    [HideInInspector]
    public GameObject[] instantiateObject;


    void OnEnable()
    {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        indexCar = ChangeCar.obj.indexCar;

        scoreCar = ScoreCar.GetTotalScoreCar(idCurrentCar);

        // One slot per engine upgrade of the current car, kept so OnDisable can destroy exactly
        // these entries.
        instantiateObject = new GameObject[SetCarInfo.obj.cars[indexCar].engineUpgrade.Length];

        for (int i = 0; i < SetCarInfo.obj.cars[indexCar].engineUpgrade.Length; i++)
        {
            instantiateObject[i] = Instantiate(itemPrefab, parentPrefab.transform, false);
            IdElement idElement = instantiateObject[i].GetComponent<IdElement>();
            idElement.idElement = i;

            idElement.lblDescription.text = Language.Get(SetCarInfo.obj.engineGeneralUpgrade[i].description);
            idElement.iconTexture.mainTexture = SetCarInfo.obj.engineGeneralUpgrade[i].icon;
            idElement.lblName.text = Language.Get(SetCarInfo.obj.engineGeneralUpgrade[i].name);

            // Cost is an integer percentage of the car's needScoreCar, so it truncates: 2000 * 15
            // / 100 gives 300, and 999 * 15 / 100 gives 149. Storing it here is what the buy and
            // info panels later read.
            SetCarInfo.obj.cars[indexCar].engineUpgrade[i].cost = SetCarInfo.obj.cars[indexCar].needScoreCar * SetCarInfo.obj.upgradesPrices.enginePricePercent[i] / 100;

            idElement.lblCost.text = SetCarInfo.obj.cars[indexCar].engineUpgrade[i].cost.ToString();

            isBuyedElement = ObscuredPrefs.GetBool(idCurrentCar.ToString() + "IsBuyedElement" + i.ToString());

            bool isAvailableToBuy = false;

            // The first upgrade is always open; each later one opens only once the previous index
            // is saved as bought.
            if (i == 0)
            {
                isAvailableToBuy = true;
            }
            else
            {
                isAvailableToBuy = ObscuredPrefs.GetBool(idCurrentCar.ToString() + "IsBuyedElement" + (i - 1).ToString());
            }

            if (SetCarInfo.obj.cars[indexCar].engineUpgrade[i].isNew && !isBuyedElement)
            {
                instantiateObject[i].GetComponent<IdElement>().spriteNew.SetActive(true);
            }

            // An entry that is neither bought nor open shows none of the three markers, only its
            // texts and icon.
            if (isBuyedElement)
            {
                instantiateObject[i].GetComponent<IdElement>().boughtIcon.SetActive(true);

            }else if (isAvailableToBuy || SetCarInfo.obj.elementsModeForBuy.canBuyAnyEngine)
            {
                // Buy appears when the score covers the cost; otherwise the closed button leads to
                // the not-enough-points panel.
                if (scoreCar >= SetCarInfo.obj.cars[indexCar].engineUpgrade[i].cost)
                {
                    instantiateObject[i].GetComponent<IdElement>().buttonBuy.SetActive(true);
                }
                else
                {
                    instantiateObject[i].GetComponent<IdElement>().buttonClose.SetActive(true);
                }
            }
        }
        // Repositioning after all entries exist lays them out in the grid in one pass.
        grid.Reposition();
    }

    void OnDisable()
    {
        // Destroying the entries here keeps the next OnEnable from stacking a second copy of the
        // list.
        for (int i = 0, imax = instantiateObject.Length; i < imax; i++)
        {
            Destroy(instantiateObject[i]);
        }
    }

}
