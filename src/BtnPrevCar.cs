/*
 * Drives the previous-car button. When enabled, it defers a check that disables itself on the
 * first car. Each click steps the shared car index down, shows that car, turns the select button
 * on and re-enables the next button.
 */
using UnityEngine;
using System.Collections;

public class BtnPrevCar : MonoBehaviour {

    public OnChangeStateBtn changeStateBtnNext, changeStateBtnPrev, changeStateBtnSelect;
    public ChangeCar changeCar;
    public SetCarInfo setCarInfo;

    void OnEnable()
    {
        StartCoroutine(Check());
    }

    IEnumerator Check()
    {
        // Yields once so the index is read after the enable call.
        yield return new WaitForSeconds(0);
        if (changeCar.indexCar == 0)
        {
            changeStateBtnPrev.ChangeState(false);
        }
        else
        {
            changeStateBtnPrev.ChangeState(true);
        }
    }

    void OnClick()
    {
        // Index 0 is the first car, so a click there does nothing.
        if (changeCar.indexCar >= 1)
        {
            changeStateBtnSelect.ChangeState(true);
            changeCar.indexCar--;

            changeCar.ChangeCarNow(ConvertIdToGPId.ToIdGP(changeCar.indexCar));

            if (changeCar.indexCar == 0)
            {
                changeStateBtnPrev.ChangeState(false);
            }
            if (changeStateBtnNext.btn.isEnabled == false)
            {
                changeStateBtnNext.ChangeState(true);
            }
        }
    }
}
