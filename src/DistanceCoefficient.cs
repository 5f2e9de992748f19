/// <summary>
/// Score factor for a traffic car passed within distance of the player's car (sideways gap
/// between the two centres). ScoreSettings lists them from the closest gap up.
/// </summary>
[System.Serializable]
public class DistanceCoefficient
{
	public float distance;
	public float coefficient;
}
