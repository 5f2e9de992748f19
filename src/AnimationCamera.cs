/*
 * Plays a timed transition each time it is enabled. The camera target moves from the local pose
 * captured in Awake to finalPosition and finalRotationCamera, while the current car turns to the
 * yaw in finalRotationCar. AnimationRotate and PRotateGO are switched off while this runs.
 * Disabling the component snaps the camera back to the Awake pose and switches them on again.
 */
using System.Collections;
using UnityEngine;

public class AnimationCamera : MonoBehaviour 
{

	public GameObject target;
	public float time;
	public Vector3 finalRotationCar;
	Vector3 initialRotationCar;
	public Vector3 finalPosition;
	public Vector3 finalRotationCamera;

	GameObject currentCar;

	Vector3 initialPosition;
	Vector3 initialRotationCamera;

	public GameObject PRotateGO;
	public AnimationRotate animationRotate;

	void Awake()
	{
		initialPosition = target.transform.localPosition;
		initialRotationCamera = target.transform.localEulerAngles;
	}

	void OnEnable()
	{
		currentCar = ChangeCar.obj.currentCar;
		initialRotationCar = currentCar.transform.localEulerAngles;
		// Pitch and roll are dropped, so only yaw is interpolated.
		initialRotationCar.x = 0;
		initialRotationCar.z = 0;
		// Yaw is mapped into -180..180; for example, 270 becomes -90.
		if(initialRotationCar.y > 180f)
		{
			initialRotationCar.y -= 360f;
		}
		StartCoroutine (AnimationCameraOnEnable());

		animationRotate.enabled = false;
		PRotateGO.SetActive (false);
	}

	IEnumerator AnimationCameraOnEnable ()  
	{  
		float i = 0.0f;
		// i grows by deltaTime/time each frame, so the move lasts about time seconds. The Lerp
		// calls clamp i to 1, so the last frame lands exactly on the final values. If time is 0,
		// the first step jumps straight to the end.
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			target.transform.localPosition = Vector3.Lerp(initialPosition, finalPosition, i);
			Quaternion rotationCar = Quaternion.Lerp(Quaternion.Euler(new Vector3(0f, initialRotationCar.y, 0f)), Quaternion.Euler(new Vector3(0f, finalRotationCar.y, 0f)), i);
			Vector3 rotationCamera = Vector3.Lerp(initialRotationCamera, finalRotationCamera, i);
			target.transform.localEulerAngles = rotationCamera;
			currentCar.transform.rotation = rotationCar;
			yield return null;  
		}
	}

	void OnDisable()
	{
		target.transform.localEulerAngles = initialRotationCamera;
		target.transform.localPosition = initialPosition;
		PRotateGO.SetActive (true);
		animationRotate.enabled = true;
	}
}
