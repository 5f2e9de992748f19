/*
 * Polls each frame until CreatePlayer.currentCar exists. It then finds the first active
 * AudioListener, makes that object's AudioSource ignore listener pause, and disables itself so
 * this happens once.
 */
using UnityEngine;

public class SetAudioMenuIgnorePause : MonoBehaviour
{
	AudioSource source;
	AudioListener mListener;
	
	void Update ()
	{
		if (CreatePlayer.currentCar != null) {
			SetAudioSource ();
			enabled = false;
		}
	}
	public	void SetAudioSource ()
	{
		var Listeners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
		if (Listeners != null) {
			for (int i = 0; i < Listeners.Length; i++) {
			
				if (NGUITools.GetActive(Listeners[i])) {
					mListener = Listeners[i];
					break;
				}
			}
		}
		if(mListener!=null){
			source = mListener.GetComponent<AudioSource> ();
			source.ignoreListenerPause = true;
			
		}
	}
}
