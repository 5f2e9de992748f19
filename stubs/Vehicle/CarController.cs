// Stand-in for the vehicle physics package's CarController: holds the driver's inputs (0..1, steering -1..1)
// that Drivetrain reads, and the driving aid switches.
using UnityEngine;

public class CarController : MonoBehaviour
{
    public bool smoothInput = true;
    public float throttle;
    public float brake;
    public float handbrake;
    public float steering;
    public bool ABS;
    public bool ESP;
    public bool TCS;
}
