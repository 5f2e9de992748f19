/*
 * Each time it is enabled, shows or hides the size-change button for the wheel last set through
 * SetNewWheel on the current car; ChangeWheelOnClick toggles the same button through the static
 * obj set in Awake.
 */
using UnityEngine;

public class CheckIfCanChangeSize : MonoBehaviour
{
    int idCurrentCar;
    int idWheel;

    public GameObject buttonWhenCanChangeSize;

    public static CheckIfCanChangeSize obj;

    bool show;

    void Awake()
    {
        obj = this;
    }

    void OnEnable()
    {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        idWheel = SetNewWheel.lastIdWheel;

        // Wheel 0 hides the button outright; any other id needs the bought flag that
        // CreateElementForWheel also reads.
        if (idWheel == 0)
        {
            buttonWhenCanChangeSize.SetActive(false);
        }
        else
        {
            bool isBuyed = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(idCurrentCar + "IsBuyedElementWheel" + idWheel);
            if (isBuyed)
                buttonWhenCanChangeSize.SetActive(true);
            else
                buttonWhenCanChangeSize.SetActive(false);
        }
    }

}
