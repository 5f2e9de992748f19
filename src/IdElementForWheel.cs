/*
 * Per-item data filled by CreateElementForWheel: the wheel index, its icon, and the install,
 * selected, cost and new markers.
 */
using UnityEngine;

public class IdElementForWheel : MonoBehaviour
{
    public int idElement;
    public UITexture iconTexture;

    public UITexture textureInstall;
    public UITexture textureSelected;

    public UILabel lblCost;
    public GameObject textureNew;

}
