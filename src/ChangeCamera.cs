/*
 * Toggles between the garage camera and the car's own interior camera on each click. Entering
 * activates the car's child whose name starts with "Fixed_Camera_2", hides the current camera, and
 * turns on the car's DashBoard and Drivetrain from its start engine speed. Leaving reverses this
 * and zeroes rpm.
 */
using UnityEngine;


public class ChangeCamera : MonoBehaviour
{
    public ChangeCar changeCar;
    public GameObject garageCamera;
    public GameObject currentCamera;

    private GameObject fixedCamera2;

    /// <summary>
    /// Only 0 (garage view) and 1 (car view) occur, since each click moves one step toward the
    /// other value.
    /// </summary>
    int state = 0; // 0 - из гаража в автомобиль

    void Start()
    {
       
    }

   
    void OnClick()
    {
        if (state == 0)
        {
            state += 1;
            fixedCamera2 = findChildInHierarchy(changeCar.currentCar, "Fixed_Camera_2").gameObject;
            fixedCamera2.SetActive(true);
            currentCamera.SetActive(false);

            changeCar.currentCar.GetComponentInChildren<DashBoard>().enabled = true;
            Drivetrain drivetrain = changeCar.currentCar.GetComponentInChildren<Drivetrain>();
            drivetrain.enabled = true;
            drivetrain.engineAngularVelo = drivetrain.startEngineAngularVelo;
        }
        else
        {
            state -= 1;
            fixedCamera2 = findChildInHierarchy(changeCar.currentCar, "Fixed_Camera_2").gameObject;
            fixedCamera2.SetActive(false);
            currentCamera.SetActive(true);
            changeCar.currentCar.GetComponentInChildren<DashBoard>().enabled = false;
            Drivetrain drivetrain = changeCar.currentCar.GetComponentInChildren<Drivetrain>();
            drivetrain.rpm = 0;
            drivetrain.enabled = false;
        }
    }
    /// <summary>
    /// Searches the whole hierarchy, inactive children included, and returns the first name that
    /// starts with the given prefix, or null if none does.
    /// </summary>
    private Transform findChildInHierarchy(GameObject source, string name)
    {
        Transform[] childList = source.GetComponentsInChildren<Transform>(true);

        foreach (var child in childList)
        {
            if (child.name.StartsWith(name))
                return child;
        }

        return null;
    }
}
