/*
 * On click, passes the current car id, this item's wheel id and the car object to
 * SetNewWheel.SetNewWheelNow, then shows the size-change button only for a bought wheel other than
 * 0.
 */
using UnityEngine;

public class ChangeWheelOnClick : MonoBehaviour
{
    GameObject parentCar;

    int idElement;

    int idCurrentCar;

    [HideInInspector]
    GameObject wheel_lf;
    [HideInInspector]
    GameObject wheel_rf;
    [HideInInspector]
    GameObject wheel_lb;
    [HideInInspector]
    GameObject wheel_rb;

    void OnClick()
    {
        idCurrentCar = ChangeCar.obj.idCurrentCar;
        idElement = gameObject.GetComponent<IdElementForWheel>().idElement;
        parentCar = ChangeCar.obj.currentCar;
        SetNewWheel.SetNewWheelNow(idCurrentCar, idElement, parentCar);

        // Wheel 0 never gets the button; for other ids the bought flag key joins car id, text and
        // wheel id, e.g. car 3 and wheel 2 read "3IsBuyedElementWheel2".
        if (idElement == 0)
        {
            CheckIfCanChangeSize.obj.buttonWhenCanChangeSize.SetActive(false);
        }
        else
        {
            bool isBuyed = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(idCurrentCar + "IsBuyedElementWheel" + idElement);
            if (isBuyed)
                CheckIfCanChangeSize.obj.buttonWhenCanChangeSize.SetActive(true);
            else
                CheckIfCanChangeSize.obj.buttonWhenCanChangeSize.SetActive(false);


        }

    }
}
