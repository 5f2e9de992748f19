using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Counts total play time in whole seconds and stores it under "TotalTimePlayed".
/// </summary>
public class MyRealTimePlayed : MonoBehaviour {
    public static MyRealTimePlayed obj;

    public int myRealtime;

    private System.Timers.Timer aTimmer = new System.Timers.Timer();

    public int secondsForUpdate = 5;
    public float secondsForUpdatePlayerPrefs = 20f;
    
	void Awake () {

        obj = this;
        myRealtime = ObscuredPrefs.GetInt("TotalTimePlayed");


        // The System.Timers.Timer ticks on a thread pool thread, so OnTimmer must not touch Unity
        // objects.
        aTimmer = new System.Timers.Timer(secondsForUpdate * 1000);
        aTimmer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimmer);

        aTimmer.Start();
    }

    void Start() {

        // Time is saved every secondsForUpdatePlayerPrefs seconds only in the menu scene.
        if (InfoScenes.obj.menuScene == SceneManager.GetActiveScene().buildIndex)
        {
            InvokeRepeating("SaveTime", 0f, secondsForUpdatePlayerPrefs);
        }

    }

    public void SaveTime() {
        obj.UpdatePlayerPrefs();
    }

    public void OnTimmer(object sender, System.Timers.ElapsedEventArgs e) {
        // Adds a whole step per tick, so time is counted in blocks of secondsForUpdate (5 s by
        // default).
        // Atomic, so a reset or save on the main thread at the same time is not lost.
        System.Threading.Interlocked.Add(ref myRealtime, secondsForUpdate);
    }

    public int GetTimePlayedAndUpdatePPrefs () {
        ObscuredPrefs.SetInt("TotalTimePlayed", myRealtime);
        return myRealtime;
    }

    public void UpdatePlayerPrefs() {
        ObscuredPrefs.SetInt("TotalTimePlayed", myRealtime);
    }

    public void SetTimePlayed(int time) {
        myRealtime = time;
        ObscuredPrefs.SetInt("TotalTimePlayed", myRealtime);
    }

    void OnEnable() {
        aTimmer.Start();
    }

    void OnDisable() {
        // Stops the timer so it no longer adds time after the component is disabled.
        aTimmer.Stop();
    }
}
