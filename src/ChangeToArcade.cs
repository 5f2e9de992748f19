/*
 * Keeps an OnChangeStateBtn in step with the IdArcader pref: enabling reads the saved id, and a
 * click saves this button's id and swaps states with the simulator button.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeToArcade : MonoBehaviour
{
    public OnChangeStateBtn changeStateBtn;
    public OnChangeStateBtn changeStateBtnSimulator;
    int idArcader = 1;
    int idCurrentButton = 1;

    public void OnEnable()
    {
        int savedIdArcader = ObscuredPrefs.GetInt("IdArcader");

        // A saved 1 matches this button and gets false; any other value gets true.
        if(savedIdArcader == idCurrentButton)
        {
            changeStateBtn.ChangeState(false);
        }
        else
        {
            changeStateBtn.ChangeState(true);
        }
    }
    
    void OnClick()
    {
        ObscuredPrefs.SetInt("IdArcader", idArcader);
        changeStateBtnSimulator.ChangeState(true);
        changeStateBtn.ChangeState(false);
    }
}
