/*
 * Handles pause, resume and game over for the scene through the static obj. Pause stops time and
 * audio, and outside race mode it saves the run and starts a sync. The menu variants then swap the
 * control UI for menus. The message overload first runs a coroutine that slows time and darkens
 * the screen, then calls the plain overload, and Resume undoes the pause.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;

public class Game : MonoBehaviour
{
    private float seconds;
    public static Game obj;
    public static OpenSceens needOpenScene;
    public GameObject carControlIphone;
    public GameObject carControlIphoneX;
    public GameObject carControlIpad;
    public GameObject menuForGameOver;
    public GameObject menuForPause;
    public GameObject UICarControl;
    public GameObject UIMainMenu;
    public GameObject pRaceMode;
    public GameObject standartControl;
    public GameObject PTimerStartRace;
    public GameObject pResultRaceMode;
    public GameObject GOGameOverInfo;
    public GameObject textureOnGameOver;
    [HideInInspector]
    public UITexture UItextureOnGameOver;
    SaveScore saveScore = new SaveScore();
    public float timeChangeGameOver = 1f;

    public string Arrest;
    public string Crash;

    public bool raceMode;

    public Transform parentPoliceArrow;
    public GameObject prefabArrow;

    void Awake()
    {
        // Static fields outlive a scene load, so they are reset each time this component wakes.
        SetMaterialPolice.policeCount = 0;
        MyEveryPlay.isStoped = true;
        obj = this;
        UItextureOnGameOver = textureOnGameOver.GetComponent<UITexture>();
    }

    void Start() {

        // An aspect of 1.4 or less, such as 4:3 (1.33), gets the tablet controls. Wider screens,
        // such as 16:9 (1.78), get the phone controls.
        if (Camera.main.aspect <= 1.4f)
        {
            carControlIpad.SetActive(true);
        }
        else
        {
            carControlIphone.SetActive(true);
        }
    
    }
    public void Pause()
    {

        NotifyOutDate.SetOutDate(true);
        Settings.obj.animatorPoliceGO.SetActive(false);
        if (MenuSettings.isRecordingSuport)
        {
            MyEveryPlay everyPlay = new MyEveryPlay();
            everyPlay.PauseEveryPlay();
        }
        Time.timeScale = 0;
        AudioListener.pause = true;

        // In race mode nothing is saved, so a race adds no distance or score to the totals.
        if (!raceMode)
        {
            saveScore.SaveScoreGame();
            if (SynchronizationManager.obj != null)
            {
                SynchronizationManager.obj.StartSyncronizeWithoutUI();
            }
        }
    }
    public void PauseAndShowMainMenu()
    {

        Pause();
        UICarControl.SetActive(false);
        menuForPause.SetActive(true);
        UIMainMenu.SetActive(true);
    
    }
    public void PauseAndShowGameOver()
    {

        Pause();
        menuForGameOver.SetActive(true);
        UIMainMenu.SetActive(true);
        UICarControl.SetActive (false);
    }
    public void PauseAndShowGameOver(string message)
    {
        UILabel label = GOGameOverInfo.GetComponent<UILabel>();
        label.text = Language.Get(message);
        seconds = 0f;
        StartCoroutine(ChangeTimeScaleInTime());
    }
    /// <summary>
    /// This runs on unscaled time because it drives timeScale itself. Over timeChangeGameOver
    /// seconds, the scale falls from 0.3 to 0 and the overlay alpha rises to 0.45. Halfway through,
    /// the scale is 0.15 and the alpha is 0.225.
    /// </summary>
    public IEnumerator ChangeTimeScaleInTime()
    {
        while (seconds < timeChangeGameOver){
            seconds += Time.unscaledDeltaTime;
            float ratio = Mathf.InverseLerp(0, timeChangeGameOver, seconds);
            float timeScale = Mathf.Lerp(0.3f, 0, ratio);
            float transparency = Mathf.Lerp(0, .45f, ratio);
             UItextureOnGameOver.color = new Color (0, 0, 0, transparency);
            Time.timeScale = timeScale;
           
            // Once seconds passes the limit, ratio clamps to 1 and the scale becomes exactly 0, so
            // the loop always ends through the else branch.
            if (Time.timeScale != 0){
                yield return new WaitForEndOfFrame();
            }
            else{
                PauseAndShowGameOver();
                break;
            }
        }
    }
    public void Resume()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        UICarControl.SetActive(true);
        menuForPause.SetActive(false);
        UIMainMenu.SetActive(false);
        menuForGameOver.SetActive(false);
        Settings.obj.SetSettings();
    }
    void OnDisable()
    {
        
        if (MenuSettings.isRecordingSuport)
        {
            MyEveryPlay everyPlay = new MyEveryPlay();
            everyPlay.StopEveryPlay();
        }

        changeCameraWithButton.photoModePause = false;

    }

}
