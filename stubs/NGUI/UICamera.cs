// Stand-in for NGUI's UICamera: Notify delivers an input event (OnClick, OnPress, OnDrag, ...) to an
// object as UICamera would after its raycast; presses held and the drag delta are kept as the
// current touch state.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
    }

    public static GameObject fallThrough;
    public static MouseOrTouch currentTouch = new MouseOrTouch();

    static int mPressed;

    public LayerMask eventReceiverMask = -1;

    // Presses delivered and not yet released.
    public static int CountInputSources()
    {
        return mPressed;
    }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (!NGUITools.GetActive(go)) return;
        if (funcName == "OnPress" && obj is bool)
        {
            mPressed = Mathf.Max(0, mPressed + ((bool)obj ? 1 : -1));
        }
        else if (funcName == "OnDrag" && obj is Vector2)
        {
            currentTouch.delta = (Vector2)obj;
            currentTouch.pos += currentTouch.delta;
        }
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
