/*
 * Lets a slider set the current car's glass transparency, saved per car as "TransparencyGlass"
 * plus the car id. Enabling loads that value; each change saves it and updates the glass material.
 */
using UnityEngine;

public class ChangeTransparencyGlass : MonoBehaviour
{
	private UISlider slider;
	private int idCurrentCar;
	private Material glassMaterial;

	void Awake ()
	{
		slider = GetComponent<UISlider> ();
	}

	void OnEnable ()
	{
		glassMaterial = ChangeCar.obj.currentCar.GetComponent<ReferenceMaterialGlass> ().glassMaterial;
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		float tranparency = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat ("TransparencyGlass" + idCurrentCar);
		slider.value = tranparency;	

	}

	public void OnValueChange ()
	{
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat ("TransparencyGlass" + idCurrentCar, slider.value);
		// The slider's 0–1 range maps to an _AlphaPower of 0.4–0.8, so 0.5 gives 0.6.
		float transparecncyValue = Mathf.Lerp (0.4f, 0.8f, slider.value);
		glassMaterial.SetFloat ("_AlphaPower", transparecncyValue);
	}
}
