/*
 * Updates a minutes:seconds label once per second from Timer.obj.seconds, skipping updates while
 * photo mode is paused.
 */
using System;
using UnityEngine;

public class ShowTime : MonoBehaviour //use PLAYER CLOCK
{

    int current;
    int last;
 
    UILabel label;

    void Start()
    {
        label = gameObject.GetComponent<UILabel>();
        label.text = string.Format("{0:00}:{1:00}", 0, 0);
        InvokeRepeating("ShowTimeNow", 0, 1);
    }

    void ShowTimeNow()
    {
        if(changeCameraWithButton.photoModePause == false)
        {
            var timespan = TimeSpan.FromSeconds(Mathf.Floor(Timer.obj.seconds));
            current = timespan.Seconds;
            // The label is rewritten only when the seconds part changes; 65.4 s floors to 65 and
            // shows as 01:05.
            if (current != last)
            {
                label.text = string.Format("{0:00}:{1:00}", timespan.Minutes, current); //show time
                last = timespan.Seconds;
            }
        }
    }
}
