// Stand-in for NGUI's UIScrollView: a press and drag (from UIDragScrollView) move the panel by the
// touch delta along its movement, the scroll bars follow the content's position and move it when
// their value is set; onDragStarted and onDragFinished are raised around a drag.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public bool constrainOnDrag = false;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    bool mPressed;
    bool mDragStarted;
    bool mIgnoreCallbacks;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    void Start()
    {
        if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
        if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
    }

    public void Press(bool pressed)
    {
        if (pressed)
        {
            mPressed = true;
            mDragStarted = false;
            SpringPanel sp = GetComponent<SpringPanel>();
            if (sp != null) sp.enabled = false;
        }
        else if (mPressed)
        {
            // On release this stub only raises onDragFinished. The content keeps no momentum and
            // is not sprung back inside the panel, both of which NGUI's Press does when its drag
            // effect and restrictWithinPanel call for them.
            mPressed = false;
            if (mDragStarted && onDragFinished != null) onDragFinished();
        }
    }

    // Screen pixels are taken as panel units.
    public void Drag()
    {
        if (!mPressed) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        Vector2 delta = UICamera.currentTouch.delta;
        Vector3 offset = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
        MoveRelative(offset);
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
        UpdateScrollbars();
    }

    // Content bounds in the panel's local space: the rectangles of the widgets under it (centre pivot).
    bool GetBounds(out Vector2 min, out Vector2 max)
    {
        min = new Vector2(float.MaxValue, float.MaxValue);
        max = new Vector2(float.MinValue, float.MinValue);
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
        foreach (UIWidget w in widgets)
        {
            for (int i = 0; i < 4; i++)
            {
                Vector3 corner = new Vector3((i < 2 ? -0.5f : 0.5f) * w.width, (i % 2 == 0 ? -0.5f : 0.5f) * w.height, 0f);
                Vector3 p = transform.InverseTransformPoint(w.transform.TransformPoint(corner));
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
            }
        }
        return widgets.Length > 0;
    }

    public void UpdateScrollbars()
    {
        Vector2 bmin, bmax;
        if (!GetBounds(out bmin, out bmax)) return;
        Vector4 clip = panel.finalClipRegion;
        mIgnoreCallbacks = true;
        if (horizontalScrollBar != null && bmax.x > bmin.x)
        {
            float viewMin = clip.x - 0.5f * clip.z;
            float viewMax = clip.x + 0.5f * clip.z;
            UpdateScrollbar(horizontalScrollBar, viewMin - bmin.x, bmax.x - viewMax, bmax.x - bmin.x, clip.z, false);
        }
        if (verticalScrollBar != null && bmax.y > bmin.y)
        {
            float viewMin = clip.y - 0.5f * clip.w;
            float viewMax = clip.y + 0.5f * clip.w;
            UpdateScrollbar(verticalScrollBar, viewMin - bmin.y, bmax.y - viewMax, bmax.y - bmin.y, clip.w, true);
        }
        mIgnoreCallbacks = false;
    }

    static void UpdateScrollbar(UIProgressBar bar, float contentMin, float contentMax, float contentSize, float viewSize, bool inverted)
    {
        if (viewSize < contentSize)
        {
            contentMin = Mathf.Clamp01(contentMin / contentSize);
            contentMax = Mathf.Clamp01(contentMax / contentSize);
        }
        else
        {
            contentMin = Mathf.Clamp01(-contentMin / contentSize);
            contentMax = Mathf.Clamp01(-contentMax / contentSize);
        }
        // NGUI also sets a UIScrollBar's barSize to one minus this padding, but this stub changes
        // only the bar's value.
        float padding = contentMin + contentMax;
        if (inverted) bar.value = padding > 0.001f ? 1f - contentMin / padding : 0f;
        else bar.value = padding > 0.001f ? contentMin / padding : 1f;
    }

    // Moves the content so the view sits at the given fraction (0..1) of it on each axis.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        Vector2 bmin, bmax;
        if (!GetBounds(out bmin, out bmax) || bmin.x == bmax.x || bmin.y == bmax.y) return;
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;

        UIPanel p = panel;
        Vector4 clip = p.finalClipRegion;
        float hx = clip.z * 0.5f;
        float hy = clip.w * 0.5f;
        float ox = Mathf.Lerp(bmin.x + hx, bmax.x - hx, x);
        float oy = Mathf.Lerp(bmax.y - hy, bmin.y + hy, y);

        if (!updateScrollbars)
        {
            Vector3 pos = transform.localPosition;
            if (canMoveHorizontally) pos.x += clip.x - ox;
            if (canMoveVertically) pos.y += clip.y - oy;
            transform.localPosition = pos;
        }
        if (canMoveHorizontally) clip.x = ox;
        if (canMoveVertically) clip.y = oy;
        p.clipOffset = new Vector2(clip.x - p.baseClipRegion.x, clip.y - p.baseClipRegion.y);

        if (updateScrollbars) UpdateScrollbars();
    }

    void OnScrollBar()
    {
        if (mIgnoreCallbacks) return;
        mIgnoreCallbacks = true;
        float x = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
        float y = verticalScrollBar != null ? verticalScrollBar.value : 0f;
        SetDragAmount(x, y, false);
        mIgnoreCallbacks = false;
    }
}
