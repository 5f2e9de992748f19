// Stand-in for the vehicle physics package's Drivetrain: throttle, brake, steering and gear move the car
// with simple arithmetic each FixedUpdate (no wheel or tyre physics).
using UnityEngine;

public class Drivetrain : MonoBehaviour
{
    private const float RadPerSecToRpm = 60f / (2f * Mathf.PI);

    public static Drivetrain obj;

    // Overall ratio per gear: 0 is reverse, 1 neutral, 2 and up the forward gears.
    public float[] gearRatios = { -10f, 0f, 11f, 7.5f, 5.5f, 4.2f, 3.3f };
    public int gear = 1;
    public bool automatic = true;
    public float minRPM = 800f;
    public float maxRPM = 7000f;
    public float shiftUpRPM = 6000f;
    public float shiftDownRPM = 2500f;
    public float rpm;

    // Engine and gearbox values the garage's upgrades set; the arithmetic below does not use them.
    public float maxPower, maxPowerRPM, maxTorque, maxTorqueRPM;
    public float engineInertia, drivetrainInertia, engineFrictionFactor;
    public float finalDriveRatio, shiftTime;
    public float startEngineAngularVelo;

    // Speed along the car's forward axis in m/s (negative when rolling backwards).
    public float velo;
    // Speed in km/h.
    public float currentspeed;

    // Acceleration at full throttle in first gear and braking at full brake, in m/s²; turn rate in degrees a second.
    public float acceleration = 8f;
    public float brakeDeceleration = 12f;
    public float coastDeceleration = 0.5f;
    public float turnRate = 60f;
    public float wheelRadius = 0.34f;

    public float engineAngularVelo
    {
        get { return rpm / RadPerSecToRpm; }
        set { rpm = value * RadPerSecToRpm; }
    }

    void Awake()
    {
        obj = this;
        startEngineAngularVelo = minRPM / RadPerSecToRpm;
        rpm = minRPM;
    }

    void FixedUpdate()
    {
        float dt = Time.fixedDeltaTime;
        float throttle = 0f, brake = 0f, steering = 0f;
        CarController input = GetComponent<CarController>();
        if (input != null)
        {
            throttle = input.throttle;
            brake = Mathf.Max(input.brake, input.handbrake);
            steering = input.steering;
        }

        Rigidbody body = GetComponent<Rigidbody>();
        if (body != null)
        {
            velo = Vector3.Dot(body.velocity, transform.forward);
        }

        float ratio = gearRatios[gear];
        if (ratio != 0f && rpm < maxRPM)
        {
            velo += Mathf.Sign(ratio) * throttle * acceleration * Mathf.Abs(ratio) / gearRatios[2] * dt;
        }
        velo = Mathf.MoveTowards(velo, 0f, (brake * brakeDeceleration + coastDeceleration) * dt);

        float wheelRpm = Mathf.Abs(velo) / wheelRadius * RadPerSecToRpm;
        float engineRpm = ratio != 0f ? wheelRpm * Mathf.Abs(ratio) : minRPM + throttle * (maxRPM - minRPM);
        rpm = Mathf.Clamp(engineRpm, minRPM, maxRPM);

        if (automatic)
        {
            if (gear == 1 && throttle > 0f)
                gear = 2;
            else if (gear >= 2 && gear < gearRatios.Length - 1 && rpm > shiftUpRPM)
                gear++;
            else if (gear > 2 && rpm < shiftDownRPM)
                gear--;
        }

        float yaw = steering * turnRate * Mathf.Clamp01(Mathf.Abs(velo) / 5f) * Mathf.Sign(velo) * dt;
        transform.Rotate(0f, yaw, 0f);
        transform.position += transform.forward * (velo * dt);
        if (body != null)
        {
            body.velocity = transform.forward * velo;
        }
        currentspeed = Mathf.Abs(velo) * 3.6f;
    }

    // Nothing is simulated that could lift the car: it is on the ground unless the host sets it
    // afloat (e.g. in water).
    public bool onGround = true;

    public bool OnGround()
    {
        return onGround;
    }
}
