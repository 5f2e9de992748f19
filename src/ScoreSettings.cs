/*
 * Holds scoring values set in the scene and exposes the last awakened instance through obj.
 */
using UnityEngine;

public class ScoreSettings : MonoBehaviour
{
	public static ScoreSettings obj;

	public float standardScore;

	public DistanceCoefficient[] DistanceCoefficients;

	public SpeedCoefficient[] SpeedCoefficients;

	public void Awake()
	{
		obj = this;
	}
}
