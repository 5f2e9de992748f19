/*
 * Counts the seconds of an active Everyplay recording in a shared static field, which the
 * recording start and stop events reset and switch on or off, and which advances each frame only
 * while the recording is not paused.
 */
using UnityEngine;

public class EveryPlayTimer : MonoBehaviour {
	
	public static float seconds;
	public float seconds1;

	/// <summary>
	/// Starts true, so no time counts until a recording-started event arrives.
	/// </summary>
	public static bool stopTimer = true;

	void Awake(){
		Everyplay.RecordingStarted += RecordingStartedDelegate;
		Everyplay.RecordingStopped += RecordingStoppedDelegate;
	}
	// Use this for initialization
	void Start () {
		seconds = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(stopTimer == false && Everyplay.IsPaused()==false){
			seconds += Time.deltaTime;
			seconds1 = seconds;
		}
	}

	
	void OnDestroy(){
		
		Everyplay.RecordingStarted -= RecordingStartedDelegate;
		Everyplay.RecordingStopped -= RecordingStoppedDelegate;
	}
	
	public void RecordingStartedDelegate(){
		seconds = 0f;
		stopTimer = false;
	}
	
	public void RecordingStoppedDelegate(){
		stopTimer = true;
		seconds = 0f;
	}
}
