/*
 * Groups the interior, exterior and police variants of one dashboard.
 */
using UnityEngine;

[System.Serializable]
public class Dashboard1
{
	public GameObject interior;
	public GameObject exterior;
	public GameObject policeInterior;
	public GameObject policeExterior;
}
