using UnityEngine;

public class IncrementGear : MonoBehaviour {
	void Awake() {
		MobileCarController.gearupgui = false;
	}

	void OnEnable() {
		MobileCarController.gearupgui = false;
	}

	/// <summary>
	/// The gear-up button, as DecrementGear is the gear-down one: a press sets the flag the car's
	/// controller shifts on.
	/// </summary>
	public void OnPress (bool isPressed) {
		if (isPressed) {
			MobileCarController.gearupgui = true;
		}
		DisplayTouchId.needUpdateId = true;
	}

}
