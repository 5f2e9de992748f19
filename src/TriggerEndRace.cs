/*
 * When a playerTag collider enters during a race, freezes time, clears the race flag, hides the
 * timer and controls, and shows the results panel.
 */
using UnityEngine;

public class TriggerEndRace : MonoBehaviour
{
    public string playerTag;

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == playerTag && StartRaceOnClick.isStartRace)
        {
            Time.timeScale = 0;
            StartRaceOnClick.isStartRace = false;
            
            RaceTimer.obj.gameObject.SetActive(false);
            Game.obj.pResultRaceMode.SetActive(true);
            Game.obj.standartControl.SetActive(false);
        }
    }
}
