/*
 * Selects the simulator option: on enable it reflects the stored IdArcader, and on click it stores
 * 0, presses this button and releases the arcade one.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class changeToSimulator : MonoBehaviour 
{
	private int idArcader = 0;
	int idCurrentButton = 0;
	public OnChangeStateBtn changeStateBtn;
	public OnChangeStateBtn changeStateBtnArcade;

	
	public void OnEnable()
	{
		// A stored 0 matches this button and marks it selected.
		int savedIdArcader = ObscuredPrefs.GetInt("IdArcader");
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
		// The arcade button is released before this one is pressed.
		changeStateBtnArcade.ChangeState(true);
		changeStateBtn.ChangeState(false);
	}
}
