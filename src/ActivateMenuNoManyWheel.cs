/*
 * On click, passes the wheel id to the SetInfoNoManyWheel component on menuNoManyWheel, then hides
 * the current menu and shows that one instead.
 */
using UnityEngine;

public class ActivateMenuNoManyWheel : MonoBehaviour
{
    [HideInInspector]
    public IdElementForWheel idElementWheel;
    public GameObject currentMenu;
    public GameObject menuNoManyWheel;

    void OnClick()
    {
        SetInfoNoManyWheel getInfoNoManyWheel = menuNoManyWheel.GetComponent<SetInfoNoManyWheel>();
        getInfoNoManyWheel.idElement = idElementWheel.idElement;

        currentMenu.SetActive(false);
        menuNoManyWheel.SetActive(true);
    }
}
