/*
 * On Start, hides the GOForDisable objects when MenuSettings reports no recording support. It also
 * hides the GOForDisableFacecam objects when the saved "FacecamPermission" flag is not set.
 */
using UnityEngine;

public class CheckDisableEveryplay : MonoBehaviour {
	public GameObject [] GOForDisable;
	public GameObject [] GOForDisableFacecam;
	// Use this for initialization
	void Awake () {
	}
	void Start(){
		if (MenuSettings.isRecordingSuport == false) {
			for (int i = 0; i < GOForDisable.Length; i++) {
				GOForDisable [i].SetActive (false);
			}
		}
		bool faceCamPermission = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("FacecamPermission");
		if (!faceCamPermission) {
			for (int i = 0; i < GOForDisableFacecam.Length; i++) {
				GOForDisableFacecam [i].SetActive (false);
			}
		}
	}
}
