/*
 * Maps a 0–1 slider, saved as "GraphicsVisibility", onto a view distance between the saved
 * "RangeMin" and "RangeMax" values. The distance is shown in a label and set as the current
 * camera's far clip plane.
 */
using UnityEngine;

public class ChangeVisibility : MonoBehaviour
{
	public UISlider slider;
	private float minValue;
	private float maxValue;
	public UILabel lable;

	void Start ()
	{
		minValue = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("RangeMin");
		maxValue = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("RangeMax");
		float visibilityValue = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat ("GraphicsVisibility");
		// Example: a minimum of 100, a maximum of 500 and a saved value of 0.25 give a distance of
		// 200.
		float visibility = Mathf.Lerp (minValue, maxValue, visibilityValue);
		lable.text = visibility.ToString () + " " + Language.Get ("METER_RANGE");
		slider.value = visibilityValue;
	}

	public void OnValueChange(){
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat ("GraphicsVisibility", slider.value);
		float visibility = Mathf.Lerp (minValue, maxValue, slider.value);
		// The cast truncates for display, so 237.9 shows as 237; the camera still gets the
		// unrounded distance.
		lable.text = ((int)visibility).ToString () + " " + Language.Get ("METER_RANGE");
		if(changeCamera.curCamera != null)
		changeCamera.curCamera.farClipPlane = visibility;
	}

}
