/// <summary>
/// Police difficulty levels, in the order of the saved "PoliceDificulty" pref.
/// </summary>
public class PoliceSpawn
{
	public enum PoliceDificulty
	{
		Easy,
		Normal,
		Hard,
		Extreme,
		UnrealityHTC
	}
}
