// Stand-in for the Everyplay video recording SDK: recording is supported; it keeps the recording, paused,
// face cam and metadata state and raises RecordingStarted / RecordingStopped. Nothing is captured or shown;
// it keeps that the last recording was played back and that the sharing modal was opened.
using System.Collections.Generic;

public static class Everyplay
{
    public delegate void RecordingStartedDelegate();
    public delegate void RecordingStoppedDelegate();

    public static event RecordingStartedDelegate RecordingStarted;
    public static event RecordingStoppedDelegate RecordingStopped;

    private static bool recording;
    private static bool paused;
    private static bool faceCamRunning;
    private static bool faceCamAudioOnly;

    // The metadata last set for the recording.
    public static readonly Dictionary<string, object> Metadata = new Dictionary<string, object>();

    // Set by PlayLastRecording and ShowSharingModal.
    public static bool LastRecordingPlayed;
    public static bool SharingModalShown;

    public static bool IsRecordingSupported()
    {
        return true;
    }

    public static bool IsRecording()
    {
        return recording;
    }

    public static bool IsPaused()
    {
        return recording && paused;
    }

    public static void StartRecording()
    {
        if (recording)
            return;
        recording = true;
        paused = false;
        Metadata.Clear();
        if (RecordingStarted != null)
            RecordingStarted();
    }

    public static void StopRecording()
    {
        if (!recording)
            return;
        recording = false;
        paused = false;
        if (RecordingStopped != null)
            RecordingStopped();
    }

    public static void PauseRecording()
    {
        if (recording)
            paused = true;
    }

    public static void ResumeRecording()
    {
        paused = false;
    }

    public static void SetMetadata(string key, object val)
    {
        Metadata[key] = val;
    }

    public static void SetMetadata(Dictionary<string, object> dict)
    {
        foreach (KeyValuePair<string, object> pair in dict)
            Metadata[pair.Key] = pair.Value;
    }

    public static void PlayLastRecording()
    {
        LastRecordingPlayed = true;
    }

    public static void ShowSharingModal()
    {
        SharingModalShown = true;
    }

    public static void FaceCamStartSession()
    {
        faceCamRunning = true;
    }

    public static void FaceCamStopSession()
    {
        faceCamRunning = false;
    }

    public static bool FaceCamIsSessionRunning()
    {
        return faceCamRunning;
    }

    public static void FaceCamSetAudioOnly(bool audioOnly)
    {
        faceCamAudioOnly = audioOnly;
    }
}
