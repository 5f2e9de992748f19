/*
 * Switches on the menu, garage and playlist objects when the scene starts.
 */
using UnityEngine;

public class EnableObjectsOnSceneStart : MonoBehaviour {
	public GameObject uiMenu;
	public GameObject garage;
	public GameObject playlist;

	void Start () {
		uiMenu.SetActive(true);
		garage.SetActive(true);
		playlist.SetActive(true);
	}
}
