using UnityEngine;

/// <summary>
/// Builds one button per tuning group of the current car on enable (each opens the group's part
/// panel) and destroys them on disable.
/// </summary>
public class CreateElementsTuning : MonoBehaviour
{
    public GameObject itemPrefab;
    public GameObject parentPrefab;
    public GameObject PTuningGo;
    public GameObject currentMenuGO;
    public UIGrid grid;

    [HideInInspector]
    public GameObject[] instantiateObject;

    void OnEnable()
    {
        TuningUpgrade[] groups = SetCarInfo.obj.cars[ChangeCar.obj.indexCar].tuningUpgradeArr;
        instantiateObject = new GameObject[groups.Length];
        for (int i = 0; i < groups.Length; i++)
        {
            instantiateObject[i] = Instantiate(itemPrefab, parentPrefab.transform, false);
            BtnTuningInfo btn = instantiateObject[i].GetComponent<BtnTuningInfo>();
            btn.tuningElementId = i;
            btn.PTuningGo = PTuningGo;
            btn.currentMenuGO = currentMenuGO;
            btn.lblButton.text = Language.Get(groups[i].name);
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
