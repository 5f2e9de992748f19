using UnityEngine;

/// <summary>
/// Enabled when a police car starts driving: while enabled, its ScriptPolice counts among
/// CreateSmartTraffic's active police, and while any police car is active the police label, the
/// police layout of the HUD panels and the player-to-police distance slider show.
/// </summary>
public class ActivatePolice : MonoBehaviour
{
	public static ActivatePolice obj;

	private ScriptPolice scriptPolice;

	void Awake()
	{
		obj = this;
		scriptPolice = GetComponent<ScriptPolice>();
	}

	void OnEnable()
	{
		CreateSmartTraffic.obj.listActivePolice.Add(scriptPolice);
		ReferenceSliderDistance.obj.gameObject.SetActive(true);
		Settings.obj.animatorPoliceGO.SetActive(true);
		SetPositionPanel.obj.ResizeWithPolice(true);
	}

	void OnDisable()
	{
		CreateSmartTraffic.obj.listActivePolice.Remove(scriptPolice);
		if (CreateSmartTraffic.obj.listActivePolice.Count == 0)
		{
			ReferenceSliderDistance.obj.gameObject.SetActive(false);
			Settings.obj.animatorPoliceGO.SetActive(false);
			SetPositionPanel.obj.ResizeWithPolice(false);
		}
	}
}
