/*
 * Opens the drag-race panel when the player car stays in this trigger at low speed, pausing the
 * game and hiding the normal controls.
 */
using UnityEngine;

public class TriggerStartRace : MonoBehaviour
{
    public static TriggerStartRace obj;

    public string playerTag;

    /// <summary>
    /// Cleared once the panel opens, so staying inside does not reopen it; set again on each fresh
    /// entry.
    /// </summary>
    private bool canStartDragRace = true;

    private void Awake()
    {
        obj = this;
    }

    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == playerTag && canStartDragRace)
        {

            Drivetrain drivetrain = CreatePlayer.currentCar.GetComponent<Drivetrain>();

            // Speed must be 10 or less, in the units of Drivetrain.currentspeed.
            if (drivetrain.currentspeed <= 10)
            {
                Game.obj.Pause();
                
                Game.obj.pRaceMode.SetActive(true);

                Game.obj.standartControl.SetActive(false);              
                canStartDragRace = false;
            }

        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == playerTag)
        {
            canStartDragRace = true;
        }
    }
}
