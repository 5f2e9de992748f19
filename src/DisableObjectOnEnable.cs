/*
 * Turns off every object in goForDisable whenever this component is enabled.
 */
using UnityEngine;

public class DisableObjectOnEnable : MonoBehaviour {
	public GameObject[] goForDisable;
	void OnEnable() {
		for (int i = 0; i < goForDisable.Length; i++) {
			goForDisable [i].SetActive (false);
		}
	}

}
