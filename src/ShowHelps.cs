/*
 * On Awake, writes the inspector's showHelps value to the saved "ShowHelps" flag, replacing any
 * earlier value.
 */
using UnityEngine;

public class ShowHelps : MonoBehaviour {
	public bool showHelps;
	// Use this for initialization
	void Awake () {
		if (showHelps) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("ShowHelps", true);
		}else {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("ShowHelps", false);
		}
	}

}
