/*
 * Swaps and sizes a car's wheel models using per-car data from SetCarInfo and per-car values from
 * ObscuredPrefs. SetNewWheelNow instantiates the chosen wheel prefab and moves its four models
 * under the old models' parents. It hands each model to the Wheel component two levels up, along
 * with radius, width and rim radius, then destroys the old models and the emptied prefab copy and
 * sets ride height and rim colour. SetCamber tilts the four wheel parents about the car's forward
 * axis. Both find parts by name prefix through findChildInHierarchy, so they rely on the names
 * wheel_lf, wheel_rf, wheel_lb and wheel_rb, and WheelFL, WheelFR, WheelRL and WheelRR.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetNewWheel : MonoBehaviour {

	/// <summary>
	/// Holds the idWheel passed to the most recent SetNewWheelNow call.
	/// </summary>
	public static int lastIdWheel;

	/// <summary>
	/// Added to the computed ride height to give the local y of the front and rear wheel objects;
	/// as static floats they start at 0.
	/// </summary>
	public static float wheelsFrontPositionY, wheelsRearPositionY;//позиция колёс передняя и задняя

	/// <summary>
	/// Tints the rim material on the front-left wheel's first child MeshRenderer. The wheel's
	/// idMaterial chooses the shared material slot, and the saved colour index picks from
	/// SetCarInfo's color array. Because sharedMaterials is changed, every renderer using that
	/// material takes the colour.
	/// </summary>
	private static void SetRimColor(int idCar, int idWheel, GameObject currentCar)
	{
		// GPIdToId maps the car id to its index in SetCarInfo.obj.cars, while pref keys use the
		// unmapped id.
		int    indexCarToInitialized = ConvertIdToGPId.GPIdToId(idCar);
		int    idColor = ObscuredPrefs.GetInt("MaterialIdRim" + idCar.ToString());
		int    idMaterial = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].idMaterial;
		Material materialRim = currentCar.GetComponent<Axles>().frontAxle.leftWheel.GetComponentInChildren<MeshRenderer>().sharedMaterials[idMaterial];
		materialRim.color = SetCarInfo.obj.color[idColor];
	}

	public static void SetNewWheelNow(int idCurrentCar, int idWheel, GameObject currentCar){

		//Получаем индекс текущей машины
		int indexCarToInitialized = ConvertIdToGPId.GPIdToId(idCurrentCar);
		lastIdWheel = idWheel;

		//получаем начальный размер колеса
		float initialWheelScale = SetCarInfo.obj.cars[indexCarToInitialized].initialWheelScale;

		//получаем текущие колеса
		GameObject currentWheelFL = findChildInHierarchy(currentCar, "wheel_lf").gameObject;
		GameObject currentWheelFR = findChildInHierarchy(currentCar, "wheel_rf").gameObject;
		GameObject currentWheelRL = findChildInHierarchy(currentCar, "wheel_lb").gameObject;
		GameObject currentWheelRR = findChildInHierarchy(currentCar, "wheel_rb").gameObject;

		// создаем новые колёса
		GameObject gameObjectWheels = GameObject.Instantiate(SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].WheelsGO);

		//Получаем колёса новые
		GameObject wheelFL = findChildInHierarchy(gameObjectWheels, "wheel_lf").gameObject;
		GameObject wheelFR = findChildInHierarchy(gameObjectWheels, "wheel_rf").gameObject;
		GameObject wheelRL = findChildInHierarchy(gameObjectWheels, "wheel_lb").gameObject;
		GameObject wheelRR = findChildInHierarchy(gameObjectWheels, "wheel_rb").gameObject;


		//Ставим новые колёса на место по требованию
		wheelFL.transform.parent = currentWheelFL.transform.parent;
		// Each new model takes the old model's parent and then its world position, so it sits
		// exactly where the old one was.
		wheelFR.transform.parent = currentWheelFR.transform.parent;
		wheelRL.transform.parent = currentWheelRL.transform.parent;
		wheelRR.transform.parent = currentWheelRR.transform.parent;

		//устанавливаем позицию
		wheelFL.transform.position = currentWheelFL.transform.position;
		wheelFR.transform.position = currentWheelFR.transform.position;
		wheelRL.transform.position = currentWheelRL.transform.position;
		wheelRR.transform.position = currentWheelRR.transform.position;

		//присваиваем ссылки
		wheelFL.transform.parent.parent.GetComponent<Wheel>().model = wheelFL;
		// The Wheel component sits on the parent of the model's parent; model and modelTransform
		// are repointed to the new objects before the old ones are destroyed.
		wheelFR.transform.parent.parent.GetComponent<Wheel>().model = wheelFR;
		wheelRL.transform.parent.parent.GetComponent<Wheel>().model = wheelRL;
		wheelRR.transform.parent.parent.GetComponent<Wheel>().model = wheelRR;

		//задаем локальные трансформы
		wheelFL.transform.parent.parent.GetComponent<Wheel>().modelTransform = wheelFL.transform;
		wheelFR.transform.parent.parent.GetComponent<Wheel>().modelTransform = wheelFR.transform;
		wheelRL.transform.parent.parent.GetComponent<Wheel>().modelTransform = wheelRL.transform;
		wheelRR.transform.parent.parent.GetComponent<Wheel>().modelTransform = wheelRR.transform;

		// размер колес при первой покупке машины
		float frontScaleX, frontScaleYZ, rearScaleX, rearScaleYZ;
		float frontRadius = 0;
		float rearRadius = 0;
		float frontWidth = 0;
		float rearWidth = 0;

		// 0=Стоковые колёса, при первоначальной покупке, показываются без апгрейда, колёса становятся с апгрейдом после покупки их
		if(idWheel == 0)
		{
			// Stock wheels (id 0) and unbought wheels keep initialWheelScale on all axes and use
			// the catalogue radius and width unchanged.
			frontScaleX = initialWheelScale;
			frontScaleYZ = initialWheelScale;
			rearScaleX = initialWheelScale;
			rearScaleYZ = initialWheelScale;

			frontRadius = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].radius;
			rearRadius = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].radius;
			frontWidth = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].width;
			rearWidth = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].width;
		}
		else{
			// The purchase key joins car id, "IsBuyedElementWheel" and wheel id; for example, car
			// 5 with wheel 2 gives "5IsBuyedElementWheel2". ShowOptionOnClick reads the same key.
			bool isBuyedElement = ObscuredPrefs.GetBool(idCurrentCar.ToString() + "IsBuyedElementWheel" + idWheel.ToString());
			if(isBuyedElement == false)
			{
				frontScaleX = initialWheelScale;
				frontScaleYZ = initialWheelScale;
				rearScaleX = initialWheelScale;
				rearScaleYZ = initialWheelScale;

				frontRadius = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].radius;
				rearRadius = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].radius;
				frontWidth = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].width;
				rearWidth = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].width;
			}
			else
			{
				float radius = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].radius;
				float width  = SetCarInfo.obj.cars[indexCarToInitialized].whellUpgrade[idWheel].width;
				float maxWheelScaleX  = SetCarInfo.obj.cars[indexCarToInitialized].maxWheelScaleX;
				float maxWheelScaleYZ = SetCarInfo.obj.cars[indexCarToInitialized].maxWheelScaleYZ;

				float WheelScaleFrontX = ObscuredPrefs.GetFloat("SizeWheelFrontX" + idCurrentCar.ToString());
				float WheelScaleFrontYZ = ObscuredPrefs.GetFloat("SizeWheelFrontYZ" + idCurrentCar.ToString());
				float WheelScaleRearX  = ObscuredPrefs.GetFloat("SizeWheelRearX" + idCurrentCar.ToString());
				float WheelScaleRearYZ = ObscuredPrefs.GetFloat("SizeWheelRearYZ" + idCurrentCar.ToString());

				// Mathf.Lerp clamps t to 0..1, so a saved size of 0 keeps initialWheelScale and 1
				// reaches the car's maximum; for example, initial 1, max 1.4 and t 0.5 give 1.2.
				frontScaleX = Mathf.Lerp(initialWheelScale, maxWheelScaleX, WheelScaleFrontX);
				frontScaleYZ = Mathf.Lerp(initialWheelScale, maxWheelScaleYZ,WheelScaleFrontYZ);
				rearScaleX = Mathf.Lerp(initialWheelScale, maxWheelScaleX, WheelScaleRearX);
				rearScaleYZ = Mathf.Lerp(initialWheelScale, maxWheelScaleYZ,WheelScaleRearYZ);

				float localScale;
				// Each size is radius (or width) * scale. For example, with radius 0.3, a scale of
				// 1.2 gives 0.36 and a scale of 0.8 gives 0.24.
				localScale = 1f - frontScaleYZ;
				frontRadius = radius - localScale * radius;

				localScale = 1f - rearScaleYZ;
				rearRadius = radius - localScale * radius;

				localScale = 1f - frontScaleX;
				frontWidth = width - localScale * width;

				localScale = 1f - rearScaleX;
				rearWidth = width - localScale * width;
			}
		}

		//Применяем размер колес
		wheelFL.transform.localScale = new Vector3(frontScaleX, frontScaleYZ, frontScaleYZ);
		// X scales the width and Y and Z share one scale, so the wheel stays round; front and rear
		// pairs scale separately.
		wheelFR.transform.localScale = new Vector3(frontScaleX, frontScaleYZ, frontScaleYZ);
		wheelRL.transform.localScale = new Vector3(rearScaleX, rearScaleYZ, rearScaleYZ);
		wheelRR.transform.localScale = new Vector3(rearScaleX, rearScaleYZ, rearScaleYZ);

		wheelFL.transform.parent.parent.GetComponent<Wheel>().radius = frontRadius;
		wheelFR.transform.parent.parent.GetComponent<Wheel>().radius = frontRadius;
		wheelRL.transform.parent.parent.GetComponent<Wheel>().radius = rearRadius;
		wheelRR.transform.parent.parent.GetComponent<Wheel>().radius = rearRadius;

		wheelFL.transform.parent.parent.GetComponent<Wheel>().width = frontWidth;
		wheelFR.transform.parent.parent.GetComponent<Wheel>().width = frontWidth;
		wheelRL.transform.parent.parent.GetComponent<Wheel>().width = rearWidth;
		wheelRR.transform.parent.parent.GetComponent<Wheel>().width = rearWidth;

		// Rim radius is always 0.1 less than the tyre radius; for example, 0.36 gives 0.26.
		wheelFL.transform.parent.parent.GetComponent<Wheel>().rimRadius = frontRadius - 0.1f;
		wheelFR.transform.parent.parent.GetComponent<Wheel>().rimRadius = frontRadius - 0.1f;
		wheelRL.transform.parent.parent.GetComponent<Wheel>().rimRadius = rearRadius - 0.1f;
		wheelRR.transform.parent.parent.GetComponent<Wheel>().rimRadius = rearRadius - 0.1f;
		
		//Уничтожаем колёса у машины
		DestroyImmediate(currentWheelFL);
		// DestroyImmediate removes the old models at once, so later prefix searches for wheel_lf
		// and the others reach only the new models. The prefix search would otherwise return
		// whichever match came first.
		DestroyImmediate(currentWheelFR);
		DestroyImmediate(currentWheelRL);
		DestroyImmediate(currentWheelRR);

		//Уничтожаем новые, созданные колёса
		DestroyImmediate(gameObjectWheels);

		// The lerp runs from max to min, so a saved 0 gives maxHeightWheels and 1 gives
		// minHeightWheels; for example, max 0.2, min 0 and t 0.25 give 0.15.
		float increaserFront = ObscuredPrefs.GetFloat("HeightFrontWheels" + idCurrentCar.ToString());
		float heightFront = Mathf.Lerp(ConfigurationPlayer.obj.maxHeightWheels, ConfigurationPlayer.obj.minHeightWheels, increaserFront);//высота колёс
		float increaserRear = ObscuredPrefs.GetFloat("HeightRearWheels" + idCurrentCar.ToString());
		float heightRear = Mathf.Lerp(ConfigurationPlayer.obj.maxHeightWheels, ConfigurationPlayer.obj.minHeightWheels, increaserRear);//высота колёс

		// These objects are found by different names than the models; only their local y changes,
		// and x and z are kept.
		GameObject currentWheelFL2 = findChildInHierarchy(currentCar, "WheelFL").gameObject;
		GameObject currentWheelFR2 = findChildInHierarchy(currentCar, "WheelFR").gameObject;
		GameObject currentWheelRL2 = findChildInHierarchy(currentCar, "WheelRR").gameObject;
		GameObject currentWheelRR2 = findChildInHierarchy(currentCar, "WheelRL").gameObject;

		Vector3 position = currentWheelRL2.transform.localPosition;
		position.y = heightRear + wheelsRearPositionY;
		currentWheelRL2.transform.localPosition = position;

		position = currentWheelRR2.transform.localPosition;
		position.y = heightRear + wheelsRearPositionY;
		currentWheelRR2.transform.localPosition = position;

		position = currentWheelFL2.transform.localPosition;
		position.y = heightFront + wheelsFrontPositionY;
		currentWheelFL2.transform.localPosition = position;

		position = currentWheelFR2.transform.localPosition;
		position.y = heightFront + wheelsFrontPositionY;
		currentWheelFR2.transform.localPosition = position;

		// Runs last, once the new models are in place.
		SetRimColor(idCurrentCar, idWheel, currentCar);
	}


	public static void SetCamber(int idCurrentCar, GameObject currentCar) // Наклон колес
	{
		// The camber angle in degrees is the saved 0..1 value times maxCamberAngle; for example, a
		// max of 10 and 0.3 give 3.
		float increaserFront = ObscuredPrefs.GetFloat("CamberFrontWheels" + idCurrentCar.ToString());
		float speedCamberFront = Mathf.Lerp(0f, ConfigurationPlayer.obj.maxCamberAngle, increaserFront);

		float increaserRear = ObscuredPrefs.GetFloat("CamberRearWheels" + idCurrentCar.ToString());
		float speedCamberRear = Mathf.Lerp(0f, ConfigurationPlayer.obj.maxCamberAngle, increaserRear);

		// The parent of each model is tilted, not the model itself.
		GameObject wheelFLObj = findChildInHierarchy(currentCar, "wheel_lf").parent.gameObject;
		GameObject wheelFRObj = findChildInHierarchy(currentCar, "wheel_rf").parent.gameObject;
		GameObject wheelRLObj = findChildInHierarchy(currentCar, "wheel_lb").parent.gameObject;
		GameObject wheelRRObj = findChildInHierarchy(currentCar, "wheel_rb").parent.gameObject;


		//колеса
		GameObject wheelFL = findChildInHierarchy(currentCar, "wheel_lf").gameObject;
		GameObject wheelFR = findChildInHierarchy(currentCar, "wheel_rf").gameObject;

		//колеса
		GameObject wheelRL = findChildInHierarchy(currentCar, "wheel_lb").gameObject;
		GameObject wheelRR = findChildInHierarchy(currentCar, "wheel_rb").gameObject;

		// Parents are reset to zero local position and rotation first, so each call sets an
		// absolute angle instead of adding to the previous tilt.
		wheelRLObj.transform.localPosition = new Vector3(0f, 0f, 0f);
		wheelRRObj.transform.localPosition = new Vector3(0f, 0f, 0f);
	
		wheelRLObj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		wheelRRObj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		
		// RotateAround pivots on the wheel model's own position about the car's forward axis. Left
		// and right use opposite signs so the pair tilts as mirror images.
		wheelRLObj.transform.RotateAround(wheelRL.transform.position, currentCar.transform.forward, -speedCamberRear);
		wheelRRObj.transform.RotateAround(wheelRR.transform.position, currentCar.transform.forward, speedCamberRear);

		wheelFLObj.transform.localPosition = new Vector3(0f, 0f, 0f);
		wheelFRObj.transform.localPosition = new Vector3(0f, 0f, 0f);
	
		wheelFLObj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		wheelFRObj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		wheelFLObj.transform.RotateAround(wheelFL.transform.position, currentCar.transform.forward, -speedCamberFront);
		wheelFRObj.transform.RotateAround(wheelFR.transform.position, currentCar.transform.forward, speedCamberFront);
	}


	//Схватить определенный объект из иерархии, например назначить колесу определенную компоненту
	public static Transform findChildInHierarchy(GameObject source, string name){

		// The search includes inactive objects and source itself. It returns the first transform,
		// in GetComponentsInChildren order, whose name starts with name, so any longer name that
		// begins with it also matches. It returns null when nothing matches.
		Transform[] childTransforms = source.GetComponentsInChildren<Transform>(true);
		foreach (Transform currentChild in childTransforms ){
			if(currentChild.name.StartsWith(name)){
				return currentChild;
			}
		}
		return null;
	}
}
