/*
 * On enable, toggles a "new" marker for the car selected in ChangeCar, covering all of its upgrade
 * categories.
 */
using UnityEngine;

public class SetElementAsNew : MonoBehaviour
{
    public GameObject spriteNew;
    public static SetElementAsNew obj;
    void Awake()
    {
        obj = this;
    }

    public void OnEnable ()
    {
        if (CheckNewElements.obj.ExistNewElements(ChangeCar.obj.indexCar))
        {
            spriteNew.SetActive(true);
        }
        else
        {
            spriteNew.SetActive(false);
        }
        
    }
}
