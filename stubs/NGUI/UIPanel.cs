// Stand-in for NGUI's UIPanel: a clipped view; the visible rectangle is baseClipRegion (centre x, y,
// size z, w, in the panel's local space) moved by clipOffset, and worldCorners are its corners.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;

    public Vector4 finalClipRegion
    {
        get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
    }

    // Bottom-left, top-left, top-right, bottom-right, as NGUI orders them.
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 clip = finalClipRegion;
            float x0 = clip.x - 0.5f * clip.z;
            float y0 = clip.y - 0.5f * clip.w;
            float x1 = x0 + clip.z;
            float y1 = y0 + clip.w;
            return new Vector3[]
            {
                transform.TransformPoint(new Vector3(x0, y0, 0f)),
                transform.TransformPoint(new Vector3(x0, y1, 0f)),
                transform.TransformPoint(new Vector3(x1, y1, 0f)),
                transform.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }
}
