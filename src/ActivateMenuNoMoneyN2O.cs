using UnityEngine;

/// <summary>
/// Opens the no-money menu for this N2O item.
/// </summary>
public class ActivateMenuNoMoneyN2O : MonoBehaviour 
{
	public IdElement idElement;
	void OnClick()
	{
		SetInfoN20 setInfoN20 = ReferenceN2O.obj.menuPBuy.gameObject.GetComponent<SetInfoN20> ();
		// The id is stored on the buy menu's SetInfoN20, not on the no-money menu.
		setInfoN20.idElement = idElement.idElement;
		ReferenceN2O.obj.menuNoMany.gameObject.SetActive (true);
		ReferenceN2O.obj.menuPN2O.gameObject.SetActive (false);
	}
}
