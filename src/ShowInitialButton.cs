/*
 * When the stored control id is 1, activates both gear buttons on enable; otherwise their state is
 * left unchanged.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShowInitialButton : MonoBehaviour 
{
	public GameObject btnManual;
	public GameObject btnAutomatic;

	void OnEnable()
	{
		int idControl = ObscuredPrefs.GetInt("IdControl");
		if(idControl == 1)
		{
			btnManual.gameObject.SetActive(true);
			btnAutomatic.gameObject.SetActive(true);
		}
	}
}
