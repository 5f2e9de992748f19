/*
 * Button handler that passes the clicked item's id to the suspension purchase menu, then shows
 * that menu and hides the suspension list.
 */
using UnityEngine;

public class ActivateMenuBuySuspension : MonoBehaviour {
	public IdElement idElement;

	void OnClick(){
		SetInfoSuspension setInfoSuspension = ReferenceObjectSuspension.obj.menuPBuySuspension.gameObject.GetComponent<SetInfoSuspension> ();
		setInfoSuspension.idElement = idElement.idElement;
		ReferenceObjectSuspension.obj.menuPBuySuspension.gameObject.SetActive (true);
		ReferenceObjectSuspension.obj.menuPSuspension.gameObject.SetActive (false);
	}
}
