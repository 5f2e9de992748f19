using UnityEngine;

/// <summary>
/// The player's car in the driving scene: keeps its position for the traffic and the distance
/// driven this run, asks the floating origin to recentre the world as it goes, and ends the run
/// when it hits another car.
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
	/// Hitting a traffic car ends the run with the crash message; an active police car (its
	/// ActivatePolice enabled) ends it with the arrest message.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		SmartAICar2_3 car = collision.collider.GetComponentInParent<SmartAICar2_3>();
		if (car == null)
			return;
		ActivatePolice police = car.GetComponent<ActivatePolice>();
		Game.obj.PauseAndShowGameOver(police != null && police.enabled ? Game.obj.Arrest : Game.obj.Crash);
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
