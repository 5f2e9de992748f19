/*
 * Animates a UIScrollBar value from its current value to a target over duration seconds. StartLerp
 * records both ends and resets the clock, and Update interpolates linearly until the time is up,
 * then snaps to the target.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScrollBarLerp : MonoBehaviour {
	
	public float duration = 1.0f;
	public float seconds;
	public UIScrollBar scrollBar;
	
	private float initialValue;
	private float finalValue;
	
	private bool execute;

	void Update () {

		if( execute == true)
		{
			seconds += Time.deltaTime;
			
			if(seconds < duration)
			{
				// Example: duration 1 and seconds 0.25 give 0.25, a quarter of the way.
				float percentange = Mathf.InverseLerp(0.0f, duration, seconds);
				
				scrollBar.value = Mathf.Lerp(initialValue, finalValue, percentange);
			}
			else
			{
				execute = false;
				scrollBar.value = finalValue;
			}
		}
	}
	
	public void StartLerp(float tFinalPosition){
		
		execute = true;
		seconds = 0.0f;
		initialValue = scrollBar.value;
		finalValue = tFinalPosition;
	}
}
