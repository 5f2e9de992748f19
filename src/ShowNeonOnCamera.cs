/*
 * Whenever this object is enabled outside the menu scene, turns the neon projector on or off
 * according to showHightLight, or does the same with the shadow for a car without neon. The car
 * and its neon index are read from prefs only once, in Awake, so later changes are not seen.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class ShowNeonOnCamera : MonoBehaviour 
{

	public bool showHightLight;
	int idNeon;
	int idCurrentCar;

	void Awake()
	{
		idCurrentCar = ObscuredPrefs.GetInt("IdCar");
		idNeon = ObscuredPrefs.GetInt ("IdNeon" + idCurrentCar);
	}

	void OnEnable ()
	{

        if (SetCarInfo.isNotNull)
        {
            // Nothing changes in the menu scene or while SetCarInfo is not set.
            if (SceneManager.GetActiveScene().buildIndex != InfoScenes.obj.menuScene)
            {
                if (idNeon != -1)
                {
                    // With neon installed but useNeonUpgrade off, neither object is touched.
                    if (SetCarInfo.obj.useElements.useNeonUpgrade)
                    {
                        if (showHightLight)
                        {
                            ReferenceNeon.obj.neonGO.SetActive(true);
                        }
                        else
                        {
                            ReferenceNeon.obj.neonGO.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (showHightLight)
                    {
                        ReferenceNeon.obj.shadowGO.SetActive(true);
                    }
                    else
                    {
                        ReferenceNeon.obj.shadowGO.SetActive(false);
                    }
                }
            }
        }
	}
}
