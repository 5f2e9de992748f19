// Stand-in for NGUI's UIDragScrollView: passes the presses and drags its object receives on to the
// scroll view (the one set, or the nearest in its parents) while enabled.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    UIScrollView target
    {
        get { return scrollView != null ? scrollView : GetComponentInParent<UIScrollView>(); }
    }

    void OnPress(bool pressed)
    {
        if (NGUITools.GetActive(this) && target != null) target.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (NGUITools.GetActive(this) && target != null) target.Drag();
    }
}
