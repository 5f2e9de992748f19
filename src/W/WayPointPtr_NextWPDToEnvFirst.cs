using UnityEngine;
namespace W
{
	/// <summary>
	/// A NextWPD is determined by section directionType of the track section,
	/// for DirectedBeforeEnvFirst & DirectedAfterEnvLast the NextWPD 
	/// is defined by the WP index the prev to the center
	/// FORWARD = (index -1) or in Back of the End mediatorie  
	/// LEFT = the left/CounterClocwise first mediatorie of the next section any time (track with direct direction)  
	/// RIGHT = the right/Clocwise first mediatorie of the next section any time (any track directions)  
	/// </summary>
	internal  class WayPointPtr_NextWPDToEnvFirst : WayPointPointer

{
	
	/// <summary>
	/// Until CreateSmartTraffic sets the limits, only lane 0 is allowed.
	/// </summary>
	public static int leftLastLine= 0;
	static public int rightLastLine;


	/// <summary>
	/// A public field with the same name hides the base's private array; GetRaycastParams is
	/// overridden so that this mirrored set is the one used.
	/// </summary>
	public RaycastParams[] raycastParams = new RaycastParams[] {
		new RaycastParams(){offsFromTCCenter=-1.5f, angle= 60f}, //left
		new RaycastParams(){offsFromTCCenter=1.5f, angle= 120f}//right

	};

	public WayPointPtr_NextWPDToEnvFirst(int traficLane) :  base(traficLane)
	{

		// idArray is still 0 here, so this always starts at the last Direct module.
		if (idArray == 0) {
			EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentDirect.Last;
		} else {
			EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentFront.Last;
		}
	}
	public WayPointPtr_NextWPDToEnvFirst(WayPointPointer wayPointPtr): base(wayPointPtr.traficLane)
	{
		EnvironmentModuleNode = wayPointPtr.EnvironmentModuleNode;
		this.index = wayPointPtr.index;
	}


	/// <summary>
	/// In this class the track is walked from last to first, so first and last swap unless
	/// inverseDirection is set. In the base class, an inverted ToLastWP calls ToFirstWP with the
	/// flag cleared, so it lands in the base's ToLastWP.
	/// </summary>
	public override Vector3 ToFirstWP(int direction)
	{
		if(inverseDirection)
		{
			return base.ToFirstWP(direction);
		}else{
			return base.ToLastWP (direction);
		}
	}

	public override Vector3 ToLastWP(int direction)
	{

		if(inverseDirection)
		{
			return base.ToLastWP(direction);
		}else{
			return base.ToFirstWP (direction);
		}
	}

	public override Vector3 ToNextWP(int direction, bool forFind)
	{
	

			if(inverseDirection)
		{
			// When inverted, the base clears the flag and calls the virtual ToPrevWP, which runs
			// this class's ToPrevWP and then base.ToNextWP.
			return base.ToNextWP(direction, forFind);
		}else{
			return base.ToPrevWP(direction, forFind);
		}
	}

	public override Vector3 ToPrevWP(int direction, bool forFind)
	{


		if(inverseDirection)
		{
			return base.ToPrevWP(direction, forFind);
		}else{
			return base.ToNextWP(direction, forFind);
		}
	}


	/// <summary>
	/// Returns the index of the adjacent lane (left or right) and return -1 if not possible
	/// </summary>
	/// <param name="direction">Direction.</param>
	public override int AdjacentLane (LEFT_RIGHT direction)
	{
		// Numbering here is mirrored from the base: left is the lower lane. Example: lane 1 with
		// limits 0 to 2 gives 0 going left and 2 going right.
		int candidate = (direction == LEFT_RIGHT.LEFT) ? (traficLane- 1) : (traficLane+1);
		if (leftLastLine <= candidate && candidate <= rightLastLine) {
			return candidate;
		} else
			return -1;

	}
	/// <summary>
	/// True if it have a posibility to move the car in the traffic lane left or right
	/// </summary>
	/// <param name="direction">Direction.</param>
	public override bool CanAdjacentLane (LEFT_RIGHT direction)
	{
		int actual = this.traficLane;
		int candidate = (direction == LEFT_RIGHT.LEFT) ? (actual-1) : (actual+1);
		if (leftLastLine <= candidate && candidate <= rightLastLine) {
			return true;
		} else
			return false;

	}


	public override RaycastParams GetRaycastParams(LEFT_RIGHT direction)
	{

		return raycastParams[(int)direction];

	}

}
}
