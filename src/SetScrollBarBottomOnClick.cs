/*
 * On click, the nearest ScrollBarLerp up the hierarchy animates its scroll bar to value 1.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetScrollBarBottomOnClick : MonoBehaviour {

	void OnClick(){
		GetComponentInParent<ScrollBarLerp>().StartLerp(1f);
	}
}
