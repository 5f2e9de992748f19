/*
 * Loads the slider from "RecordMode" at Start and saves every change back without any checks.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SliderRecordSimple : MonoBehaviour
{
	UISlider slider;

	void Start ()
	{
		slider = gameObject.GetComponent <UISlider> ();
		slider.value = ObscuredPrefs.GetFloat ("RecordMode");

	}
	
	public void OnValueChange ()
	{
		ObscuredPrefs.SetFloat ("RecordMode", slider.value); 

	}
}
