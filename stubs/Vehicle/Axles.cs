// Stand-in for the vehicle physics package's Axles: holds the car's axles, their wheels, suspension values,
// brake torque and whether they are driven.
using System;
using UnityEngine;

public class Axles : MonoBehaviour
{
    public Axle frontAxle = new Axle();
    public Axle rearAxle = new Axle();
    public Axle[] otherAxles = new Axle[0];
}

[Serializable]
public class Axle
{
    public Wheel leftWheel;
    public Wheel rightWheel;
    public float suspensionTravel;
    public float suspensionRate;
    public float bumpRate;
    public float reboundRate;
    public float antiRollBarRate;
    public float brakeFrictionTorque;
    public bool powered;
}
