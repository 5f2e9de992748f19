/*
 * Binds a toggle to a per-car flag stored under "TCS" plus the current car id, even though the
 * class name spells it differently. OnEnable reloads the flag, and every change sets needToSave.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeTSK : MonoBehaviour
{

	UIToggle toggle;
	public static bool needToSave;
	void OnEnable ()
	{
		toggle = GetComponent <UIToggle> ();
		toggle.value = ObscuredPrefs.GetBool ("TCS" + ChangeCar.obj.idCurrentCar);
	}

	public void OnValueChange ()
	{

		if (toggle.value) {
			ObscuredPrefs.SetBool ("TCS" + ChangeCar.obj.idCurrentCar, true); 
			needToSave = true;
		}
		else {
			ObscuredPrefs.SetBool ("TCS" + ChangeCar.obj.idCurrentCar, false); 
			needToSave = true;
		}


	}
}
