using UnityEngine;

/// <summary>
/// Race countdown: shows whole seconds left, then hands control to the race timer.
/// </summary>
public class StartTimerRace : MonoBehaviour
{
    // The number of seconds for the countdown (use seconds as your timeScale or convert to a format you need
    public int totalSeconds = 4;

    float seconds;
    UILabel label;

    // Use this for initialization
    void Awake()
    {
        label = GetComponent<UILabel>();
    }
    void OnEnable ()
    {
        
        label.text = totalSeconds.ToString();
        seconds = totalSeconds;
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        //timer run
        seconds -= Time.deltaTime;

        // The cast truncates, so a 4 s countdown shows 3 right after it starts.
        label.text = ((int)seconds).ToString();

       
        //ready to start race
        if (seconds < 1)
        {
            Drivetrain drivetrain = CreatePlayer.currentCar.GetComponent<Drivetrain>();
            drivetrain.automatic = true;

            Game.obj.PTimerStartRace.SetActive(false);

            drivetrain.engineAngularVelo = drivetrain.startEngineAngularVelo;

            RaceTimer.obj.gameObject.SetActive(true);

        }
    }
}
