/*
 * Switches the player's FloatingCar on while the player is inside this trigger and off when it
 * leaves, and publishes the water height taken from heightGO.
 */
using UnityEngine;

public class TriggerFloatingCar : MonoBehaviour
{
    public string playerTag;
    private FloatingCar floatingCar;
    public GameObject heightGO;

    void OnTriggerEnter(Collider collider)
    {
        // Set whenever any collider enters, before the tag check.
        FloatingCar.heightWater = heightGO.transform.position.y;

        if (collider.gameObject.tag == playerTag)
        {
            Player.obj.isInTriggerFloatingCar = true;

            // The component is cached from the first player collider and reused afterwards.
            if (floatingCar == null)
            {
                floatingCar = collider.gameObject.GetComponent<FloatingCar>();
            }
            floatingCar.enabled = true;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == playerTag)
        {
            Player.obj.isInTriggerFloatingCar = false;

            if (floatingCar == null)
            {
                floatingCar = collider.gameObject.GetComponent<FloatingCar>();
            }
            floatingCar.enabled = false;
        }
    }
}
