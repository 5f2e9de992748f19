/*
 * Inspector-editable record pairing a car object with two speed values defaulting to 150.
 */
using UnityEngine;

[System.Serializable]
public class CarsInfoRaceMode 
{
	public GameObject CarGO;
	public int TCMaxSpeed = 150;
	public int TCMinSpeed = 150;
}
