/*
 * Binds a slider to the saved "FaceCam" value and, outside the menu scene, shows a message object
 * when the player changes it. Start hides the message, loads the saved value into the slider and
 * starts a one-frame coroutine that sets afterStart. OnValueChange saves every change, but shows
 * the message only once that flag is set. As a result, a change raised while Start is loading the
 * value, before that frame passes, shows nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeFaceCamMode : MonoBehaviour
{
	public UISlider slider;
	public GameObject labelMessageGO;
	/// <summary>
	/// Stays false in the menu scene, because the coroutine that sets it is started only in other
	/// scenes.
	/// </summary>
	private bool afterStart = false;

	void Start ()
	{
		if (InfoScenes.obj.menuScene != UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex) {
			labelMessageGO.SetActive (false);
		}

		float tempFaceCamMode = ObscuredPrefs.GetFloat ("FaceCam");

		if (InfoScenes.obj.menuScene != UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex) {
			StartCoroutine (ChangeValue ());
		}
		slider.value = tempFaceCamMode;
	}

	IEnumerator ChangeValue(){
		yield return null;
		afterStart = true;
	}

	public void OnValueChange(){
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat ("FaceCam", slider.value);
		if (InfoScenes.obj.menuScene != UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex && afterStart) {
			labelMessageGO.SetActive (true);
		}
	}

	void OnDisable(){
		if (InfoScenes.obj.menuScene != UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex) {
			labelMessageGO.SetActive (false);
		}
	}
}
