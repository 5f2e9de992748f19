using UnityEngine;

/// <summary>
/// The levels of the game, set in the inspector: name, price in kilometres, pictures and the hints
/// shown while loading; menuHint holds the hints shown when loading the menu.
/// </summary>
public class SetLevelInfo : MonoBehaviour
{
    public static SetLevelInfo obj;
    public static bool isNotNull;

    public LevelInfo[] levels;
    public HintInfo[] menuHint;

    void Awake()
    {
        obj = this;
        isNotNull = true;
    }
}

[System.Serializable]
public class LevelInfo
{
    public string nameLevel;
    public int needScoreLevel;
    public bool isNew;
    public Texture2D textureDay;
    public Texture2D textureNight;
    public Texture2D textureDayMini;
    public Texture2D textureNightMini;
    public HintInfo[] levelHint;
}

/// <summary>
/// A loading hint: localization key of the text and its picture.
/// </summary>
[System.Serializable]
public class HintInfo
{
    public string text;
    public Texture2D texture;
}
