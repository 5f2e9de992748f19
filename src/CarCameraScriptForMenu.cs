/*
 * Drives an orbiting menu camera around a car. The DefaultAngle and height setters turn each new
 * input value into one fixed step up or down, with the height kept inside a range. LateUpdate then
 * eases the camera toward that angle and height each frame. It sets the camera's position behind
 * the car and keeps it aimed at the car.
 */
using UnityEngine;

public class CarCameraScriptForMenu : MonoBehaviour
{

    public float distance = 6.4f;
    public float _height = 1.4f;

    public GameObject carGO; // Тот, за кем будет следить камера
    public Transform car;

    public float rotationDamping = 3.0f;
    public float heightDamping = 2.0f;
    public float zoomRacio = 0.5f;
    public float DefaultFOV = 60f;
    public float DefaultAngle1;
    /// <summary>
    /// The previous input values start at 1, so a first input of exactly 1 is ignored as unchanged.
    /// </summary>
    private float precAngleValue = 1f;
    private float precHeightValue = 1f;
    private float angleInput;
    private float heightInput;
    public float speedRotationRight = 2f;
    public float speedRotationHeight = 2f;
    public float minHeight;
    public float maxHeight = 3f;
    private float maxAngle = 360f;
    public bool activateRotateRight = true;
    public bool activateRotateHeight = true;
    public bool inverseHeight;
    public bool inverseRight;
    public bool rotate = true;

    public float DefaultAngle
    {
        get
        {
            return DefaultAngle1;
        }
        // The setter moves the angle by one step toward the sign of the input compared with the
        // current angle, not by the size of the input, and only when the input differs from the
        // last one.
        set
        {
            if (activateRotateRight && precAngleValue != value)
            {
                precAngleValue = value;
                if (inverseRight)
                {
                    angleInput = -value;
                }
                else
                {
                    angleInput = value;
                }

                if (angleInput > DefaultAngle1)
                {
                    if (DefaultAngle1 <= maxAngle)
                    {
                        DefaultAngle1 += speedRotationRight;
                    }
                }
                else
                {
                    if (DefaultAngle1 >= -maxAngle)
                    {
                        DefaultAngle1 -= speedRotationRight;
                    }
                }

                // A full turn (maxAngle) is the same yaw as zero.
                if (Mathf.Abs(DefaultAngle1) >= maxAngle)
                {
                    DefaultAngle1 = 0f;
                }
            }
        }
    }

    public float height
    {
        get
        {
            return _height;
        }
        // Steps are applied only if they keep _height within [minHeight, maxHeight]: at 1.4 with a
        // step of 2 and a max of 3, 3.4 is rejected and the height stays 1.4.
        set
        {
            if (activateRotateHeight && precHeightValue != value)
            {
                precHeightValue = value;
                if (inverseHeight)
                {
                    heightInput = -value;
                }
                else
                {
                    heightInput = value;
                }
                if (heightInput > _height)
                {

                    if (_height + speedRotationHeight <= maxHeight)
                    {
                        _height += speedRotationHeight;
                    }
                }
                else
                {
                    if (_height - speedRotationHeight >= minHeight)
                    {
                        _height -= speedRotationHeight;
                    }
                }
            }
        }
    }

    void Start()
    {
        car = carGO.transform;

    }
    void FixedUpdate()
    {
    }

    /// <summary>
    /// Damping times deltaTime is the lerp fraction, so a larger damping closes the gap to the
    /// wanted angle and height faster.
    /// </summary>
    void LateUpdate()
    {
        float wantedRotationAngle = DefaultAngle1;
        float wantedHeight = car.position.y + _height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);


        // The camera starts at the car and backs off by distance along the smoothed yaw's forward.
        // Only its height is then replaced by the smoothed height.
        transform.position = car.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        Vector3 tempVector = transform.position;
        tempVector.y = currentHeight;
        transform.position = tempVector;


        // The camera is aimed last, so it looks at the car from wherever the smoothing put it.
        transform.LookAt(car);

    }

}
