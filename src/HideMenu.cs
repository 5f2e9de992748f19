/*
 * Deactivates the assigned menu object when the attached element is clicked.
 */
using UnityEngine;

public class HideMenu : MonoBehaviour {

    public GameObject menuForHide;

	void OnClick () {
        menuForHide.SetActive(false); 
	}
}
