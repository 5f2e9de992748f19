/*
 * Binds a toggle to a per-car ABS flag stored under "ABS" plus the current car id. OnEnable
 * reloads the flag, so the toggle follows car changes, and every change sets needToSave.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeABS : MonoBehaviour
{
	UIToggle toggle;
	public static bool needToSave;

	void OnEnable ()
	{
		toggle = GetComponent<UIToggle> ();
		toggle.value = ObscuredPrefs.GetBool ("ABS" + ChangeCar.obj.idCurrentCar);
	}

	public void OnValueChange ()
	{

		if (toggle.value) {
			ObscuredPrefs.SetBool ("ABS" + ChangeCar.obj.idCurrentCar, true); 
			needToSave = true;
		}
		else {
			ObscuredPrefs.SetBool ("ABS" + ChangeCar.obj.idCurrentCar, false); 
			needToSave = true;
		}


	}
}
