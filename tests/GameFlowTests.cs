using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The driving scene (index 2) with the parts pause, game over, score, drag race, water and recording use.</summary>
class DrivingScene
{
    public Game game;
    public GameObject controls, standard, mainMenu, pauseMenu, gameOverMenu, raceMenu, countdown, results, best;
    public GameObject recordPanel, videoTab, replayMenu, noVideoMenu;
    public PauseOnClick pause;
    public ResumeOnClick resume;
    public UIButton quit;
    public RestartGame restart;
    public StartRaceOnClick startRace;
    public CancelRace cancelRace;
    public StartRecording record;
    public UILabel gameOverInfo, syncStatus, result, recordTime;
    public TriggerStartRace startZone;
    public TriggerEndRace endZone;
    public TriggerFloatingCar water;
    public AudioSource engineStop;
    public Collider Car => CreatePlayer.currentCar.GetComponent<Collider>();
    public Drivetrain Drive => CreatePlayer.currentCar.GetComponent<Drivetrain>();

    public static DrivingScene Load()
    {
        var s = new DrivingScene();
        EngineHost.AddScene(2, "game");
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.buildIndex == 2) s.Fill(); };
        SceneManager.LoadScene(2);
        EngineHost.Step();
        return s;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static GameObject CarPrefab()
    {
        var car = Make("Car");
        car.tag = "Player";
        var floating = car.AddComponent<FloatingCar>();
        floating.colliderWater = car.AddComponent<BoxCollider>();
        floating.rigidbody1 = car.AddComponent<Rigidbody>();
        car.AddComponent<Drivetrain>();
        car.AddComponent<CarController>();
        car.AddComponent<Arcader>();
        var view = Make("ChaseCamera", car);
        view.tag = "MainCamera";
        view.AddComponent<DepthOfField>();
        car.AddComponent<changeCamera>().cameras = new[] { view.AddComponent<Camera>() };
        return EngineHost.Prefab(car);
    }

    void Fill()
    {
        Make("InfoScenes").AddComponent<InfoScenes>();
        Make("SFX").AddComponent<SetSFXVolume>();
        Make("LoadingLabel").AddComponent<ChangeStateAnimation>();
        var info = Make("SetCarInfo").AddComponent<SetCarInfo>();
        info.cars = new[] { new CarInfo { carPrefab = CarPrefab() } };
        info.color = new[] { Color.white };
        info.materialCars = new[] { new Material((Shader)null) };
        info.useElements = new UseElements { useLightUpgrade = false, useNeonUpgrade = false, useEngineUpgrade = false, useTransmisionUpgrade = false,
            useWheelUpgrade = false, useN2OUpgrade = false, useGlassUpgrade = false, useSuspension = false };
        Make("SetLevelInfo").AddComponent<SetLevelInfo>().levels = new[] { new LevelInfo { nameLevel = "City" } };
        var score = Make("Score").AddComponent<ScoreSettings>();
        score.standardScore = 10f;
        score.DistanceCoefficients = new[] { new DistanceCoefficient { distance = 2f, coefficient = 3f }, new DistanceCoefficient { distance = 4f, coefficient = 1f } };
        score.SpeedCoefficients = new[] { new SpeedCoefficient { speed = 0f, coefficient = 1f }, new SpeedCoefficient { speed = 80f, coefficient = 2f } };
        Make("Traffic").AddComponent<CreateSmartTraffic>().enabled = false;   // no traffic spawns here
        Make("Player").AddComponent<CreatePlayer>();
        Make("Raycast").AddComponent<ActivateScriptAfterTime>();
        var origin = Make("FloatingOrigin").AddComponent<FloatingOrigin>();
        origin.threshold = 1e5f;
        origin.objectsForMoving = new Transform[0];
        Make("RealTime").AddComponent<MyRealTimePlayed>().secondsForUpdate = 3600;
        var sync = Make("Sync").AddComponent<SynchronizationManager>();
        syncStatus = Make("SyncStatus").AddComponent<UILabel>();
        sync.syncronizationSettings = new SyncronizationSettings { syncPanelGPG = new SyncronizationInfoGPGSync { synchronizationStatus = syncStatus } };

        var ui = Make("UI Root");
        game = Make("Game", ui).AddComponent<Game>();
        game.UICarControl = controls = Make("CarControl", ui);
        game.carControlIphone = game.carControlIpad = Make("Layout", controls, false);
        game.standartControl = standard = Make("Standard", controls);
        pause = Make("BtnPause", standard).AddComponent<PauseOnClick>();
        game.UIMainMenu = mainMenu = Make("MainMenu", ui, false);
        game.menuForPause = pauseMenu = Make("PauseMenu", mainMenu, false);
        resume = Make("BtnResume", pauseMenu).AddComponent<ResumeOnClick>();
        quit = Make("BtnQuit", pauseMenu).AddComponent<UIButton>();
        quit.onClick.Add(new EventDelegate(quit.gameObject.AddComponent<QuitGame>().QuitGameNow));
        game.menuForGameOver = gameOverMenu = Make("GameOverMenu", mainMenu, false);
        restart = Make("BtnRestart", gameOverMenu).AddComponent<RestartGame>();
        game.textureOnGameOver = Make("Overlay", ui);
        game.textureOnGameOver.AddComponent<UITexture>();
        gameOverInfo = Make("GameOverInfo", ui).AddComponent<UILabel>();
        game.GOGameOverInfo = gameOverInfo.gameObject;
        game.Arrest = "ARRESTED";
        Make("Timer", ui).AddComponent<Timer>();
        Make("Distance", ui).AddComponent<UILabel>().gameObject.AddComponent<SetLabelDistance>();

        var settings = Make("Settings", ui).AddComponent<Settings>();
        settings.prefabLabelPolice = EngineHost.Prefab(Make("PoliceLabel"));
        settings.parentLabelPolice = ui;
        var b = Make("Button", controls).AddComponent<UIButton>();
        settings.btnLeftIphoneX = settings.btnRightIphoneX = settings.btnLeftIphone = settings.btnRightIphone = settings.btnLeftIpad = settings.btnRightIpad = b;
        settings.btnGearUpIphoneX = settings.btnGearDownIphoneX = settings.btnGearUpIphone = settings.btnGearDownIphone = settings.btnGearUpIpad = settings.btnGearDownIpad = b;
        settings.everyPlayPanelGo = new[] { recordPanel = Make("RecordPanel", controls) };
        record = Make("BtnRecord", recordPanel).AddComponent<StartRecording>();
        record.RecordingAnimator = record.gameObject.AddComponent<Animator>();
        Make("RecordTimer", ui).AddComponent<EveryPlayTimer>();
        var video = (videoTab = Make("VideoTab", pauseMenu, false)).AddComponent<ShowNotVideo>();
        video.menuWhenExistVideo = replayMenu = Make("Replay", pauseMenu, false);
        video.menuWhenNotExistVideo = noVideoMenu = Make("NoVideo", pauseMenu, false);

        game.pRaceMode = raceMenu = Make("RaceMode", ui, false);
        startRace = Make("BtnStartRace", raceMenu).AddComponent<StartRaceOnClick>();
        game.PTimerStartRace = countdown = Make("Countdown", ui, false);
        countdown.AddComponent<UILabel>();
        countdown.AddComponent<StartTimerRace>();
        Make("RaceTimer", ui).AddComponent<RaceTimer>();
        game.pResultRaceMode = results = Make("RaceResult", ui, false);
        var show = results.AddComponent<ShowResultRace>();
        result = show.lblResult = Make("Result", results).AddComponent<UILabel>();
        recordTime = show.lblRecord = Make("Record", results).AddComponent<UILabel>();
        best = show.bestResultGO = Make("Best", results, false);
        cancelRace = Make("BtnCancel", results).AddComponent<CancelRace>();
        Make("DragRace").AddComponent<CarsPositionOnDragRace>().carPositionOnStartRace = new[] { new Vector3(0f, 0f, 100f) };
        (startZone = Make("StartZone").AddComponent<TriggerStartRace>()).playerTag = "Player";
        (endZone = Make("EndZone").AddComponent<TriggerEndRace>()).playerTag = "Player";

        water = Make("Water").AddComponent<TriggerFloatingCar>();
        water.playerTag = "Player";
        water.heightGO = Make("Surface", water.gameObject);
        var stuck = water.gameObject.AddComponent<TriggerFloatingInteraction>();
        stuck.playerTag = "Player";
        stuck.timeStopEngine = 2f;
        stuck.timeGameOver = 4f;
        engineStop = Make("EngineStop").AddComponent<AudioSource>();
        engineStop.clip = AudioClip.Create("stop", 100, 1, 44100, false);
        engineStop.gameObject.AddComponent<DataEngineStopSound>().audioSource = engineStop;
    }
}

