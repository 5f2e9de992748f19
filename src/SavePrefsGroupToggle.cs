/*
 * On click, saves the current car's drive layout under "DRIVEWHEELS" plus the car id.
 */
using UnityEngine;

public class SavePrefsGroupToggle : MonoBehaviour
{
	public UIToggle toggleFWD;

	public UIToggle toggleAWD;

	public UIToggle toggleRWD;

	private void OnClick()
	{
		// The checks run in order, so RWD wins if several toggles are on, and nothing is written
		// if none are.
		if (toggleAWD.value)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("DRIVEWHEELS" + ChangeCar.obj.idCurrentCar.ToString(), "AWD");
		}
		if (toggleFWD.value)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("DRIVEWHEELS" + ChangeCar.obj.idCurrentCar.ToString(), "FWD");
		}
		if (toggleRWD.value)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("DRIVEWHEELS" + ChangeCar.obj.idCurrentCar.ToString(), "RWD");
		}
	}
}
