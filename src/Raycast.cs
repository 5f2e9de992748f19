using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scores the run: the side rays of the player's car catch each traffic car passed close by and
/// add standardScore times the factor for the sideways gap and the factor for the car's speed.
/// The rays are worked out from the traffic cars' positions.
/// </summary>
public class Raycast : MonoBehaviour
{
	/// <summary>
	/// Points of this run.
	/// </summary>
	public static float totalScore;

	/// <summary>
	/// Half the length, along the car, of the strip beside it that the side rays cover.
	/// </summary>
	public float rayZone = 2.5f;

	private Drivetrain drivetrain;
	private readonly HashSet<SmartAICar2_3> carsInRays = new HashSet<SmartAICar2_3>();

	void Awake()
	{
		totalScore = 0f;
		drivetrain = GetComponent<Drivetrain>();
	}

	void Update()
	{
		CheckCars(CreateSmartTraffic.obj.TCsWithEnvironmentDirection_toLast);
		CheckCars(CreateSmartTraffic.obj.TCsWithEnvironmentDirection_toFirst);
	}

	/// <summary>
	/// A car scores once when it comes into the rays; it scores again only once it has left them
	/// clearly (twice rayZone along the car) or gone out of side range.
	/// </summary>
	void CheckCars(List<SmartAICar2_3> cars)
	{
		foreach (SmartAICar2_3 car in cars)
		{
			Vector3 local = transform.InverseTransformPoint(car.transform.position);
			float distanceFactor = DistanceFactor(Mathf.Abs(local.x));
			if (Mathf.Abs(local.z) > 2f * rayZone || distanceFactor == 0f)
			{
				carsInRays.Remove(car);
			}
			else if (Mathf.Abs(local.z) <= rayZone && carsInRays.Add(car))
			{
				totalScore += ScoreSettings.obj.standardScore * distanceFactor * SpeedFactor(drivetrain.currentspeed);
			}
		}
	}

	/// <summary>
	/// The factor of the closest listed distance the gap is within; 0 beyond the last one.
	/// </summary>
	float DistanceFactor(float gap)
	{
		foreach (DistanceCoefficient entry in ScoreSettings.obj.DistanceCoefficients)
		{
			if (gap <= entry.distance)
			{
				return entry.coefficient;
			}
		}
		return 0f;
	}

	/// <summary>
	/// The factor of the highest listed speed reached; 0 below the first one.
	/// </summary>
	float SpeedFactor(float speed)
	{
		float factor = 0f;
		foreach (SpeedCoefficient entry in ScoreSettings.obj.SpeedCoefficients)
		{
			if (speed >= entry.speed)
			{
				factor = entry.coefficient;
			}
		}
		return factor;
	}
}
