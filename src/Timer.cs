/*
 * Accumulates scaled frame time in two counters that start at zero and pause while
 * changeCameraWithButton.photoModePause is set.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    [HideInInspector]
    public float seconds, timePlayed;

    public static Timer obj;

    void Start()
    {
        obj = this;

        seconds = 0;
        timePlayed = 0;
    }

    void Update()
    {
        if (changeCameraWithButton.photoModePause == false)
        {
            seconds += Time.deltaTime;

            timePlayed += Time.deltaTime;
        }
    }


}
