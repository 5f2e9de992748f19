/*
 * Selects touch control: on enable it marks this button from the stored IdControl, and on click it
 * stores control 0, forces IdChangeGear to 1 and releases the accelerometer button.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class changeToTouch : MonoBehaviour 
{
	private int idControl = 0;
	int idCurrentButton = 0;
	public OnChangeStateBtn changeStateBtn;
	public OnChangeStateBtn changeStateBtnManual;
	public OnChangeStateBtn changeStateBtnAutomatic;
	public OnChangeStateBtn changeStateBtnAccelerometer;
	
	public void OnEnable()
	{
		int savedIdControl = ObscuredPrefs.GetInt("IdControl");
		if(savedIdControl == idCurrentButton)
		{
			changeStateBtn.ChangeState(false);
			changeStateBtnManual.btn.gameObject.SetActive(false);
			changeStateBtnAutomatic.btn.gameObject.SetActive(false);
		}
		else
		{
			changeStateBtn.ChangeState(true);
		}
	}
	
	void OnClick()
	{
		ObscuredPrefs.SetInt("IdControl", idControl);
		// Touch forces gear mode 1 and hides both gear buttons, which ShowInitialButton
		// reactivates only for control 1.
		ObscuredPrefs.SetInt("IdChangeGear", 1);
		changeStateBtn.ChangeState(false);
		changeStateBtnAccelerometer.ChangeState(true);
		changeStateBtnManual.btn.gameObject.SetActive(false);
		changeStateBtnAutomatic.btn.gameObject.SetActive(false);
	}
}
