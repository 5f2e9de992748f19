/*
 * Button handler that writes the clicked item's id into SetInfoNoMoneySuspension on the no-money
 * screen, then shows that screen and hides the suspension list.
 */
using UnityEngine;

public class ActivateMenuNoMoneySuspension : MonoBehaviour {
	public IdElement idElement;

	void OnClick(){
		SetInfoNoMoneySuspension setInfoNoMoneySuspension = ReferenceObjectSuspension.obj.menuNoMoneySuspension.gameObject.GetComponent<SetInfoNoMoneySuspension> ();
		setInfoNoMoneySuspension.idElement = idElement.idElement;
		ReferenceObjectSuspension.obj.menuNoMoneySuspension.gameObject.SetActive (true);
		ReferenceObjectSuspension.obj.menuPSuspension.gameObject.SetActive (false);
	}
}
