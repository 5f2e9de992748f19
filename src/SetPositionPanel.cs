/*
 * Arranges the dashboard's life, N2O and police-distance panels horizontally from whether the
 * current car has a stored N2O id and whether police are involved. Awake picks a layout without
 * police and publishes the instance in obj, so other code can later call ResizeWithPolice through
 * it. Both entry points map the two flags to one of four layouts in ResizeDashboard, which only
 * rewrites local x positions.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetPositionPanel : MonoBehaviour 
{
	public GameObject pLifeGO;
	public GameObject pN2OGO;
	public GameObject pDistancePcAndPolice;
	public float offsetWhenTwo = 200;
	public float offsetWhenThree = 200;

	public static SetPositionPanel obj;


	void Awake()
	{
		obj = this;

		int idCar = ObscuredPrefs.GetInt("IdCar");
		// A missing key returns -1, meaning no N2O; for IdCar 3 the key is N2OLastId3.
		int lastIdN2O = ObscuredPrefs.GetInt("N2OLastId" + idCar.ToString(), -1);

		if(lastIdN2O != -1)
		{
			ResizeDashboard(2);
		}
		else
		{
			ResizeDashboard(0);
		}
	}

	public void ResizeWithPolice(bool withPolice)
	{
		int idCar = ObscuredPrefs.GetInt("IdCar");
		int lastIdN2O = ObscuredPrefs.GetInt("N2OLastId" + idCar.ToString(), -1);

		if(withPolice)
		{
			if(lastIdN2O != -1)
			{
				ResizeDashboard(3);
			}
			else
			{
				ResizeDashboard(1);
			}
		}
		else
		{
			if(lastIdN2O != -1)
			{
				ResizeDashboard(2);
			}
			else
			{
				ResizeDashboard(0);
			}
		}
	}

	void ResizeDashboard(int type)
	{
		// Layouts: 0 none, 1 police, 2 N2O, 3 both; panels a layout omits keep their previous x.
		switch(type)
		{
		case 0:
			Vector3 posLp = pLifeGO.transform.localPosition;
			posLp.x = 0;
			pLifeGO.transform.localPosition = posLp;
			break;
		case 1:
			posLp = pLifeGO.transform.localPosition;
			posLp.x = offsetWhenTwo;
			pLifeGO.transform.localPosition = posLp;

			posLp = pDistancePcAndPolice.transform.localPosition;
			posLp.x = -offsetWhenTwo;
			pDistancePcAndPolice.transform.localPosition = posLp;
			break;
		case 2:
			posLp = pLifeGO.transform.localPosition;
			posLp.x = offsetWhenTwo;
			pLifeGO.transform.localPosition = posLp;

			posLp = pN2OGO.transform.localPosition;
			posLp.x = -offsetWhenTwo;
			pN2OGO.transform.localPosition = posLp;
			break;
		case 3:
			posLp = pN2OGO.transform.localPosition;
			posLp.x = 0;
			pN2OGO.transform.localPosition = posLp;

			posLp = pLifeGO.transform.localPosition;
			posLp.x = offsetWhenThree;
			pLifeGO.transform.localPosition = posLp;

			posLp = pDistancePcAndPolice.transform.localPosition;
			posLp.x = -offsetWhenThree;
			pDistancePcAndPolice.transform.localPosition = posLp;
			break;
		}
	}
}
