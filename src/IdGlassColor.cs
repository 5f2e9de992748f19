/*
 * Holds a colour item's index and parts; a click sets GlassColorScrollController.scrollStart.
 */
using UnityEngine;

public class IdGlassColor : MonoBehaviour {
	[HideInInspector]
	public int idColor;
	public UITexture texture;
	public UITexture back;

	public void OnClick(){
		GlassColorScrollController.scrollStart = true;
	}
}
