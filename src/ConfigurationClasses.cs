/*
 * Serializable data holders that Unity shows and saves in the inspector, with no logic of their
 * own. The prefab entries for traffic cars, police and environment modules pair an object with a
 * probability weight and duplicate counters. The day and night classes carry the same lighting
 * set: skybox, ambient color and intensity, fog prefab and fog color and density, plus their own
 * object lists. The rest hold reflection and skidmark settings.
 */
using System;
using UnityEngine;

[Serializable]
public class LaneTC//Traffic Cars
{
    public GameObject CarGO;
    public int Probability;
    /// <summary>
    /// HideInInspector still lets Unity serialize this counter but keeps it out of the inspector.
    /// </summary>
    [HideInInspector]
    public int useDuplicate;
    public int maxDublicate = 10;
}

[Serializable]
public class SettingsPolice
{
    public GameObject policePrefab;
    [HideInInspector]
    public int useDuplicate;
    public int probability;
    /// <summary>
    /// This limit has no initializer, so it stays 0 unless assigned, unlike the default of 10 in
    /// LaneTC.
    /// </summary>
    [HideInInspector]
    public int maxDuplicate;
}


[Serializable]
public class EnviromentModules
{
    /// <summary>
    /// Unity does not serialize static fields, so this flag is shared by every instance and is not
    /// saved with the inspector data.
    /// </summary>
    public static bool isUsedOnlyOne = false;
    public GameObject enviroment;
    public int probability;
    [HideInInspector]
    public int useDuplicate;
    public bool isIntersectionType;
    public int maxDublicate;
}

[Serializable]
public class DayConfiguration
{
    public Material skybox;
    public Color ambientColor;
    public GameObject fogPrefab;
    public GameObject[] dayObjects;
    public float ambientItensity; // ambient intensity
    public Color powerfulFogColor;
    public float powerfulFogDensity;
}

[Serializable]
public class NightConfiguration
{
    public Material skybox;
    public Color ambientColor;
    public GameObject fogPrefab;
    public GameObject[] nightObjects;
    public float ambientItensity; // ambient intensity
    public Color powerfulFogColor;
    public float powerfulFogDensity;
}

[Serializable]
public class CubemapConfiguration
{
    public Cubemap cubemap;
    public float reflectionPower;
    public float fresnelPower;
    public Color reflectionColor;
}

[Serializable]
public class SkidmarksConfiguration
{
    public Color skidmarksColor;
}
