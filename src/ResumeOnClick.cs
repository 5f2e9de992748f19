/*
 * Resumes play through Game.obj when clicked.
 */
using UnityEngine;

public class ResumeOnClick : MonoBehaviour 
{
	public void OnClick(){
		Game.obj.Resume();
	}
}
