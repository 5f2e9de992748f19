/*
 * Applies a car's saved glass look outside the picker: it tints with SetCarInfo's colour at
 * idColor and maps the saved 0–1 transparency to an _AlphaPower of 0.4–0.8.
 */
using UnityEngine;

public class SetGlassColor : MonoBehaviour
{
	public static void SetGlassColorNow (int idCurrentCar, int idColor, GameObject currentCar)
	{
		Material mat = currentCar.GetComponent<ReferenceMaterialGlass> ().glassMaterial;
		mat.SetColor ("_TintColor", SetCarInfo.obj.glassColor [idColor]);

		float tranparency = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat ("TransparencyGlass" + idCurrentCar);

		float transparecncyValue = Mathf.Lerp (0.4f, 0.8f, tranparency);
		mat.SetFloat ("_AlphaPower", transparecncyValue);
	}



}
