/*
 * Sets MobileCarController.geardowngui on press and marks DisplayTouchId for update; release does
 * not clear it here, only Awake and OnEnable do.
 */
using UnityEngine;

public class DecrementGear : MonoBehaviour {
	void Awake() {
		MobileCarController.geardowngui = false;
	}

	void OnEnable() {
		MobileCarController.geardowngui = false;
	}

	public void OnPress (bool isPressed) {
		if (isPressed) {
			MobileCarController.geardowngui = true;
		} else {

		}
		DisplayTouchId.needUpdateId = true;
	}

}
