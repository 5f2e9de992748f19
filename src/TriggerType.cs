/// <summary>
/// Kinds of road trigger the player drives through: after front or back, CreateSmartTraffic spawns
/// traffic on the EnvironmentFront list (waypoint direction 1), after left or right on
/// EnvironmentDirect (direction 0).
/// </summary>
public class TriggerType
{
	public enum triggerType
	{
		front,
		back,
		left,
		right
	}
}
