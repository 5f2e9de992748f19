/*
 * On click, activates each object in activate and then deactivates each in deactivate; Start and
 * Update do nothing.
 */
using UnityEngine;

public class NGUI_OnClick_Activate : MonoBehaviour {

    public GameObject[] activate;
    public GameObject[] deactivate;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick() {
        if (activate.Length > 0) {
            for (int i = 0; i < activate.Length; i++) {
                activate[i].SetActive(true);
            }
        }
        // Deactivation runs second, so an object listed in both arrays ends up inactive.
        if (deactivate.Length > 0) {
            for (int i = 0; i < deactivate.Length; i++) {
                deactivate[i].SetActive(false);
            }
        }
    }
}
