/*
 * Holds an item's index and widgets. Clicking it sets scrollStart, so LightScrollController
 * re-checks the centred item each LateUpdate until centring finishes.
 */
using UnityEngine;

public class IdElementForLight : MonoBehaviour 
{
	public int idElement;
	public UITexture textureSelected;
	public UITexture textureBackground;
	public UILabel lblCost;
	public void OnClick()
	{
		LightScrollController.scrollStart = true;
	}
}
