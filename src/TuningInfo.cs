/// <summary>
/// One part of a tuning group.
/// </summary>
[System.Serializable]
public class TuningInfo
{
    public bool isNew;
}
