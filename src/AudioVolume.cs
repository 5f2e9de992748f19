/*
 * Keeps one stored volume in sync with an NGUI slider, choosing the ObscuredPrefs key from
 * soundType. Start reads the saved value into the slider and shows the mute icon when it is zero.
 * Each slider change may notify music listeners, then saves the value and updates the icon. SFX
 * changes also call SetSFXVolume.obj.SetNewVolume.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class AudioVolume : MonoBehaviour
{
	/// <summary>
	/// Last loaded or saved value; the mute icon depends only on whether it is exactly zero.
	/// </summary>
	float volumeAudio;
	string key;
	public delegate void ChageVolumeMenuMusic (float currentValue);

	public event ChageVolumeMenuMusic onChangeVolumeMenuMusic;

	public delegate void ChageVolumeGameMusic (float currentValue);

	public event ChageVolumeGameMusic onChangeVolumeGameMusic;

	public enum SoundType
	{
		SFXVolume,
		MainMenuMusic,
	 	GameMenuMusic
	}

	public SoundType soundType;


	//включение и выключение значка звука слайдера
	public GameObject iconMuteGO;

	//слайдер регулирования звука
	public UISlider slider;


	void Start ()
	{

		// These key strings are the same ones PlayList reads with ObscuredPrefs.GetFloat(key), so
		// a value saved here becomes the volume of the next track it starts.
		switch (soundType) {
		case SoundType.SFXVolume:
			key = "SFXVolume";
			break;
		case SoundType.MainMenuMusic:
			key = "MainMenuMusic";
			break;
		case SoundType.GameMenuMusic:
			key = "GameMenuMusic";
			break;
		}

		volumeAudio = ObscuredPrefs.GetFloat (key);
		//включение и выключение значка звука слайдера
		if (iconMuteGO != null) {
			if (volumeAudio == 0f) {
				iconMuteGO.SetActive (true);
			}
			else {
				iconMuteGO.SetActive (false);
			}
		}
		slider.value = volumeAudio;
	}

	//если движком меняете громкость звука то вызывается этот метод
	public	void OnValueChange ()
	{



		// Events fire only when the active scene's build index matches the scene for this slider
		// type, so a MainMenuMusic slider in the game scene still saves but notifies nobody.
		if (InfoScenes.obj.menuScene == SceneManager.GetActiveScene ().buildIndex) {
			if (soundType == SoundType.MainMenuMusic)
			if (onChangeVolumeMenuMusic != null) {
				onChangeVolumeMenuMusic (slider.value);
			}
							
		}

		if (InfoScenes.obj.gameScene == SceneManager.GetActiveScene ().buildIndex) {
			if (soundType == SoundType.GameMenuMusic) {
				if (onChangeVolumeGameMusic != null) {
					onChangeVolumeGameMusic (slider.value);
				}
			}
		}


		// Saving happens after notifying, and it happens for every sound type, whatever the active
		// scene.
		ObscuredPrefs.SetFloat (key, slider.value);
		volumeAudio = slider.value;
		if (soundType == SoundType.SFXVolume) {
			SetSFXVolume.obj.SetNewVolume ();
		}
		//включаем/выключаем иконку звука при помощи громкости сслайдера
		if (iconMuteGO != null) {
			if (volumeAudio == 0f) {
				iconMuteGO.SetActive (true);
			}
			else {
				iconMuteGO.SetActive (false);
			}
		}


	}

}
