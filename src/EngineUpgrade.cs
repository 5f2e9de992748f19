[System.Serializable]
public class EngineUpgrade {
	public bool isNew;
	[UnityEngine.HideInInspector]
	public int cost;

	public float maxPower;
	public float maxPowerRPM;               // Мощность на обороте (700 - 6000)
	public float maxTorque;
	public float maxTorqueRPM;				// Тягучесть на обороте (50 - 10000)
	public float minRPM;                    // Минимальные обороты двигателя
	public float maxRPM;                    // Максимальные обороты двигателя
    /// <summary>
    /// Keep shiftUpRPM above shiftDownRp, both within minRPM to maxRPM.
    /// </summary>
    public float shiftUpRPM;				// Обороты для переключения на следующую передачу
	public float shiftDownRp;				// Обороты для переключения на предыдущую передачу
	public float engineInertia;			    // Инерция двигателя
	public float drivetrainInertia;         // Инерция передний/задний мост. Влияет на резкость входа в дрифт
	public float engineFrictionFactor;      // Ускорение и максимальная скорость. Чем меньше значение, тем выше скорость. Обычно развивает больше мощности.
}
