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
			total += Weight(tc);
		}

		int pick = Random.Range(0, total);
		for (int i = 0; i < traficCars.Length; i++)
		{
			LaneTC tc = traficCars[i];
			int weight = Weight(tc);
			if (weight == 0)
				continue;
			if (pick < weight)
			{
				tc.useDuplicate++;
				tc.CarGO.GetComponent<SmartAICar2_3>().indexCar = i;
				return tc.CarGO;
			}
			pick -= weight;
		}
		return null;
	}

	/// <summary>
	/// Police cars come only where the level allows police, in the share the saved police
	/// difficulty gives (CreateSmartTraffic.coefPolice).
	/// </summary>
	static int Weight(LaneTC tc)
	{
		if (tc.useDuplicate >= tc.maxDublicate)
			return 0;
		if (tc.CarGO.GetComponent<SmartAICar2_3>().isPolice)
			return PoliceSettings.usePoliceStatic ? (int)(tc.Probability * CreateSmartTraffic.obj.coefPolice) : 0;
		return tc.Probability;
	}
}
