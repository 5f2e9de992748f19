// Stand-in for NGUI's UIToggle: a check box or radio button; a change of value raises onChange with
// UIToggle.current set, and turning one of a group on turns the others of the group off.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;

    public int group = 0;
    public bool optionCanBeNone = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (group == 0 || value || optionCanBeNone) Set(value);
        }
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state)
    {
        if (mIsActive == state) return;
        if (group != 0 && state)
        {
            foreach (UIToggle other in FindObjectsOfType(typeof(UIToggle)))
            {
                if (other != this && other.group == group) other.Set(false);
            }
        }
        mIsActive = state;

        // As in NGUI, a toggle changed from inside another's onChange does not raise its own.
        if (current == null)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }
}
