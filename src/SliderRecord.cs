/*
 * Syncs a recording-mode slider with the "RecordMode" value. Setting it to zero opens a
 * confirmation menu instead of saving.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SliderRecord : MonoBehaviour
{
	UISlider slider;

	public GameObject POnChangeAToManualGO;
	public GameObject currentMenuGO;
	
	public bool peopleChangeValue;
	
	void Awake ()
	{
		peopleChangeValue = false;
	}

	void Start ()
	{
		peopleChangeValue = false;
	}

	void OnEnable ()
	{
		slider = gameObject.GetComponent <UISlider> ();


		slider.value = ObscuredPrefs.GetFloat ("RecordMode");

	}


	public void OnValueChange ()
	{
		// The first change after Awake or Start only arms the flag, so that initial change is not
		// saved; a value set later in OnEnable counts as a user change.
		if (peopleChangeValue) {
			if (slider.value == 0) {
				currentMenuGO.SetActive (false);
				POnChangeAToManualGO.SetActive (true);

			}
			else {
				ObscuredPrefs.SetFloat ("RecordMode", slider.value);
			}



		}
		peopleChangeValue = true;
	}
}
