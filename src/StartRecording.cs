/*
 * Record button that toggles Everyplay between recording and paused, driving an Animator through
 * the isStarted, isPaused and isStoped triggers. When isRecording is true at enable, recording
 * starts at once. isExistVideo is reset on Start, set from each start attempt and read by
 * ShowNotVideo.
 */
using UnityEngine;

public class StartRecording : MonoBehaviour {
	public static bool  isExistVideo;
	public bool isRecording = false;
	public Animator RecordingAnimator;
	void Start(){
		isExistVideo = false;
	}

	public void OnEnable(){
		if (isRecording) {
			MyEveryPlay myEveryPlay = new MyEveryPlay ();
			isRecording = true;
			RecordingAnimator.SetTrigger ("isStarted");
			isExistVideo = myEveryPlay.StartOrResumeEveryPlay ();

		} else {
			// When not recording, the animator shows stopped if isStoped is set, or paused if
			// Everyplay reports a pause.
			if (MyEveryPlay.isStoped) {
				RecordingAnimator.SetTrigger ("isStoped");
			}else if (Everyplay.IsPaused()){
				RecordingAnimator.SetTrigger ("isPaused");
			}
		}
	}

	void OnClick(){
		MyEveryPlay myEveryPlay = new MyEveryPlay ();

		// A click while recording pauses; otherwise it starts or resumes.
		if (isRecording) {
			RecordingAnimator.SetTrigger ("isPaused");
			isRecording = false;
			myEveryPlay.PauseEveryPlay ();
		}else{
			isRecording = true;
			RecordingAnimator.SetTrigger ("isStarted");
			isExistVideo = myEveryPlay.StartOrResumeEveryPlay ();
		}
	}


}
