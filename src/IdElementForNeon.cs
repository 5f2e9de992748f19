/*
 * Holds an item's index and widgets. Clicking it sets scrollStart, so NeonScrollController
 * re-checks the centred item each LateUpdate until centring finishes.
 */
using UnityEngine;

public class IdElementForNeon : MonoBehaviour 
{
	public int idElement;
	public UITexture textureSelected;
	public UITexture textureBackground;
	public UILabel lblCost;
	void OnClick()
	{
		NeonScrollController.scrollStart = true;
	}
}
