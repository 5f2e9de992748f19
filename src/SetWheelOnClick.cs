/*
 * On click, calls SetWheelWithoutPosition on the shared ChangeCar.obj instance.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetWheelOnClick : MonoBehaviour {
	
	private void OnClick(){
		ChangeCar.obj.SetWheelWithoutPosition();
	}
}
