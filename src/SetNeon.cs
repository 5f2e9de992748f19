/*
 * Shows a neon colour under the car through the shared projector in ReferenceNeon, or removes it
 * when the index is -1. For a real index, both methods colour the projector and hide the shadow.
 * They differ only for -1: SetNewNeon brings the shadow back, while SetNewNeonPlane hides it as
 * well.
 */
using UnityEngine;

public class SetNeon : MonoBehaviour 
{

	public static void SetNewNeon(int idCurrentCar, int idColor, GameObject currentCar)
	{
		if (idColor != -1) 
		{
			GameObject neonGO = ReferenceNeon.obj.neonGO;
			neonGO.SetActive (true);
			// idColor must be -1 or a valid index into neonUpgrade.
			Color color = SetCarInfo.obj.neonUpgrade [idColor].color;
			neonGO.GetComponent<Projector>().material.color = color;
			GameObject shadowGO = ReferenceNeon.obj.shadowGO;
			shadowGO.SetActive (false);
		}
		else
		{
			GameObject neonGO = ReferenceNeon.obj.neonGO;
			neonGO.SetActive (false);
			GameObject shadowGO = ReferenceNeon.obj.shadowGO;
			shadowGO.SetActive (true);
		}
	}

	public static void SetNewNeonPlane(int idCurrentCar, int idColor, GameObject currentCar)
	{
		if (idColor != -1)
		{
			GameObject neonGO = ReferenceNeon.obj.neonGO;
			neonGO.SetActive (true);
			Color color = SetCarInfo.obj.neonUpgrade [idColor].color;
			neonGO.GetComponent<Projector>().material.color = color;
			GameObject shadowGO = ReferenceNeon.obj.shadowGO;
			shadowGO.SetActive (false);
		}
		else
		{
			GameObject neonGO = ReferenceNeon.obj.neonGO;
			neonGO.SetActive (false);
			GameObject shadowGO = ReferenceNeon.obj.shadowGO;
			shadowGO.SetActive (false);
		}
	}
}
