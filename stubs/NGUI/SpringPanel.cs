// Stand-in for NGUI's SpringPanel: each frame eases the panel's local position toward target (moving
// the clip offset the other way, so the view stays put while the content moves) and calls
// onFinished once there.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        // NGUI's spring: 1 ms steps of lerp by strength / 1000, on unscaled time capped at 1 s.
        float delta = Mathf.Min(Time.unscaledDeltaTime, 1f);
        int ms = Mathf.RoundToInt(delta * 1000f);
        float step = Mathf.Clamp01(0.001f * strength);
        float t = 1f - Mathf.Pow(1f - step, ms);

        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, t);
        bool finished = false;
        if ((after - target).sqrMagnitude < 0.01f)
        {
            after = target;
            enabled = false;
            finished = true;
        }
        transform.localPosition = after;

        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector3 offset = after - before;
            panel.clipOffset = new Vector2(panel.clipOffset.x - offset.x, panel.clipOffset.y - offset.y);
        }
        UIScrollView scrollView = GetComponent<UIScrollView>();
        if (scrollView != null) scrollView.UpdateScrollbars();

        if (finished && onFinished != null) onFinished();
    }
}
