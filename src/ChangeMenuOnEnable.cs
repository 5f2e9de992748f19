/*
 * Whenever the object is enabled, it hides every object in GOForHide and then shows every object
 * in GOForView.
 */
using UnityEngine;

public class ChangeMenuOnEnable : MonoBehaviour {

    public GameObject[] GOForView;
    public GameObject[] GOForHide;

    void OnEnable() {
        WaitFrame();
    }

    public void WaitFrame() {
        // Hiding runs first, so an object listed in both arrays ends up active.
        for (int i = 0; i < GOForHide.Length; i++) {
            GOForHide[i].SetActive(false);
        }

        for (int i = 0; i < GOForView.Length; i++) {
            GOForView[i].SetActive(true);
        }
    }
}
