/*
 * Once the first frame has ended, shows one speedometer limit texture picked by the drivetrain's
 * maximum RPM, leaving the others untouched.
 */
using UnityEngine;
using System.Collections;

public class ChangeTextureLimitsFromMaxRpm : MonoBehaviour 
{
	[System.Serializable]
	public class SpeedometerInfo 
	{
		public GameObject textureLimit;
		public float minRpmLimit;  
	}

	public SpeedometerInfo[] speedometerInfo;
	private bool isActive = false;

	void Awake()
	{
		StartCoroutine(ShowLimitsSpeedometer());
	}

	IEnumerator ShowLimitsSpeedometer()
	{
		yield return new WaitForEndOfFrame();

		// Highest entry first: limits 0, 6000, 8000 with maxRPM 7000 show entry 1; entry 0 is only
		// the fallback.
		for(int i = speedometerInfo.Length-1; i > 0; i--)
		{
			if(speedometerInfo[i].minRpmLimit <= Drivetrain.obj.maxRPM)
			{
				speedometerInfo[i].textureLimit.SetActive(true);
				isActive = true;
				break;
			}
		}

		if(!isActive)
		{
			speedometerInfo[0].textureLimit.SetActive(true);
		}
	}
}
