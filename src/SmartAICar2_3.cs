using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A traffic car. Each Update it drives toward wayPointPtr's waypoint (lowered by coefHeight) at
/// maxSpeed km/h, then takes the next waypoint of its lane; targetWayPoint turns zero at the end of
/// the waypoints. Physics is not simulated.
/// When the waypoints run out or the player is farther than spawnDistance it is removed and
/// queued again with CreateSmartTraffic, to reappear at the edge of the player's range in its lane.
/// </summary>
public class SmartAICar2_3 : MonoBehaviour
{
	public bool isPolice;
	public MeshRenderer render;
	/// <summary>
	/// Height of the waypoints above the car's origin.
	/// </summary>
	public float coefHeight;
	/// <summary>
	/// Least distance a new car keeps from the cars already in its lane.
	/// </summary>
	public float distanceWaypoint;
	public float spawnDistance;
	/// <summary>
	/// Least distance from the player at which the car may spawn.
	/// </summary>
	public float spawnCheckDistance;

	[HideInInspector] public float maxSpeed;
	/// <summary>
	/// Waypoint direction code passed to wayPointPtr: 0 straight, 1 front, 2 turn.
	/// </summary>
	[HideInInspector] public int direction;
	/// <summary>
	/// Lane the car was spawned in; a lane change moves only wayPointPtr.
	/// </summary>
	[HideInInspector] public int EnvLaneNumSrc;
	/// <summary>
	/// Index of the car's entry in its lane's traficCars.
	/// </summary>
	[HideInInspector] public int indexCar;
	[HideInInspector] public W.WayPointPointer wayPointPtr;
	[HideInInspector] public Vector3 targetWayPoint;
	[HideInInspector] public List<SmartAICar2_3> TCsWithSameEnvDirection;

	/// <summary>
	/// Set by TCarTrigger: 1 while the car is inside the player's trigger, else 0.
	/// </summary>
	[HideInInspector] public int typeRaycast;
	/// <summary>
	/// Set by TrafficLod: true in the nearest LOD, where the full car is shown.
	/// </summary>
	[HideInInspector] public bool enablePhysics;
	/// <summary>
	/// Set by TrafficLod: true in the farthest LOD.
	/// </summary>
	[HideInInspector] public bool lastLod;

	void Update()
	{
		if (targetWayPoint == Vector3.zero || (transform.position - Player.carPosition).magnitude > spawnDistance)
		{
			Respawn();
			return;
		}

		float step = maxSpeed / 3.6f * Time.deltaTime;
		while (true)
		{
			Vector3 target = wayPointPtr.WayPoint(direction);   // read each frame, so a world shift moves it
			target.y -= coefHeight;
			Vector3 toTarget = target - transform.position;
			if (toTarget.magnitude > step)
			{
				transform.position += toTarget.normalized * step;
				transform.LookAt(target);
				return;
			}
			transform.position = target;
			step -= toTarget.magnitude;
			targetWayPoint = wayPointPtr.ToNextWP(direction, false);
			if (targetWayPoint == Vector3.zero)
				return;
		}
	}

	/// <summary>
	/// Moves the car to the adjacent lane on the given side, if the road has one there; returns
	/// whether it did.
	/// </summary>
	public bool ChangeLane(LEFT_RIGHT side)
	{
		if (!wayPointPtr.CanAdjacentLane(side))
			return false;
		wayPointPtr.traficLane = wayPointPtr.AdjacentLane(side);
		targetWayPoint = wayPointPtr.WayPoint(direction);
		return true;
	}

	/// <summary>
	/// Removes the car and queues its prefab in its lane again: a car ahead of the player is
	/// searched for from the lane's first waypoint, one behind from its last.
	/// </summary>
	void Respawn()
	{
		bool ahead = Vector3.Dot(transform.forward, transform.position - Player.carPosition) > 0f;
		RoadLane rl = EnvironmentSettings.obj.RoadLanes[EnvLaneNumSrc];
		CreateSmartTraffic.obj.AddTrafficForCreate(EnvLaneNumSrc, rl.traficCars[indexCar].CarGO, ahead, indexCar);

		TCsWithSameEnvDirection.Remove(this);
		if (isPolice)
			CreateSmartTraffic.obj.listPolice.Remove(GetComponent<ScriptPolice>());
		Destroy(gameObject);
	}
}
