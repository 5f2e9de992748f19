/*
 * Button handler that passes the clicked item's id to the transmission purchase menu's
 * SetInfoTransmision, then shows that menu in place of the transmission list.
 */
using UnityEngine;

public class ActivateMenuBuyTransmision : MonoBehaviour {
	public IdElement idElement;

	void OnClick(){
		SetInfoTransmision setInfoTransmision = ReferenceObjectTransmision.obj.menuPBuyTransmision.gameObject.GetComponent<SetInfoTransmision> ();
		setInfoTransmision.idElement = idElement.idElement;
		ReferenceObjectTransmision.obj.menuPBuyTransmision.gameObject.SetActive (true);
		ReferenceObjectTransmision.obj.menuPTransmision.gameObject.SetActive (false);
	}
}        
