// The start: the host part that Unity plays. It registers the build's scenes, fills each scene with the game's
// objects as the scene holds them, runs frames and taps buttons the way NGUI delivers them, and prints what the
// player would see.
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// These statics are set by FillMenu and the scene-loaded handler, and stay null until their
    /// scene has loaded.
    /// </summary>
    static Garage.Scene garage;
    static GameObject mainMenu, settingsMenu;
    static UpdateMenus btnSettings;
    static ShowAnimationLoading btnPlay;
    /// <summary>
    /// This is replaced with a new DrivingScene on every load of index 2, including the one after a
    /// restart.
    /// </summary>
    static DrivingScene game;

    /// <summary>
    /// Loads the menu, then taps Settings, Back, Next, Buy and Play. In the game it drives and
    /// brakes, pauses and resumes, then puts the car in the water until game over and restarts.
    /// </summary>
    static void Main()
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "game-example"));
        EngineHost.AddScene(1, "menu");
        EngineHost.AddScene(2, "game");
        // The handler is registered before the first LoadScene so the menu load is filled.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == 1) FillMenu();
            if (scene.buildIndex == 2) (game = new DrivingScene()).Fill();
        };
        // This runs only while the flag under "IsOpenCar20" is unset, so a run that finds it set
        // skips it.
        if (!ObscuredPrefs.GetBool("IsOpenCar" + Garage.Ids[1]))
            ScoreCar.SetTotalScoreCar(0, 600);

        // Half a second of frames lets the menu scene start before anything is printed.
        SceneManager.LoadScene(1);
        EngineHost.Run(0.5f);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        Print();

        Tap(btnSettings);
        // The Back button is found inside the settings menu, so this tap returns to the main menu.
        Tap(settingsMenu.GetComponentInChildren<UpdateMenus>());
        Tap(garage.next);
        // Only one of these panels is active after Next, so the output comes from whichever one
        // ChangeCar showed.
        if (garage.price.gameObject.activeSelf)
            Console.WriteLine("  " + garage.price.lblCarName.text + ", " + garage.price.lblPrice.text);
        else
            Console.WriteLine("  " + garage.closedCar.lblCarName.text + ", " + garage.closedCar.lblCarInfo.text);
        Tap(garage.buy);
        EngineHost.Run(0.1f);
        Console.WriteLine("  sync: " + garage.syncStatus.text);
        Tap(btnPlay);
        Console.WriteLine("  loading: " + btnPlay.animationLoading.labelNameLevel.text + " - " + btnPlay.animationLoading.textHint.text);
        // 2.5 seconds of frames let the game scene load and create the player car before it is
        // read.
        EngineHost.Run(2.5f);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + ", car: " + CreatePlayer.currentCar.name);

        CreatePlayer.currentCar.GetComponent<CarController>().throttle = 1f;
        EngineHost.Run(5f);
        var drive = CreatePlayer.currentCar.GetComponent<Drivetrain>();
        // The casts to int cut off the fractional part of the speed and the distance.
        Console.WriteLine("  after 5 s of throttle: " + (int)drive.currentspeed + " km/h in gear " + drive.gear + ", " + (int)Player.distance + " m");
        Tap(game.pause);
        Console.WriteLine("  paused: menu shown " + game.pauseMenu.activeInHierarchy + ", time scale " + Time.timeScale + ", sync: " + game.syncStatus.text);
        Tap(game.resume);
        Console.WriteLine("  resumed: time scale " + Time.timeScale);

        var input = CreatePlayer.currentCar.GetComponent<CarController>();
        (input.throttle, input.brake) = (0f, 1f);
        EngineHost.Run(4f);
        Console.WriteLine("  after 4 s of brake: " + (int)drive.currentspeed + " km/h");
        Console.WriteLine("The car rolls into the water and floats");
        // The triggers are reached through SendMessage with the car's collider, rather than
        // through a physics contact.
        game.water.SendMessage("OnTriggerEnter", game.Car);
        game.Drive.onGround = false;
        // Steps of 1/60 up to 10 give at most 600 frames. The loop stops as soon as the game over
        // menu shows.
        for (float t = 0f; t < 10f && !game.gameOverMenu.activeInHierarchy; t += 1f / 60f)
        {
            game.water.SendMessage("OnTriggerStay", game.Car);
            EngineHost.Step();
        }
        Console.WriteLine("  game over menu shown: " + game.gameOverMenu.activeInHierarchy + ", time scale " + Time.timeScale);
        Tap(game.restart);
        EngineHost.Step();
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
    }

    /// <summary>
    /// Delivers an NGUI OnClick to the button's object, runs one frame and prints the menu state.
    /// </summary>
    static void Tap(Component button)
    {
        Console.WriteLine("Tap: " + button.name);
        UICamera.Notify(button.gameObject, "OnClick", null);
        EngineHost.Step();
        Print();
    }

    static void Print()
    {
        // Prints only in the menu scene, because the garage objects it reads belong to index 1.
        if (SceneManager.GetActiveScene().buildIndex != 1) return;
        Console.WriteLine("  main menu shown: " + mainMenu.activeSelf + ", settings shown: " + settingsMenu.activeSelf);
        Console.WriteLine("  car: " + SetCarInfo.obj.cars[garage.changeCar.indexCar].carName +
                          ", points: " + garage.currency.labelPoints.text + ", km: " + garage.currency.labelKilometers.text);
    }

    static GameObject Make(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Builds the garage and, in the same load, adds the main and settings menus, music, the
    /// loading screen and the Play button.
    /// </summary>
    static void FillMenu()
    {
        garage = Garage.Build(g =>
        {
            mainMenu = Make("MainMenu", g.uiRoot);
            settingsMenu = Make("SettingsMenu", g.uiRoot);
            // The settings menu starts hidden. BtnSettings shows it and hides the main menu, and
            // BtnBack reverses that.
            settingsMenu.SetActive(false);
            btnSettings = Make("BtnSettings", mainMenu).AddComponent<UpdateMenus>();
            btnSettings.menusToEnable = new[] { settingsMenu };
            btnSettings.menusToDisable = new[] { mainMenu };
            var back = Make("BtnBack", settingsMenu).AddComponent<UpdateMenus>();
            back.menusToEnable = new[] { mainMenu };
            back.menusToDisable = new[] { settingsMenu };
            var music = Make("Music", g.uiRoot).AddComponent<PlayList>();
            music.audioVolume = music.gameObject.AddComponent<AudioVolume>();
            music.audioVolume.slider = music.gameObject.AddComponent<UISlider>();
            // 44100 samples at 44100 Hz make a one-second track.
            music.audioClip = new[] { AudioClip.Create("Track", 44100, 1, 44100, false) };
            music.currentSource = music.gameObject.AddComponent<AudioSource>();
            var loading = Make("Loading", g.uiRoot).AddComponent<LoadingScene>();
            (loading.enabled, loading.isStartLoad) = (false, true);
            loading.labelNameLevel = Make("LevelName", loading.gameObject).AddComponent<UILabel>();
            loading.textHint = Make("Hint", loading.gameObject).AddComponent<UILabel>();
            btnPlay = Make("BtnPlay", mainMenu).AddComponent<ShowAnimationLoading>();
            btnPlay.animationLoading = loading;
        });
    }
}
