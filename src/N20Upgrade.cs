/// <summary>
/// Serializable N20 upgrade entry with a new flag and a hidden cost.
/// </summary>
[System.Serializable]
public class N20Upgrade
{
    public bool isNew;
    [UnityEngine.HideInInspector]
    public int cost;
}
