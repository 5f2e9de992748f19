/*
 * On Awake, shows this object and pauses time if the stored AnimationLabel flag is set, otherwise
 * hides it and sets normal time.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeStateAnimation : MonoBehaviour {
	public bool state;
	public static bool initialValue = false;

	void Awake () {
		// The flag is read before being overwritten with state, so state only takes effect on the
		// next Awake.
		bool showLabel = ObscuredPrefs.GetBool ("AnimationLabel");
		initialValue = showLabel;

		if (showLabel) {
			gameObject.SetActive (true);
			Time.timeScale = 0;
		} else {
			gameObject.SetActive (false);
			Time.timeScale = 1;
		}

		//изменяем состояние в зависимости от соответствующего поля
		ObscuredPrefs.SetBool ("AnimationLabel", state);
	}
}
