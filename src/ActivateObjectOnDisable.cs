/*
 * Turns on every object in goForActivate whenever this component is disabled.
 */
using UnityEngine;

public class ActivateObjectOnDisable : MonoBehaviour {
	public GameObject[] goForActivate;
	void OnDisable() {
		for (int i = 0; i < goForActivate.Length; i++) {
			goForActivate [i].SetActive (true);
		}
	}
}
