/// <summary>
/// Time of day of a run, from the "Day" pref.
/// </summary>
public enum DayNight
{
	Day,
	Night
}
