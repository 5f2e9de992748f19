using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    /// <summary>
    /// The game's interstitial listener: when the advert shown on leaving or restarting a run
    /// closes, it loads the scene that waited for it.
    /// </summary>
    public class AppodealInterstitial : MonoBehaviour, IInterstitialAdListener
    {
        public static AppodealInterstitial obj;

        [HideInInspector]
        public bool goToMainMenu;
        [HideInInspector]
        public bool restartGame;

        void Awake()
        {
            obj = this;
            Appodeal.setInterstitialCallbacks(this);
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

        public void onInterstitialClosed()
        {
            if (goToMainMenu)
            {
                goToMainMenu = false;
                SceneManager.LoadScene(InfoScenes.obj.menuScene);
            }
            else if (restartGame)
            {
                // Settings restores the volume RestartGame muted when the game scene starts.
                restartGame = false;
                SceneManager.LoadScene("game");
            }
        }

        public void onInterstitialClicked()
        {
        }
    }
}