public class GameFlowTests : SceneTest
{
    [Fact]
    public void PauseStopsTimeSavesAndSyncsResumeBringsThePlayBack()
    {
        var s = DrivingScene.Load();
        Tap(s.pause);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(s.pauseMenu.activeInHierarchy);
        Assert.False(s.controls.activeSelf);
        Assert.Equal(Language.Get("SYNC_SAVED"), s.syncStatus.text);
        Assert.Contains("\"TotalTime\"", CloudStore.Read());
        Assert.False(NotifyOutDate.IsOutDate());   // set by the pause, cleared once the sync wrote the save
        Tap(s.quit);
        Assert.True(Application.quitRequested);

        Tap(s.resume);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(s.mainMenu.activeSelf);
        Assert.True(s.controls.activeSelf);
    }

    [Fact]
    public void GameOverSlowsTimeToAStopAndRestartStartsANewRun()
    {
        var s = DrivingScene.Load();
        var game = s.game;
        game.PauseAndShowGameOver(game.Arrest);
        Assert.Equal("ARRESTED", s.gameOverInfo.text);
        EngineHost.Run(0.5f);
        Assert.InRange(Time.timeScale, 0.1f, 0.2f);
        Assert.False(s.gameOverMenu.activeSelf);

        EngineHost.Run(0.6f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0.45f, game.UItextureOnGameOver.color.a, 3);
        Assert.True(s.gameOverMenu.activeInHierarchy);

        Tap(s.restart);
        EngineHost.Step();
        Assert.NotSame(game, Game.obj);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void PauseAddsTheRunOnceToTheLevelAndTheCar()
    {
        ObscuredPrefs.SetInt("BoostKm", 1);
        ObscuredPrefs.SetFloat("DistanceLevel0", 2f);
        ObscuredPrefs.SetFloat("TotalDistance", 10f);
        ObscuredPrefs.SetInt("ScoreCar", 500);
        ObscuredPrefs.SetInt("ScoreCar0", 50);
        ObscuredPrefs.SetInt("TotalTimePlayed", 100);
        var s = DrivingScene.Load();
        CreatePlayer.currentCar.transform.position += new Vector3(0f, 0f, 1500f);
        EngineHost.Run(2.5f);
        Raycast.totalScore = 300f;
        Tap(s.pause);
        Assert.Equal(5f, DistanceLevel.GetDistance(0));
        Assert.Equal(13f, DistanceLevel.GetTotalDistance());
        Assert.Equal(350, ScoreCar.GetScoreCar(0));
        Assert.Equal(800, ScoreCar.GetTotalScoreCar(0));
        Assert.Equal(2, ObscuredPrefs.GetInt("TimePlayed0"));
        Assert.Equal(100, ObscuredPrefs.GetInt("TotalTimePlayed"));

        // A second pause writes the stored values plus the whole run, not the run twice.
        Tap(s.resume);
        CreatePlayer.currentCar.transform.position += new Vector3(0f, 0f, 500f);
        EngineHost.Run(0.5f);
        Raycast.totalScore = 400f;
        Tap(s.pause);
        Assert.Equal(6f, DistanceLevel.GetDistance(0));
        Assert.Equal(450, ScoreCar.GetScoreCar(0));
    }

    [Fact]
    public void AShortRunSavesOnlyThePlayTime()
    {
        var s = DrivingScene.Load();
        CreatePlayer.currentCar.transform.position += new Vector3(0f, 0f, 90f);
        EngineHost.Run(3.5f);
        Raycast.totalScore = 300f;
        Tap(s.pause);
        Assert.Equal(3, ObscuredPrefs.GetInt("TotalTime"));
        Assert.Equal(0f, DistanceLevel.GetDistance(0));
        Assert.Equal(0, ScoreCar.GetScoreCar(0));
    }

    [Fact]
    public void ACarPassedCloseScoresOnceAfterTheFirstThreeSeconds()
    {
        var s = DrivingScene.Load();
        Traffic(new Vector3(1.5f, 0f, 40f));
        Traffic(new Vector3(-1.5f, 0f, 120f));
        Traffic(new Vector3(6f, 0f, 60f));   // too far to the side
        CreatePlayer.currentCar.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 100f / 3.6f);

        EngineHost.Run(3f);
        Assert.True(CreatePlayer.currentCar.transform.position.z > 45f);
        Assert.Equal(0f, Raycast.totalScore);
        EngineHost.Run(3f);
        Assert.True(CreatePlayer.currentCar.transform.position.z > 125f);
        Assert.Equal(10f * 3f * 2f, Raycast.totalScore);
    }

