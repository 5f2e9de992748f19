/*
 * On enable, shows the finished race time and the best time, and saves the result as the new
 * record when none exists or it is not slower.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShowResultRace : MonoBehaviour
{

    public GameObject bestResultGO;
    public UILabel lblRecord;
    public UILabel lblResult;
    private float timeRaceRecord;
    private float timeRaceResult;

    private System.TimeSpan timespan;



    private void OnEnable()
    {
        
        timespan = System.TimeSpan.FromSeconds(RaceTimer.obj.seconds);
        timeRaceRecord = ObscuredPrefs.GetFloat("TimeRaceRecord");
        timeRaceResult = RaceTimer.obj.seconds; //CLOCK
        
        bestResultGO.SetActive(false);
        // A stored record of 0 or less counts as none. Ties also replace the record and show the
        // best-result marker, for example a record of 42.0 and a result of 42.0.
        if(timeRaceRecord <= 0 || timeRaceRecord >= timeRaceResult)
        {
            bestResultGO.SetActive(true);
            timeRaceRecord = timeRaceResult;
            ObscuredPrefs.SetFloat("TimeRaceRecord", timeRaceRecord);
        }

        // Only the TimeSpan's minutes and seconds are shown, so fractions are dropped and hours
        // wrap: 3725 s shows as 02:05.
        lblResult.text = "Result :" + string.Format("{0:00}:{1:00}", timespan.Minutes, timespan.Seconds);
        
        timespan = System.TimeSpan.FromSeconds(timeRaceRecord);
        lblRecord.text = "Record :" + string.Format("{0:00}:{1:00}", timespan.Minutes, timespan.Seconds);

    }

}
