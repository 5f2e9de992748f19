/*
 * On scene start, shows a loaded Appodeal interstitial and moves on only when it closes, or
 * otherwise moves on at once; either way it loads the game or menu scene chosen by
 * Game.needOpenScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class ShowAd : MonoBehaviour, IInterstitialAdListener
{
    private void Start()
    {
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
        {
            // Registered before show so the close event reaches onInterstitialClosed.
            Appodeal.setInterstitialCallbacks(this);
            Appodeal.show(Appodeal.INTERSTITIAL);
        }
        else
        {
            // No ad is ready, so the scene switch happens here instead.
            if (Game.needOpenScene == OpenSceens.GAME)
            {
                SceneManager.LoadScene(InfoScenes.obj.gameScene);
            }
            else
            {
                SceneManager.LoadScene(InfoScenes.obj.menuScene);
            }
        }
    }

    public void onInterstitialLoaded(bool isPrecache)
    {
    }
    public void onInterstitialFailedToLoad()
    {
    }
    public void onInterstitialShown()
    {
    }

    /// <summary>
    /// Same scene choice as Start, made once the ad is dismissed.
    /// </summary>
    public void onInterstitialClosed()
    {
        if (Game.needOpenScene == OpenSceens.GAME)
        {
            SceneManager.LoadScene(InfoScenes.obj.gameScene);
        }
        else
        {
            SceneManager.LoadScene(InfoScenes.obj.menuScene);
        }
    }

    public void onInterstitialClicked()
    {
    }
}
