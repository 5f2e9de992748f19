using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The level's environment: day or night with their configurations, the weather, the road's
/// traffic lanes, and its modules in road order with the lanes' waypoints, which the traffic
/// walks through EnvironmentDirect (the straight road) and EnvironmentFront (the road through the
/// intersections' front branches). Modules on both roads are the same entries in both lists.
/// </summary>
public class EnvironmentSettings : MonoBehaviour
{
	/// <summary>
	/// One module of the road; each lane is a transform whose children are its waypoints in
	/// order, lane i being traffic lane i.
	/// </summary>
	[System.Serializable]
	public class RoadModule
	{
		public bool inDirect = true;
		public bool inFront = true;
		public bool intersection;
		public int typeDirection;
		public Transform[] lanes = new Transform[0];
		public Transform[] lanesFront = new Transform[0];   // intersection: the front branch
		public Transform[] lanesTurn = new Transform[0];    // intersection: the turn
		[HideInInspector]
		public EnvironmentModuleSettings settings;
	}

	public static EnvironmentSettings obj;

	public WeatherType weather;
	// Seconds a snow flake stays on the glass unless a wiper touches it.
	public int snowflakeLifeTime;
	[HideInInspector]
	public DayNight dayNight;
	public DayConfiguration dayConfiguration;
	public NightConfiguration nightConfiguration;

	public RoadLane[] RoadLanes;
	public RoadModule[] roadModules;

	public LinkedList<EnvironmentModuleSettings> EnvironmentDirect = new LinkedList<EnvironmentModuleSettings>();
	public LinkedList<EnvironmentModuleSettings> EnvironmentFront = new LinkedList<EnvironmentModuleSettings>();

	void Awake()
	{
		obj = this;
		dayNight = ObscuredPrefs.GetBool("Day") ? DayNight.Day : DayNight.Night;
		Snowflake.destroyAfterTime = snowflakeLifeTime;

		foreach (RoadModule module in roadModules)
		{
			module.settings = new EnvironmentModuleSettings();
			module.settings.intersection = module.intersection;
			module.settings.typeDirection = module.typeDirection;
			if (module.inDirect)
			{
				EnvironmentDirect.AddLast(module.settings);
			}
			if (module.inFront)
			{
				EnvironmentFront.AddLast(module.settings);
			}
		}
		UpdateWayPoints();
	}

	/// <summary>
	/// Reads the waypoints' world positions again, e.g. after the floating origin moved the road.
	/// </summary>
	public void UpdateWayPoints()
	{
		foreach (RoadModule module in roadModules)
		{
			module.settings.aaWayPoints = WayPoints(module.lanes);
			module.settings.aaWayPointsFront = WayPoints(module.lanesFront);
			module.settings.aaWayPointsTurn = WayPoints(module.lanesTurn);
		}
	}

	static Vector3[][] WayPoints(Transform[] lanes)
	{
		Vector3[][] wayPoints = new Vector3[lanes.Length][];
		for (int i = 0; i < lanes.Length; i++)
		{
			wayPoints[i] = new Vector3[lanes[i].childCount];
			for (int j = 0; j < wayPoints[i].Length; j++)
			{
				wayPoints[i][j] = lanes[i].GetChild(j).position;
			}
		}
		return wayPoints;
	}
}
