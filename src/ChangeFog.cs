/*
 * Syncs a toggle with the saved "Fog" flag. When a Settings instance exists, each change is also
 * applied to it at once.
 */
using UnityEngine;

public class ChangeFog : MonoBehaviour {
	public UIToggle toggle;

	void OnEnable ()
	{
		bool fog = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("Fog");
		toggle.value = fog;
	}

	public void OnValueChange(){
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("Fog", toggle.value);
		if (Settings.obj != null) Settings.obj.SetFog (toggle.value);

	}
}
