/*
 * Applies a light upgrade to a car. Every headlight flare takes the upgrade's color, while the
 * spotlight and the headlight material take its materialColor.
 */
using UnityEngine;

public class SetLightColor : MonoBehaviour 
{
	public static void SetNewLightColor(int idCurrentCar, int idColor, GameObject currentCar)
	{
		// The car must carry BrakeLights, and its spotlightGO must have a Light; idColor must be a
		// valid index into lightUpgrade.
		BrakeLights brakeLights = currentCar.GetComponent<BrakeLights>();
		LensFlare [] lensFlares = brakeLights.headLightsFlare;
		int len = lensFlares.Length;
		for (int i = 0; i < len; i++) 
		{
			lensFlares [i].color = SetCarInfo.obj.lightUpgrade [idColor].color;
		}
		Light spotlight = brakeLights.spotlightGO.GetComponent<Light>();
		spotlight.color = SetCarInfo.obj.lightUpgrade [idColor].materialColor;
		brakeLights.headLightMaterial.color = SetCarInfo.obj.lightUpgrade [idColor].materialColor;
	}
}
