using UnityEngine;

public class ActivateMenuBuyTuning : MonoBehaviour
{

    [HideInInspector]
    public IdElementForTuning idElementTuning;//id tuning elements
    /// <summary>
    /// Needs a SetInfoTuning component, else GetComponent returns null and the click throws.
    /// </summary>
    public GameObject menuBuyTuning;//menu buy tuning
    public GameObject currentMenu;

    void OnClick()
    {
        // The id is written before the menu is activated, so SetInfoTuning sees it when its
        // OnEnable runs.
        SetInfoTuning ScriptSetInfoTuning = menuBuyTuning.GetComponent<SetInfoTuning>();
        ScriptSetInfoTuning.idElement = idElementTuning.idElement; //set id tuning elements
        currentMenu.SetActive(false); //close current menu
        menuBuyTuning.SetActive(true); //open buy tuning menu
    }

}
