using UnityEngine;

public class CancelRace : MonoBehaviour {
	/// <summary>
	/// Closes the race result panel and brings back normal controls, full game speed and sound.
	/// </summary>
	void OnClick()
	{
		Game.obj.pResultRaceMode.SetActive(false);
		Game.obj.standartControl.SetActive(true);
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
}
