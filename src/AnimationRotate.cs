/*
 * Spins the currently shown car about its own vertical axis every frame, at speedRotate degrees
 * per second.
 */
using UnityEngine;

public class AnimationRotate : MonoBehaviour {

    /// <summary>
    /// Shared by all instances; 1 turns one way, any other value turns the other way.
    /// </summary>
    public static int directionRotate = 1;
    public float speedRotate;
    public ChangeCar changeCar;
    

	/// <summary>
    /// Rotate currently car
	/// </summary>
	void Update ()
    {

        if (directionRotate == 1)
        {
            // Scaling by deltaTime keeps the speed frame-rate independent, e.g. speed 30 at 0.5 s
            // per frame turns 15 degrees.
            changeCar.currentCar.transform.Rotate(0, Time.deltaTime * speedRotate, 0, Space.Self);
        }
        else
        {
            changeCar.currentCar.transform.Rotate(0, Time.deltaTime * -speedRotate, 0, Space.Self);
        }
            
	}
}
