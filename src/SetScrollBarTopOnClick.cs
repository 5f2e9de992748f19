/*
 * On click, the nearest ScrollBarLerp up the hierarchy animates its scroll bar to value 0.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetScrollBarTopOnClick : MonoBehaviour {

	void OnClick(){
		GetComponentInParent<ScrollBarLerp>().StartLerp(0f);
	}
}
