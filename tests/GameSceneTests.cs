/*
 * Drives the driving scene end to end. Each test writes saved preferences with ObscuredPrefs and
 * calls LoadGame, which registers scene 2 and hooks SceneManager.sceneLoaded so that Fill builds
 * the objects the scene's scripts work on. Tests then press UI buttons through UICamera.Notify,
 * advance time with EngineHost, and check the spawned car's drivetrain, axles, cameras and the HUD
 * labels. Fill keeps the control layouts, labels, weather objects and limit textures in fields so
 * assertions can reach them after loading. Both cars made by Car share the same upgrade tables, so
 * the values that reach the spawned car show which preferences were read.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The driving scene (index 2), filled as the game holds it and started by loading it.</summary>
public class GameSceneTests : SceneTest
{
    /// <summary>
    /// Reassigned by every Fill, so after a reload inside a test these point at the newly built
    /// scene's objects.
    /// </summary>
    GameObject iphone, ipad, rain, day, night, photoPanel, dashDayOut, limit8000;
    UILabel speedLabel, timeLabel, distanceLabel;
    changeCameraWithButton nextView;
    FloatingOrigin origin;

    /// <summary>
    /// Weather is captured by the load handler and applied to EnvironmentSettings before the
    /// scene's scripts see it; Clear is used unless a test asks otherwise.
    /// </summary>
    void LoadGame(WeatherType weather = WeatherType.Clear)
    {
        EngineHost.AddScene(2, "game");
        // The handler is never removed, so a later SceneManager.LoadScene(2) in the same test
        // fills the scene again with the same weather and refreshes the fields.
        SceneManager.sceneLoaded += (s, m) => Fill(weather);
        SceneManager.LoadScene(2);
        EngineHost.Step();
    }

    /// <summary>
    /// Builds the objects scene 2 needs: car data, environment, player, floating origin, weather
    /// objects, then the UI root with controls, HUD labels, speedometer and camera buttons.
    /// </summary>
    void Fill(WeatherType weather)
    {
        Make("InfoScenes").AddComponent<InfoScenes>();
        var info = Make("SetCarInfo").AddComponent<SetCarInfo>();
        // Index i of cars, color and materialCars lines up with the ids 1 and 2; a MaterialId
        // preference of 1 picks color[1], red, for that car's material.
        info.cars = new[] { Car(1), Car(2) };
        info.color = new[] { Color.white, Color.red };
        info.materialCars = new[] { new Material((Shader)null), new Material((Shader)null) };
        // Every upgrade flag is false.
        info.useElements = new UseElements { useLightUpgrade = false, useNeonUpgrade = false, useWheelUpgrade = false, useGlassUpgrade = false };
        Make("SFX").AddComponent<SetSFXVolume>();
        Make("Score").AddComponent<ScoreSettings>();
        var env = Make("Environment").AddComponent<EnvironmentSettings>();
        env.weather = weather;
        // Empty road data.
        env.RoadLanes = new RoadLane[0];
        env.roadModules = new EnvironmentSettings.RoadModule[0];
        var fog = EngineHost.Prefab(Make("Fog"));
        // One fog prefab serves day and night, so the fog checks only look at where its instance
        // is parented.
        env.dayConfiguration = new DayConfiguration { fogPrefab = fog };
        env.nightConfiguration = new NightConfiguration { fogPrefab = fog };
        Make("Traffic").AddComponent<CreateSmartTraffic>();
        var player = Make("Player").AddComponent<CreatePlayer>();
        origin = Make("FloatingOrigin").AddComponent<FloatingOrigin>();
        // Only the player's transform is listed for shifting when the origin moves.
        origin.objectsForMoving = new[] { player.transform };
        var weatherObjects = Make("Weather").AddComponent<ActivateObject>();
        (weatherObjects.rainObjects, weatherObjects.snowObjects) = (new[] { rain = Hidden("Rain") }, new GameObject[0]);
        (weatherObjects.dayObjects, weatherObjects.nightObjects) = (new[] { day = Hidden("Day") }, new[] { night = Hidden("Night") });
        Make("Raycast").AddComponent<ActivateScriptAfterTime>();

        var ui = Make("UI Root");
        var game = Make("Game", ui).AddComponent<Game>();
        game.textureOnGameOver = Make("GameOver", ui);
        game.textureOnGameOver.AddComponent<UITexture>();
        var s = Make("Settings", ui).AddComponent<Settings>();
        // The police label prefab carries a child UILabel for Settings to fill.
        s.prefabLabelPolice = EngineHost.Prefab(Make("PoliceLabel"));
        Make("Label", s.prefabLabelPolice).AddComponent<UILabel>();
        s.parentLabelPolice = ui;
        s.everyPlayPanelGo = new GameObject[0];
        // The out arguments write the buttons straight into Settings' fields, so Settings and Game
        // see the same objects; only the iPhone and iPad layouts are kept for checking which one
        // the scene turns on.
        game.carControlIphone = iphone = Controls(ui, out s.btnLeftIphone, out s.btnRightIphone, out s.btnGearUpIphone, out s.btnGearDownIphone, out s.btnN2OIphone);
        game.carControlIphoneX = Controls(ui, out s.btnLeftIphoneX, out s.btnRightIphoneX, out s.btnGearUpIphoneX, out s.btnGearDownIphoneX, out s.btnN2OIphoneX);
        game.carControlIpad = ipad = Controls(ui, out s.btnLeftIpad, out s.btnRightIpad, out s.btnGearUpIpad, out s.btnGearDownIpad, out s.btnN2OIpad);

        Make("Timer", ui).AddComponent<Timer>();
        // Each label object is built through Button, so it is named after its script type and also
        // carries a UIButton.
        speedLabel = Label<ShowSpeed>(ui);
        timeLabel = Label<ShowTime>(ui);
        distanceLabel = Label<SetLabelDistance>(ui);
        var dash = Make("Speedometer", ui).AddComponent<Speedometer>();
        dash.dashboardDay = new Dashboard1 { interior = Make("DayIn", ui), exterior = dashDayOut = Make("DayOut", ui) };
        dash.dashboardNight = new Dashboard1 { interior = Make("NightIn", ui), exterior = Make("NightOut", ui) };
        var limits = Make("Limits", ui).AddComponent<ChangeTextureLimitsFromMaxRpm>();
        // The first limit texture has no minimum; the second needs a max RPM of at least 8000, so
        // a car reaching 8500 shows limit8000 and one stopping at 7000 does not.
        limits.speedometerInfo = new[] { new ChangeTextureLimitsFromMaxRpm.SpeedometerInfo { textureLimit = Hidden("7000") },
            new ChangeTextureLimitsFromMaxRpm.SpeedometerInfo { textureLimit = limit8000 = Hidden("8000"), minRpmLimit = 8000f } };
        nextView = Make("BtnNextView", ui).AddComponent<changeCameraWithButton>();
        photoPanel = Hidden("PhotoPanel");
        // A second changeCamera in photo mode, used to pause the clock when the panel is shown.
        photoPanel.AddComponent<changeCameraWithButton>().photoMode = true;
    }

    /// <summary>A car with a chase camera (view 0) and, two levels down, the in-car camera (view 1).</summary>
    static CarInfo Car(int id)
    {
        var car = Make("Car" + id);
        car.AddComponent<Drivetrain>().enabled = false;   // as in the garage, off until the interior view
        foreach (var part in new[] { typeof(Rigidbody), typeof(MobileCarController), typeof(Arcader), typeof(Axles), typeof(Vibration) })
            car.AddComponent(part);
        // View 0 is the exterior chase camera; the in-car view sits under Interior and starts
        // inactive.
        var chase = View(Make("ChaseCamera", car), true);
        chase.gameObject.AddComponent<CarCameraScript>();
        var front = View(Make("FrontCamera", Make("Interior", car)), false);
        // This 10 degree yaw is the rest angle the in-car tests measure every turn against.
        front.transform.localEulerAngles = new Vector3(0f, 10f, 0f);
        front.gameObject.SetActive(false);
        front.gameObject.AddComponent<CarCameraFrontScript>();
        car.AddComponent<changeCamera>().cameras = new[] { chase, front };
        // Rear-wheel drive with 800 brake torque is the car's own setup, kept unless bought parts
        // or saved layout override it.
        car.GetComponent<Axles>().rearAxle = new Axle { powered = true, brakeFrictionTorque = 800 };
        // Upgrade tables shared by both cars: transmission element 0 only sets wheel drive with no
        // ratios, element 1 has ratios where index 1 is neutral (0) and index 2 is first gear
        // (12); engine element 0 is the stock 7000 RPM engine, element 1 the 8500 RPM one.
        return new CarInfo
        {
            idGoogplePlay = id, carPrefab = EngineHost.Prefab(car),
            transmisionUpgrade = new[] { new TransmisionUpgrade { wheelDrive = true, gearRatio = new float[0] },
                new TransmisionUpgrade { gearRatio = new[] { -9f, 0f, 12f, 8f }, finalDriveRatio = 3.9f, shiftTime = 0.3f } },
            engineUpgrade = new[] { new EngineUpgrade { minRPM = 800f, maxRPM = 7000f, shiftUpRPM = 6000f, shiftDownRp = 2500f },
                new EngineUpgrade { minRPM = 900f, maxRPM = 8500f, shiftUpRPM = 7500f, shiftDownRp = 3000f, maxPower = 300f, maxPowerRPM = 6500f,
                    maxTorque = 390f, maxTorqueRPM = 4500f, engineInertia = 0.3f, drivetrainInertia = 0.02f, engineFrictionFactor = 0.25f } },
            suspensionUpgrade = new[] { new SuspensionUpgrade { suspensionRate = 5000f } },
            brakeUpgrade = new[] { new BrakeUpgrade { brakeFrictionTorque = 1000 }, new BrakeUpgrade { brakeFrictionTorque = 1500 } },
        };
    }

    /// <summary>
    /// Both cameras carry the MainCamera tag; only the exterior one asks for the speedometer to be
    /// visible.
    /// </summary>
    static Camera View(GameObject go, bool exterior)
    {
        go.tag = "MainCamera";
        go.AddComponent<DepthOfField>();
        go.AddComponent<ChangeVisibilitySpeedometer>().isVisible = exterior;
        return go.AddComponent<Camera>();
    }

    /// <summary>
    /// Builds one control layout with steering, gear, nitro, throttle and brake buttons and returns
    /// its root.
    /// </summary>
    static GameObject Controls(GameObject ui, out UIButton left, out UIButton right, out UIButton up, out UIButton down, out GameObject n2o)
    {
        // The nitro button is switched off here, so NitroButton reading it as active means the
        // scene turned it on.
        var layout = Hidden("Controls", ui);
        (left, right, up, down) = (Button(layout, typeof(RotateLeft)), Button(layout, typeof(RotateRight)), Button(layout, typeof(IncrementGear)), Button(layout, typeof(DecrementGear)));
        (n2o = Button(layout, typeof(N2OIncementSpeed)).gameObject).SetActive(false);
        // Throttle and brake are not handed out; tests reach them by script type through Press.
        Button(layout, typeof(IncrementSpeed));
        Button(layout, typeof(DecrementSpeed));
        return layout;
    }

    /// <summary>
    /// The object is named after the script type and gets both that script and a UIButton.
    /// </summary>
    static UIButton Button(GameObject parent, Type script)
    {
        var go = Make(script.Name, parent);
        go.AddComponent(script);
        return go.AddComponent<UIButton>();
    }

    static UILabel Label<T>(GameObject ui) where T : Component => Button(ui, typeof(T)).gameObject.AddComponent<UILabel>();

    /// <summary>
    /// Finds the first child carrying T, inactive ones included, and sends it a press or a release.
    /// </summary>
    static void Press<T>(GameObject layout, bool down) where T : Component
        => UICamera.Notify(layout.GetComponentInChildren<T>(true).gameObject, "OnPress", down);

    /// <summary>
    /// Reads the drivetrain of whichever car CreatePlayer spawned, so it follows reloads.
    /// </summary>
    static Drivetrain Drive() => CreatePlayer.currentCar.GetComponent<Drivetrain>();
    /// <summary>
    /// Checks only the iPhone layout's nitro button.
    /// </summary>
    bool NitroButton() => iphone.GetComponentInChildren<N2OIncementSpeed>(true).gameObject.activeSelf;

    [Fact]
    public void TheSelectedCarIsMadeWithItsBoughtParts()
    {
        // Car 2 with engine element 1, suspension element 0, paint 1, transmission element 1 and a
        // saved nitro id.
        ObscuredPrefs.SetInt("IdCar", 2);
        ObscuredPrefs.SetInt("N2OLastId2", 0);
        ObscuredPrefs.SetBool("2IsBuyedElement1", true);
        ObscuredPrefs.SetBool("2IsBuyedElementSuspension0", true);
        ObscuredPrefs.SetInt("MaterialId2", 1);
        ObscuredPrefs.SetBool("IsBuyedTransmissionUpgrade2", true);
        ObscuredPrefs.SetInt("LastBuyedDrivetrainId2", 1);
        LoadGame();

        Assert.Equal("Car2(Clone)", CreatePlayer.currentCar.name);
        Assert.Same(CreatePlayer.currentCar.transform, Player.myTransform);
        var d = Drive();
        // These are exactly engineUpgrade[1]'s values, so the bought engine replaced the stock
        // one.
        Assert.Equal(new[] { 8500f, 300f, 6500f, 390f, 4500f, 0.3f, 0.02f, 0.25f },
            new[] { d.maxRPM, d.maxPower, d.maxPowerRPM, d.maxTorque, d.maxTorqueRPM, d.engineInertia, d.drivetrainInertia, d.engineFrictionFactor });
        // Index 2 holds 12 only in transmission element 1, showing LastBuyedDrivetrainId2 chose
        // it.
        Assert.True(d.gearRatios[2] == 12f && d.finalDriveRatio == 3.9f && d.shiftTime == 0.3f);
        // The only suspension element, rate 5000, reaches the front axle.
        Assert.Equal(5000f, CreatePlayer.currentCar.GetComponent<Axles>().frontAxle.suspensionRate);
        Assert.Equal(Color.red, SetCarInfo.obj.materialCars[1].color);
        Assert.True(iphone.activeSelf && NitroButton());
    }

    [Fact]
    public void WithNoCarSelectedTheFirstCarIsMadeWithThePaintSavedForItsId()
    {
        // No IdCar is saved, so car 1 is spawned and its paint key is read.
        ObscuredPrefs.SetInt("MaterialId1", 1);
        LoadGame();
        Assert.Equal("Car1(Clone)", CreatePlayer.currentCar.name);
        // Paint 1 is color[1], red, applied to materialCars[0], which is car 1's slot.
        Assert.Equal(Color.red, SetCarInfo.obj.materialCars[0].color);
    }

    [Fact]
    public void BoughtBrakeDriveLayoutAndAidsReachThatCarOnly()
    {
        ObscuredPrefs.SetInt("IdCar", 2);
        ObscuredPrefs.SetBool("2IsBuyedElementBrake1", true);
        ObscuredPrefs.SetBool("IsBuyedTransmissionUpgrade2", true);   // a wheel-drive element, with no ratios
        ObscuredPrefs.SetBool("WheelDrive2", true);
        ObscuredPrefs.SetString("DRIVEWHEELS2", "FWD");
        ObscuredPrefs.SetBool("ABS2", true);
        LoadGame();
        // Element 0 has no ratios, so the car keeps its prefab's gear ratios.
        Assert.Equal(SetCarInfo.obj.cars[1].carPrefab.GetComponent<Drivetrain>().gearRatios, Drive().gearRatios);
        var axles = CreatePlayer.currentCar.GetComponent<Axles>();
        // Brake element 1 gives 1500, and the FWD layout powers the front axle and unpowers the
        // rear.
        Assert.True(axles.rearAxle.brakeFrictionTorque == 1500f && axles.frontAxle.powered && !axles.rearAxle.powered);
        Assert.True(CreatePlayer.currentCar.GetComponent<CarController>().ABS);

        // Reloading with car 1, which has none of the car 2 keys, must bring back 800 brake
        // torque, rear drive and no ABS.
        ObscuredPrefs.SetInt("IdCar", 1);
        SceneManager.LoadScene(2);
        EngineHost.Step();
        axles = CreatePlayer.currentCar.GetComponent<Axles>();
        Assert.True(axles.rearAxle.brakeFrictionTorque == 800f && !axles.frontAxle.powered && axles.rearAxle.powered);
        Assert.False(CreatePlayer.currentCar.GetComponent<CarController>().ABS);
    }

    [Fact]
    public void InManualGearUpFromNeutralPutsTheCarInFirstAndThrottleMovesIt()
    {
        // Control 1 uses manual gears, as the settings check confirms.
        ObscuredPrefs.SetInt("IdControl", 1);
        LoadGame();
        // From neutral at gear index 1, one gear up lands on index 2, the first forward ratio of
        // 12.
        Press<IncrementGear>(iphone, true);
        EngineHost.Step();
        Assert.Equal(2, Drive().gear);

        Press<IncrementSpeed>(iphone, true);
        EngineHost.Run(1f);
        // Still in gear 2 after a second of throttle, since manual gears never shift by
        // themselves.
        Assert.True(Drive().currentspeed > 10f && Drive().gear == 2);
    }

    [Fact]
    public void NitroNotBoughtKeepsItsButtonHiddenAndTheStockEngine()
    {
        LoadGame();

        // 7000 is engineUpgrade[0]'s limit, the stock engine.
        Assert.Equal(7000f, Drive().maxRPM);
        Assert.False(NitroButton());
    }

    [Fact]
    public void SavedSettingsAreAppliedWhenTheSceneStarts()
    {
        // Tilt steering with manual gears, fog on, daytime and the Arcader aid off, loaded in
        // rain.
        ObscuredPrefs.SetInt("IdControl", 1);
        ObscuredPrefs.SetBool("Fog", true);
        ObscuredPrefs.SetBool("Day", true);
        ObscuredPrefs.SetInt("IdArcader", 0);
        LoadGame(WeatherType.Rain);
        // One more step lets scripts that act after the first frame apply their settings.
        EngineHost.Step();

        // Tilt steering hides the left-turn button, while manual gears show gear down.
        Assert.False(iphone.GetComponentInChildren<RotateLeft>(true).gameObject.activeSelf);
        Assert.True(MobileCarController._accelerometer && !Drive().automatic);
        Assert.True(iphone.GetComponentInChildren<DecrementGear>(true).gameObject.activeSelf);
        Assert.False(CreatePlayer.currentCar.GetComponent<Arcader>().enabled);
        Assert.Same(CreatePlayer.currentCar.transform, CreatePlayer.obj.fogGO.transform.parent);
        // Rain comes from the weather passed to LoadGame and daytime from the Day preference, so
        // the night objects stay off.
        Assert.True(rain.activeSelf && day.activeSelf && !night.activeSelf);
    }

    [Fact]
    public void GarageFogToggleOnANewInstallSavesOnAndOffAndTheFirstRunShowsIt()
    {
        // Builds a garage fog toggle wired to ChangeFog with no saved preference.
        UIToggle toggle = null;
        EngineHost.Build(() =>
        {
            toggle = Make("Fog").AddComponent<UIToggle>();
            var fog = toggle.gameObject.AddComponent<ChangeFog>();
            fog.toggle = toggle;
            toggle.onChange.Add(new EventDelegate(fog.OnValueChange));
        });
        // Three taps: on, off, on, each saved right away.
        Tap(toggle);
        Assert.True(ObscuredPrefs.GetBool("Fog"));
        Tap(toggle);
        Assert.False(ObscuredPrefs.GetBool("Fog"));
        Tap(toggle);

        // The last tap left fog on, so the first game run parents the fog to the car.
        LoadGame();
        Assert.Same(CreatePlayer.currentCar.transform, CreatePlayer.obj.fogGO.transform.parent);
    }

    [Fact]
    public void ANarrowScreenGetsTheIpadControlsWhoseThrottleDrivesAndBrakeSlows()
    {
        // A 1024 pixel width picks the iPad layout; the width is restored even if loading throws,
        // since the drag maths elsewhere assumes 1920.
        Screen.width = 1024;
        try { LoadGame(); }
        finally { Screen.width = 1920; }
        Assert.True(ipad.activeSelf && !iphone.activeSelf);

        Press<IncrementSpeed>(ipad, true);
        EngineHost.Run(3f);
        Press<IncrementSpeed>(ipad, false);
        float speed = Drive().currentspeed;
        // Over 30 km/h and past gear 2 after three seconds, because the default control shifts
        // automatically.
        Assert.True(speed > 30f && Drive().gear > 2, speed + " km/h, gear " + Drive().gear);

        Press<DecrementSpeed>(ipad, true);
        EngineHost.Run(1f);
        Press<DecrementSpeed>(ipad, false);
        // One second of braking must remove more than 30 km/h.
        Assert.True(Drive().currentspeed < speed - 30f);
    }

    [Fact]
    public void HudShowsSpeedTimeAndDistanceAndPhotoModeStopsTheClock()
    {
        // Engine element 1 on car 2 gives 8500 RPM, above the 8000 minimum of the second limit
        // texture.
        ObscuredPrefs.SetBool("2IsBuyedElement1", true);
        ObscuredPrefs.SetInt("IdCar", 2);
        LoadGame();
        // Distance starts at zero, formatted with two decimals.
        Assert.Equal("0.00 km", distanceLabel.text);

        Press<IncrementSpeed>(iphone, true);
        EngineHost.Run(5.5f);
        Press<IncrementSpeed>(iphone, false);

        Assert.True(int.Parse(speedLabel.text) > 0);
        // 5.5 seconds show as whole seconds, 00:05.
        Assert.Equal("00:05", timeLabel.text);
        // Accepts 0.05 to 0.19 km covered during the run.
        Assert.Matches(@"^0\.(0[5-9]|1\d) km$", distanceLabel.text);
        Assert.True(dashDayOut.activeSelf && limit8000.activeSelf);

        // While the photo panel is up, 3 seconds pass uncounted; one more second brings 5.5 + 1 =
        // 6.5 to 00:06, whereas counting the pause would give 00:09.
        photoPanel.SetActive(true);
        EngineHost.Run(3f);
        Assert.Equal("00:05", timeLabel.text);
        photoPanel.SetActive(false);
        EngineHost.Run(1f);
        Assert.Equal("00:06", timeLabel.text);
    }

    [Fact]
    public void FloatingOriginShiftsTheWorldBackWithoutLosingDistance()
    {
        LoadGame();
        // A 20 unit threshold is crossed within the three-second run, forcing at least one shift.
        origin.threshold = 20f;
        Press<IncrementSpeed>(iphone, true);
        EngineHost.Run(3f);
        Press<IncrementSpeed>(iphone, false);

        // The car stays near the origin, yet Player.distance still counts more than 25 units
        // travelled.
        Assert.True(CreatePlayer.currentCar.transform.position.magnitude <= 21f);
        Assert.True(Player.distance > 25f, Player.distance.ToString());
    }

    [Fact]
    public void NextViewSwitchesTheCameraAndIsKeptForTheCar()
    {
        ObscuredPrefs.SetInt("IdCar", 2);
        LoadGame();
        var cameras = changeCamera.obj.cameras;
        Assert.True(cameras[0].gameObject.activeSelf);

        // The tap switches to the in-car camera and saves it under car 2's key.
        Tap(nextView);
        Assert.True(!cameras[0].gameObject.activeSelf && cameras[1].gameObject.activeSelf);
        Assert.Equal(1, ObscuredPrefs.GetInt("IdCamera2"));

        // Reloading must start with the saved in-car view.
        SceneManager.LoadScene(2);
        EngineHost.Step();
        cameras = changeCamera.obj.cameras;
        Assert.True(!cameras[0].gameObject.activeSelf && cameras[1].gameObject.activeSelf);
    }

    [Fact]
    public void InCarViewKeepsItsYawAndAnInvertedDragTurnsOneWay()
    {
        // A saved camera of 1 starts the scene in the in-car view.
        ObscuredPrefs.SetInt("IdCamera0", 1);
        LoadGame();
        var front = changeCamera.obj.cameras[1].GetComponent<CarCameraFrontScript>();
        front.inverseRight = true;
        EngineHost.Step();
        // The saved yaw from Car survives the first frame.
        Assert.Equal(10f, front.transform.localEulerAngles.y, 3);

        // A single touch moving 100 pixels right on every frame.
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(100f, 0f) } };
        try
        {
            UICamera.Notify(front.gameObject, "OnPress", true);
            // 4/60 seconds runs four frames of dragging.
            EngineHost.Run(4f / 60f);
            UICamera.Notify(front.gameObject, "OnPress", false);
        }
        finally { Input.touches = new Touch[0]; }
        // Four frames at 7.8125 degrees each, flipped, move the yaw from 10 by 31.25, so
        // DeltaAngle must read -21.25 instead of the wrapped 338.75.
        EngineHost.Step();
        // Each frame's drag of 100 px on a 1920 px, 400 dpi screen turns 150 * 100 / 1920 degrees, flipped.
        Assert.Equal(10f - 4 * 150f * 100f / 1920f, Mathf.DeltaAngle(0f, front.transform.localEulerAngles.y), 2);
    }

    [Fact]
    public void TiltControlTurnsTheInCarViewByTheDeviceRollInDegrees()
    {
        ObscuredPrefs.SetInt("IdControl", 1);
        ObscuredPrefs.SetInt("IdCamera0", 1);
        LoadGame();
        var front = changeCamera.obj.cameras[1].GetComponent<CarCameraFrontScript>();
        Input.acceleration = new Vector3(0.5f, -0.8660254f, 0f);   // rolled 30 degrees, no tilt limits set
        try { EngineHost.Step(); }
        finally { Input.acceleration = Vector3.zero; }
        // The 30 degree roll adds to the 10 degree rest yaw, giving 40, and also appears as 30 on
        // z.
        Assert.Equal(40f, front.transform.localEulerAngles.y, 2);
        Assert.Equal(30f, front.transform.localEulerAngles.z, 2);
    }

    [Fact]
    public void LeavingReverseDuringTheSwingTurnsTheInCarViewStraightBackToTheFront()
    {
        ObscuredPrefs.SetInt("IdControl", 2);   // button steering, manual gears
        ObscuredPrefs.SetInt("IdCamera0", 1);
        LoadGame();
        // The swing to the rear view takes one second, passing a yaw of 20 on its way to 180.
        var front = changeCamera.obj.cameras[1].GetComponent<CarCameraFrontScript>();
        (front.time, front.transitRotation, front.targetRotation) = (1f, new Vector3(0f, 20f, 0f), new Vector3(0f, 180f, 0f));
        Press<DecrementGear>(iphone, true);
        Press<IncrementSpeed>(iphone, true);
        // Reverse plus throttle starts the swing; up to 300 frames wait for it to reach the back
        // view.
        for (int i = 0; i < 300 && !front.isInBackView; i++) EngineHost.Step();
        EngineHost.Run(0.2f);   // the swing is past the transit point, turning toward the rear
        Press<IncrementGear>(iphone, true);   // out of reverse, into neutral
        EngineHost.Run(0.05f);
        float last = front.transform.localEulerAngles.y;
        // Above 20 means the view had passed the transit point before reverse was left.
        Assert.True(last > 20f, last.ToString());
        for (int i = 0; i < 120; i++)
        {
            EngineHost.Step();
            float y = front.transform.localEulerAngles.y;
            Assert.True(y <= last + 0.01f, last + " then " + y);   // turns only back toward the front
            last = y;
        }
        // The view settles at the 10 degree rest yaw.
        Assert.Equal(10f, last, 2);
    }
}
