// Stand-in for NGUI's UICenterOnChild: on the object holding a scroll view's items; when a drag ends
// (and on start) it springs the panel so the child nearest the view's centre sits at the centre,
// then raises onFinished.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;
    public SpringPanel.OnFinished onFinished;

    UIScrollView mScrollView;
    GameObject mCenteredObject;

    public GameObject centeredObject
    {
        get { return mCenteredObject; }
    }

    UIScrollView scrollView
    {
        get
        {
            if (mScrollView == null)
            {
                mScrollView = GetComponentInParent<UIScrollView>();
                if (mScrollView != null) mScrollView.onDragFinished += OnDragFinished;
            }
            return mScrollView;
        }
    }

    void Start()
    {
        Recenter();
    }

    void OnEnable()
    {
        if (mScrollView != null) Recenter();
    }

    void OnDragFinished()
    {
        if (enabled) Recenter();
    }

    /// <summary>
    /// This stub picks the active child nearest the panel's centre as things stand now. NGUI's
    /// Recenter also shifts that pick along the scroll view's momentum and applies
    /// nextPageThreshold, and neither exists here.
    /// </summary>
    public void Recenter()
    {
        if (scrollView == null || scrollView.panel == null || transform.childCount == 0) return;
        UIPanel panel = scrollView.panel;

        Vector3[] corners = panel.worldCorners;
        Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
        float min = float.MaxValue;
        Transform closest = null;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float sqrDist = (t.position - panelCenter).sqrMagnitude;
            if (sqrDist < min)
            {
                min = sqrDist;
                closest = t;
            }
        }
        CenterOn(closest, panelCenter);
    }

    public void CenterOn(Transform target)
    {
        if (scrollView == null || scrollView.panel == null) return;
        Vector3[] corners = scrollView.panel.worldCorners;
        CenterOn(target, (corners[2] + corners[0]) * 0.5f);
    }

    void CenterOn(Transform target, Vector3 panelCenter)
    {
        if (target == null)
        {
            mCenteredObject = null;
            return;
        }
        Transform panelTrans = mScrollView.panel.transform;
        mCenteredObject = target.gameObject;
        Vector3 localOffset = panelTrans.InverseTransformPoint(target.position) - panelTrans.InverseTransformPoint(panelCenter);
        if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
        if (!mScrollView.canMoveVertically) localOffset.y = 0f;
        localOffset.z = 0f;
        SpringPanel.Begin(panelTrans.gameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
    }
}
