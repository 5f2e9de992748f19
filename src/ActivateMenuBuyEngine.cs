/*
 * On click, hands this entry's upgrade index to the buy panel before showing it, so its OnEnable
 * reads that index, and hides the engine list.
 */
using UnityEngine;

public class ActivateMenuBuyEngine : MonoBehaviour
{

    public IdElement idElement;

    void OnClick()
    {
        SetInfoEngine temp;
        temp = ReferenceObjectEngine.obj.menuPBuy.gameObject.GetComponent<SetInfoEngine>();
        temp.idElement = idElement.idElement;
        ReferenceObjectEngine.obj.menuPBuy.gameObject.SetActive(true);
        ReferenceObjectEngine.obj.menuPEngine.gameObject.SetActive(false);
    }
}
