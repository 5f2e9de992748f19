/*
 * Opens the brake purchase panel for the clicked element and hides the brake list panel.
 */
using UnityEngine;

public class ActivateMenuBuyBrake : MonoBehaviour {

    public IdElement idElement;

    void OnClick() {
        SetInfoBrake setInfoCar = ReferenceObjectBrake.obj.menuPBuyBrake.gameObject.GetComponent<SetInfoBrake>();
        // Set before activation, because the panel's OnEnable reads this id to fill its labels.
        setInfoCar.idElement = idElement.idElement;
        ReferenceObjectBrake.obj.menuPBuyBrake.gameObject.SetActive(true);
        ReferenceObjectBrake.obj.menuPBrake.gameObject.SetActive(false);
    }
}
