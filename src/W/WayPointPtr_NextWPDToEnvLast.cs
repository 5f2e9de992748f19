using UnityEngine;

namespace W
{
	/// <summary>
	/// A NextWPD is determined by the section directionType of the track section, 
	/// for DirectedBeforeEnvLast & DirectedAfterEnvFirst the NextWPD 
	/// is defined by the WP index the next to the center
	/// FORWARD = (index +1) or in front of the End mediatorie  
	/// LEFT = the left/CounterClocwise first mediatorie of the next section any time (track with inverse direction)  
	/// RIGHT = the right/Clocwise first mediatorie of the next section any time (any track directions)  
	/// </summary>
	internal  class WayPointPtr_NextWPDToEnvLast : WayPointPointer

{
	/// <summary>
	/// Lane limits shared by every instance: leftLastLine is the highest lane allowed and
	/// rightLastLine the lowest.
	/// </summary>
	static public int leftLastLine;
	static public int rightLastLine;

	public WayPointPtr_NextWPDToEnvLast(int traficLane) :  base(traficLane)
	{


		// idArray is always 0 during construction, so this always starts on the first Direct
		// module.
		if (idArray == 0) {
			EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentDirect.First;
		} else {
			EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentFront.First;
		}

	}
	public WayPointPtr_NextWPDToEnvLast(WayPointPointer wayPointPtr): base(wayPointPtr.traficLane)
	{
		// Shares the node object with the source, so both cursors see the same list.
		EnvironmentModuleNode = wayPointPtr.EnvironmentModuleNode;
		this.index = wayPointPtr.index;
	}

}
}
