using UnityEngine;

/// <summary>
/// Passes the clicked upgrade's index to the not-enough-points panel before showing it, so its
/// OnEnable reads the right element.
/// </summary>
public class ActivateMenuNoMoneyEngine : MonoBehaviour
{

    public IdElement idElement;

    void OnClick()
    {
        SetInfoNoMoneyEngine temp;
        temp = ReferenceObjectEngine.obj.menuNoMany.gameObject.GetComponent<SetInfoNoMoneyEngine>();
        temp.idElement = idElement.idElement;
        ReferenceObjectEngine.obj.menuNoMany.gameObject.SetActive(true);
        ReferenceObjectEngine.obj.menuPEngine.gameObject.SetActive(false);
    }
}
