using UnityEngine;

public class CancelRace : MonoBehaviour {
	/// <summary>
	/// Closes the race result panel and brings back normal controls and full game speed.
	/// </summary>
	void OnClick()
	{
		Game.obj.pResultRaceMode.SetActive(false);
		Game.obj.standartControl.SetActive(true);
		Time.timeScale = 1;
	}
}
