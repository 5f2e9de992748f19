using UnityEngine;

/// <summary>
/// Per-button data; the Activate menu scripts copy idElement into the menu they open.
/// </summary>
public class IdElementForTuning : MonoBehaviour
{
    public int idElement;//id tuning element
    public UITexture iconTexture;//texture of tuning element
    public UITexture textureInstall;//texture status(installed, ni)
    public UITexture textureSelected;//texture status(selected, noselected)
    public UILabel lblCost;//lable cost of tuning element
    public GameObject spriteNew;//sprite new on tuning element

}
