/*
 * Each time it is enabled, shows or hides the car and level "new" markers from CheckNewElements;
 * they do not update while it stays enabled.
 */
using UnityEngine;

public class SetCarAndLevelAsNew : MonoBehaviour {

    public GameObject spriteNewCar;
    public GameObject spriteNewLevel;
    // Use this for initialization
    public void OnEnable () {
        if (CheckNewElements.obj.ExistNewElementsInCars())
        {
            spriteNewCar.SetActive(true);
        }
        else
        {
            spriteNewCar.SetActive(false);
        }

        if (CheckNewElements.obj.ExistNewElementsInLevels())
        {
            spriteNewLevel.SetActive(true);
        }
        else
        {
            spriteNewLevel.SetActive(false);
        }
    }
}
