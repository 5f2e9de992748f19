/*
 * When enabled outside the menu scene and once Settings.obj exists, it shows or hides the
 * highlight object, sets the parent BrakeLights flare flag to match, and one frame later enables
 * or disables the BrakeLights on the current car in the same way.
 */
using UnityEngine;

public class ShowHightLightOnCamera : MonoBehaviour
{
    public bool showHightLight;
    public GameObject hightLightGO;
    public GameObject stopSignalsGO;
    BrakeLights brakeLights;

    void Awake()
    {
        // OnEnable uses this reference without a null check, so a BrakeLights component must exist
        // on this object or a parent.
        brakeLights = GetComponentInParent<BrakeLights>();
    }

    void OnEnable()
    {
        if (Settings.obj != null)
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != InfoScenes.obj.menuScene)
            {
                if (showHightLight)
                {
                    hightLightGO.SetActive(true);
                    brakeLights.withBrakeLightFlare = true;
                    StartCoroutine(ChangeStateBrakeLights(true));
                }
                else
                {
                    hightLightGO.SetActive(false);
                    // Only the hide branch touches the stop signals; showing leaves them as they
                    // were.
                    stopSignalsGO.SetActive(false);
                    brakeLights.withBrakeLightFlare = false;
                    StartCoroutine(ChangeStateBrakeLights(false));
                }
            }
        }
    }

    public void DisableLights()
    {
        hightLightGO.SetActive(false);
        stopSignalsGO.SetActive(false);
    }

    /// <summary>
    /// Unlike OnEnable, both objects are always switched together here.
    /// </summary>
    public void EnableLights()
    {
        hightLightGO.SetActive(true);
        stopSignalsGO.SetActive(true);
    }

    System.Collections.IEnumerator ChangeStateBrakeLights(bool state)
    {
        // The component change is deferred by one frame after OnEnable.
        yield return null;
        CreatePlayer.currentCar.GetComponent<BrakeLights>().enabled = state;
    }

}
