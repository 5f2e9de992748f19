using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Applies a car's saved paint to its body material, which its tuning parts share.
/// </summary>
public class SetNewTuning : MonoBehaviour
{
    public static void UpdateColor(int idCar)
    {
        int indexCar = ConvertIdToGPId.GPIdToId(idCar);
        int idColor = ObscuredPrefs.GetInt("MaterialId" + idCar.ToString());
        SetCarInfo.obj.materialCars[indexCar].color = SetCarInfo.obj.color[idColor];
    }
}
