using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Camera button of the driving scene: each tap shows the next camera. The one on the pause
/// menu's photo panel (photoMode) puts the game in photo mode while the panel is shown.
/// </summary>
public class changeCameraWithButton : MonoBehaviour
{
	/// <summary>
	/// True while the photo panel is shown: the clocks stop and changeCamera switches its photo
	/// camera, leaving the driving camera to come back to.
	/// </summary>
	public static bool photoModePause;

	public bool photoMode;

	void OnEnable()
	{
		if (photoMode)
		{
			// The photo camera starts as the driving camera.
			changeCamera.obj.idCameraPhotoMode = changeCamera.obj.idCamera;
			photoModePause = true;
			SetCamerasPhotoMode(true);
		}
	}

	void OnDisable()
	{
		if (photoMode && photoModePause)
		{
			// Back to the driving camera, switched while still in photo mode so the photo camera
			// is the one turned off.
			changeCamera.obj.ChangeCamera(changeCamera.obj.idCamera);
			photoModePause = false;
			SetCamerasPhotoMode(false);
		}
	}

	/// <summary>
	/// In photo mode the cameras turn by drag while time is stopped.
	/// </summary>
	static void SetCamerasPhotoMode(bool on)
	{
		foreach (Camera camera in changeCamera.obj.cameras)
		{
			CarCameraScript chase = camera.GetComponent<CarCameraScript>();
			if (chase != null) chase.photoMode = on;
			CarCameraFrontScript front = camera.GetComponent<CarCameraFrontScript>();
			if (front != null) front.photoMode = on;
		}
	}

	/// <summary>
	/// Shows the next camera, after the last the first; outside photo mode it is saved as the
	/// car's camera (the key changeCamera reads at start).
	/// </summary>
	void OnClick()
	{
		int next = (changeCamera.currentCamera + 1) % changeCamera.obj.cameras.Length;
		changeCamera.obj.ChangeCamera(next);
		if (!photoModePause)
		{
			ObscuredPrefs.SetInt("IdCamera" + ObscuredPrefs.GetInt("IdCar"), next);
		}
	}
}
