/// <summary>
/// Maps between the index of a car or level in the game's arrays and the id it is saved under
/// (the "IdCar"/"IdLevel" prefs and the per-car and per-level keys).
/// </summary>
public static class ConvertIdToGPId
{
    /// <summary>
    /// Car index to saved id: the car's idGoogplePlay.
    /// </summary>
    public static int ToIdGP(int index)
    {
        return SetCarInfo.obj.cars[index].idGoogplePlay;
    }

    /// <summary>
    /// Saved car id to index; an id no car has (nothing saved yet) gives the first car.
    /// </summary>
    public static int GPIdToId(int idGP)
    {
        CarInfo[] cars = SetCarInfo.obj.cars;
        for (int i = 0; i < cars.Length; i++)
        {
            if (cars[i].idGoogplePlay == idGP)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Levels carry no id of their own, so a level is saved under its index.
    /// </summary>
    public static int ToIdGPForLevel(int index)
    {
        return index;
    }

    public static int GPIdToIdForLevel(int idGP)
    {
        return idGP;
    }
}
