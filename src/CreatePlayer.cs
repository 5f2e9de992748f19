using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Makes the player's car when the driving scene starts: the selected car ("IdCar") from its
/// prefab, under this object at its place, with the parts the garage shows on it, the bought
/// engine, gearbox, brake and drive layout, and the driving aids chosen for it. The floating
/// origin moves the car by moving this object.
/// </summary>
public class CreatePlayer : MonoBehaviour
{
	public static CreatePlayer obj;
	public static GameObject currentCar;

	/// <summary>
	/// Fog object following the car, made by Settings.SetFog on devices without render fog.
	/// </summary>
	[HideInInspector]
	public GameObject fogGO;

	/// <summary>
	/// Runs in Awake so the car is there for the other scripts' Start.
	/// </summary>
	void Awake()
	{
		obj = this;
		// As ChangeCar: an id no car has (nothing selected yet) gives the first car, read under its own id.
		int indexCar = ConvertIdToGPId.GPIdToId(ObscuredPrefs.GetInt("IdCar"));
		int idCar = ConvertIdToGPId.ToIdGP(indexCar);
		CarInfo car = SetCarInfo.obj.cars[indexCar];
		currentCar = Instantiate(car.carPrefab, transform, false);

		// The same parts, in the same way, as ChangeCar puts on the garage car.
		UseElements use = SetCarInfo.obj.useElements;
		SetNewTuning.UpdateColor(idCar);
		if (use.useWheelUpgrade)
		{
			SetNewWheel.wheelsFrontPositionY = SetNewWheel.findChildInHierarchy(currentCar, "WheelFL").localPosition.y;
			SetNewWheel.wheelsRearPositionY = SetNewWheel.findChildInHierarchy(currentCar, "WheelRL").localPosition.y;
			SetNewWheel.SetNewWheelNow(idCar, ObscuredPrefs.GetInt("IdWheel" + idCar), currentCar);
			SetNewWheel.SetCamber(idCar, currentCar);
		}
		if (use.useSuspension)
		{
			SetSuspension.SetSuspensionNow(idCar, currentCar);
		}
		if (use.useGlassUpgrade)
		{
			SetGlassColor.SetGlassColorNow(idCar, ObscuredPrefs.GetInt("MaterialIdGlass" + idCar), currentCar);
		}
		if (use.useLightUpgrade)
		{
			SetLightColor.SetNewLightColor(idCar, ObscuredPrefs.GetInt("IdLight" + idCar), currentCar);
		}
		if (use.useNeonUpgrade)
		{
			SetNeon.SetNewNeon(idCar, ObscuredPrefs.GetInt("IdNeon" + idCar), currentCar);
		}

		// The prefab is the garage's, whose drivetrain stays off until its interior view (ChangeCamera).
		Drivetrain drivetrain = currentCar.GetComponent<Drivetrain>();
		drivetrain.enabled = true;
		if (use.useEngineUpgrade)
		{
			SetEngine(car, idCar, drivetrain);
		}
		// Saved only for a bought element with gear ratios; a wheel-drive element alone keeps the prefab's.
		int transmisionId = ObscuredPrefs.GetInt("LastBuyedDrivetrainId" + idCar, -1);
		if (use.useTransmisionUpgrade && transmisionId >= 0)
		{
			TransmisionUpgrade transmision = car.transmisionUpgrade[transmisionId];
			drivetrain.gearRatios = transmision.gearRatio;
			drivetrain.finalDriveRatio = transmision.finalDriveRatio;
			drivetrain.shiftTime = transmision.shiftTime;
		}
		Axles axles = currentCar.GetComponent<Axles>();
		if (use.useBrakeUpgrade)
		{
			SetBrake(car, idCar, axles);
		}
		// The layout saved by the garage's toggles ("AWD", "FWD", "RWD"); none saved keeps the prefab's.
		string driveWheels = ObscuredPrefs.GetString("DRIVEWHEELS" + idCar);
		if (use.useTransmisionUpgrade && ObscuredPrefs.GetBool("WheelDrive" + idCar) && driveWheels != "")
		{
			axles.frontAxle.powered = driveWheels != "RWD";
			axles.rearAxle.powered = driveWheels != "FWD";
		}
		if (use.useSafetySystem)
		{
			CarController controller = currentCar.GetComponent<CarController>();
			controller.ABS = ObscuredPrefs.GetBool("ABS" + idCar);
			controller.ESP = ObscuredPrefs.GetBool("ESP" + idCar);
			controller.TCS = ObscuredPrefs.GetBool("TCS" + idCar);
		}

		currentCar.AddComponent<Player>();
		currentCar.AddComponent<Raycast>();
	}

	/// <summary>
	/// Engine elements are bought in order, so the last one bought is the engine the car has.
	/// </summary>
	void SetEngine(CarInfo car, int idCar, Drivetrain drivetrain)
	{
		for (int i = car.engineUpgrade.Length - 1; i >= 0; i--)
		{
			if (ObscuredPrefs.GetBool(idCar + "IsBuyedElement" + i))
			{
				EngineUpgrade engine = car.engineUpgrade[i];
				drivetrain.minRPM = engine.minRPM;
				drivetrain.maxRPM = engine.maxRPM;
				drivetrain.shiftUpRPM = engine.shiftUpRPM;
				drivetrain.shiftDownRPM = engine.shiftDownRp;
				drivetrain.maxPower = engine.maxPower;
				drivetrain.maxPowerRPM = engine.maxPowerRPM;
				drivetrain.maxTorque = engine.maxTorque;
				drivetrain.maxTorqueRPM = engine.maxTorqueRPM;
				drivetrain.engineInertia = engine.engineInertia;
				drivetrain.drivetrainInertia = engine.drivetrainInertia;
				drivetrain.engineFrictionFactor = engine.engineFrictionFactor;
				return;
			}
		}
	}

	/// <summary>
	/// Brake elements are bought the same way: the last one bought gives both axles its torque.
	/// </summary>
	void SetBrake(CarInfo car, int idCar, Axles axles)
	{
		for (int i = car.brakeUpgrade.Length - 1; i >= 0; i--)
		{
			if (ObscuredPrefs.GetBool(idCar + "IsBuyedElementBrake" + i))
			{
				axles.frontAxle.brakeFrictionTorque = axles.rearAxle.brakeFrictionTorque = car.brakeUpgrade[i].brakeFrictionTorque;
				return;
			}
		}
	}
}
