/*
 * Keeps a UI toggle in step with the saved "Driver" flag: it loads the flag on enable and saves
 * each change.
 */
using UnityEngine;

public class ChangeDriver : MonoBehaviour {
	public UIToggle toggle;

	void OnEnable ()
	{
		bool driver = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("Driver");
		toggle.value = driver;
	}

	public void OnValueChange(){
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("Driver", toggle.value);
	}
}
