/*
 * Drives the next-car button. When enabled, it defers a check that finds the last car index and
 * disables itself on the last car. Each click advances the shared car index, shows that car, turns
 * the select button on and re-enables the previous button.
 */
using UnityEngine;
using System.Collections;

public class BtnNextCar : MonoBehaviour
{
    public OnChangeStateBtn changeStateBtnNext, changeStateBtnPrev, changeStateBtnSelect;
    public ChangeCar changeCar;
    public SetCarInfo setCarInfo;

    private int lastCarIndex;

    void OnEnable()
    {
        StartCoroutine(Check());   
    }

    IEnumerator Check()
    {
        // Yields once so the check runs after the enable call rather than inside it.
        yield return new WaitForSeconds(0);
        // OnClick relies on Check having set lastCarIndex.
        lastCarIndex = setCarInfo.cars.Length - 1;
        if (changeCar.indexCar == lastCarIndex)
        {
            changeStateBtnNext.ChangeState(false);
        }
        else
        {
            changeStateBtnNext.ChangeState(true);
        }
    }

    void OnClick()
    {
        // Before Check has run, lastCarIndex is still 0, so a click then changes nothing.
        if (changeCar.indexCar < lastCarIndex)
        {
            changeStateBtnSelect.ChangeState(true);
            changeCar.indexCar++;

            changeCar.ChangeCarNow(ConvertIdToGPId.ToIdGP(changeCar.indexCar));

            // Reaching the final car, e.g. index 4 of 5 cars, disables this button.
            if (changeCar.indexCar == lastCarIndex)
            {
                changeStateBtnNext.ChangeState(false);
            }
            if (changeStateBtnPrev.btn.isEnabled == false)
            {
                changeStateBtnPrev.ChangeState(true);
            }
        }
    }
}
