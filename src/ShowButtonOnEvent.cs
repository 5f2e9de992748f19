using UnityEngine;

/// <summary>
/// Sets which buttons show from the recording state only when the object is enabled; it does not
/// react to later changes.
/// </summary>
public class ShowButtonOnEvent : MonoBehaviour {
	
	public GameObject buttonStart;
	public GameObject buttonPause;
	public GameObject label;
	
	void OnEnable(){
		if(Everyplay.IsRecording()){ //if isRecording is true
			buttonPause.SetActive(true); //then we should activate pause button and recording label
			label.SetActive(true);
			buttonStart.SetActive(false); //and deactivate start button
		} else {
			buttonPause.SetActive(false);
			label.SetActive(false);
			buttonStart.SetActive(true);
		}
	}
}
