/*
 * Mirrors the press state of its control into MobileCarController.brakengui and marks
 * DisplayTouchId for update on every press change.
 */
using UnityEngine;

public class DecrementSpeed : MonoBehaviour {

	/// <summary>
	/// Clearing on Awake and OnEnable stops a stale brake from surviving reactivation.
	/// </summary>
	void Awake() {
		MobileCarController.brakengui = false;
	}

	void OnEnable() {
		MobileCarController.brakengui = false;
	}

	public void OnPress (bool isPressed){
		if (isPressed) {
			MobileCarController.brakengui = true;
		} else {
			MobileCarController.brakengui = false;
		}
		DisplayTouchId.needUpdateId = true;
	}
}
