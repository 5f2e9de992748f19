/*
 * Holds one rim color item's index and its textures. A tap starts the controller's per-frame
 * resize and selection.
 */
using UnityEngine;

public class IdRimColor : MonoBehaviour
{
	[HideInInspector]
	public int idColor;
	public UITexture texture;
	public UITexture back;
	//скроллим при тапе
	public void OnClick ()
	{
		RimColorScrollController.scrollStart = true;
	}
}
