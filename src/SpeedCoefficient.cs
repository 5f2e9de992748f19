/// <summary>
/// Score factor applying from speed (km/h) up. ScoreSettings lists them from the lowest speed up.
/// </summary>
[System.Serializable]
public class SpeedCoefficient
{
	public float speed;
	public float coefficient;
}
