using UnityEngine;

/// <summary>
/// The driving scene's dashboards, for day and night, each with interior and exterior gauges.
/// </summary>
public class Speedometer : MonoBehaviour
{
	public static Speedometer obj;

	public Dashboard1 dashboardDay;
	public Dashboard1 dashboardNight;

	void Awake()
	{
		obj = this;
	}
}
