/*
 * A UIToggle mirrors the stored "Vibration" flag: OnEnable loads the flag into the toggle, and
 * OnValueChange writes the toggle's value back.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeVibration : MonoBehaviour {

	UIToggle toggle;

	void Awake () {

		toggle = GetComponent<UIToggle>();
	}

	void OnEnable () {

		bool isVibrationOn = ObscuredPrefs.GetBool("Vibration");
		toggle.value = isVibrationOn;
	}

	//Вызывается NGUI от selected
	public void OnValueChange()
	{
		ObscuredPrefs.SetBool("Vibration", toggle.value);
	}


}
