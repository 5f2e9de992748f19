/*
 * Clicking hides the current menu and shows the replay menu in its place.
 */
using UnityEngine;

public class CancelToAutomatical : MonoBehaviour
{

	public GameObject sliderRecordGO;
	public GameObject currentMenu;
	public GameObject replayMenu;

	void OnClick ()
	{
		currentMenu.SetActive (false);
		replayMenu.SetActive (true);
	}

}
