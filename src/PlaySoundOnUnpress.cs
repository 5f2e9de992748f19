/*
 * Plays a sound on button release at the volume stored for soundType. Awake picks the
 * ObscuredPrefs key once.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
//проигрывает звук при отпускании кнопки
public class PlaySoundOnUnpress : MonoBehaviour
{
	public enum SoundType
	{
		SFXVolume,
		MainMenuMusic,
		GameMenuMusic
	}

	public SoundType soundType;
	string key;
	float volumeAudio;
	public GameObject audioSourceGO;



	void Awake ()
	{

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
	}


	void OnPress (bool isPressed)
	{
		
		// The volume is reread on every press, so slider changes apply to the next release;
		// ignoreListenerPause lets the sound play while the AudioListener is paused.
		volumeAudio = ObscuredPrefs.GetFloat (key);
		if (!isPressed) {
			var source = audioSourceGO.GetComponent <AudioSource> ();
			source.volume = volumeAudio;
			source.ignoreListenerPause = true;
			source.Play ();
		}
	}

}
