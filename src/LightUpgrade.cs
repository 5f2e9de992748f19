/*
 * Serializable light upgrade option with an id, hidden cost, light color and material color.
 */
using UnityEngine;

[System.Serializable]
public class LightUpgrade {
	public int id;
	[HideInInspector]
	public int cost;
	public Color color;
	public Color materialColor;
}
