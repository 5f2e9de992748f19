using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Makes the player's car when the driving scene starts: the selected car ("IdCar") from its
/// prefab, under this object at its place, with the parts the garage shows on it and the bought
/// engine and gearbox. The floating origin moves the car by moving this object.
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
		int idCar = ObscuredPrefs.GetInt("IdCar");
		CarInfo car = SetCarInfo.obj.cars[ConvertIdToGPId.GPIdToId(idCar)];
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
		if (use.useTransmisionUpgrade && ObscuredPrefs.GetBool("IsBuyedTransmissionUpgrade" + idCar))
		{
			drivetrain.gearRatios = car.transmisionUpgrade[ObscuredPrefs.GetInt("LastBuyedDrivetrainId" + idCar)].gearRatio;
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
				return;
			}
		}
	}
}
