/*
 * Writes the view range bounds to prefs on Start, where SetNumberRepart reads them.
 */
using UnityEngine;

public class SetRangeOfView : MonoBehaviour
{
    public int minValue;
    public int maxValue;

    bool powerfulDevice;

    void Awake()
    {
    }

    void Start()
    {
        if (powerfulDevice)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RangeMin", minValue);
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RangeMax", maxValue);
        }
        else
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RangeMin", minValue);
            // Integer division halves the maximum, so 801 becomes 400.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RangeMax", maxValue / 2);
        }
    }
}
