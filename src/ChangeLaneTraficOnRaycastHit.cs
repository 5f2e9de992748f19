using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the player's car, enabled while the horn is held: the nearest traffic car straight ahead
/// within distance moves to an adjacent lane, to the right if it can, else to the left. The ray
/// is checked against the traffic lists, as nothing simulates physics.
/// </summary>
public class ChangeLaneTraficOnRaycastHit : MonoBehaviour
{
	public float distance = 40f;
	/// <summary>
	/// Half the width of the ray's path, about half a lane.
	/// </summary>
	public float halfWidth = 1.5f;

	private SmartAICar2_3 lastCar;

	void Update()
	{
		SmartAICar2_3 hit = null;
		float nearest = distance;
		FindNearest(CreateSmartTraffic.obj.TCsWithEnvironmentDirection_toLast, ref hit, ref nearest);
		FindNearest(CreateSmartTraffic.obj.TCsWithEnvironmentDirection_toFirst, ref hit, ref nearest);

		// A car changes lane once per hit, not again while it is still crossing the ray.
		if (hit != null && hit != lastCar)
		{
			if (!hit.ChangeLane(LEFT_RIGHT.RIGHT))
				hit.ChangeLane(LEFT_RIGHT.LEFT);
			lastCar = hit;
		}
	}

	void FindNearest(List<SmartAICar2_3> cars, ref SmartAICar2_3 hit, ref float nearest)
	{
		foreach (SmartAICar2_3 car in cars)
		{
			Vector3 local = transform.InverseTransformPoint(car.transform.position);
			if (local.z > 0f && local.z < nearest && Mathf.Abs(local.x) < halfWidth)
			{
				hit = car;
				nearest = local.z;
			}
		}
	}
}
