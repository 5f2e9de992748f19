/*
 * Each time it is enabled, shows the mini image of the saved level in this object's UITexture,
 * picking the day or night version from the saved "Day" flag.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShowTextureCurrentLevelMini : MonoBehaviour
{

    private UITexture texture;

    private int idLevelSelected;
    private int indexLevelSelected;

    void Awake()
    {
        // Cached in Awake, which runs before OnEnable, so the texture is ready when it is set.
        texture = GetComponent<UITexture>();
    }

    void OnEnable()
    {
        idLevelSelected = ObscuredPrefs.GetInt("IdLevel");
        // The saved id is converted to an array index before looking it up in levels.
        indexLevelSelected = ConvertIdToGPId.GPIdToIdForLevel(idLevelSelected);

        bool day = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Day");

        if (day)
        {
            texture.mainTexture = SetLevelInfo.obj.levels[indexLevelSelected].textureDayMini;
        }
        else
        {
            texture.mainTexture = SetLevelInfo.obj.levels[indexLevelSelected].textureNightMini;
        }
    }
}
