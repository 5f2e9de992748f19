/*
 * Slider that stores and shows the camber of one axle of the current car. On enable it picks the
 * front or rear key, finds that axle's two wheels and their parents, and moves the slider to the
 * stored value. OnValueChange saves the slider position, which is a 0–1 value rather than an
 * angle, and tilts the axle's wheels by that amount.
 */
using UnityEngine;

public class ChangeCamber : MonoBehaviour {
	public enum TypeWheel{Front, Rear};
	public TypeWheel typeWheel;
	private float maxCamber;
	private float minScale;
	private float maxScale;
	private GameObject currentCar;
	private int idwheel;
	private UISlider slider;
	private string key;
	private GameObject wheel_lfParent;
	private GameObject wheel_rfParent;
	private GameObject wheel_lbParent;
	private GameObject wheel_rbParent;
	private GameObject wheel_lf;
	private GameObject wheel_rf;
	private GameObject wheel_lb;
	private GameObject wheel_rb;

	void Awake(){
		// This is the angle in degrees reached at slider value 1.
		maxCamber = ConfigurationPlayer.obj.maxCamberAngle;
		slider = this.gameObject.GetComponent<UISlider> ();
	}

	void OnEnable(){
		switch(typeWheel){
		case TypeWheel.Front:
			key = "CamberFrontWheels";
			break;
		case TypeWheel.Rear:
			key = "CamberRearWheels";
			break;
		}
		// The key is per car and per axle, for example "CamberFrontWheels" followed by the car id.
		float camber = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat (key + ChangeCar.obj.idCurrentCar.ToString ());
		currentCar = ChangeCar.obj.currentCar;
		if(typeWheel == TypeWheel.Front){
			// Wheels are matched by name prefix, and the parent of each wheel is what gets
			// rotated.
			wheel_lfParent = findChildInHierarchy (currentCar, "wheel_lf").parent.gameObject;
			wheel_rfParent = findChildInHierarchy (currentCar, "wheel_rf").parent.gameObject;
			wheel_lf = findChildInHierarchy (currentCar, "wheel_lf").gameObject;
			wheel_rf = findChildInHierarchy (currentCar, "wheel_rf").gameObject;
		}else{
			wheel_lbParent = findChildInHierarchy (currentCar, "wheel_lb").parent.gameObject;
			wheel_rbParent = findChildInHierarchy (currentCar, "wheel_rb").parent.gameObject;
			wheel_lb = findChildInHierarchy (currentCar, "wheel_lb").gameObject;
			wheel_rb = findChildInHierarchy (currentCar, "wheel_rb").gameObject;
		}

		// This is set after the wheel lookup, so wheel references are already assigned if the
		// change triggers OnValueChange.
		slider.value = camber;
	}

	public void OnValueChange(){
		// The value is saved even when no car is present.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat (key + ChangeCar.obj.idCurrentCar.ToString (), slider.value);
		// For example, with maxCamber 10 a slider value of 0.5 gives 5 degrees.
		float camber = Mathf.Lerp (0, maxCamber, slider.value);
		if(currentCar != null){
			if(typeWheel == TypeWheel.Rear){
				// Resetting the parents first makes each call set an absolute camber instead of
				// adding to the previous tilt.
				wheel_lbParent.transform.localPosition = new Vector3(0, 0, 0);
				wheel_rbParent.transform.localPosition = new Vector3(0, 0, 0);
				wheel_lbParent.transform.localEulerAngles = new Vector3(0.0f, 0, 0);
				wheel_rbParent.transform.localEulerAngles = new Vector3(0.0f, 0, 0);
				// Each parent turns about its wheel's world position around the car's forward
				// axis. Opposite signs tilt the left and right wheels symmetrically.
				wheel_lbParent.transform.RotateAround(wheel_lb.transform.position, currentCar.transform.forward, -camber);
				wheel_rbParent.transform.RotateAround(wheel_rb.transform.position, currentCar.transform.forward, camber);
			}else{
				wheel_lfParent.transform.localPosition = new Vector3(0, 0, 0);
				wheel_rfParent.transform.localPosition = new Vector3(0, 0, 0);
				wheel_lfParent.transform.localEulerAngles = new Vector3(0.0f, 0, 0);
				wheel_rfParent.transform.localEulerAngles = new Vector3(0.0f, 0, 0);
				wheel_lfParent.transform.RotateAround(wheel_lf.transform.position, currentCar.transform.forward, -camber);
				wheel_rfParent.transform.RotateAround(wheel_rf.transform.position, currentCar.transform.forward, camber);
			}
		}
	}

	/// <summary>
	/// Searches the source and all its descendants, inactive ones included. It returns the first
	/// transform whose name starts with the given text, or null if none does.
	/// </summary>
	private Transform findChildInHierarchy(GameObject source, string name){
		Transform[] children = source.GetComponentsInChildren<Transform>(true);
		foreach(Transform child in children){
			if(child.name.StartsWith(name)){
				return child;
			}
		}
		return null;
	}

}
