/*
 * Passes the clicked wheel's element id to the buy menu's SetInfoTuning, then swaps the current
 * menu for the buy menu.
 */
using UnityEngine;

public class ActivateMenuByTuning : MonoBehaviour
{
    [HideInInspector]
    public IdElementForTuning idElementWheel;             //id elements(disk)
    public GameObject menuBuyWheel;                       //buy menu(disk)
    public GameObject currentMenu;

    void OnClick()
    {
        SetInfoTuning ScriptSetInfoTuning = menuBuyWheel.GetComponent<SetInfoTuning>();
        // OnEnable there leaves idElement untouched, so this value survives the activation below.
        ScriptSetInfoTuning.idElement = idElementWheel.idElement;    //Install id(disk)
        currentMenu.SetActive(false);                         //close menu
        menuBuyWheel.SetActive(true);                         //open buy menu(disk)
    }
}
