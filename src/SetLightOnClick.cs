/*
 * Forwards a click to ChangeCar.obj.SetLight.
 */
using UnityEngine;

public class SetLightOnClick : MonoBehaviour 
{
	void OnClick()
	{
		ChangeCar.obj.SetLight ();
	}
}
