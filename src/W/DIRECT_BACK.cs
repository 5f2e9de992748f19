namespace W
{
	/// <summary>
	/// Travel direction of a road lane: DIRECT walks the track toward its last waypoint, BACK
	/// toward its first.
	/// </summary>
	public enum DIRECT_BACK
	{
		DIRECT,
		BACK
	}
}
