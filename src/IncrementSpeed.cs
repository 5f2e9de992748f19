/*
 * Mirrors the press state of its control into MobileCarController.throttlengui and marks
 * DisplayTouchId for update on every press change.
 */
using UnityEngine;

public class IncrementSpeed : MonoBehaviour {

	/// <summary>
	/// Clearing on Awake and OnEnable stops stale throttle from surviving reactivation.
	/// </summary>
	void Awake() {
		MobileCarController.throttlengui = false;
	}

	void OnEnable() {
		MobileCarController.throttlengui = false;
	}

	public void OnPress (bool isPressed) {
		if (isPressed) {
			MobileCarController.throttlengui = true;
		} else {
			MobileCarController.throttlengui = false;
		}
		DisplayTouchId.needUpdateId = true;
	}
}
