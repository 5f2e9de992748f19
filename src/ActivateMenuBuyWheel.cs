/*
 * On click, passes the clicked wheel's id to the buy menu's SetInfoWheel, then hides the current
 * menu and shows the buy menu.
 */
using UnityEngine;

public class ActivateMenuBuyWheel : MonoBehaviour
{
    [HideInInspector]
    public IdElementForWheel idElementWheel;
    public GameObject menuBuyWheel;
    public GameObject currentMenu;

    void OnClick()
    {
        SetInfoWheel getInfoWheel = menuBuyWheel.GetComponent<SetInfoWheel>();
        getInfoWheel.idElement = idElementWheel.idElement;

        currentMenu.SetActive(false);
        menuBuyWheel.SetActive(true);
    }
}
