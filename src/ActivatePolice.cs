using UnityEngine;

/// <summary>
/// Enabled when a police car starts driving: while enabled, its ScriptPolice counts among
/// CreateSmartTraffic's active police, and the player-to-police distance slider shows while any
/// police car is active.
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
	}

	void OnDisable()
	{
		CreateSmartTraffic.obj.listActivePolice.Remove(scriptPolice);
		if (CreateSmartTraffic.obj.listActivePolice.Count == 0)
			ReferenceSliderDistance.obj.gameObject.SetActive(false);
	}
}
