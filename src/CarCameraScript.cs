using UnityEngine;

/// <summary>
/// Chase camera: stays distance behind the car (horizontally) and height above it, easing
/// toward the car's heading. In photo mode it stays where it is put and a drag turns it around
/// the car and moves it up and down.
/// </summary>
public class CarCameraScript : MonoBehaviour
{
	public float distance = 6f;
	public float height = 2f;          // current height above the car
	public float minHeight = 0.5f;
	public float maxHeight = 8f;
	public float rotationDamping = 3f;
	public float heightDamping = 2f;
	public float speedRotationHorizontal = 180f;   // degrees for a drag across the screen width
	public float speedRotationVertical = 5f;       // height for a drag across the screen height
	public bool withLerp = true;
	public bool photoMode;

	[HideInInspector]
	public float distanceCopy;     // distance to come back to on ResetPosition
	[HideInInspector]
	public float DefaultHeight;    // rest height
	[HideInInspector]
	public float initialAngle;     // rest angle: behind the car plus this, in degrees
	[HideInInspector]
	public float x;                // wanted angle; the camera sits behind a car heading -x
	[HideInInspector]
	public float y;                // wanted height

	private float angle;
	private int countPressed;

	void Awake()
	{
		distanceCopy = distance;
		DefaultHeight = height;
		y = height;
	}

	void OnEnable()
	{
		countPressed = 0;
		if (photoMode)
		{
			// Drags that touch no widget come here as OnPress.
			UICamera.fallThrough = gameObject;
		}
	}

	void OnPress(bool isPressed)
	{
		countPressed = Mathf.Max(0, countPressed + (isPressed ? 1 : -1));
	}

	void LateUpdate()
	{
		Transform car = Car();
		// Photo mode also runs while the game is paused.
		float dt = photoMode ? Time.unscaledDeltaTime : Time.deltaTime;
		if (photoMode)
		{
			// Also when photo mode is turned on for a camera already shown (OnEnable long past).
			UICamera.fallThrough = gameObject;
			if (countPressed > 0 && DisplayTouchId.id < Input.touchCount)
			{
				Vector2 drag = Input.GetTouch(DisplayTouchId.id).deltaPosition;
				x += drag.x / Screen.width * speedRotationHorizontal;
				y = Mathf.Clamp(y - drag.y / Screen.height * speedRotationVertical, minHeight, maxHeight);
			}
		}
		else
		{
			x = initialAngle - car.eulerAngles.y;
			y = DefaultHeight;
		}

		if (withLerp)
		{
			angle = Mathf.LerpAngle(angle, x, rotationDamping * dt);
			height = Mathf.Lerp(height, y, heightDamping * dt);
		}
		else
		{
			angle = x;
			height = y;
		}
		Place(car);
	}

	/// <summary>
	/// Back to the rest angle, height and distance; without lerp the camera jumps there at once.
	/// </summary>
	public void ResetPosition()
	{
		x = initialAngle;
		y = DefaultHeight;
		distance = distanceCopy;
		if (!withLerp)
		{
			angle = x;
			height = y;
			Place(Car());
		}
	}

	void Place(Transform car)
	{
		transform.position = car.position + Quaternion.Euler(0f, -angle, 0f) * Vector3.back * distance + Vector3.up * height;
		transform.LookAt(car);
	}

	/// <summary>
	/// The player's car when driving, otherwise the car shown in the garage.
	/// </summary>
	Transform Car()
	{
		if (CreatePlayer.currentCar != null)
		{
			return CreatePlayer.currentCar.transform;
		}
		return ChangeCar.obj.currentCar.transform;
	}
}
