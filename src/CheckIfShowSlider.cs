/*
 * On enable, shows both size sliders only when the last set wheel is not 0 and is bought for the
 * current car, and hides both otherwise, the same rule CheckIfCanChangeSize uses for its button.
 */
using UnityEngine;

public class CheckIfShowSlider : MonoBehaviour
{
    int idCurrentCar;
    int idWheel;

    public GameObject sliderX;
    public GameObject sliderYZ;

    public static CheckIfShowSlider obj;

    bool show;

    void Awake()
    {
        obj = this;
    }

    void OnEnable()
    {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        idWheel = SetNewWheel.lastIdWheel;

        if (idWheel == 0)
        {
            sliderX.SetActive(false);
            sliderYZ.SetActive(false);
        }
        else
        {
            // Key example: car 5 and wheel 1 read "5IsBuyedElementWheel1".
            bool isBuyed = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(idCurrentCar + "IsBuyedElementWheel" + idWheel);
            if (isBuyed)
            {
                sliderX.SetActive(true);
                sliderYZ.SetActive(true);
            }
            else
            {
                sliderX.SetActive(false);
                sliderYZ.SetActive(false);
            }
        }
    }

}
