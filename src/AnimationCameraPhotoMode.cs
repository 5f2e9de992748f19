/*
 * Flies the menu camera (target) from its saved pose to the position of the car-following camera
 * when photo mode opens, then hands over to that camera. OnEnable derives the follow camera's
 * height and distance from finalPosition relative to the car, puts CarCameraScript into photo mode
 * and starts the coroutine. When the static withAnimation flag is false, OnEnable skips the flight
 * once and just reactivates the current camera. OnDisable restores the menu camera only when the
 * parent object is inactive as well.
 */
using System.Collections;
using UnityEngine;

public class AnimationCameraPhotoMode : MonoBehaviour
{
	private void Awake()
	{
		AnimationCameraPhotoMode.withAnimation = true;
		this.initialPosition = this.target.transform.position;
		this.initialRotationCamera = this.target.transform.rotation;
	}

	private void OnEnable()
	{
		if (AnimationCameraPhotoMode.withAnimation)
		{
			this.currentCar = ChangeCar.obj.currentCar;
			CarCameraScript carCameraScript = changeCamera.obj.cameras[0].GetComponent<CarCameraScript>();
			// Height is the vertical gap between the car and finalPosition, because x and z are
			// zeroed on both points. For example, car y 0.5 and final y 2.5 give 2.
			Vector3 finalHeightPoint = this.finalPosition;
			finalHeightPoint.x = 0f;
			finalHeightPoint.z = 0f;
			Vector3 carHeightPoint = this.currentCar.transform.position;
			carHeightPoint.x = 0f;
			carHeightPoint.z = 0f;
			float height = Vector3.Distance(carHeightPoint, finalHeightPoint);
			carCameraScript.DefaultHeight = height;
			carCameraScript.height = height;
			// Distance follows the same idea on the ground plane: y is zeroed, so only horizontal
			// separation counts.
			Vector3 finalGroundPoint = this.finalPosition;
			finalGroundPoint.y = 0f;
			Vector3 carGroundPoint = this.currentCar.transform.position;
			carGroundPoint.y = 0f;
			float distance = Vector3.Distance(carGroundPoint, finalGroundPoint);
			carCameraScript.distance = distance;
			carCameraScript.distanceCopy = distance;
			// This rotation is replaced in the coroutine once the follow camera's actual position
			// is known.
			this.finalRotationCamera = Quaternion.LookRotation(ChangeCar.obj.currentCar.transform.position - this.finalPosition);
			carCameraScript.photoMode = true;
			carCameraScript.withLerp = false;
			carCameraScript.initialAngle = -ChangeCar.obj.currentCar.transform.localEulerAngles.y;
			carCameraScript.x = -ChangeCar.obj.currentCar.transform.localEulerAngles.y;
			carCameraScript.y = carCameraScript.DefaultHeight;
			carCameraScript.ResetPosition();
			changeCamera.obj.cameras[0].gameObject.SetActive(true);
			base.StartCoroutine(this.AnimationCameraOnEnable());
			this.animationRotate.enabled = false;
			this.rotateWithMouse.SetActive(false);
		}
		else
		{
			// A false withAnimation lasts for one enable only: it is reset here, so the next
			// enable animates again.
			AnimationCameraPhotoMode.withAnimation = true;
			changeCamera.curCamera.gameObject.SetActive(true);
		}
	}

	private IEnumerator AnimationCameraOnEnable()
	{
		// The first yield gives the newly activated follow camera a frame before its position is
		// read as the end point of the flight.
		yield return null;
		CarCameraScript carCameraScript = changeCamera.obj.cameras[0].GetComponent<CarCameraScript>();
		carCameraScript.withLerp = true;
		this.finalPositionForAnimation = carCameraScript.gameObject.transform.position;
		this.finalRotationCamera = Quaternion.LookRotation(ChangeCar.obj.currentCar.transform.position - this.finalPositionForAnimation);
		yield return null;
		float i = 0f;
		// time is the duration in seconds, and Lerp and Slerp clamp i above 1 on the final frame.
		float rate = 1f / this.time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			this.target.transform.position = Vector3.Lerp(this.initialPosition, this.finalPositionForAnimation, i);
			this.target.transform.rotation = Quaternion.Slerp(this.initialRotationCamera, this.finalRotationCamera, i);
			yield return null;
		}
		// Hiding target at the end leaves the follow camera as the visible view.
		this.target.SetActive(false);
		changeCamera.obj.cameras[0].GetComponent<CarCameraScript>().withLerp = true;
		yield break;
	}

	private void OnDisable()
	{
		this.target.SetActive(false);
		// target is hidden on every disable. The full restore runs only when the parent object is
		// itself inactive; otherwise target stays hidden.
		if (!base.transform.parent.gameObject.activeSelf)
		{
			this.target.SetActive(true);
			changeCamera.obj.cameras[0].gameObject.SetActive(false);
			this.target.transform.rotation = this.initialRotationCamera;
			this.target.transform.position = this.initialPosition;
			this.rotateWithMouse.SetActive(true);
			this.animationRotate.enabled = true;
			changeCamera.obj.ChangeCamera(0);
		}
	}

	/// <summary>
	/// Static, so it is shared by all instances and kept between enables. Awake sets it back to
	/// true.
	/// </summary>
	public static bool withAnimation = true;

	private int idCurrentCar;

	private int tuningElementId;

	public GameObject target;

	public float time;

	/// <summary>
	/// A world-space point used only to derive the follow camera's height and distance. The flight
	/// itself ends at the follow camera's actual position.
	/// </summary>
	public Vector3 finalPosition;

	private Vector3 finalPositionForAnimation;

	private GameObject currentCar;

	private Vector3 initialPosition;

	private Quaternion initialRotationCamera;

	[HideInInspector]
	private Quaternion finalRotationCamera;

	public GameObject rotateWithMouse;

	public AnimationRotate animationRotate;
}
