/*
 * Button handler that writes the clicked item's id into SetInfoNoManyTransmision on the
 * menuNoManyTransmision screen, then shows that screen and hides the transmission list.
 */
using UnityEngine;

public class ActivateMenuNoManyTransmision : MonoBehaviour {
	public IdElement idElement;

	void OnClick(){
		SetInfoNoManyTransmision setInfoNoManyTransmision = ReferenceObjectTransmision.obj.menuNoManyTransmision.gameObject.GetComponent<SetInfoNoManyTransmision> ();
		setInfoNoManyTransmision.idElement = idElement.idElement;
		ReferenceObjectTransmision.obj.menuNoManyTransmision.gameObject.SetActive (true);
		ReferenceObjectTransmision.obj.menuPTransmision.gameObject.SetActive (false);
	}
}        
