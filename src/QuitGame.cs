/*
 * Quits the application when QuitGameNow is called; this has no effect in the editor.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public void QuitGameNow()
    {
        Application.Quit();
    }
}
