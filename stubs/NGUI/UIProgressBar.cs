// Stand-in for NGUI's UIProgressBar and the controls built on it (UISlider, UIScrollBar): value runs
// from 0 to 1; as in NGUI, Start raises onChange once and afterwards a change raises it, with
// UIProgressBar.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected float mValue = 1f;

    [System.NonSerialized] bool mStarted;

    public float value
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue == val) return;
            mValue = val;
            if (mStarted) Notify();
        }
    }

    protected void Start()
    {
        mStarted = true;
        Notify();
    }

    void Notify()
    {
        if (current == null)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}
