/*
 * On click, passes this item's idElement to the SetInfoN20 on menuPBuy, then shows menuPBuy and
 * hides menuPN2O.
 */
using UnityEngine;

public class ActivateMenuBuyN2O : MonoBehaviour 
{
	public IdElement idElement;
	void OnClick()
	{
		SetInfoN20 setInfoN20 = ReferenceN2O.obj.menuPBuy.gameObject.GetComponent<SetInfoN20> ();
		setInfoN20.idElement = idElement.idElement;
		ReferenceN2O.obj.menuPBuy.gameObject.SetActive (true);
		ReferenceN2O.obj.menuPN2O.gameObject.SetActive (false);
	}
}
