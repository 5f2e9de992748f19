/*
 * Drives a loading screen that fades menu music over secondsChangeSound and shows a level hint or
 * a menu hint. With isStartLoad it fades the stored volume out, then either loads the game scene
 * or, from the game scene, shows a loaded Appodeal interstitial or loads the menu scene. Without
 * isStartLoad it fades the music in and then reveals btnStart. Start picks the volume preference
 * by scene and advances the hint index stored in ObscuredPrefs, so the next load shows the next
 * hint.
 */
using System.Runtime.CompilerServices;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
	private void Start()
	{
		if (InfoScenes.obj.gameScene == SceneManager.GetActiveScene().buildIndex)
		{
			this.gameScene = true;
		}
		else
		{
			this.gameScene = false;
		}
		if (this.gameScene)
		{
			this.initialAudioVolume = ObscuredPrefs.GetFloat("GameMenuMusic");
		}
		else
		{
			this.initialAudioVolume = ObscuredPrefs.GetFloat("MainMenuMusic");
		}
		if (SetLevelInfo.isNotNull)
		{
			this.idLevel = ObscuredPrefs.GetInt("IdLevel");
			this.indexLevel = ConvertIdToGPId.GPIdToIdForLevel(this.idLevel);
			// The level name and a level hint are shown unless this is the game scene on a start
			// load; that case shows a menu hint instead.
			if (!this.gameScene || !this.isStartLoad)
			{
				if (this.labelNameLevel != null)
				{
					this.labelNameLevel.text = Language.Get(SetLevelInfo.obj.levels[this.indexLevel].nameLevel);
				}
			}
			if (!this.gameScene || !this.isStartLoad)
			{
				this.hintLevel = ObscuredPrefs.GetInt("HintLevel" + this.idLevel);
				int hintCount = SetLevelInfo.obj.levels[this.indexLevel].levelHint.Length;
				// A stored index past the end, e.g. 5 with 3 hints, restarts at hint 0.
				if (this.hintLevel >= hintCount)
				{
					this.hintLevel = 0;
				}
				if (this.textureHint != null)
				{
					this.textureHint.mainTexture = SetLevelInfo.obj.levels[this.indexLevel].levelHint[this.hintLevel].texture;
				}
				if (this.textHint != null)
				{
					this.textHint.text = Language.Get(SetLevelInfo.obj.levels[this.indexLevel].levelHint[this.hintLevel].text);
				}
				// The level hint advances only when not start-loading. With 3 hints, a stored 2
				// shows hint 2 and writes 0.
				if (!this.isStartLoad)
				{
					if (this.hintLevel + 1 < hintCount)
					{
						ObscuredPrefs.SetInt("HintLevel" + this.idLevel, this.hintLevel + 1);
					}
					else
					{
						ObscuredPrefs.SetInt("HintLevel" + this.idLevel, 0);
					}
				}
			}
			else
			{
				this.hintMenu = ObscuredPrefs.GetInt("HintMenu");
				int menuHintCount = SetLevelInfo.obj.menuHint.Length;
				if (this.hintMenu >= menuHintCount)
				{
					this.hintMenu = 0;
				}
				if (this.textureHint != null)
				{
					this.textureHint.mainTexture = SetLevelInfo.obj.menuHint[this.hintMenu].texture;
				}
				if (this.textHint != null)
				{
					this.textHint.text = Language.Get(SetLevelInfo.obj.menuHint[this.hintMenu].text);
				}
				// The menu hint advances on every such load and wraps to 0 after the last one.
				if (this.hintMenu + 1 < menuHintCount)
				{
					ObscuredPrefs.SetInt("HintMenu", this.hintMenu + 1);
				}
				else
				{
					ObscuredPrefs.SetInt("HintMenu", 0);
				}
			}
		}
	}

	private void Update()
	{
		// Unscaled time keeps the fade running even when timeScale is 0, and clamping to
		// maximumDeltaTime stops one long frame from skipping most of the fade.
		this.timer += Mathf.Clamp(Time.unscaledDeltaTime, 0f, Time.maximumDeltaTime);
		float volume = 0f;
		if (this.isStartLoad)
		{
			// Example with secondsChangeSound 2 and a stored volume of 0.8: after 0.5 s t is 0.25,
			// so a start load plays at 0.6 and a fade-in plays at 0.2.
			float t = Mathf.InverseLerp(0f, this.secondsChangeSound, this.timer);
			volume = Mathf.Lerp(this.initialAudioVolume, 0f, t);
		}
		else
		{
			float t = Mathf.InverseLerp(0f, this.secondsChangeSound, this.timer);
			volume = Mathf.Lerp(0f, this.initialAudioVolume, t);
		}
		PlayList.obj.OnChangeVolumeMenuMusic(volume);
		if (this.timer >= this.secondsChangeSound)
		{
			if (this.isStartLoad && !this.gameScene)
			{
				SceneManager.LoadScene(InfoScenes.obj.gameScene);
			}
			else if (this.isStartLoad && this.gameScene)
			{
				ChangeVolumeInTime.isFromGameScene = true;
				if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
				{
					Appodeal.show(Appodeal.INTERSTITIAL);
					// goToMainMenu is set on the interstitial object instead of loading the menu
					// scene here.
					AppodealInterstitial.obj.goToMainMenu = true;
				}
				else
				{
					SceneManager.LoadScene(InfoScenes.obj.menuScene);
				}
			}
			if (!this.isStartLoad)
			{
				this.btnStart.SetActive(true);
			}
			// Disabling the component stops Update, so the scene load or button reveal happens
			// only once.
			base.enabled = false;
		}
	}

	public GameObject btnStart;

	public bool isStartLoad;

	public UILabel labelNameLevel;

	public UILabel textHint;

	public UITexture textureHint;

	private int idLevel;

	private int indexLevel;

	private int hintLevel;

	private int hintMenu;

	private float timer;

	private float initialAudioVolume;

	public float secondsChangeSound = 2f;

	private bool gameScene = true;
}
