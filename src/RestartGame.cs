/*
 * When an interstitial is loaded, a click shows it, mutes audio and marks a restart for the ad
 * handler. Otherwise it reloads the game scene at once.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour {

	public GameObject menuToDisable;

	void OnClick()
	{
		if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
		{
			if (menuToDisable != null)
			{
				menuToDisable.SetActive(false);
			}
			
			Appodeal.show(Appodeal.INTERSTITIAL);
			AudioListener.volume = 0f;
			AppodealInterstitial.obj.restartGame = true;
		}
		else
		{
			SceneManager.LoadScene("game");
		}
	}
}
