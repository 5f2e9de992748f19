// Stand-in for NGUI's UICenterOnClick: a tap centres its object through the UICenterOnChild in its
// parents.
using UnityEngine;

public class UICenterOnClick : MonoBehaviour
{
    void OnClick()
    {
        UICenterOnChild center = GetComponentInParent<UICenterOnChild>();
        if (center != null && center.enabled) center.CenterOn(transform);
    }
}
