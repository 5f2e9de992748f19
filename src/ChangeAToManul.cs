/*
 * Clicking stops recording through MyEveryPlay and stores the recorder slider value as
 * "RecordMode". It then swaps the current menu for the replay menu.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeAToManul : MonoBehaviour
{
	public UISlider sliderRecorder;
	public GameObject menuReplayGO;
	public GameObject currentMenu;
	
	void OnClick ()
	{
		MyEveryPlay everyPlay = new MyEveryPlay ();
		everyPlay.StopEveryPlay ();

		ObscuredPrefs.SetFloat ("RecordMode", sliderRecorder.value); 
		currentMenu.SetActive (false);
		menuReplayGO.SetActive(true);
	}

}
