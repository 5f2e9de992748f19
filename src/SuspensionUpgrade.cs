using UnityEngine;

[System.Serializable]
public class SuspensionUpgrade
{
    public bool isNew;
    [HideInInspector]
    public int cost;

    /// <summary>
    /// Upgrade may only raise ride height, never lower it.
    /// </summary>
    public bool clirens; // Можно брать для увеличения, но не уменьшать клиренс

    /// <summary>
    /// Upgrade may only raise camber; the player tunes camber separately.
    /// </summary>
    public bool camber; // Можно брать для увеличения, но не уменьшать развал(развал настраивается отдельно игроком, это для примера)

    public float suspensionTravel;          // Ход подвески
    public float suspensionRate;            // Жёсткость подвески
    public float bumpRate;                  // Bump Орбратное сжатие
    public float reboundRate;               // Rebound Отбойная жёсткость
    public float antiRollBarRate;           // Движение между колеса (занижение одной ось, для укомплектовки нижней части машины) Чаще всего используется в багги
}
