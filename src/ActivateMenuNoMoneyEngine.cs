/*
 * On click, hands this entry's upgrade index to the not-enough-points panel before activating it,
 * so its OnEnable reads that index, and hides the engine list.
 */
using UnityEngine;

public class ActivateMenuNoMoneyEngine : MonoBehaviour
{

    public IdElement idElement;

    void OnClick()
    {
        SetInfoNoMoneyEngine setInfo;
        setInfo = ReferenceObjectEngine.obj.menuNoMany.gameObject.GetComponent<SetInfoNoMoneyEngine>();
        setInfo.idElement = idElement.idElement;
        ReferenceObjectEngine.obj.menuNoMany.gameObject.SetActive(true);
        ReferenceObjectEngine.obj.menuPEngine.gameObject.SetActive(false);
    }
}
