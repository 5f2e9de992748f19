/*
 * Keeps an OnChangeStateBtn in step with the IdControl pref and shows the gear-mode buttons when
 * this control is chosen.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class changeToAccelerometer : MonoBehaviour
{
    public OnChangeStateBtn changeStateBtn;
    public OnChangeStateBtn changeStateBtnManual;
    public OnChangeStateBtn changeStateBtnAutomatic;
    public OnChangeStateBtn changeStateBtnTouch;
    int idControl = 1;
    int idCurrentButton = 1;

    public void OnEnable()
    {
        int savedIdControl = ObscuredPrefs.GetInt("IdControl");

        // Gear buttons are shown only on a match; otherwise their active state is left unchanged.
        if (savedIdControl == idCurrentButton)
        {
            changeStateBtn.ChangeState(false);
            changeStateBtnManual.btn.gameObject.SetActive(true);
            changeStateBtnAutomatic.btn.gameObject.SetActive(true);
        }
        else
        {
            changeStateBtn.ChangeState(true);
        }
    }
    
    void OnClick()
    {
        ObscuredPrefs.SetInt("IdControl", idControl);
        // Also saves gear mode 1, the value changeToAutomatic treats as its own.
        ObscuredPrefs.SetInt("IdChangeGear", 1);
        changeStateBtn.ChangeState(false);
        changeStateBtnTouch.ChangeState(true);
        changeStateBtnManual.btn.gameObject.SetActive(true);
        changeStateBtnAutomatic.btn.gameObject.SetActive(true);
    }
}
