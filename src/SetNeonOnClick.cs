/*
 * Forwards a click to ChangeCar.obj.SetNeonNow.
 */
using UnityEngine;

public class SetNeonOnClick : MonoBehaviour 
{
	void OnClick()
	{
        ChangeCar.obj.SetNeonNow();
	}
}
