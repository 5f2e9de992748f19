/*
 * Mirrors the press state of its control into MobileCarController.handbrakengui and marks
 * DisplayTouchId for update on every press change.
 */
using UnityEngine;

public class HandBrake : MonoBehaviour {
	/// <summary>
	/// Clearing on Awake and OnEnable stops a stale handbrake from surviving reactivation.
	/// </summary>
	void Awake() {
		MobileCarController.handbrakengui = false;
	}

	void OnEnable() {
		MobileCarController.handbrakengui = false;
	}

	public void OnPress (bool isPressed) {
		if (isPressed) {
			MobileCarController.handbrakengui = true;
		} else {
			MobileCarController.handbrakengui = false;
		}
		DisplayTouchId.needUpdateId = true;
	}
}
