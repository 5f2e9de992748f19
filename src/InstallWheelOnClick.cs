/*
 * On click, saves this item's wheel index as the installed wheel for the current car, moves the
 * installed mark from the previous item to this one, hides this object and raises the static
 * needToSave flag.
 */
using UnityEngine;

public class InstallWheelOnClick : MonoBehaviour
{
    int idCurrentCar;

    [HideInInspector]
    public IdElementForWheel idElementForWheel;

    public static bool needToSave;

    void OnClick()
    {
        idCurrentCar = ChangeCar.obj.idCurrentCar;

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("IdWheel" + idCurrentCar, idElementForWheel.idElement);

        // textureOldInstall must already be set, which CreateElementForWheel does only when the
        // saved id matches a built item.
        CreateElementForWheel.textureOldInstall.gameObject.SetActive(false);
        idElementForWheel.textureInstall.gameObject.SetActive(true);

        CreateElementForWheel.textureOldSelected = idElementForWheel.textureSelected;
        CreateElementForWheel.textureOldInstall = idElementForWheel.textureInstall;

        gameObject.SetActive(false);

        needToSave = true;

    }
}
