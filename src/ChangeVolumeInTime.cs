/*
 * Fades the main menu music from silence up to the saved MainMenuMusic volume over
 * secondsChangeSound, only while isFromGameScene is set, then clears the flag and disables itself.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeVolumeInTime : MonoBehaviour
{
	private float timer;
	public float secondsChangeSound = 2.0f;
	private float volume;
	private float initialAudioVolume;
	public static bool isFromGameScene = false;
	
	void Start ()
	{
		timer = 0.0f;
		initialAudioVolume = ObscuredPrefs.GetFloat ("MainMenuMusic");
	}
	
	void Update ()
	{
		if (isFromGameScene)
		{
			timer += Mathf.Clamp(Time.unscaledDeltaTime, 0.0f, Time.maximumDeltaTime);
			// Example: with 2 seconds, 1 second elapsed and a saved 0.8, t is 0.5 and the volume
			// is 0.4.
			float t = Mathf.Clamp01(Mathf.InverseLerp(0, secondsChangeSound, timer));
			volume = Mathf.Lerp(0, initialAudioVolume, t);
			PlayList.obj.OnChangeVolumeMenuMusic(volume);

			if (timer >= secondsChangeSound) 
			{
				isFromGameScene = false;
				enabled = false;
			}     
		}
		else enabled = false;	
	}

}
