/*
 * When enabled outside the menu scene while listActivePolice has at least one entry, shows or
 * hides the ReferenceSliderDistance object according to isVisible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeVisibilityDirection : MonoBehaviour {

    public bool isVisible;

    void OnEnable()
    {
        // When no ActivatePolice instance is registered, the slider is left as it is.
        if (ActivatePolice.obj != null)
        {
            if (SceneManager.GetActiveScene().buildIndex != InfoScenes.obj.menuScene && CreateSmartTraffic.obj.listActivePolice.Count > 0)
            {
                if (isVisible)
                    ReferenceSliderDistance.obj.gameObject.SetActive(true);
                else
                   ReferenceSliderDistance.obj.gameObject.SetActive(false);
            }            
        }      
    }

}
