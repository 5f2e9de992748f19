/*
 * Opens the pause menu through Game.obj when clicked.
 */
using UnityEngine;

public class PauseOnClick : MonoBehaviour 
{
	void OnClick()
	{
		Game.obj.PauseAndShowMainMenu();
	}
}
