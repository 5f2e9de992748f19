/*
 * Draws an on-screen panel of five text fields that set rotation speeds at runtime on the current
 * camera's scripts and on a RotateWithMouse component. Every frame, Update looks up the
 * CarCameraScript and CarCameraFrontScript again from changeCamera.curCamera, so the panel follows
 * camera switches. OnGUI parses each field's text as a float and writes it to its target. A parse
 * failure or a null target is swallowed, and the target keeps its last value.
 */
using UnityEngine;

public class SetMobileSpeed : MonoBehaviour
{

    private CarCameraScript carCameraScript;
    private CarCameraFrontScript carCameraFrontScript;
    public RotateWithMouse rotateWithMouse;

    /// <summary>
    /// Holds the raw text of each field between OnGUI calls, because GUI.TextField must be given
    /// the current string back on each call. The fields start empty, so nothing is applied until a
    /// number is typed.
    /// </summary>
    private string speedVerticalCamera = string.Empty;
    private string speedHorizontalCamera = string.Empty;
    private string speedVerticalCameraFront = string.Empty;
    private string speedHorizontalCameraFront = string.Empty;
    private string speedRotateWithMouse = string.Empty;

    private float speedVerticalCameraFloat;
    private float speedHorizontalCameraFloat;
    private float speedVerticalCameraFrontFloat;
    private float speedHorizontalCameraFrontFloat;
    private float speedRotateWithMouseFloat;

    private void GetScript()
    {
        GetCarCameraScript();
        GetCameraFrontScript();
    }

    private void GetCarCameraScript()
    {
        // If the lookup throws, the exception is swallowed and the earlier reference is kept. If
        // the camera lacks the component, the field becomes null.
        try
        {
            carCameraScript = changeCamera.curCamera.GetComponent<CarCameraScript>();
        }
        catch { }
    }

    private void GetCameraFrontScript()
    {
        try
        {
            carCameraFrontScript = changeCamera.curCamera.GetComponent<CarCameraFrontScript>();
        }
        catch { }
    }

    private void Start()
    {
        GetScript();
    }

    private void Update()
    {
        GetScript();
    }

    private void OnGUI()
    {
        // OnGUI can run several times per frame, so this style is rebuilt on each pass. It colours
        // only the labels.
        GUIStyle style = new GUIStyle();
        style.normal.textColor = Color.gray;

        GUI.Label(new Rect(10, 10, 100, 20), "CarCameraSpeedVertical", style);
        // The 25 caps the input length. Storing the returned string is what makes typed text
        // persist.
        speedVerticalCamera = GUI.TextField(new Rect(200, 10, 200, 20), speedVerticalCamera, 25);

        try
        {
            // Conversion and assignment share one try. Text such as "abc" or an empty field throws
            // before the speed is touched. Typing "2.5" sets speedRotationVertical to 2.5 on the
            // next pass under a culture that uses '.' as the decimal separator.
            speedVerticalCameraFloat = System.Convert.ToSingle(speedVerticalCamera);
            carCameraScript.speedRotationVertical = speedVerticalCameraFloat;
        }
        catch { }

        GUI.Label(new Rect(10, 40, 100, 20), "CarCameraSpeedHorizontal", style);
        speedHorizontalCamera = GUI.TextField(new Rect(200, 40, 200, 20), speedHorizontalCamera, 25);

        try
        {
            speedHorizontalCameraFloat = System.Convert.ToSingle(speedHorizontalCamera);
            carCameraScript.speedRotationHorizontal = speedHorizontalCameraFloat;
        }
        catch { }

        GUI.Label(new Rect(10, 70, 100, 20), "CarCameraFrontSpeedVertical", style);
        speedVerticalCameraFront = GUI.TextField(new Rect(200, 70, 200, 20), speedVerticalCameraFront, 25);

        try
        {
            speedVerticalCameraFrontFloat = System.Convert.ToSingle(speedVerticalCameraFront);
            // If the current camera has no CarCameraFrontScript, the field is null, and this
            // throws and is caught, so the front speeds are not applied.
            carCameraFrontScript.verticalSpeed = speedVerticalCameraFrontFloat;
        }
        catch { }

        GUI.Label(new Rect(10, 100, 100, 20), "CarCameraFrontSpeedHorizontal", style);
        speedHorizontalCameraFront = GUI.TextField(new Rect(200, 100, 200, 20), speedHorizontalCameraFront, 25);

        try
        {
            speedHorizontalCameraFrontFloat = System.Convert.ToSingle(speedHorizontalCameraFront);
            carCameraFrontScript.horizontalSpeed = speedHorizontalCameraFrontFloat;
        }
        catch { }

        GUI.Label(new Rect(10, 130, 100, 20), "RotateWithMouse", style);
        speedRotateWithMouse = GUI.TextField(new Rect(200, 130, 200, 20), speedRotateWithMouse, 25);

        try
        {
            speedRotateWithMouseFloat = System.Convert.ToSingle(speedRotateWithMouse);
            // GetScript does not refresh rotateWithMouse, so this public field must be assigned
            // from outside, for example in the Inspector.
            rotateWithMouse.speed = speedRotateWithMouseFloat;
        }
        catch { }
    }
}
