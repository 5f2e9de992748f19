/*
 * On click, passes this item's idElement to the SetInfoN20 on menuNoMany, then shows menuNoMany
 * and hides menuPN2O.
 */
using UnityEngine;

public class ActivateMenuNoMoneyN2O : MonoBehaviour 
{
	public IdElement idElement;
	void OnClick()
	{
		SetInfoN20 setInfoN20 = ReferenceN2O.obj.menuNoMany.gameObject.GetComponent<SetInfoN20> ();
		setInfoN20.idElement = idElement.idElement;
		ReferenceN2O.obj.menuNoMany.gameObject.SetActive (true);
		ReferenceN2O.obj.menuPN2O.gameObject.SetActive (false);
	}
}
