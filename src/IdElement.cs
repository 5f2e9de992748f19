using UnityEngine;

/// <summary>
/// Holds the upgrade index and the widgets of one upgrade list entry (engine, brake, suspension,
/// transmission or nitro).
/// </summary>
public class IdElement : MonoBehaviour
{
    public int idElement;
    public UITexture iconTexture;
    public UILabel lblDescription;
    public UILabel lblName;
    public GameObject buttonBuy;
    public GameObject buttonClose;
    public UILabel lblCost;
    public GameObject spriteNew;
    public GameObject boughtIcon;
}
