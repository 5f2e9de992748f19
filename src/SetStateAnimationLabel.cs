using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetStateAnimationLabel : MonoBehaviour {
	public bool state;


	/// <summary>
	/// Runs in Start, after Awake, so it overrides any value ChangeStateAnimation wrote in this
	/// scene.
	/// </summary>
	void Start () {
		//изменяем состояние игры в соответствии с установленными значениями
		ObscuredPrefs.SetBool ("AnimationLabel", state);
	}
}
