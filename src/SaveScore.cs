/*
 * Adds the current run's distance, play time and score to per-level and per-car totals in
 * ObscuredPrefs. The baseline totals are read once, on the first save. Each later save writes the
 * baseline plus the run's current values, so repeated saves in one run replace the increment
 * rather than stack it. It reads live values from Timer, SetLabelDistance and Raycast.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

public class SaveScore
{

    private int boostKmStatus;
    private int boostPointsStatus;
    private float distanceLevel;
    private int idLevel;
    private int indexLevel;
    private int timePlayed;
    private int totalTime;

    private int idCar;
    private int indexCar;
    private int scoreCar;
    private int totalScore;
    private float totalDistance;
    private float totalDistanceLevel;

    private bool isSetInitialValue;

    /// <summary>
    /// The baselines use the car and level ids in effect at the first save, and later saves add to
    /// these same baselines.
    /// </summary>
    void SetInitialValue()
    {
        idCar = ObscuredPrefs.GetInt("IdCar");
        idLevel = ObscuredPrefs.GetInt("IdLevel");
        isSetInitialValue = true;
        totalDistanceLevel = DistanceLevel.GetTotalDistance(idLevel);
        distanceLevel = DistanceLevel.GetDistance(idLevel);
        timePlayed = ObscuredPrefs.GetInt("TimePlayed" + idLevel);
        totalTime = ObscuredPrefs.GetInt("TotalTime");
        totalScore = ScoreCar.GetTotalScoreCar(idCar);
        scoreCar = ScoreCar.GetScoreCar(idCar);

    }

    public void SaveScoreGame()
    {
        if (!isSetInitialValue)
        {
            SetInitialValue();
        }
        if (SetCarInfo.isNotNull)
        {
            for (int i = 0; i < SetCarInfo.obj.cars.Length; i++)
            {
                ObscuredPrefs.SetInt("GooglePlayId" + i, SetCarInfo.obj.cars[i].idGoogplePlay);
            }
        }

        // The ids are read again on every save, but the baselines stay as they were at the first
        // call.
        idCar = ObscuredPrefs.GetInt("IdCar");
        idLevel = ObscuredPrefs.GetInt("IdLevel");

        if (SetCarInfo.isNotNull)
        {
            indexCar = ConvertIdToGPId.GPIdToId(idCar);
            indexLevel = ConvertIdToGPId.GPIdToIdForLevel(idLevel);
        }

        // Total time is written even when the distance check below fails.
        ObscuredPrefs.SetInt("TotalTime", (int)(totalTime + Timer.obj.timePlayed));


        ObscuredFloat a = SetLabelDistance.obj.convertedDistance;
        // A run under 0.1 km saves no distance, level time or score.
        if (a >= 0.1f)
        {
            boostKmStatus = ObscuredPrefs.GetInt("BoostKm");
            if (boostKmStatus == 1)
            {
                // With the km boost on, distance counts double: a 5 km baseline plus a 1.2 km run
                // saves 7.4 km.
                DistanceLevel.SetTotalDistance(idLevel, totalDistanceLevel + a * 2);
                DistanceLevel.SetDistance(idLevel, distanceLevel + a * 2);
                
            }
            else
            {
                DistanceLevel.SetTotalDistance(idLevel, totalDistanceLevel + a);
                DistanceLevel.SetDistance(idLevel, distanceLevel + a);
            }

            ObscuredPrefs.SetInt("TimePlayed" + idLevel, (int)(timePlayed + Timer.obj.timePlayed));
            
            if (MyRealTimePlayed.obj != null)
            {
                MyRealTimePlayed.obj.UpdatePlayerPrefs();
            }

            boostPointsStatus = ObscuredPrefs.GetInt("BoostPoints");

            if (boostPointsStatus == 1)
            {
                // The score is cut to an int before doubling: 150.7 with the boost adds 300
                // points.
                ScoreCar.SetTotalScoreCar(idCar, (int)Raycast.totalScore * 2 + totalScore);
                ScoreCar.SetScoreCar(idCar, (int)Raycast.totalScore * 2 + scoreCar);
                
            }
            else
            {
                ScoreCar.SetTotalScoreCar(idCar, (int)Raycast.totalScore + totalScore);
                ScoreCar.SetScoreCar(idCar, (int)Raycast.totalScore + scoreCar);
            }
        
        }

        // Writes all the changed keys to storage.
        ObscuredPrefs.Save();

    }
}
