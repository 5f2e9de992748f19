using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Play button: loads the scene named game by name, so that scene must be in the build.
/// </summary>
public class StartGame: MonoBehaviour
{		// текущая сцена запускается при нажатии кнопки "играть"
	void OnClick ()
	{
		SceneManager.LoadScene ("game");
	}

}
