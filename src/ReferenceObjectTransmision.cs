/*
 * Static handle, set in Awake, that buttons use to reach the transmission list, purchase and
 * no-money menus.
 */
using UnityEngine;

public class ReferenceObjectTransmision : MonoBehaviour {
	public static ReferenceObjectTransmision obj;
	public GameObject menuPBuyTransmision;
	public GameObject menuPTransmision;
	public GameObject menuNoManyTransmision;
	void Awake(){
		obj = this;
	}
}
