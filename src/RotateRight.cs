/*
 * Steers right by setting MobileCarController._steerInput to 1 while pressed and 0 on release.
 */
using UnityEngine;

public class RotateRight : MonoBehaviour {

	void Awake() {
		MobileCarController._steerInput = 0;
	}

	void OnEnable() {
		MobileCarController._steerInput = 0;
	}

	public void OnPress (bool isPressed) {
		if (isPressed) {
			MobileCarController._steerInput = 1;
		} else {
			// RotateLeft writes the same field, so releasing either button zeroes steering.
			MobileCarController._steerInput = 0;
		}
		DisplayTouchId.needUpdateId = true;
	}

}
