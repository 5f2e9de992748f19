using UnityEngine;

/// <summary>
/// Put on a list item in place of UICenterOnClick: a tap centres the scroll view on
/// transformToCenter instead of on the item itself.
/// </summary>
public class CenterOnTransform : MonoBehaviour
{
    public Transform transformToCenter;

    void OnClick()
    {
        UICenterOnChild center = GetComponentInParent<UICenterOnChild>();
        if (center != null && center.enabled)
        {
            center.CenterOn(transformToCenter);
        }
    }
}
