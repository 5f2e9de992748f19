using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Collects the saved progress from prefs: chosen car and level, opened cars and levels, points,
/// kilometres and play time, by pref key. This is what a sync writes to the cloud.
/// </summary>
public class GetCurrentData
{
    [System.Serializable]
    public class Data
    {
        public Dictionary<string, int> ints = new Dictionary<string, int>();
        public Dictionary<string, float> floats = new Dictionary<string, float>();
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
    }

    public static Data GetCurrentDataNow()
    {
        Data data = new Data();

        // The play time counter saves only every few seconds, so it is saved now first.
        if (MyRealTimePlayed.obj != null)
        {
            MyRealTimePlayed.obj.GetTimePlayedAndUpdatePPrefs();
        }

        data.ints["IdCar"] = ObscuredPrefs.GetInt("IdCar");
        data.ints["IdLevel"] = ObscuredPrefs.GetInt("IdLevel");
        data.ints["ScoreCar"] = ScoreCar.GetTotalScoreCar(0);
        data.ints["TotalTime"] = ObscuredPrefs.GetInt("TotalTime");
        data.ints["TotalTimePlayed"] = ObscuredPrefs.GetInt("TotalTimePlayed");
        data.floats["TotalDistance"] = DistanceLevel.GetTotalDistance();

        // Cars and levels are saved under their Google Play ids.
        if (SetCarInfo.isNotNull)
        {
            for (int i = 0; i < SetCarInfo.obj.cars.Length; i++)
            {
                int idCar = ConvertIdToGPId.ToIdGP(i);
                data.bools["IsOpenCar" + idCar] = ObscuredPrefs.GetBool("IsOpenCar" + idCar);
                data.ints["ScoreCar" + idCar] = ScoreCar.GetScoreCar(idCar);
            }
        }

        if (SetLevelInfo.isNotNull)
        {
            for (int i = 0; i < SetLevelInfo.obj.levels.Length; i++)
            {
                int idLevel = ConvertIdToGPId.ToIdGPForLevel(i);
                data.bools["IsOpenLevel" + idLevel] = ObscuredPrefs.GetBool("IsOpenLevel" + idLevel);
                data.floats["DistanceLevel" + idLevel] = DistanceLevel.GetDistance(idLevel);
                data.ints["TimePlayed" + idLevel] = ObscuredPrefs.GetInt("TimePlayed" + idLevel);
            }
        }

        return data;
    }
}
