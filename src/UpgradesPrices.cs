/*
 * Serializable upgrade price percentages: engine, transmission, suspension, brake and nitro take
 * arrays, while wheels, tuning, neon and lights take one value each.
 */
using UnityEngine;

[System.Serializable]
public class UpgradesPrices
{
	public int[] enginePricePercent;
    public int[] transmisionPricePercent;
    public int[] suspensionPricePercent;
    public int[] brakePricePercent;
    public int[] nitroPricePercent;
    public int wheelPricePercent;
    public int tuningPricePercent;
    public int neonPricePercent;
    public int lightPricePercent;
}
