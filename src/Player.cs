using UnityEngine;

/// <summary>
/// The player's car in the driving scene: keeps its position for the traffic and the distance
/// driven this run, and asks the floating origin to recentre the world as it goes.
/// </summary>
public class Player : MonoBehaviour
{
	public static Player obj;
	public static Transform myTransform;
	public static Vector3 carPosition;
	/// <summary>
	/// Distance driven this run, in world units (metres).
	/// </summary>
	public static float distance;

	/// <summary>
	/// Set while the car is in a water trigger; the world is not recentred then, so the trigger
	/// does not move under the car.
	/// </summary>
	[HideInInspector]
	public bool isInTriggerFloatingCar;

	private Vector3 lastPosition;

	void Awake()
	{
		obj = this;
		myTransform = transform;
		distance = 0f;
		UpdatePosition();
	}

	void Update()
	{
		distance += Vector3.Distance(myTransform.position, lastPosition);
		UpdatePosition();
		if (!isInTriggerFloatingCar)
		{
			FloatingOrigin.obj.UpdatePosition();
		}
	}

	/// <summary>
	/// Takes the car's current position as the new start, so a shift of the world is not counted
	/// as distance driven.
	/// </summary>
	public void UpdatePosition()
	{
		lastPosition = myTransform.position;
		carPosition = lastPosition;
	}
}
