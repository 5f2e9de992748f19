/*
 * Serializable brake upgrade entry with a new flag, hidden cost and braking torque.
 */
using UnityEngine;

[System.Serializable]
public class BrakeUpgrade {

	public bool isNew;
	[HideInInspector]
	public int cost;

	public int brakeFrictionTorque;	// Тормозной момент
}
