// The driving scene (index 2) as the host fills it: the start and the tests build it the same way.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

/// <summary>The driving scene (index 2) with the parts pause, game over, score, drag race, water, police and recording use.</summary>
public class DrivingScene
{
    public Game game;
    public GameObject controls, standard, mainMenu, pauseMenu, gameOverMenu, raceMenu, countdown, results, best;
    public GameObject recordPanel, videoTab, replayMenu, noVideoMenu, photoPanel;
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

    /// <summary>
    /// Registers build index 2 as "game", subscribes a handler that fills this instance when index
    /// 2 loads, loads it and steps once. The handler is never unsubscribed, so every later load of
    /// index 2 calls Fill again on the same instance and replaces its fields with the new objects.
    /// </summary>
    public static DrivingScene Load()
    {
        var s = new DrivingScene();
        EngineHost.AddScene(2, "game");
        // The handler has to be in place before LoadScene, or the load that follows would find
        // nothing to run Fill.
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.buildIndex == 2) s.Fill(); };
        SceneManager.LoadScene(2);
        EngineHost.Step();
        return s;
    }

    /// <summary>
    /// Creates a named object. It is placed under `parent` only when one is given, and it starts
    /// inactive when `active` is false. Menus made inactive here stay hidden until game code
    /// switches them on.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale at identity relative
        // to the parent instead of preserving its world transform.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Builds the one player car. FloatingCar gets the car's own box collider and rigidbody. A
    /// child chase camera carries the camera effects and is the only entry in changeCamera's list.
    /// </summary>
    static GameObject CarPrefab()
    {
        var car = Make("Car");
        // This tag is the one the start zone, end zone and both water triggers are given as
        // playerTag in Fill.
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
        view.AddComponent<CarCameraScript>();
        // The cameras array holds only the chase camera, so any camera switching has a single
        // choice.
        car.AddComponent<changeCamera>().cameras = new[] { view.AddComponent<Camera>() };
        return EngineHost.Prefab(car);
    }

    /// <summary>
    /// Creates the scene's data objects first, then the UI Root with Game and its menus, then
    /// controls and recording, the drag race, and the water with its engine-stop sound. Most
    /// objects are kept both in Game's fields and in this instance's fields. That lets the start
    /// and the tests tap and inspect the very objects the game uses.
    /// </summary>
    public void Fill()
    {
        Make("InfoScenes").AddComponent<InfoScenes>();
        Make("SFX").AddComponent<SetSFXVolume>();
        Make("LoadingLabel").AddComponent<ChangeStateAnimation>();
        var info = Make("SetCarInfo").AddComponent<SetCarInfo>();
        // One car with one colour and one material, so index 0 is the only valid car index.
        info.cars = new[] { new CarInfo { carPrefab = CarPrefab() } };
        info.color = new[] { Color.white };
        info.materialCars = new[] { new Material((Shader)null) };
        // Every upgrade kind is switched off.
        info.useElements = new UseElements { useLightUpgrade = false, useNeonUpgrade = false, useEngineUpgrade = false, useTransmisionUpgrade = false, useBrakeUpgrade = false,
            useWheelUpgrade = false, useN2OUpgrade = false, useGlassUpgrade = false, useSuspension = false };
        Make("SetLevelInfo").AddComponent<SetLevelInfo>().levels = new[] { new LevelInfo { nameLevel = "City" } };
        var score = Make("Score").AddComponent<ScoreSettings>();
        score.standardScore = 10f;
        // Two distance entries (2 → 3 and 4 → 1) and two speed entries (0 → 1 and 80 → 2), each
        // listed in ascending order.
        score.DistanceCoefficients = new[] { new DistanceCoefficient { distance = 2f, coefficient = 3f }, new DistanceCoefficient { distance = 4f, coefficient = 1f } };
        score.SpeedCoefficients = new[] { new SpeedCoefficient { speed = 0f, coefficient = 1f }, new SpeedCoefficient { speed = 80f, coefficient = 2f } };
        Make("Traffic").AddComponent<CreateSmartTraffic>().enabled = false;   // no traffic spawns here
        Make("Player").AddComponent<CreatePlayer>();
        Make("Raycast").AddComponent<ActivateScriptAfterTime>();
        var origin = Make("FloatingOrigin").AddComponent<FloatingOrigin>();
        // A threshold of 1e5 is 100000 units, and the list of extra objects to move is empty
        // rather than null.
        origin.threshold = 1e5f;
        origin.objectsForMoving = new Transform[0];
        // 3600 seconds is one hour.
        Make("RealTime").AddComponent<MyRealTimePlayed>().secondsForUpdate = 3600;
        var sync = Make("Sync").AddComponent<SynchronizationManager>();
        // Kept as a field so the start can print the sync status while paused.
        syncStatus = Make("SyncStatus").AddComponent<UILabel>();
        sync.syncronizationSettings = new SyncronizationSettings { syncPanelGPG = new SyncronizationInfoGPGSync { synchronizationStatus = syncStatus } };

        var ui = Make("UI Root");
        game = Make("Game", ui).AddComponent<Game>();
        // The chained assignment makes the Game field and this instance's `controls` the same
        // object.
        game.UICarControl = controls = Make("CarControl", ui);
        // The iPhone and iPad layouts share one object, which starts inactive.
        game.carControlIphone = game.carControlIpad = Make("Layout", controls, false);
        game.standartControl = standard = Make("Standard", controls);
        pause = Make("BtnPause", standard).AddComponent<PauseOnClick>();
        // MainMenu starts inactive, and PauseMenu and GameOverMenu sit inside it, also inactive.
        // They count as shown only when they and MainMenu are active, which is why the start
        // checks activeInHierarchy.
        game.UIMainMenu = mainMenu = Make("MainMenu", ui, false);
        game.menuForPause = pauseMenu = Make("PauseMenu", mainMenu, false);
        resume = Make("BtnResume", pauseMenu).AddComponent<ResumeOnClick>();
        quit = Make("BtnQuit", pauseMenu).AddComponent<UIButton>();
        // QuitGame is added to the button's own object, and its QuitGameNow is registered as the
        // NGUI click delegate.
        quit.onClick.Add(new EventDelegate(quit.gameObject.AddComponent<QuitGame>().QuitGameNow));
        game.menuForGameOver = gameOverMenu = Make("GameOverMenu", mainMenu, false);
        restart = Make("BtnRestart", gameOverMenu).AddComponent<RestartGame>();
        game.textureOnGameOver = Make("Overlay", ui);
        game.textureOnGameOver.AddComponent<UITexture>();
        gameOverInfo = Make("GameOverInfo", ui).AddComponent<UILabel>();
        game.GOGameOverInfo = gameOverInfo.gameObject;
        // The texts Game receives for the two ways a run can end.
        game.Arrest = "ARRESTED";
        game.Crash = "CRASHED";
        Make("Timer", ui).AddComponent<Timer>();
        Make("Distance", ui).AddComponent<UILabel>().gameObject.AddComponent<SetLabelDistance>();
        Make("SliderDistance", ui).AddComponent<UISlider>().gameObject.AddComponent<ReferenceSliderDistance>();
        // The three panels are placed directly under UI Root, not under the Panels object.
        var panels = Make("Panels", ui).AddComponent<SetPositionPanel>();
        (panels.pLifeGO, panels.pN2OGO, panels.pDistancePcAndPolice) = (Make("Life", ui), Make("N2O", ui), Make("PolicePanel", ui));
        var env = Make("Environment").AddComponent<EnvironmentSettings>();
        (env.RoadLanes, env.roadModules) = (new[] { new RoadLane { spawnDistance = 200f } }, new EnvironmentSettings.RoadModule[0]);

        // Settings gets one button object for every left, right and gear slot across all device
        // layouts.
        var settings = Make("Settings", ui).AddComponent<Settings>();
        settings.prefabLabelPolice = EngineHost.Prefab(Make("PoliceLabel"));
        settings.parentLabelPolice = ui;
        var b = Make("Button", controls).AddComponent<UIButton>();
        settings.btnLeftIphoneX = settings.btnRightIphoneX = settings.btnLeftIphone = settings.btnRightIphone = settings.btnLeftIpad = settings.btnRightIpad = b;
        settings.btnGearUpIphoneX = settings.btnGearDownIphoneX = settings.btnGearUpIphone = settings.btnGearDownIphone = settings.btnGearUpIpad = settings.btnGearDownIpad = b;
        // The RecordPanel is created inside the array initializer and stored in `recordPanel` in
        // the same expression.
        settings.everyPlayPanelGo = new[] { recordPanel = Make("RecordPanel", controls) };
        record = Make("BtnRecord", recordPanel).AddComponent<StartRecording>();
        record.RecordingAnimator = record.gameObject.AddComponent<Animator>();
        Make("RecordTimer", ui).AddComponent<EveryPlayTimer>();
        // VideoTab, Replay and NoVideo all start inactive under PauseMenu. ShowNotVideo holds
        // Replay as the menu for when a video exists and NoVideo for when none does.
        var video = (videoTab = Make("VideoTab", pauseMenu, false)).AddComponent<ShowNotVideo>();
        video.menuWhenExistVideo = replayMenu = Make("Replay", pauseMenu, false);
        Make("BtnReplay", replayMenu).AddComponent<ShowReplay>();
        Make("BtnShare", replayMenu).AddComponent<ShowSharingModal>();
        video.menuWhenNotExistVideo = noVideoMenu = Make("NoVideo", pauseMenu, false);
        (photoPanel = Make("PhotoPanel", pauseMenu, false)).AddComponent<changeCameraWithButton>().photoMode = true;

        game.pRaceMode = raceMenu = Make("RaceMode", ui, false);
        startRace = Make("BtnStartRace", raceMenu).AddComponent<StartRaceOnClick>();
        // The countdown starts inactive and carries both its label and StartTimerRace.
        game.PTimerStartRace = countdown = Make("Countdown", ui, false);
        countdown.AddComponent<UILabel>();
        countdown.AddComponent<StartTimerRace>();
        Make("RaceTimer", ui).AddComponent<RaceTimer>();
        // The race result panel starts inactive. Its result and record labels are kept here too,
        // and the Best marker starts hidden.
        game.pResultRaceMode = results = Make("RaceResult", ui, false);
        var show = results.AddComponent<ShowResultRace>();
        result = show.lblResult = Make("Result", results).AddComponent<UILabel>();
        recordTime = show.lblRecord = Make("Record", results).AddComponent<UILabel>();
        best = show.bestResultGO = Make("Best", results, false);
        cancelRace = Make("BtnCancel", results).AddComponent<CancelRace>();
        // The drag race has one start position, 100 units along z.
        Make("DragRace").AddComponent<CarsPositionOnDragRace>().carPositionOnStartRace = new[] { new Vector3(0f, 0f, 100f) };
        (startZone = Make("StartZone").AddComponent<TriggerStartRace>()).playerTag = "Player";
        (endZone = Make("EndZone").AddComponent<TriggerEndRace>()).playerTag = "Player";

        // The water trigger uses its child Surface object as heightGO.
        water = Make("Water").AddComponent<TriggerFloatingCar>();
        water.playerTag = "Player";
        water.heightGO = Make("Surface", water.gameObject);
        // The second water component has times 2 and 4. The start's water loop can run for up to
        // 600 steps of 1/60, which gives both of them room to pass.
        var stuck = water.gameObject.AddComponent<TriggerFloatingInteraction>();
        stuck.playerTag = "Player";
        stuck.timeStopEngine = 2f;
        stuck.timeGameOver = 4f;
        engineStop = Make("EngineStop").AddComponent<AudioSource>();
        // 88200 samples at 44100 Hz in one channel make a clip 2 seconds long.
        engineStop.clip = AudioClip.Create("stop", 88200, 1, 44100, false);
        engineStop.gameObject.AddComponent<DataEngineStopSound>().audioSource = engineStop;
    }
}

