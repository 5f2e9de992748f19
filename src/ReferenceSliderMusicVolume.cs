using UnityEngine;

/// <summary>
/// Holds the music volume slider so PlayList can find its AudioVolume when none is assigned.
/// </summary>
public class ReferenceSliderMusicVolume : MonoBehaviour
{
//ссылка на слайдер регулирования звука в менюабстрактного класса
	public GameObject sliderMusicVolume;
	public static ReferenceSliderMusicVolume obj;
	void Awake ()
	{
		obj = this;
	}
}
