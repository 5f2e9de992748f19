/*
 * On enable, shows the video menu when StartRecording.isExistVideo is set; otherwise it shows the
 * other menu and deactivates itself.
 */
using UnityEngine;

public class ShowNotVideo : MonoBehaviour {
	public GameObject menuWhenExistVideo;
	public GameObject menuWhenNotExistVideo;

	void OnEnable(){
		if (StartRecording.isExistVideo) {
			menuWhenExistVideo.SetActive (true);
		} else {
			menuWhenNotExistVideo.SetActive (true);
			gameObject.SetActive (false);
		}
	}
}
