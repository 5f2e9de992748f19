/*
 * Keeps an OnChangeStateBtn in step with the IdChangeGear pref: enabling reads the saved id, and a
 * click saves this button's id and swaps states with the manual button.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class changeToAutomatic : MonoBehaviour
{
    public OnChangeStateBtn changeStateBtn;
    public OnChangeStateBtn changeStateBtnManual;
    int idChangeGear = 1;
    int idCurrentButton = 1;

    public void OnEnable()
    {
        int savedIdChangeGear = ObscuredPrefs.GetInt("IdChangeGear");

        // A saved 1 gets false; any other value gets true.
        if (savedIdChangeGear == idCurrentButton)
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
        ObscuredPrefs.SetInt("IdChangeGear", idChangeGear);
        changeStateBtn.ChangeState(false);
        changeStateBtnManual.ChangeState(true);
    }
}
