/*
 * On enable, outside the menu scene and only once a speedometer exists, switches both day and
 * night dashboards between their exterior and interior objects according to isVisible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeVisibilitySpeedometer : MonoBehaviour {
	public bool isVisible = false;

	void OnEnable()
	{
		if(Speedometer.obj != null)
		{
			if(SceneManager.GetActiveScene().buildIndex != InfoScenes.obj.menuScene)
			{
				// True shows the exterior views; police variants are never touched.
				if(isVisible)
				{
					Speedometer.obj.dashboardDay.interior.SetActive(false);
					Speedometer.obj.dashboardDay.exterior.SetActive(true);
					Speedometer.obj.dashboardNight.interior.SetActive(false);
					Speedometer.obj.dashboardNight.exterior.SetActive(true);
				}
				else
				{
					Speedometer.obj.dashboardDay.interior.SetActive(true);
					Speedometer.obj.dashboardDay.exterior.SetActive(false);
					Speedometer.obj.dashboardNight.interior.SetActive(true);
					Speedometer.obj.dashboardNight.exterior.SetActive(false);
				}
			}
		}
	}
}
