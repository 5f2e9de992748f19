[System.Serializable]
public class TransmisionUpgrade {

	public bool isNew;
	[UnityEngine.HideInInspector]
	public int cost;

	public bool wheelDrive; // За наличие передний ведущий или задний
	public float[] gearRatio; // Передаточные числа
	public float finalDriveRatio;
	public float shiftTime;
}
