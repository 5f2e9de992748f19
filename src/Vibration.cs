/*
 * Drives device vibration from the change in a car Rigidbody's velocity. FixedUpdate samples the
 * velocity, and each Update takes the difference from the previous sample. Each axis whose scaled
 * value exceeds its minimum adds that value clamped to its maximum, and a total above minTime is
 * clamped to maxTime and passed to VibrationManager.Vibrate. Awake copies the inspector values
 * into the static fields, and every Update copies the statics back, so changes to the statics take
 * effect.
 */
using UnityEngine;

public class Vibration : MonoBehaviour {

	Rigidbody carRigidbody;
	Vector3 currentSpeedVelo, oldSpeedVelo;
	Vector3 resultSpeed;
	float result;
	public static float _maxTime = 5000f, _minTime = 100f;
	public static float _maxX = 5000f, _minX = 100f, _maxY = 5000f, _minY = 100f, _maxZ = 5000f, _minZ = 100f;
	public static float _coefVibrationX = 100f, _coefVibrationY = 100f, _coefVibrationZ = 100f;

	public float maxTime = 5000f, minTime = 100f;
	public float maxX = 5000f, minX = 100f,maxY = 5000, minY = 100f,maxZ = 5000f, minZ = 100f;
	public float coefVibrationX = 100f, coefVibrationY = 100f, coefVibrationZ = 100f;

	//обьект содержащий все данные о состоянии
	public static Vibration obj;

	void Awake () {

		obj = this;

		_minX = minX;
		_maxX = maxX;
		_minY = minY;
		_maxY = maxY;
		_minZ = minZ;
		_maxZ = maxZ;

		_coefVibrationX = coefVibrationX;
		_coefVibrationY = coefVibrationY;
		_coefVibrationZ = coefVibrationZ;

		_maxTime = maxTime;
		_minTime = minTime;

	}

	// Use this for initialization
	void Start () {

		carRigidbody = GetComponent<Rigidbody>();
		currentSpeedVelo = carRigidbody.velocity;
		oldSpeedVelo = currentSpeedVelo;
	}
	
	// Update is called once per frame
	void Update () {

		//IMPORTENT!!!!!! для того чтобы можно было менять параметры напрямую
		minX = _minX;
		maxX = _maxX;
		minY = _minY;
		maxY = _maxY;
		minZ = _minZ;
		maxZ = _maxZ;

		coefVibrationX = _coefVibrationX;
		coefVibrationY = _coefVibrationY;
		coefVibrationZ = _coefVibrationZ;

		maxTime = _maxTime;
		minTime = _minTime;

		// When several Updates fall between two FixedUpdates, the later ones see no change and add
		// nothing.
		resultSpeed = currentSpeedVelo - oldSpeedVelo;
		oldSpeedVelo = currentSpeedVelo;

		if(Mathf.Abs(resultSpeed.x) * coefVibrationX > minX)
		{
			float resX = Mathf.Clamp(Mathf.Abs(resultSpeed.x) * coefVibrationX, minX, maxX);
			result += resX;
		}
		
		if(Mathf.Abs(resultSpeed.y) * coefVibrationY > minY)
		{
			float resY = Mathf.Clamp(Mathf.Abs(resultSpeed.y) * coefVibrationY, minY, maxY);
			result += resY;
		}
		
		if(Mathf.Abs(resultSpeed.z) * coefVibrationZ > minZ)
		{
			float resZ = Mathf.Clamp(Mathf.Abs(resultSpeed.z) * coefVibrationZ, minZ, maxZ);
			result += resZ;
		}

		// Example: differences of 2, 0.5 and 60 with coefficients 100 give 200, then 50 (not above
		// minY 100, so skipped), then 6000 clamped to 5000. The total of 5200 is clamped to
		// maxTime 5000, and Vibrate receives 5000.
		if(result > minTime)
		{
			result = Mathf.Clamp(result, minTime, maxTime);
			VibrationManager.Vibrate((int)result);
		}
		// The total is cleared every frame, so vibration never carries over from one frame to the
		// next.
		result = 0;
	}

	void FixedUpdate(){
		
		currentSpeedVelo = carRigidbody.velocity;
	}
}
