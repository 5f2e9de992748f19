using UnityEngine;

/// <summary>
/// Show information for buing the car which is needed
/// </summary>
public class ShowCloseInfo : MonoBehaviour
{
    //Object display information of the car
    public UILabel lblCarName;
    public UILabel lblCarInfo;

    private int indexCar;
    void OnEnable()
    {
        indexCar = ChangeCar.obj.indexCar;
        lblCarName.text = SetCarInfo.obj.cars[indexCar].carName;

        int previousCar = 0;
        // Points shown are those still needed on the previous car; the first car checks against
        // itself.
        if (indexCar != 0)
        {
            previousCar = indexCar - 1;
        }
        else
        {
            previousCar = 0;
        }
        previousCar = ConvertIdToGPId.ToIdGP(previousCar);
        int scoreCar = ScoreCar.GetTotalScoreCar(previousCar);

        // Can be zero or negative when the previous car already has enough points.
        int howScoreNeeded = SetCarInfo.obj.cars[indexCar].needScoreCar - scoreCar;
        lblCarInfo.text = Language.Get("EARN") + " "  + howScoreNeeded.ToString()+" " + Language.Get("POINTS") + ".";
    }
}
