/*
 * Sets changeCamera.currentCamera back to index 0 when clicked.
 */
using UnityEngine;

public class ResetInitialStateOnClick : MonoBehaviour {
	void OnClick() {
		changeCamera.currentCamera = 0;
	}
}
