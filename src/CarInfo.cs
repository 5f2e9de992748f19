using UnityEngine;

/// <summary>
/// One car of SetCarInfo.cars: its model, price and upgrades.
/// </summary>
[System.Serializable]
public class CarInfo
{
    public string carName;
    public GameObject carPrefab;
    public int needScoreCar;        // price of the car; upgrade prices are percents of it
    public int idGoogplePlay;       // id the car is saved under
    public bool isNew;

    /// <summary>
    /// Local position of the car in the garage; tuning camera presets are relative to it.
    /// </summary>
    public Vector3 initialPositionLocalCoord;
    public float initialWheelScale;
    public float maxWheelScaleX;    // wheel width at the end of the size slider
    public float maxWheelScaleYZ;   // wheel diameter at the end of the size slider

    public EngineUpgrade[] engineUpgrade;
    public BrakeUpgrade[] brakeUpgrade;
    public SuspensionUpgrade[] suspensionUpgrade;
    public TransmisionUpgrade[] transmisionUpgrade;
    public N20Upgrade[] n20Upgrade;
    public WheelUpgrade[] whellUpgrade;
    public TuningUpgrade[] tuningUpgradeArr;
}
