/*
 * Opens the panel for a brake element the player cannot afford and hides the brake list panel.
 */
using UnityEngine;

public class ActivateMenuNoMoneyBrake : MonoBehaviour {

    public IdElement idElement;

    void OnClick() {
        SetInfoNoMoneyBrake setInfo = ReferenceObjectBrake.obj.menuNoManyBrake.gameObject.GetComponent<SetInfoNoMoneyBrake>();
        // Assigned before the panel is activated so its OnEnable shows this element, not the
        // previous one.
        setInfo.idElement = idElement.idElement;
        ReferenceObjectBrake.obj.menuNoManyBrake.gameObject.SetActive(true);
        ReferenceObjectBrake.obj.menuPBrake.gameObject.SetActive(false);
    }
}
