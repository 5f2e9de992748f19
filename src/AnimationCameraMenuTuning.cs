/*
 * Animates the tuning-menu camera toward the view set for the selected car's chosen tuning
 * element, while turning the car to that element's yaw. OnEnable reads the car index, the current
 * car and the element id from ChangeCar, StaticTuningInfo and SetCarInfo, starts the coroutine and
 * turns off the idle rotation (animationRotate and PRotateGO). OnDisable puts the camera back at
 * the pose captured in Awake and turns the idle rotation back on. Camera targets are shifted by
 * how far the car has moved from its recorded initial local position.
 */
using System;
using System.Collections;
using UnityEngine;

public class AnimationCameraMenuTuning : MonoBehaviour
{
	private void Awake()
	{
		// The pose captured once here is both the start of every animation and the pose OnDisable
		// restores.
		this.initialPosition = this.target.transform.localPosition;
		this.initialRotationCamera = this.target.transform.localEulerAngles;
	}

	private void OnEnable()
	{
		this.indexCar = ChangeCar.obj.indexCar;
		this.currentCar = ChangeCar.obj.currentCar;
		this.tuningElementId = StaticTuningInfo.tuningElementId;
		this.finalPosition = SetCarInfo.obj.cars[this.indexCar].tuningUpgradeArr[this.tuningElementId].positionCamera;
		Vector3 localPosition = ChangeCar.obj.currentCar.transform.localPosition;
		Vector3 initialPositionLocalCoord = SetCarInfo.obj.cars[this.indexCar].initialPositionLocalCoord;
		// Example: a car at local (2,0,0) whose initial position is (0,0,0) shifts the camera
		// target by (2,0,0), so the framing follows the moved car.
		this.diferencePosition = localPosition - initialPositionLocalCoord;
		this.finalPosition += this.diferencePosition;
		this.finalRotationCar = SetCarInfo.obj.cars[this.indexCar].tuningUpgradeArr[this.tuningElementId].rotationCar;
		this.finalRotationCamera = SetCarInfo.obj.cars[this.indexCar].tuningUpgradeArr[this.tuningElementId].rotationCamera;
		this.initialRotationCar = this.currentCar.transform.localEulerAngles;
		// x and z are zeroed, although the coroutine reads only y from this vector.
		this.initialRotationCar.x = 0f;
		this.initialRotationCar.z = 0f;
		base.StartCoroutine(this.AnimationCameraOnEnable());
		this.animationRotate.enabled = false;
		this.PRotateGO.SetActive(false);
	}

	/// <summary>
	/// Adds one turn to a negative angle, e.g. -30 becomes 330. Values below -360 stay negative,
	/// and positive values pass unchanged.
	/// </summary>
	public float ClampAngle(float angle)
	{
		if (angle < 0f)
		{
			angle += 360f;
		}
		return angle;
	}

	/// <summary>
	/// Folds an angle toward -180..180 with a single adjustment: 270 gives -90 and -200 gives 160.
	/// Exactly 180 and -180 are kept, and values more than one extra turn out stay out of range.
	/// </summary>
	public float ClampAngleFormat2(float angle)
	{
		if (angle > 180f)
		{
			angle -= 360f;
			return angle;
		}
		if (angle < -180f)
		{
			angle += 360f;
		}
		return angle;
	}

	private IEnumerator AnimationCameraOnEnable()
	{
		float i = 0f;
		// Progress i rises by deltaTime/time each frame, so time is the duration in seconds. With
		// time 0.5 at 60 fps this takes about 30 frames. Lerp clamps i above 1, so the last frame
		// lands exactly on the target.
		float rate = 1f / this.time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			// The offset is recomputed every frame, so the camera target keeps tracking the car if
			// it moves during the animation.
			Vector3 currentPosCar = ChangeCar.obj.currentCar.transform.localPosition;
			Vector3 initialPosCar = SetCarInfo.obj.cars[this.indexCar].initialPositionLocalCoord;
			this.diferencePosition = currentPosCar - initialPosCar;
			this.finalPosition = SetCarInfo.obj.cars[this.indexCar].tuningUpgradeArr[this.tuningElementId].positionCamera;
			this.finalPosition += this.diferencePosition;
			// Quaternion.Lerp turns the short way, for the car and the camera alike.
			Quaternion rotationCar = Quaternion.Lerp(Quaternion.Euler(new Vector3(0f, this.initialRotationCar.y, 0f)), Quaternion.Euler(new Vector3(0f, this.finalRotationCar.y, 0f)), i);
			Vector3 rotationCamera = Quaternion.Lerp(Quaternion.Euler(this.initialRotationCamera), Quaternion.Euler(this.finalRotationCamera), i).eulerAngles;
			this.currentCar.transform.rotation = rotationCar;
			this.target.transform.localEulerAngles = rotationCamera;
			this.target.transform.localPosition = Vector3.Lerp(this.initialPosition, this.finalPosition, i);
			yield return null;
		}
		yield break;
	}

	private void OnDisable()
	{
		// Skipped when target is null or destroyed, for example during scene teardown.
		if (this.target != null)
		{
			this.target.transform.localEulerAngles = this.initialRotationCamera;
			this.target.transform.localPosition = this.initialPosition;
			this.PRotateGO.SetActive(true);
			this.animationRotate.enabled = true;
		}
	}

	/// <summary>
	/// Returns the first transform whose name starts with name, in GetComponentsInChildren order,
	/// including inactive children and the source itself. Returns null if none match.
	/// </summary>
	private static Transform findChildInHierarchy(GameObject source, string name)
	{
		Transform[] componentsInChildren = source.GetComponentsInChildren<Transform>(true);
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name.StartsWith(name))
			{
				return transform;
			}
		}
		return null;
	}

	private int indexCar;

	private int tuningElementId;

	public GameObject target;

	public float time;

	private Vector3 finalRotationCar;

	private Vector3 initialRotationCar;

	private Vector3 finalPosition;

	private GameObject currentCar;

	private Vector3 initialPosition;

	private Vector3 initialRotationCamera;

	private Vector3 finalRotationCamera;

	private Vector3 finalRotationCarInitialFormat;

	public GameObject PRotateGO;

	public AnimationRotate animationRotate;

	private GameObject body;

	/// <summary>
	/// The car's offset from its initial local position, rewritten on every frame of the animation.
	/// </summary>
	public Vector3 diferencePosition;
}
