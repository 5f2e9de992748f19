/*
 * Keeps a UI toggle in step with the saved anti-aliasing flag. On enable the toggle shows the
 * stored value, and each change saves it and sets the MSAA sample count.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeAntiAliasing : MonoBehaviour
{
    public UIToggle toggle;

    void OnEnable()
    {
        bool antiAliasing = ObscuredPrefs.GetBool("AntiAliasing");

        if (antiAliasing) {
            toggle.value = true;
        } else {
            toggle.value = false;
        }

    }

    public void OnValueChange()
	{
        SetAntiAliasing(toggle.value);
    }

    public void SetAntiAliasing(bool value) {

        if (value) {

            ObscuredPrefs.SetBool("AntiAliasing", true);

            // Turning the option on gives 2 samples at graphics levels 1 and 2 and none at level 0
            // or any other level, although the flag is still saved as on.
            switch (ObscuredPrefs.GetInt("GraphicsLevel"))
            {
                case 0:
                    QualitySettings.antiAliasing = 0;
                    break;
                case 1:
                    QualitySettings.antiAliasing = 2;
                    break;
                case 2:
                    QualitySettings.antiAliasing = 2;
                    break;
                default:
                    QualitySettings.antiAliasing = 0;
                    break;
            }


        }
        else {

            QualitySettings.antiAliasing = 0;
            ObscuredPrefs.SetBool("AntiAliasing", false);
        }

    }
}
