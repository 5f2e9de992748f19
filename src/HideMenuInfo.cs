/*
 * On click, hides the assigned menu object and calls LevelNavigation.ChangeLevel with the current
 * level id.
 */
using UnityEngine;

public class HideMenuInfo : MonoBehaviour {

    public GameObject currentMenu;

    void OnClick ()
    {
        currentMenu.SetActive(false);
        LevelNavigation.obj.ChangeLevel(LevelNavigation.idCurrentLevel);
    }
}
