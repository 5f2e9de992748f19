using UnityEngine;

/// <summary>
/// Sits on the intersection module and tells the traffic spawner whether the player is within
/// distance of it.
/// </summary>
public class DistanceAtIntersection : MonoBehaviour
{
	public static DistanceAtIntersection obj;

	public float distance = 300f;

	void Awake()
	{
		obj = this;
	}

	void Update()
	{
		CreateSmartTraffic.isNearIntersection = Vector3.Distance(transform.position, Player.carPosition) < distance;
	}
}
