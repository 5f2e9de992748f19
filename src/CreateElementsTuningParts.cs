/*
 * For the group that StaticTuningInfo.tuningElementId picks in the current car's tuningUpgradeArr,
 * every part gets the same price, a percent of the car's price, and each entry's state comes from
 * a flag saved under the car id, the group name and the part index. The entry's buy buttons, of
 * two component types, and its not-enough-points button are found on the new entry and handed its
 * IdElementForTuning.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Builds one entry per part of the tuning group chosen by BtnTuningInfo on enable: its price and,
/// unless it is bought (then marked installed), either the buy or the not-enough-points button, both
/// given the entry's id. Destroys them on disable.
/// </summary>
public class CreateElementsTuningParts : MonoBehaviour
{
    public GameObject itemPrefab;
    public GameObject parentPrefab;
    public UIGrid grid;

    [HideInInspector]
    public GameObject[] instantiateObject;

    void OnEnable()
    {
        int idCurrentCar = ChangeCar.obj.idCurrentCar;
        CarInfo car = SetCarInfo.obj.cars[ChangeCar.obj.indexCar];
        TuningUpgrade group = car.tuningUpgradeArr[StaticTuningInfo.tuningElementId];
        // One price for the whole group: a car priced 20000 at 5 percent gives 1000 per part, so
        // whether the player can pay is checked once, before the loop.
        int cost = car.needScoreCar * SetCarInfo.obj.upgradesPrices.tuningPricePercent / 100;
        bool canPay = ScoreCar.GetTotalScoreCar(idCurrentCar) >= cost;
        instantiateObject = new GameObject[group.tuningInfoArr.Length];
        for (int i = 0; i < group.tuningInfoArr.Length; i++)
        {
            instantiateObject[i] = Instantiate(itemPrefab, parentPrefab.transform, false);
            IdElementForTuning idElement = instantiateObject[i].GetComponent<IdElementForTuning>();
            idElement.idElement = i;
            idElement.lblCost.text = cost.ToString();
            // Two groups with the same name would share these flags.
            bool isBuyedElement = ObscuredPrefs.GetBool(idCurrentCar + "IsBuyedElementTuning" + group.name + i);
            idElement.spriteNew.SetActive(group.tuningInfoArr[i].isNew && !isBuyedElement);
            idElement.textureInstall.gameObject.SetActive(isBuyedElement);
            // Passing true also finds switched-off children, so a button hidden in the prefab can
            // still be turned on.
            foreach (ActivateMenuBuyTuning buy in instantiateObject[i].GetComponentsInChildren<ActivateMenuBuyTuning>(true))
            {
                buy.idElementTuning = idElement;
                buy.gameObject.SetActive(canPay && !isBuyedElement);
            }
            foreach (ActivateMenuByTuning buy in instantiateObject[i].GetComponentsInChildren<ActivateMenuByTuning>(true))
            {
                buy.idElementWheel = idElement;
                buy.gameObject.SetActive(canPay && !isBuyedElement);
            }
            foreach (ActivateMenuNoManuTuning noMany in instantiateObject[i].GetComponentsInChildren<ActivateMenuNoManuTuning>(true))
            {
                noMany.idElementTuning = idElement;
                // A bought part shows none of the three buttons.
                noMany.gameObject.SetActive(!canPay && !isBuyedElement);
            }
        }
        grid.Reposition();
    }

    void OnDisable()
    {
        for (int i = 0; i < instantiateObject.Length; i++)
        {
            Destroy(instantiateObject[i]);
        }
    }
}
