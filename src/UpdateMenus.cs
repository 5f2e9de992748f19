using UnityEngine;

/// <summary>
/// On click, enables each menu in menusToEnable and then disables each in menusToDisable.
/// </summary>
public class UpdateMenus : MonoBehaviour {

     public GameObject[] menusToEnable;
     public GameObject[] menusToDisable;

    void OnClick() {
        for (int i = 0; i < menusToEnable.Length; i++)
        {
            menusToEnable[i].SetActive(true);
        }
        // Disabling runs second, so a menu listed in both arrays ends up inactive.
        for (int i = 0; i < menusToDisable.Length; i++)
        {
            menusToDisable[i].SetActive(false);
        }
    }

}
