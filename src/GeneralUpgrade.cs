using UnityEngine;

/// <summary>
/// Shared name and description (localization keys) and icon of one upgrade list element.
/// </summary>
[System.Serializable]
public class GeneralUpgrade
{
    public string name;
    public string description;
    public Texture icon;
}
