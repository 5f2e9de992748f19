/*
 * On click, enables the LoadingScene component and sets timeScale back to 1.
 */
using UnityEngine;

public class ShowAnimationLoading : MonoBehaviour
{
	private void OnClick()
	{
		this.animationLoading.enabled = true;
		Time.timeScale = 1f;
	}

	public LoadingScene animationLoading;
}
