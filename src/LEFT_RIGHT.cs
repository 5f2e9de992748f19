/// <summary>
/// Side of a lane change; the values index the waypoint cursor's raycast params, left first.
/// </summary>
public enum LEFT_RIGHT
{
	LEFT,
	RIGHT
}
