/*
 * Static handle, set in Awake, that buttons use to reach the suspension list, purchase and
 * no-money menus.
 */
using UnityEngine;

public class ReferenceObjectSuspension : MonoBehaviour {
	public static ReferenceObjectSuspension obj;
	public GameObject menuPBuySuspension;
	public GameObject menuPSuspension;
	public GameObject menuNoMoneySuspension;
	void Awake(){
		obj = this;
	}
}
