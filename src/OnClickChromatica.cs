/*
 * Sets the shared static ChromaticaScrollController.scrollStart flag to true when OnClick is
 * invoked.
 */
using UnityEngine;

public class OnClickChromatica : MonoBehaviour {

    private void OnClick()
    {
        ChromaticaScrollController.scrollStart = true;
    }
}
