/*
 * Sets a button's enabled state and, when both labels are assigned, shows the label that matches
 * the state and hides the other.
 */
using UnityEngine;

public class OnChangeStateBtn : MonoBehaviour {

    public UIButton btn;
    public GameObject labelWhenEnabled;
    public GameObject labelWhenDisabled;

    public void ChangeState(bool isEnabled) {
        btn.isEnabled = isEnabled;
        // If either label is missing, only the button state changes.
        if (labelWhenEnabled != null && labelWhenDisabled != null) {
            if (isEnabled) {
                labelWhenDisabled.SetActive(false);
                labelWhenEnabled.SetActive(true);
            }
            else {
                labelWhenDisabled.SetActive(true);
                labelWhenEnabled.SetActive(false);
            }
        }
    }
}
