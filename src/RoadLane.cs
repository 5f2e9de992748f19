using UnityEngine;

/// <summary>
/// One traffic lane of the road: its waypoint lane, travel direction, how many cars it holds,
/// how far from the player they spawn, their speed range (km/h) and the cars to pick from.
/// </summary>
[System.Serializable]
public class RoadLane
{
	public int traficLane;
	public W.DIRECT_BACK direction;
	public int carsCount;
	public float spawnDistance;
	public float TCMinSpeed;
	public float TCMaxSpeed;
	public LaneTC[] traficCars;

	/// <summary>
	/// Picks a car prefab at random, weighted by Probability, among those used fewer than
	/// maxDublicate times; counts the use and stores the entry's index in the prefab's indexCar.
	/// </summary>
	public GameObject GetCar()
	{
		int total = 0;
		foreach (LaneTC tc in traficCars)
		{
			if (tc.useDuplicate < tc.maxDublicate)
				total += tc.Probability;
		}

		int pick = Random.Range(0, total);
		for (int i = 0; i < traficCars.Length; i++)
		{
			LaneTC tc = traficCars[i];
			if (tc.useDuplicate >= tc.maxDublicate)
				continue;
			if (pick < tc.Probability)
			{
				tc.useDuplicate++;
				tc.CarGO.GetComponent<SmartAICar2_3>().indexCar = i;
				return tc.CarGO;
			}
			pick -= tc.Probability;
		}
		return null;
	}
}
