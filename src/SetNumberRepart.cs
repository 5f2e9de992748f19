/*
 * Picks a repart value once on Awake from the saved view range and exposes it through the static
 * instance.
 */
using UnityEngine;

public class SetNumberRepart : MonoBehaviour
{
    public static SetNumberRepart obj;
    public float minDistance = 200;
    public float middleDistance = 400;
    public float hightDistance = 800;

    public float minRepart = 3;
    public float middleRepart = 5;
    public float hightRepart = 7;

    [HideInInspector] public float result;

    void Awake()
    {
        obj = this;

        float minRange = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("RangeMin");
        float maxRange = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("RangeMax");
        float trackRange = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat("GraphicsVisibility");

        // Lerp clamps the visibility to 0..1, so RangeMin 100, RangeMax 1000 and visibility 0.5
        // give 550, which falls in the middle band and yields 5.
        float distance = Mathf.Lerp(minRange, maxRange, trackRange);

        // A distance below minDistance matches no branch and keeps this default.
        result = hightRepart;

        if (distance >= minDistance && distance < middleDistance && distance < hightDistance)
        {
            result = minRepart;
        }
        else if (distance >= middleDistance && distance < hightDistance)
        {
            result = middleRepart;
        }
        else if (distance >= hightDistance)
        {
            result = hightRepart;
        }
    }
}
