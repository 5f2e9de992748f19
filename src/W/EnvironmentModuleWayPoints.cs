/*
 * Holds waypoint positions as a jagged array of Vector3 arrays.
 */
using UnityEngine;

namespace W
{
	public class EnvironmentModuleWayPoints
	{
		
		public Vector3[] [] aaWayPoints;

	}
}
