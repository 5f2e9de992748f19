/*
 * Holds scene references for one level entry in the level menu: its buttons, panels, preview
 * texture, cost label, new-level marker and day and night lock images.
 */
using UnityEngine;

public class DataLevel : MonoBehaviour {

    public GameObject btnSelect;
    public GameObject btnOpenBuy;
    public GameObject btnClose;
    public GameObject btnInfo;
    public GameObject lblSelected;

    public GameObject pInfo;
    public GameObject pBuy;
    public GameObject pClose;

    public UITexture textureLevel;

    public OnChangeStateBtn changeStateBtnSelect;

    public GameObject priceDisplayGO;
    public UILabel lblCost;

    public GameObject spriteNew;

    public GameObject textureLockDayGO;
    public GameObject textureLockNightGO;

    public GameObject btnShop;
    public GameObject btnBuy;

    /// <summary>
    /// These colliders are hidden from the Inspector, so they must be filled in by code.
    /// </summary>
    [HideInInspector]
    public BoxCollider btnSelectScript;
    [HideInInspector]
    public BoxCollider btnCloseScript;
    [HideInInspector]
    public BoxCollider btnInfoScript;
}
