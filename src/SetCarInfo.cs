using UnityEngine;

/// <summary>
/// Garage data: the cars with their upgrades, the paint, glass, light and neon options, the
/// shared upgrade descriptions and the price rules.
/// </summary>
public class SetCarInfo : MonoBehaviour
{
    public static SetCarInfo obj;
    /// <summary>
    /// Set once this object has woken, so scenes without it can skip car data.
    /// </summary>
    public static bool isNotNull = false;

    public CarInfo[] cars;

    public Color[] color;              // paint and rim colours
    public Color[] glassColor;
    public Material[] materialCars;    // body material of each car, by car index
    public LightUpgrade[] lightUpgrade;
    public NeonUpgrade[] neonUpgrade;

    // Names, descriptions and icons of the upgrade lists, by element index.
    public GeneralUpgrade[] engineGeneralUpgrade;
    public GeneralUpgrade[] brakeGeneralUpgrade;
    public GeneralUpgrade[] suspensionGeneralUpgrade;
    public GeneralUpgrade[] N2OGeneralUpgrade;

    public UpgradesPrices upgradesPrices;
    public UseElements useElements;
    public ElementsModeForBuy elementsModeForBuy;

    void Awake()
    {
        obj = this;
        isNotNull = true;
    }
}
