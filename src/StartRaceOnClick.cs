using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class StartRaceOnClick : MonoBehaviour
{
    int idCar;

    public static bool isStartRace = false;
    
    /// <summary>
    /// Puts the chosen car at its start spot, stopped in first gear with manual shifting, then
    /// shows the countdown.
    /// </summary>
    void OnClick()
    {
        
        idCar = ConvertIdToGPId.GPIdToId(ObscuredPrefs.GetInt("IdCar"));

        // The car's index (not its saved id) picks its start position: one entry per car.
        CreatePlayer.currentCar.transform.position = CarsPositionOnDragRace.obj.carPositionOnStartRace[idCar];


        Game.obj.pRaceMode.SetActive(false);
        // Restores time and sound, since entering race mode paused the game.
        Time.timeScale = 1;
        AudioListener.pause = false;
        
        Rigidbody rig = CreatePlayer.currentCar.GetComponent<Rigidbody>();
        rig.velocity = new Vector3(0, 0, 0);
        rig.angularVelocity = new Vector3(0, 0, 0);

        CreatePlayer.currentCar.GetComponent<Drivetrain>().gear = 1;
        Drivetrain drivetrain = CreatePlayer.currentCar.GetComponent<Drivetrain>();
        drivetrain.rpm = 0;
        drivetrain.automatic = false;

        Game.obj.standartControl.SetActive(true);
        Game.obj.PTimerStartRace.SetActive(true);
        isStartRace = true;
    }
}
