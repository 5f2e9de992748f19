/*
 * Lets the player pick a graphics quality level, saved as "GraphicsLevel", either with a
 * three-stop slider or with next/previous buttons. Awake reads the saved level. The slider path
 * maps the values 0, 0.5 and 1 to levels 0, 1 and 2 and applies the level one frame later through
 * SetQualityPrivateOldVersion. The button path steps QualitySettings up or down in a coroutine.
 * Both paths update the button states and the localized level name, apply the saved anti-aliasing
 * choice, save the level and hide the loading object that the public entry points show.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeQuality : MonoBehaviour
{

	[HideInInspector]
	public int nrTotalQuality = 3;

	public OnChangeStateBtn changeStateBtnNext;
	public OnChangeStateBtn changeStateBtnPrev;
	public GameObject loadingGO;
	public UILabel labelNameQuality;

	[HideInInspector]
	public int idCurrentQuality;
	public UISlider slider;

	void Awake ()
	{
		nrTotalQuality = QualitySettings.names.Length;

		idCurrentQuality = GetIdCurrentQuality ();
		// With a slider only the slider is set; without one the saved level is applied to
		// QualitySettings, which the buttons step from, and shown on the buttons and label.
		if (slider != null) {
			SetSliderValue (idCurrentQuality);
		} else {
			SetQualityPrivateOldVersion (idCurrentQuality, false);
		}

	}

	/// <summary>
	/// Maps levels 0, 1 and 2 to the slider stops 0, 0.5 and 1; any other level leaves the slider
	/// at 0. For example, saved level 1 puts the slider at its midpoint, 0.5.
	/// </summary>
	public void SetSliderValue (int idCurrentQuality)
	{
		float sliderValue = 0f;
		if (idCurrentQuality == 0) {
			sliderValue = 0f;
		}

		if (idCurrentQuality == 1) {
			sliderValue = 0.5f;
		}

		if (idCurrentQuality == 2) {
			sliderValue = 1f;
		}
		slider.value = sliderValue;
		if (loadingGO != null) {
			loadingGO.SetActive (false);
		}
	}

	public int GetIdCurrentQuality ()
	{
		// When nothing has been saved yet, the library's default int of 0 comes back, which is the
		// lowest level.
		int idCurrentQuality = ObscuredPrefs.GetInt ("GraphicsLevel");

		return idCurrentQuality;	
	}

	IEnumerator SetQualityPrivate (bool increase, bool onlyButtons)
	{
		// Waits one frame after SetQuality shows the loading object, so that frame can draw it
		// before the quality change runs.
		yield return null;
		// Starts from the level Unity is actually using and moves this counter in step with
		// IncreaseLevel or DecreaseLevel. With onlyButtons set, only the counter moves.
		idCurrentQuality = QualitySettings.GetQualityLevel ();

		if (increase) {
			idCurrentQuality++;
			if (!onlyButtons) {
				QualitySettings.IncreaseLevel ();
			}
		} else {
			idCurrentQuality--;
			if (!onlyButtons) {
				QualitySettings.DecreaseLevel ();
			}

		}

		// The lowest level disables Prev, the highest disables Next, and any level in between
		// enables both. Example with 3 levels: stepping up from 1 gives 2, which equals
		// nrTotalQuality - 1, so Next is disabled.
		if (idCurrentQuality == 0) {
			changeStateBtnPrev.ChangeState (false);
			changeStateBtnNext.ChangeState (true);
			if (labelNameQuality != null) {
				labelNameQuality.text = Language.Get (QualitySettings.names [idCurrentQuality].ToString ());
			}
		} else if (idCurrentQuality == nrTotalQuality - 1) {
			changeStateBtnPrev.ChangeState (true);
			changeStateBtnNext.ChangeState (false);
			if (labelNameQuality != null) {
				labelNameQuality.text = Language.Get (QualitySettings.names [idCurrentQuality].ToString ());
			}
		} else {
			changeStateBtnPrev.ChangeState (true);
			changeStateBtnNext.ChangeState (true);
			if (labelNameQuality != null) {
				labelNameQuality.text = Language.Get (QualitySettings.names [idCurrentQuality].ToString ());
			}
		}

		if (!onlyButtons) {
			SetAntiAliasing (idCurrentQuality);
		}
		// The level is saved even when onlyButtons is set, so the stored value follows the
		// counter.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("GraphicsLevel", idCurrentQuality);
		if (loadingGO != null) {
			loadingGO.SetActive (false);
		}

	}

	/// <summary>
	/// Applies a known level directly rather than stepping. Button states are set only when
	/// changeStateBtnNext is assigned, and the name label only when it exists.
	/// </summary>
	private void SetQualityPrivateOldVersion (int idCurrentQuality, bool onlyButtons)
	{

		if (idCurrentQuality == 0) {
			if (changeStateBtnNext != null) {
				changeStateBtnPrev.ChangeState (false);
				changeStateBtnNext.ChangeState (true);
			}

			if (!onlyButtons) {
				
				// Passing true also applies expensive changes such as anti-aliasing.
				QualitySettings.SetQualityLevel (idCurrentQuality, true);	
			}
			if (labelNameQuality != null) {
				labelNameQuality.text = Language.Get (QualitySettings.names [idCurrentQuality].ToString ());
			}
		} else if (idCurrentQuality == nrTotalQuality - 1) {
			if (changeStateBtnNext != null) {
				changeStateBtnPrev.ChangeState (true);
				changeStateBtnNext.ChangeState (false);
			}
			if (!onlyButtons) {
				QualitySettings.SetQualityLevel (idCurrentQuality, true);
			}
			if (labelNameQuality != null) {
				labelNameQuality.text = Language.Get (QualitySettings.names [idCurrentQuality].ToString ());
			}
		} else {
			if (changeStateBtnNext != null) {
				changeStateBtnPrev.ChangeState (true);
				changeStateBtnNext.ChangeState (true);
			}

			if (!onlyButtons) {
				QualitySettings.SetQualityLevel (idCurrentQuality, true);
			}
			if (labelNameQuality != null) {
				labelNameQuality.text = Language.Get (QualitySettings.names [idCurrentQuality].ToString ());
			}
		}

		// As in SetQualityPrivate, the saved anti-aliasing is applied whenever QualitySettings
		// changes, so the preset's own value does not stay.
		if (!onlyButtons) {
			SetAntiAliasing (idCurrentQuality);
		}
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("GraphicsLevel", idCurrentQuality);
		if (loadingGO != null) {
			loadingGO.SetActive (false);
		}
	}


	/// <summary>
	/// With the saved "AntiAliasing" flag off, MSAA is 0 whatever the level. With it on, level 0
	/// gets 0, levels 1 and 2 get 2x, and any other level gets 0. For example, flag on and level 2
	/// gives 2.
	/// </summary>
	public void SetAntiAliasing (int graphicsValue)
	{
		bool antiAliasing = ObscuredPrefs.GetBool ("AntiAliasing");
		if (!antiAliasing) {
			QualitySettings.antiAliasing = 0;
		} else {
			switch (graphicsValue) {
			case 0:
				QualitySettings.antiAliasing = 0;
				break;
			case 1:
				QualitySettings.antiAliasing = 2;
				break;
			case 2:
				QualitySettings.antiAliasing = 2;
				break;
			default:
				QualitySettings.antiAliasing = 0;
				break;
			}
		}

	}

	/// <summary>
	/// Entry point for btnNextQaulity and btnPrevQaulity: it shows the loading object, then steps
	/// the level in the coroutine.
	/// </summary>
	public void SetQuality (bool increment)
	{

		if (loadingGO != null) {
			loadingGO.SetActive (true);
		}

		StartCoroutine (SetQualityPrivate (increment, false));
	}

	/// <summary>
	/// Slider entry point: it shows the loading object, then applies the matching level one frame
	/// later.
	/// </summary>
	public void SetQualityWithSlider (float value)
	{

		if (loadingGO != null) {
			loadingGO.SetActive (true);
		}

		StartCoroutine (SetQualitySliderPrivate (value));
	}

	public IEnumerator SetQualitySliderPrivate (float value)
	{
		yield return null;

		// Only the exact values 0, 0.5 and 1 map to levels 0, 1 and 2; any other value stays at
		// level 0.
		int idCurrentQuality = 0;
		if (value == 0) {
			idCurrentQuality = 0;
		}

		if (value == 0.5f) {
			idCurrentQuality = 1;
		}

		if (value == 1) {
			idCurrentQuality = 2;
		}
		SetQualityPrivateOldVersion (idCurrentQuality, false);	
	}
}
