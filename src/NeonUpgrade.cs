/*
 * Serializable neon upgrade option with an id, hidden cost and color.
 */
using UnityEngine;

[System.Serializable]
public class NeonUpgrade {
	public int id;
	[HideInInspector]
	public int cost;
	public Color color;
}
