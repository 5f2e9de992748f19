/*
 * Drives one slider that scales either the front or the rear wheel pair of the shown car along one
 * axis. Awake fixes the prefs key from the inspector's wheel type and axis. OnEnable reads the car
 * from ChangeCar.obj, takes that car's scale limit and restores the slider value saved for this
 * key and car id. OnValueChange saves the slider value, maps it to a scale from 1 up to the limit,
 * writes it to the two wheel meshes' local scale, and sets width or radius on the Wheel component
 * two levels above each mesh.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeSizeWheels : MonoBehaviour
{
    public enum TypeWheel
    {
        Front,
        Rear
    }
    public TypeWheel typeWheel;
    public enum Axis
    {
        X,
        YZ
    }
    public Axis axis;

    /// <summary>
    /// minScale is 1, so a slider at 0 leaves the wheel at unit scale.
    /// </summary>
    float minScale;
    float maxScale;
    float initialRadius;
    float initialWidth;

    GameObject currentCar;
    /// <summary>
    /// Base prefs key; the car id is appended on each read and write, so every car keeps its own
    /// value.
    /// </summary>
    string key;
    int indexCar;
    int idwheel;
    UISlider slider;

    /// <summary>
    /// Holds the instance whose Awake ran last; with one component per slider, the others cannot be
    /// reached through it.
    /// </summary>
    public static ChangeSizeWheels obj;

    float maxScaleWheelX;
    float maxScaleWheelYZ;

    void Awake()
    {
        obj = this;

        slider = gameObject.GetComponent<UISlider>();

        // Scale limits of the car selected at that moment; OnEnable takes the shown car's again.
        maxScaleWheelX = SetCarInfo.obj.cars[ChangeCar.obj.indexCar].maxWheelScaleX;
        maxScaleWheelYZ = SetCarInfo.obj.cars[ChangeCar.obj.indexCar].maxWheelScaleYZ;

        minScale = 1;

        switch (typeWheel)
        {
            case TypeWheel.Front:

                if (axis == Axis.X)
                {
                    key = "SizeWheelFrontX";
                    maxScale = maxScaleWheelX;
                }
                else
                {
                    key = "SizeWheelFrontYZ";
                    maxScale = maxScaleWheelYZ;
                }

                break;

            case TypeWheel.Rear:

                if (axis == Axis.X)
                {
                    key = "SizeWheelRearX";
                    maxScale = maxScaleWheelX;
                }
                else
                {
                    key = "SizeWheelRearYZ";
                    maxScale = maxScaleWheelYZ;
                }

                break;
        }

    }

    void OnEnable()
    {
        // Key example: "SizeWheelFrontX" with car id 7 reads "SizeWheelFrontX7".
        float savedSliderValue = ObscuredPrefs.GetFloat(key + ChangeCar.obj.idCurrentCar.ToString());

        currentCar = ChangeCar.obj.currentCar;
        indexCar = ChangeCar.obj.indexCar;
        // Front and rear sliders share the same X and YZ limits of the car.
        maxScale = axis == Axis.X ? SetCarInfo.obj.cars[indexCar].maxWheelScaleX : SetCarInfo.obj.cars[indexCar].maxWheelScaleYZ;
        // Set after currentCar, indexCar and maxScale are refreshed, so if this assignment
        // triggers OnValueChange it works on the shown car.
        slider.value = savedSliderValue;
    }

    public void OnValueChange()
    {
        idwheel = SetNewWheel.lastIdWheel;

        // Base radius and width come from the upgrade entry each time, so sizes are relative to
        // those stock values and do not compound across slider moves.
        initialRadius = SetCarInfo.obj.cars[indexCar].whellUpgrade[idwheel].radius;
        initialWidth = SetCarInfo.obj.cars[indexCar].whellUpgrade[idwheel].width;

        ObscuredPrefs.SetFloat(key + ChangeCar.obj.idCurrentCar.ToString(), slider.value);

        // Lerp clamps the slider to 0..1; for example a limit of 1.4 and a slider at 0.5 give a
        // scale of 1.2.
        float currentScale = Mathf.Lerp(minScale, maxScale, slider.value);
        // Both branches below work out to the base value times (1 + |1 - scale|), so radius and
        // width grow on either side of 1; scale 1.2 with base radius 0.4 gives 0.48.
        float tempRadius = 1 - currentScale;

        float currentRadius = 0f;
        if (tempRadius < 0)
            currentRadius = initialRadius - tempRadius * initialRadius;
        else
            currentRadius = initialRadius + tempRadius * initialRadius;

        float currentWidth = 0f;
        if (tempRadius < 0)
            currentWidth = initialWidth - tempRadius * initialWidth;
        else
            currentWidth = initialWidth + tempRadius * initialWidth;

        // With no car the slider value is still saved, only the meshes and Wheel values are left
        // unchanged.
        if (currentCar != null)
        {
            // The car must have children whose names start with these four prefixes, or
            // .gameObject is read on a null Transform.
            GameObject wheel_lf = findChildInHierarchy(currentCar, "wheel_lf").gameObject;
            GameObject wheel_rf = findChildInHierarchy(currentCar, "wheel_rf").gameObject;

            GameObject wheel_lb = findChildInHierarchy(currentCar, "wheel_lb").gameObject;
            GameObject wheel_rb = findChildInHierarchy(currentCar, "wheel_rb").gameObject;

            switch (typeWheel)
            {
                case TypeWheel.Front:

                    if (axis == Axis.X)
                    {
                        // Changing X keeps the current Y and Z, so the value set by the YZ slider
                        // stays in place.
                        float currentScaleFrontYZ = wheel_lf.transform.localScale.y;
                        float currentScaleFrontZ = wheel_lf.transform.localScale.z;

                        wheel_lf.transform.localScale = new Vector3(currentScale, currentScaleFrontYZ, currentScaleFrontZ);
                        wheel_rf.transform.localScale = new Vector3(currentScale, currentScaleFrontYZ, currentScaleFrontZ);

                        // X changes the Wheel width; the YZ branch changes radius and rimRadius
                        // instead.
                        wheel_lf.transform.parent.parent.GetComponent<Wheel>().width = currentWidth;
                        wheel_rf.transform.parent.parent.GetComponent<Wheel>().width = currentWidth;
                    }
                    else
                    {
                        float currentScaleFrontX = wheel_lf.transform.localScale.x;
                        wheel_lf.transform.localScale = new Vector3(currentScaleFrontX, currentScale, currentScale);
                        wheel_rf.transform.localScale = new Vector3(currentScaleFrontX, currentScale, currentScale);

                        wheel_lf.transform.parent.parent.GetComponent<Wheel>().radius = currentRadius;
                        wheel_rf.transform.parent.parent.GetComponent<Wheel>().radius = currentRadius;

                        // rimRadius is always kept 0.1 below the new radius.
                        wheel_lf.transform.parent.parent.GetComponent<Wheel>().rimRadius = currentRadius - 0.1f;
                        wheel_rf.transform.parent.parent.GetComponent<Wheel>().rimRadius = currentRadius - 0.1f;
                    }

                    break;

                case TypeWheel.Rear:

                    if (axis == Axis.X)
                    {
                        float currentScaleRearYZ = wheel_rb.transform.localScale.y;
                        float currentScaleRearZ = wheel_lb.transform.localScale.z;

                        wheel_rb.transform.localScale = new Vector3(currentScale, currentScaleRearYZ, currentScaleRearZ);
                        wheel_lb.transform.localScale = new Vector3(currentScale, currentScaleRearYZ, currentScaleRearZ);

                        wheel_rb.transform.parent.parent.GetComponent<Wheel>().width = currentWidth;
                        wheel_lb.transform.parent.parent.GetComponent<Wheel>().width = currentWidth;
                    }
                    else
                    {
                        float currentScaleRearX = wheel_rb.transform.localScale.x;
                        wheel_rb.transform.localScale = new Vector3(currentScaleRearX, currentScale, currentScale);
                        wheel_lb.transform.localScale = new Vector3(currentScaleRearX, currentScale, currentScale);

                        wheel_rb.transform.parent.parent.GetComponent<Wheel>().radius = currentRadius;
                        wheel_lb.transform.parent.parent.GetComponent<Wheel>().radius = currentRadius;

                        wheel_rb.transform.parent.parent.GetComponent<Wheel>().rimRadius = currentRadius - 0.1f;
                        wheel_lb.transform.parent.parent.GetComponent<Wheel>().rimRadius = currentRadius - 0.1f;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Searches the source and all descendants, inactive ones included, and returns the first
    /// Transform whose name starts with the prefix, so "wheel_lf" also matches a longer name; null
    /// when none match.
    /// </summary>
    Transform findChildInHierarchy(GameObject source, string name)
    {
        Transform[] transforms = source.GetComponentsInChildren<Transform>(true);
        foreach (Transform trans in transforms)
        {
            if (trans.name.StartsWith(name))
            {
                return trans;
            }
        }
        return null;
    }
}
