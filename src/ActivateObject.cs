/*
 * Turns on scene objects that match the current environment: rain objects when the weather is
 * Rain, snow objects when it is Snow, and either the day set or the night set depending on
 * dayNight. It only enables objects and never switches any off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateObject : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine(this.EnableObject());
	}

	private IEnumerator EnableObject()
	{
		// A zero-second WaitForSeconds still moves the checks below to a later frame instead of
		// running them inside Start.
		yield return new WaitForSeconds(0f);
		if (EnvironmentSettings.obj.weather == WeatherType.Rain)
		{
			for (int i = 0; i < this.rainObjects.Length; i++)
			{
				this.rainObjects[i].SetActive(true);
			}
		}
		if (EnvironmentSettings.obj.weather == WeatherType.Snow)
		{
			for (int j = 0; j < this.snowObjects.Length; j++)
			{
				this.snowObjects[j].SetActive(true);
			}
		}
		if (EnvironmentSettings.obj.dayNight == DayNight.Day)
		{
			for (int k = 0; k < this.dayObjects.Length; k++)
			{
				this.dayObjects[k].SetActive(true);
			}
		}
		else
		{
			for (int l = 0; l < this.nightObjects.Length; l++)
			{
				this.nightObjects[l].SetActive(true);
			}
		}
		yield break;
	}

	public GameObject[] dayObjects;

	public GameObject[] nightObjects;

	public GameObject[] snowObjects;

	public GameObject[] rainObjects;
}
