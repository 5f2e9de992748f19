using UnityEngine;

/// <summary>
/// One wheel option of a car: the model holding wheel_lf, wheel_rf, wheel_lb and wheel_rb, and its
/// stock size.
/// </summary>
[System.Serializable]
public class WheelUpgrade
{
    public bool isNew;
    [HideInInspector]
    public int cost;

    public GameObject WheelsGO;
    public Texture icon;
    public int idMaterial;      // index of the rim material among the wheel's shared materials
    public float radius;
    public float width;
}
