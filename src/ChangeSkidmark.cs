/*
 * Keeps a UI toggle in step with the saved "Skidmark" flag: it loads the flag on enable and saves
 * each change.
 */
using UnityEngine;

public class ChangeSkidmark : MonoBehaviour {
	public UIToggle toggle;

	void OnEnable ()
	{
		bool skidmark = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("Skidmark");
		toggle.value = skidmark;
	}

	public void OnValueChange(){
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("Skidmark", toggle.value);
	}
}
