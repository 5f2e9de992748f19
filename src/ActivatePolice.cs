using UnityEngine;

/// <summary>
/// Enabled when a police car starts driving: while enabled, its ScriptPolice counts among
/// CreateSmartTraffic's active police.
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
	}

	void OnDisable()
	{
		CreateSmartTraffic.obj.listActivePolice.Remove(scriptPolice);
	}
}
