/*
 * Spins the current car around its vertical axis while a press that began on this object is
 * dragged and the camera ray hits a collider. A horizontal move is measured in inches and taken as
 * a share of the screen's longer side. That share scales an angle of up to speed degrees, applied
 * each frame. A move to the right gives a negative angle, and the sign is stored as the rotation
 * direction.
 */
using UnityEngine;

public class RotateWithMouse : MonoBehaviour
{

    public Camera cam;
    bool isPressed;
    public ChangeCar changeCar;

    [Tooltip("Скорость должно быть выше в 5.8 раз чем в камере автомобиля ")]
    public float speed = 2f;
    private float totalPixeli;
    private float dpi;
    private int screenSize;
    private float lastMouseX;

    void Start()
    {
        dpi = Screen.dpi;
        screenSize = Mathf.Max(Screen.width, Screen.height);
    }

    void OnEnable()
    {
        isPressed = false;
    }

    void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButton(0) && isPressed)
        {
            if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
            {
                float angle = 0;
                // Without a touch (mouse only) the mouse's move since the last frame is the swipe.
                float value = Input.touchCount > 0 ? Input.GetTouch(0).deltaPosition.x : Input.mousePosition.x - lastMouseX;
                if (value != 0)
                {
                    // Example: with dpi 200 and a 2000-pixel side the screen is 10 inches. A
                    // 100-pixel move is 0.5 inch, or 0.05 of it, which gives 0.1 degrees at speed
                    // 2.
                    float distance = Mathf.Abs(value) / dpi;
                    float inverse = Mathf.InverseLerp(0, screenSize / dpi, distance);
                    angle = Mathf.Lerp(0, speed, inverse);
                    if (value > 0f)
                    {
                        angle *= (-1);
                    }
                }
                changeCar.currentCar.transform.rotation *= Quaternion.AngleAxis(angle, Vector3.up);
                if (angle != 0)
                {
                    if (angle > 0)
                    {
                        AnimationRotate.directionRotate = 1;

                    }
                    else
                    {
                        AnimationRotate.directionRotate = -1;
                    }
                }
            }
        }
        // The position is recorded every frame, even when no drag is happening, so the first drag
        // frame measures only the move since the previous frame.
        lastMouseX = Input.mousePosition.x;
    }

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            isPressed = true;
        }
        else
        {
            isPressed = false;
        }
    }
}
