/*
 * Stores the button's tuning element id in StaticTuningInfo, where SetInfoTuning.OnEnable reads
 * it, then shows PTuningGo and hides the current menu.
 */
using UnityEngine;

public class BtnTuningInfo : MonoBehaviour 
{
    [HideInInspector]
    public int tuningElementId;//id tuning element
    public UILabel lblButton;
    public UITexture iconTexture;
    public GameObject spriteNew;
    [HideInInspector]
    public GameObject PTuningGo;
    [HideInInspector]
    public GameObject currentMenuGO;



   
    void OnClick()
    {
        StaticTuningInfo.tuningElementId = tuningElementId;
        PTuningGo.SetActive(true);
        currentMenuGO.SetActive(false);
    }







}
