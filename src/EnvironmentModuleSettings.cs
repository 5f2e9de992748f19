using UnityEngine;

/// <summary>
/// One road module of the track as the waypoint cursor walks it: the lane waypoints it inherits
/// (aaWayPoints, straight on), plus those of an intersection's front branch and its turn, indexed
/// first by lane and then by waypoint like aaWayPoints.
/// </summary>
public class EnvironmentModuleSettings : W.EnvironmentModuleWayPoints
{
	public Vector3[][] aaWayPointsFront;
	public Vector3[][] aaWayPointsTurn;

	/// <summary>
	/// True for an intersection module, whose direction 1 reads aaWayPointsFront.
	/// </summary>
	public bool intersection;

	/// <summary>
	/// Direction type of the module; a cursor outside a search stops where it changes between
	/// neighbouring modules.
	/// </summary>
	public int typeDirection;
}
