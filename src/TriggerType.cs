/// <summary>
/// Kinds of road trigger the player drives through: front and back keep to the straight road,
/// left and right take the intersection's branches.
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
