/*
 * Counts how long the player stays in this trigger off the ground at a speed under 1. After
 * timeStopEngine it stops the engine, and after timeGameOver it triggers game over once.
 */
using UnityEngine;
using System.Collections;

public class TriggerFloatingInteraction : MonoBehaviour 
{
	public float timeGameOver;
	public float timeStopEngine;
	float seconds;
	public static float _seconds = 0;
	public string playerTag;
	Drivetrain drivetrainScript;
	bool execute = true;

	IEnumerator Start()
	{
		// Drivetrain.obj is read after one second, and until then the trigger does nothing.
		yield return new WaitForSeconds(1.0f);
		drivetrainScript = Drivetrain.obj;
	}
	
	void OnTriggerStay(Collider collider)
	{
   		if (collider.gameObject.tag == playerTag)
   		{
			if (drivetrainScript != null)
			{
				if (!drivetrainScript.OnGround() && execute)
				{
					if (Drivetrain.obj.currentspeed < 1.0f)
					{	
						// In a physics callback Time.deltaTime is the fixed step. The count resets
						// only on exit, not when the car lands or speeds up.
						seconds = seconds + Time.deltaTime;
						_seconds = seconds;
						if (seconds >= timeStopEngine)
						{
							Drivetrain.obj.minRPM = 0;
							Drivetrain.obj.maxRPM = 0;
							// Runs on every stay call once past the threshold.
							DataEngineStopSound.obj.Play();
						}
						if (seconds >= timeGameOver)
						{
							execute = false;
							StartCoroutine(GameOver());
						}
					}
				}
			}
		} 
	}

	public IEnumerator GameOver()
	{
		yield return null;
		Game.obj.PauseAndShowGameOver();
	}

	void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.tag == playerTag)
		{
			seconds = 0.0f;
			_seconds = 0;
		}
	}
}
