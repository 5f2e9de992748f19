using UnityEngine;

public class SetScrollBarOnCenterCustomize : MonoBehaviour
{

    public UIScrollBar scrollBar;
    // Use this for initialization
    void Start () 
    {
        // Set once in Start; reopening does not reset it.
        scrollBar.value = 0.04f;
	}
}
