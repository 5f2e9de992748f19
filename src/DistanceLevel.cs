using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Kilometres driven, kept in prefs: per level, and a total earned on every level and spent on
/// opening levels. The total is one global key that ignores the level id, so callers may pass 0
/// or the current level.
/// </summary>
public static class DistanceLevel
{
    public static float GetDistance(int idLevel)
    {
        return ObscuredPrefs.GetFloat("DistanceLevel" + idLevel);
    }

    public static void SetDistance(int idLevel, float distance)
    {
        ObscuredPrefs.SetFloat("DistanceLevel" + idLevel, distance);
    }

    public static float GetTotalDistance()
    {
        return ObscuredPrefs.GetFloat("TotalDistance");
    }

    public static float GetTotalDistance(int idLevel)
    {
        return GetTotalDistance();
    }

    public static void SetTotalDistance(int idLevel, float distance)
    {
        ObscuredPrefs.SetFloat("TotalDistance", distance);
    }
}
