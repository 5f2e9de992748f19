/*
 * Opens the interior view of the current car. It activates the car's child whose name starts with
 * "Fixed_Camera_2", swaps the menus and turns on the DashBoard and Drivetrain from its start
 * engine speed. The car choice camera is switched off and on again, and its audio listener is
 * turned off.
 */
using UnityEngine;

public class ShowInterioCamera : MonoBehaviour
{
    public ChangeCar changeCar;
    public GameObject currentMenu;
    public GameObject interiorMenu;
    private GameObject fixedCamera2;
    public Camera chooseCarCamera;

    void OnClick()
    {
        fixedCamera2 = findChildInHierarchy(changeCar.currentCar, "Fixed_Camera_2").gameObject;
        fixedCamera2.SetActive(true);
        currentMenu.SetActive(false);
        interiorMenu.SetActive(true);

        changeCar.currentCar.GetComponentInChildren<DashBoard>().enabled = true;
        Drivetrain drivetrain = changeCar.currentCar.GetComponentInChildren<Drivetrain>();
        drivetrain.enabled = true;
        drivetrain.engineAngularVelo = drivetrain.startEngineAngularVelo;

        chooseCarCamera.enabled = false;
        chooseCarCamera.enabled = true;
        chooseCarCamera.GetComponent<AudioListener>().enabled = false;

    }

    /// <summary>
    /// Searches all children, inactive ones included, and returns the first name that starts with
    /// the prefix, or null.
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
