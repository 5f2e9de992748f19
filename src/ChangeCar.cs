using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Shows one car in the garage: makes it from the car's prefab under this object, applies the
/// parts saved for it and shows the car menu's panel for it.
/// </summary>
public class ChangeCar : MonoBehaviour
{
    public static ChangeCar obj;

    [HideInInspector]
    public GameObject currentCar;
    [HideInInspector]
    public int idCurrentCar;    // saved id of the shown car
    [HideInInspector]
    public int indexCar;        // its index in SetCarInfo.obj.cars

    // The car menu's panels: the open car's (Select, score), the price with Buy, what is still to earn.
    public GameObject panelOpenCar, panelBuyCar, panelCloseCar;

    void Awake()
    {
        obj = this;
    }

    void Start()
    {
        ChangeCarNow(ObscuredPrefs.GetInt("IdCar"));
    }

    /// <summary>
    /// Shows the car saved under idCar (the first car for an id no car has) with its saved parts.
    /// </summary>
    public void ChangeCarNow(int idCar)
    {
        indexCar = ConvertIdToGPId.GPIdToId(idCar);
        idCurrentCar = ConvertIdToGPId.ToIdGP(indexCar);

        if (currentCar != null)
        {
            Destroy(currentCar);
        }
        CarInfo car = SetCarInfo.obj.cars[indexCar];
        currentCar = Instantiate(car.carPrefab, transform, false);
        currentCar.transform.localPosition = car.initialPositionLocalCoord;

        UseElements use = SetCarInfo.obj.useElements;
        SetTuning();
        if (use.useWheelUpgrade)
        {
            SetWheel();
        }
        if (use.useSuspension)
        {
            SetSuspension.SetSuspensionNow(idCurrentCar, currentCar);
        }
        if (use.useGlassUpgrade)
        {
            SetGlassColor.SetGlassColorNow(idCurrentCar, ObscuredPrefs.GetInt("MaterialIdGlass" + idCurrentCar), currentCar);
        }
        if (use.useLightUpgrade)
        {
            SetLight();
        }
        if (use.useNeonUpgrade)
        {
            SetNeonNow();
        }

        // One panel comes with the car, switched off first so that its OnEnable reads this car.
        GameObject[] panels = { panelOpenCar, panelBuyCar, panelCloseCar };
        foreach (GameObject panel in panels)
        {
            panel?.SetActive(false);
        }
        int shown = ObscuredPrefs.GetBool("IsOpenCar" + idCurrentCar) ? 0 : ScoreCar.GetTotalScoreCar(idCurrentCar) >= car.needScoreCar ? 1 : 2;
        panels[shown]?.SetActive(true);
    }

    /// <summary>
    /// Takes the stock heights of the wheel pivots as the base the saved ride height is added to,
    /// then fits the saved wheels.
    /// </summary>
    void SetWheel()
    {
        SetNewWheel.wheelsFrontPositionY = SetNewWheel.findChildInHierarchy(currentCar, "WheelFL").localPosition.y;
        SetNewWheel.wheelsRearPositionY = SetNewWheel.findChildInHierarchy(currentCar, "WheelRL").localPosition.y;
        SetWheelWithoutPosition();
    }

    /// <summary>
    /// Puts back the installed wheels with their saved size, height, rim colour and camber, e.g.
    /// after another wheel was tried on.
    /// </summary>
    public void SetWheelWithoutPosition()
    {
        SetNewWheel.SetNewWheelNow(idCurrentCar, ObscuredPrefs.GetInt("IdWheel" + idCurrentCar), currentCar);
        SetNewWheel.SetCamber(idCurrentCar, currentCar);
    }

    public void SetLight()
    {
        SetLightColor.SetNewLightColor(idCurrentCar, ObscuredPrefs.GetInt("IdLight" + idCurrentCar), currentCar);
    }

    /// <summary>
    /// Puts back the installed neon (-1: none) after another one was tried on.
    /// </summary>
    public void SetNeonNow()
    {
        SetNeon.SetNewNeon(idCurrentCar, ObscuredPrefs.GetInt("IdNeon" + idCurrentCar), currentCar);
    }

    /// <summary>
    /// Puts back the saved paint of the body and its tuning parts.
    /// </summary>
    public void SetTuning()
    {
        SetNewTuning.UpdateColor(idCurrentCar);
    }
}
