/*
 * Slider that stores and shows the wheel height of one axle of the current car. On enable it picks
 * the front or rear key, finds the axle's two wheels by name prefix, and sets the slider from the
 * stored value. OnValueChange saves the slider position and moves each wheel's local Y to a base
 * height plus an offset derived from that position.
 */
using UnityEngine;

public class ChangeHeightWheels : MonoBehaviour {
	public enum TypeWheel{Front, Rear};
	public TypeWheel typeWheel;
	private string key;
	private float minHeight;
	private float maxHeight;
	private float minScale;
	private float maxScale;
	private GameObject currentCar;
	private int idwheel;
	private UISlider slider;
	private GameObject wheelFL;
	private GameObject wheelFR;
	private GameObject wheelRL;
	private GameObject wheelRR;

	void Awake(){
		minHeight = ConfigurationPlayer.obj.minHeightWheels;
		maxHeight = ConfigurationPlayer.obj.maxHeightWheels;
		slider = this.gameObject.GetComponent<UISlider> ();
	}

	void OnEnable(){
		switch(typeWheel){
		case TypeWheel.Front:
			key = "HeightFrontWheels";
			break;
		case TypeWheel.Rear:
			key = "HeightRearWheels";
			break;
		}
		float height = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat (key + ChangeCar.obj.idCurrentCar.ToString ());
		currentCar = ChangeCar.obj.currentCar;
		if(typeWheel == TypeWheel.Front){
			// These prefixes differ from the wheel_ names that ChangeCamber searches for.
			wheelFL = findChildInHierarchy (currentCar, "WheelFL").gameObject;
			wheelFR = findChildInHierarchy (currentCar, "WheelFR").gameObject;
		}else{
			wheelRR = findChildInHierarchy (currentCar, "WheelRR").gameObject;
			wheelRL = findChildInHierarchy (currentCar, "WheelRL").gameObject;
		}

		slider.value = height;
	}

	public void OnValueChange(){
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat (key + ChangeCar.obj.idCurrentCar.ToString (), slider.value);
		// The range is reversed, so slider 0 gives maxHeight and slider 1 gives minHeight. For
		// example, with min -0.1 and max 0.1, a value of 0.25 gives 0.05.
		float height = Mathf.Lerp (maxHeight, minHeight, slider.value);
		if(currentCar != null){
			if(typeWheel == TypeWheel.Rear){
				Vector3 _position = wheelRR.transform.localPosition;
				// The offset is added to the fixed base Y from SetNewWheel, so repeated changes
				// never accumulate. Only Y is replaced; X and Z are kept.
				_position.y = SetNewWheel.wheelsRearPositionY + height;
				wheelRR.transform.localPosition = _position;
				_position = wheelRL.transform.localPosition;
				_position.y = SetNewWheel.wheelsRearPositionY + height;
				wheelRL.transform.localPosition = _position;
			}else{
				Vector3 _position = wheelFL.transform.localPosition;
				_position.y = SetNewWheel.wheelsFrontPositionY + height;
				wheelFL.transform.localPosition = _position;
				_position = wheelFR.transform.localPosition;
				_position.y = SetNewWheel.wheelsFrontPositionY + height;
				wheelFR.transform.localPosition = _position;
			}
		}
	}

	/// <summary>
	/// Returns the first transform, the source included, whose name starts with the given text, or
	/// null if none does.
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
