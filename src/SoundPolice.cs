using UnityEngine;

/// <summary>
/// The police siren: plays at the SFX volume while enabled.
/// </summary>
public class SoundPolice : MonoBehaviour
{
	public AudioSource audioSource;

	void OnEnable()
	{
		audioSource.volume = SetSFXVolume.ratioSound;
		audioSource.Play();
	}

	void OnDisable()
	{
		audioSource.Stop();
	}
}
