using UnityEngine;

/// <summary>
/// One tuning group of a car (its name is part of the saved keys) with the camera and car pose
/// shown while it is open.
/// </summary>
[System.Serializable]
public class TuningUpgrade
{
    public string name;
    public Vector3 positionCamera;  // relative to the car's initialPositionLocalCoord
    public Vector3 rotationCamera;
    public Vector3 rotationCar;
    public TuningInfo[] tuningInfoArr;
}
