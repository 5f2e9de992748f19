/*
 * Activates the assigned menu object when the attached element is clicked.
 */
using UnityEngine;

public class ShowMenu : MonoBehaviour {

    public GameObject menuForShow;

	void OnClick () {
        menuForShow.SetActive(true); 
	}
}
