/*
 * Disables the AnimationRotate component while pressed and re-enables it on release.
 */
using UnityEngine;

public class StopAnimationCarOnPress : MonoBehaviour {

    public AnimationRotate animationRotate;

    void OnPress (bool isPressed) {
        if (!isPressed)
        {
            animationRotate.enabled = true;
        } else
            animationRotate.enabled = false;
	}
}
