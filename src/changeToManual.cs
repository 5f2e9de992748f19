/*
 * Selects the manual gear option: on enable it reflects the stored IdChangeGear, and on click it
 * stores 0 and flips this button and the automatic one.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class changeToManual : MonoBehaviour 
{
	private int idChangeGear = 0;
	int idCurrentButton = 0;
	public OnChangeStateBtn changeStateBtn;
	public OnChangeStateBtn changeStateBtnAutomatic;

	
	public void OnEnable()
	{
		// The button shows pressed when the stored gear is 0.
		int savedIdChangeGear = ObscuredPrefs.GetInt("IdChangeGear");
		if(savedIdChangeGear == idCurrentButton)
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
		// False is the pressed state, as in OnEnable.
		changeStateBtn.ChangeState(false);
		changeStateBtnAutomatic.ChangeState(true);
	}
}
