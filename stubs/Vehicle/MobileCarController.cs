// Stand-in for the vehicle physics package's MobileCarController: turns the on-screen buttons' static flags
// (or the accelerometer) into the car's inputs each frame.
using UnityEngine;

public class MobileCarController : CarController
{
    public static bool throttlengui;
    public static bool brakengui;
    public static bool handbrakengui;
    public static bool geardowngui;
    public static bool gearupgui;
    public static float _steerInput;
    public static bool _accelerometer;

    // How fast smoothed inputs follow the buttons, in units a second.
    public float inputSpeed = 4f;

    void Update()
    {
        float throttleTarget = throttlengui ? 1f : 0f;
        float steerTarget = _accelerometer ? Mathf.Clamp(Input.acceleration.x, -1f, 1f) : _steerInput;
        if (smoothInput)
        {
            throttle = Mathf.MoveTowards(throttle, throttleTarget, inputSpeed * Time.deltaTime);
            steering = Mathf.MoveTowards(steering, steerTarget, inputSpeed * Time.deltaTime);
        }
        else
        {
            throttle = throttleTarget;
            steering = steerTarget;
        }
        brake = brakengui ? 1f : 0f;
        handbrake = handbrakengui ? 1f : 0f;

        // A press of a gear button shifts once, within the gears; the flags are cleared here.
        if (geardowngui || gearupgui)
        {
            Drivetrain drivetrain = GetComponent<Drivetrain>();
            if (drivetrain != null)
            {
                drivetrain.gear = Mathf.Clamp(drivetrain.gear + (gearupgui ? 1 : 0) - (geardowngui ? 1 : 0), 0, drivetrain.gearRatios.Length - 1);
            }
            geardowngui = gearupgui = false;
        }
    }
}