    static void Traffic(Vector3 position)
    {
        var car = Make("TrafficCar").AddComponent<SmartAICar2_3>();
        car.enabled = false;   // parked: only its place counts
        car.transform.position = position;
        CreateSmartTraffic.obj.TCsWithEnvironmentDirection_toLast.Add(car);
    }

    [Fact]
    public void DragRaceCountsDownTimesTheRunAndSavesTheFirstRecord()
    {
        var s = DrivingScene.Load();
        s.startZone.SendMessage("OnTriggerEnter", s.Car);
        s.startZone.SendMessage("OnTriggerStay", s.Car);
        Assert.True(s.raceMenu.activeSelf);
        Assert.False(s.standard.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        Tap(s.startRace);
        Assert.Equal(new Vector3(0f, 0f, 100f), CreatePlayer.currentCar.transform.position);
        Assert.Equal(1, s.Drive.gear);
        Assert.False(s.Drive.automatic);
        var shown = new List<string>();
        for (EngineHost.Step(); s.countdown.activeSelf; EngineHost.Step()) shown.Add(s.countdown.GetComponent<UILabel>().text);
        Assert.Equal(new[] { "3", "2", "1" }, shown.Distinct());
        Assert.True(s.Drive.automatic);
        Assert.True(RaceTimer.obj.gameObject.activeSelf);

        EngineHost.Run(12.3f);
        s.endZone.SendMessage("OnTriggerEnter", s.Car);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Result :00:12", s.result.text);
        Assert.Equal("Record :00:12", s.recordTime.text);
        Assert.True(s.best.activeSelf);
        Assert.Equal(12.3f, ObscuredPrefs.GetFloat("TimeRaceRecord"), 1);

        Tap(s.cancelRace);
        Assert.False(s.results.activeSelf);
        Assert.True(s.standard.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheRaceIsOfferedOnlyAtRestAndASlowerRunKeepsTheRecord()
    {
        ObscuredPrefs.SetFloat("TimeRaceRecord", 10.5f);
        var s = DrivingScene.Load();
        s.Drive.currentspeed = 40f;
        s.startZone.SendMessage("OnTriggerStay", s.Car);
        Assert.False(s.raceMenu.activeSelf);

        EngineHost.Step();   // the car comes to rest
        s.startZone.SendMessage("OnTriggerStay", s.Car);
        Tap(s.startRace);
        EngineHost.Run(15.3f);
        s.endZone.SendMessage("OnTriggerEnter", s.Car);
        Assert.Equal("Result :00:12", s.result.text);
        Assert.Equal("Record :00:10", s.recordTime.text);
        Assert.False(s.best.activeSelf);
        Assert.Equal(10.5f, ObscuredPrefs.GetFloat("TimeRaceRecord"));
    }

    [Fact]
    public void ACarStuckInWaterStopsItsEngineThenTheGameIsOver()
    {
        var s = DrivingScene.Load();
        EngineHost.Run(1f);
        s.water.SendMessage("OnTriggerEnter", s.Car);
        Assert.True(CreatePlayer.currentCar.GetComponent<FloatingCar>().enabled);
        Assert.True(Player.obj.isInTriggerFloatingCar);

        s.Drive.onGround = false;   // afloat
        Stay(s, 2.1f);
        Assert.Equal(0f, s.Drive.maxRPM);
        Assert.True(s.engineStop.isPlaying && !s.gameOverMenu.activeSelf);
        Stay(s, 2f);
        Assert.True(s.gameOverMenu.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);

        s.water.SendMessage("OnTriggerExit", s.Car);
        Assert.False(CreatePlayer.currentCar.GetComponent<FloatingCar>().enabled);
    }

    static void Stay(DrivingScene s, float seconds)
    {
        for (float t = 0f; t < seconds; t += 1f / 60f)
        {
            s.water.SendMessage("OnTriggerStay", s.Car);
            EngineHost.Step();
        }
    }
}
