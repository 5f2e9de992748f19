/*
 * Wraps Everyplay recording: it starts or resumes with the saved face-cam mode, pauses with score
 * metadata attached, and stops. The static isStoped flag is shared with UI scripts, which read it
 * to pick an animation state or set it before playback and sharing. StartOrResumeEveryPlay reads
 * the "FaceCam" value into faceCamMode and starts a face-cam session only when "FacecamPermission"
 * is saved. It records only when MenuSettings reports recording support.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class MyEveryPlay  {
	public enum FaceCamMode {
		Off,
		OnlySound,
		All
	}

	private float avgSpeed;
	public static bool isStoped = true;
	public bool isExistVideo;
	public FaceCamMode faceCamMode;

	/// <summary>
	/// The exact values 0, 0.5 and 1 select Off, OnlySound and All. Any other value leaves
	/// faceCamMode unchanged, which on a new instance is Off.
	/// </summary>
	public void GetFaceCamMode(){
		float tempFaceCamMode = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat ("FaceCam");

		if (tempFaceCamMode == 0) {
			faceCamMode = FaceCamMode.Off;
		}

		if (tempFaceCamMode == 0.5f) {
			faceCamMode = FaceCamMode.OnlySound;
		}

		if (tempFaceCamMode == 1) {
			faceCamMode = FaceCamMode.All;
		}

	}

	/// <summary>
	/// Returns true whenever MenuSettings reports recording support; StartRecording stores the
	/// result as isExistVideo. isStoped is cleared even when support is missing.
	/// </summary>
	public bool StartOrResumeEveryPlay(){
		bool permission = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("FacecamPermission");
		isStoped = false;
		GetFaceCamMode ();
		if (MenuSettings.isRecordingSuport == true) {
			if(faceCamMode == FaceCamMode.Off){
				Everyplay.FaceCamStopSession ();
				EveryPlayResumeOrStart ();
			}


			if (faceCamMode == FaceCamMode.OnlySound) {
				// Without permission, recording still starts, just without a face-cam session.
				if (permission) {
					Everyplay.FaceCamSetAudioOnly (true);
					Everyplay.FaceCamStartSession ();			
				} 
				EveryPlayResumeOrStart ();
			}

			if (faceCamMode == FaceCamMode.All) {
				
				if (permission) {
					Everyplay.FaceCamSetAudioOnly (false);
					Everyplay.FaceCamStartSession ();
				} 
				EveryPlayResumeOrStart ();
			}
			return true;
		}
		return false;

	}

	public void EveryPlayResumeOrStart(){

		isStoped = false;
			// A paused recording is resumed; otherwise a new one is started.
			if (Everyplay.IsPaused ()) {
				Everyplay.ResumeRecording ();
			} else {
				
				Everyplay.StartRecording ();
			}

	
	}

	public void StopEveryPlay(){
		isStoped = true;
		if (Everyplay.IsRecordingSupported ()) {
			Everyplay.FaceCamStopSession ();
			Everyplay.StopRecording ();
		}

	}

	public void PauseEveryPlay(){
		if (Everyplay.IsRecording ()) {
			isStoped = false;
	
			ObscuredFloat distance = SetLabelDistance.obj.convertedDistance;

			// When no time has been played, the average speed is 0 instead of dividing by zero.
			if (Timer.obj.timePlayed != 0) {
				avgSpeed = distance / (Timer.obj.timePlayed / 3600);
			} else {
				avgSpeed = 0;
			}

			string scored = Language.Get ("SCORED");
			string pointsIn = Language.Get ("POINTS_IN");
			int idLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("IdLevel");
			// The saved "IdLevel" goes through GPIdToIdForLevel before it indexes the level list.
			int gpIdLevel = ConvertIdToGPId.GPIdToIdForLevel (idLevel);
			string levelName = SetLevelInfo.obj.levels [gpIdLevel].nameLevel;
			levelName = Language.Get (levelName);


			// With metadataType 0, each key is sent in its own call; otherwise all keys are sent
			// together in one dictionary.
			if (SetMetadataData.metadataType == 0) {
				Everyplay.SetMetadata ("scored", scored);
				Everyplay.SetMetadata ("points_in", pointsIn);
				Everyplay.SetMetadata ("score", Raycast.totalScore);
				Everyplay.SetMetadata ("distance", distance);
				Everyplay.SetMetadata ("avg_speed", avgSpeed);
				Everyplay.SetMetadata ("level_name", levelName );

			} else {
				Dictionary<string,object> tempDictionary = new Dictionary<string,object> ();

				tempDictionary.Add ("scored", scored);
				tempDictionary.Add ("points_in", pointsIn);
				tempDictionary.Add ("level_name", levelName);
				tempDictionary.Add ("distance", distance);
				tempDictionary.Add ("avg_speed", avgSpeed);
				tempDictionary.Add ("score", Raycast.totalScore);

				Everyplay.SetMetadata (tempDictionary);
			}
			// The face-cam session ends before pausing; resuming through StartOrResumeEveryPlay
			// starts a new one.
			if (Everyplay.FaceCamIsSessionRunning ()) {
				Everyplay.FaceCamStopSession ();
			}
			Everyplay.PauseRecording ();
		}
	}
}
