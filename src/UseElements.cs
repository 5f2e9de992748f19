/// <summary>
/// Serializable switches for lights, neon, engine, transmission, wheels, tuning, brakes, N2O,
/// glass, safety system and suspension, each true by default.
/// </summary>
[System.Serializable]
public class UseElements {
	public bool useLightUpgrade = true;
	public bool useNeonUpgrade = true;
	public bool useEngineUpgrade = true;
	public bool useTransmisionUpgrade = true;
	public bool useWheelUpgrade = true;
	public bool useTuningUpgrade = true;
	public bool useBrakeUpgrade = true;
	public bool useN2OUpgrade = true;
	public bool useGlassUpgrade = true;
	public bool useSafetySystem = true;
	public bool useSuspension = true;
}
