/*
 * Disables the current car's Raycast component at start and schedules ActivateScript, which
 * re-enables it, with a three-second delay.
 */
using UnityEngine;

public class ActivateScriptAfterTime : MonoBehaviour
{
	private void Start()
	{
		this.raycast = CreatePlayer.currentCar.GetComponent<Raycast>();
		this.raycast.enabled = false;
		base.InvokeRepeating("ActivateScript", 3f, 0f);
	}

	public void ActivateScript()
	{
		this.raycast.enabled = true;
	}

	public Raycast raycast;
}
