// Stand-in for NGUI's UIWrapContent: on Start lays its children out itemSize apart along the scroll
// view's movement (right for horizontal, down for vertical); items are not wrapped around.
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;

    void Start()
    {
        UIScrollView scrollView = GetComponentInParent<UIScrollView>();
        bool horizontal = scrollView == null || scrollView.movement == UIScrollView.Movement.Horizontal;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            t.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        }
    }
}
