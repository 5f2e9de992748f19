/// <summary>
/// Weather of a level; ActivateObject switches on the rain or snow objects for it.
/// </summary>
public enum WeatherType
{
	Clear,
	Rain,
	Snow
}
