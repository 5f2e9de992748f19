/*
 * Shows or hides every night object once at start from the obscured "Day" preference: hidden when
 * it is true, shown when it is false.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class ActivateObjectRepart : MonoBehaviour
{
	private void Start()
	{
		bool isDay = ObscuredPrefs.GetBool("Day");
		for (int i = 0; i < this.nightObject.Length; i++)
		{
			if (isDay)
			{
				this.nightObject[i].SetActive(false);
			}
			else
			{
				this.nightObject[i].SetActive(true);
			}
		}
	}

	public GameObject[] nightObject;
}
