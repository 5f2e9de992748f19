/*
 * Drives the menu's level picker and the scene-loading flow through a scripted engine host, then
 * checks saved prefs, label texts and which objects are active. The nested Menu builds the objects
 * both scenes share (scene info, level list, music) and wires the picker inside one
 * EngineHost.Build callback. It then steps once so Start methods have run before any test taps.
 * Tests seed ObscuredPrefs and the kilometre total before constructing Menu, because the built
 * components read them. Scene tests register build index 1 as menu and 2 as game, and some hook
 * SceneManager.sceneLoaded to build what the loaded scene needs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest
{
    // The menu scene's level picker (buttons mode) with two levels: the first open, the second costing 10 km.
    public class Menu
    {
        /// <summary>
        /// These handles are captured while the scene is built, so tests can tap buttons and read
        /// labels without searching the hierarchy.
        /// </summary>
        public LevelNavigation nav;
        public UIButton next, select;
        public BuyLevelOnClick buy;
        public GameObject btnBuy, btnClose, lockDay, lockNight, isNew;
        public UILabel cost, km, status;
        public UIToggle day;
        public ShowMenuInfo info;
        public HideMenuInfo hide;
        public UILabel price;
        public ShowAnimationLoading play;
        public LevelInfo[] levels;
        public CurrencyUpdater wallet;

        /// <summary>
        /// Each level gets its own day, night and mini textures, so tests can use Assert.Same to
        /// tell which texture a view shows. Hint texts are the level name plus a suffix, which the
        /// loading tests compare against.
        /// </summary>
        public static LevelInfo Level(string name, int price, bool isNew) => new LevelInfo
        {
            nameLevel = name, needScoreLevel = price, isNew = isNew,
            textureDay = new Texture2D(4, 4), textureNight = new Texture2D(4, 4),
            textureDayMini = new Texture2D(2, 2), textureNightMini = new Texture2D(2, 2),
            levelHint = new[] { new HintInfo { text = name + "_HINT" }, new HintInfo { text = name + "_HINT2" } },
        };

        /// <summary>
        /// Creates a child object under parent and returns the new component, so callers can chain
        /// assignments or store it in a field.
        /// </summary>
        public static T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent).AddComponent<T>();

        static OnChangeStateBtn StateButton(string name, GameObject parent)
        {
            // The UIButton sits on the same object as its OnChangeStateBtn, so the picker reaches
            // the button through the state component and tests can tap btn directly.
            var state = Add<OnChangeStateBtn>(name, parent);
            state.btn = state.gameObject.AddComponent<UIButton>();
            return state;
        }

        // What both scenes hold for loading: scene numbers, the levels and their hints, the music player.
        public static void BuildCommon(LevelInfo[] levels, PlayList.SoundType music)
        {
            Make("InfoScenes").AddComponent<InfoScenes>();
            var info = Make("LevelInfo").AddComponent<SetLevelInfo>();
            info.levels = levels;
            // The menu hint is what the loading screen shows when leaving the game for the menu;
            // the game-scene test expects MENU_HINT there.
            info.menuHint = new[] { new HintInfo { text = "MENU_HINT" } };
            var playList = Make("Music").AddComponent<PlayList>();
            playList.soundType = music;
            playList.audioVolume = playList.gameObject.AddComponent<AudioVolume>();
            playList.audioVolume.slider = playList.gameObject.AddComponent<UISlider>();
            // One second of mono audio, 44100 samples at 44100 Hz, gives the player a track to
            // hold.
            playList.audioClip = new[] { AudioClip.Create("Track", 44100, 1, 44100, false) };
            playList.currentSource = playList.gameObject.AddComponent<AudioSource>();
        }

        public static LoadingScene Loading(bool isStartLoad)
        {
            var loading = Make("Loading").AddComponent<LoadingScene>();
            // enabled is the inverse of the flag, so a start-load screen begins disabled and only
            // comes into play from a play button. The game scene's own screen, built with false,
            // is enabled as soon as the scene starts.
            loading.enabled = !isStartLoad;
            loading.isStartLoad = isStartLoad;
            loading.labelNameLevel = Add<UILabel>("Name", loading.gameObject);
            loading.textHint = Add<UILabel>("Hint", loading.gameObject);
            return loading;
        }

        public static void AddScenes()
        {
            // Build index 1 is the menu and 2 the game, and tests compare the active scene's name
            // against these strings.
            EngineHost.AddScene(1, "menu");
            EngineHost.AddScene(2, "game");
        }

        public Menu(float kilometres)
        {
            AddScenes();
            // Level 0 is marked open and day mode is on, so the picker starts on an unlocked day
            // texture. The kilometre total is the wallet the buy test spends from.
            ObscuredPrefs.SetBool("IsOpenLevel0", true);
            ObscuredPrefs.SetBool("Day", true);
            DistanceLevel.SetTotalDistance(0, kilometres);
            // Two levels: the first free and already open, the second costing 10 km and flagged
            // new, which the lock, price and New-sprite assertions rely on.
            levels = new[] { Level("LEVEL_CITY", 0, false), Level("LEVEL_DESERT", 10, true) };
            EngineHost.Build(() =>
            {
                BuildCommon(levels, PlayList.SoundType.MenuMusic);
                var sync = Make("Sync").AddComponent<SynchronizationManager>();
                status = Add<UILabel>("Status", sync.gameObject);
                Make("Scores").AddComponent<ShowingScores>();
                wallet = Make("Wallet").AddComponent<CurrencyUpdater>();
                (wallet.labelPoints, wallet.labelKilometers) = (Add<UnityEngine.UI.Text>("Points", wallet.gameObject), Add<UnityEngine.UI.Text>("Km", wallet.gameObject));
                // The sync status label is reached through the GPG sync settings; the buy test
                // reads it for the cloud-save message.
                sync.syncronizationSettings = new SyncronizationSettings { syncPanelGPG = new SyncronizationInfoGPGSync { synchronizationStatus = status } };

                var panel = Make("Levels");
                nav = panel.AddComponent<LevelNavigation>();
                nav.textureLevel = Add<UITexture>("Texture", panel);
                nav.lblCost = cost = Add<UILabel>("Cost", panel);
                // The price display and the kilometre wallet are the labels' own objects. On the
                // open first level the test expects the price object inactive.
                nav.priceDisplayGO = nav.lblCost.gameObject;
                nav.lblKilometers = km = Add<UILabel>("Km", panel);
                nav.kmWallet = km.gameObject;
                nav.changeStateBtnNext = StateButton("BtnNext", panel);
                nav.changeStateBtnPrev = StateButton("BtnPrev", panel);
                nav.changeStateBtnSelect = StateButton("BtnSelect", panel);
                nav.btnNextGO = nav.changeStateBtnNext.gameObject;
                nav.btnPrevGO = nav.changeStateBtnPrev.gameObject;
                next = nav.changeStateBtnNext.btn;
                // Next and Prev are wired through EventDelegate, so tapping either button calls
                // the navigation methods.
                EventDelegate.Add(next.onClick, nav.OnClickNextLevel);
                EventDelegate.Add(nav.changeStateBtnPrev.btn.onClick, nav.OnClickPrevLevel);
                select = nav.changeStateBtnSelect.btn;
                // The select button gets a collider and a BtnSelectLevel; the select test expects
                // a tap on it to save IdLevel.
                select.gameObject.AddComponent<BoxCollider>();
                select.gameObject.AddComponent<BtnSelectLevel>();
                nav.btnBuyGO = btnBuy = Make("BtnBuy", panel);
                buy = btnBuy.AddComponent<BuyLevelOnClick>();
                nav.btnCloseGO = btnClose = Make("BtnClose", panel);
                nav.btnInfoGO = Make("BtnInfo", panel);
                nav.btnBackGO = Make("BtnBack", panel);
                nav.textureLockDayGO = lockDay = Make("LockDay", panel);
                nav.textureLockNightGO = lockNight = Make("LockNight", panel);
                nav.spriteNew = isNew = Make("New", panel);
                day = Add<UIToggle>("ToggleDay", panel);
                var dayNight = day.gameObject.AddComponent<ChangeDayNight>();
                dayNight.toggle = day;
                dayNight.dayLabel = Make("LabelDay", panel);
                dayNight.nightLable = Make("LabelNight", panel);
                // ChangeDayNight and ShowTextureCurrentLevel share this toggle. Tapping it is
                // expected to swap the picker to the night texture and move the lock overlay from
                // day to night.
                EventDelegate.Add(day.onChange, dayNight.OnValueChange);
                day.gameObject.AddComponent<ShowTextureCurrentLevel>().toggle = day;
                nav.toggleDayNight = day.gameObject;

                var view = Make("InfoView", panel);
                // The info view starts hidden. ShowMenuInfo is handed every picker control, and
                // the test expects Next inactive while the view is open and active again after
                // HideMenuInfo closes it.
                view.SetActive(false);
                info = nav.btnInfoGO.AddComponent<ShowMenuInfo>();
                (info.btnPrevGO, info.btnNextGO, info.btnSelectGO, info.btnInfoGO) = (nav.btnPrevGO, nav.btnNextGO, select.gameObject, nav.btnInfoGO);
                (info.btnBackGO, info.btnCloseGO, info.menuForView, info.toggleDayNight) = (nav.btnBackGO, btnClose, view, day.gameObject);
                hide = Add<HideMenuInfo>("BtnCloseInfo", view);
                hide.currentMenu = view;
                price = Add<UILabel>("Price", Make("BuyPanel", panel));
                price.gameObject.AddComponent<ShowLevelPrice>().lblLevelPrice = price;
                // The buy panel starts inactive; the test activates it and steps one frame before
                // expecting the price label to read 10.00 km.
                price.transform.parent.gameObject.SetActive(false);
                var main = Make("Main");
                Add<UITexture>("LevelMini", main).gameObject.AddComponent<ShowTextureCurrentLevelMini>();
                play = Add<ShowAnimationLoading>("BtnPlay", main);
                // The play button's loading screen is a start-load one, so it stays disabled until
                // play is tapped.
                play.animationLoading = Loading(true);
            });
            // One step runs Awake and Start for everything built, so the constructor returns a
            // picker already showing level 0.
            EngineHost.Step();
        }
    }

    [Fact]
    public void LevelListShowsSecondLevelLockedWithBuy()
    {
        // With 12.5 km the 10 km level is affordable. Level 0 is open and already chosen, so
        // select starts disabled and no price is shown.
        var m = new Menu(12.5f);
        Assert.False(m.select.isEnabled);
        Assert.False(m.nav.priceDisplayGO.activeSelf);
        Assert.Same(m.levels[0].textureDay, m.nav.textureLevel.mainTexture);
        Assert.Same(m.levels[0].textureDayMini, Object.FindObjectOfType<ShowTextureCurrentLevelMini>().GetComponent<UITexture>().mainTexture);
        Tap(m.info);
        Assert.True(m.info.menuForView.activeSelf);
        Assert.False(m.nav.btnNextGO.activeSelf);
        Tap(m.hide);
        Assert.False(m.info.menuForView.activeSelf);
        Assert.True(m.nav.btnNextGO.activeSelf);

        // On the second, locked level the cost label uses the whole price ("Price: 10 km") while
        // the wallet shows two decimals ("12.50 km"). Next is disabled because this is the last of
        // the two levels.
        Tap(m.next);
        Assert.Equal("Price: 10 km", m.cost.text);
        Assert.Equal("12.50 km", m.km.text);
        Assert.True(m.btnBuy.activeSelf);
        Assert.False(m.btnClose.activeSelf);
        Assert.True(m.lockDay.activeSelf);
        Assert.True(m.isNew.activeSelf);
        Assert.False(m.select.gameObject.activeSelf);
        Assert.False(m.next.isEnabled);
        m.price.transform.parent.gameObject.SetActive(true);
        EngineHost.Step();
        Assert.Equal("10.00 km", m.price.text);

        // Tapping the toggle switches to night: level 1's night texture shows and the night lock
        // replaces the day lock.
        Tap(m.day);
        Assert.Same(m.levels[1].textureNight, m.nav.textureLevel.mainTexture);
        Assert.True(m.lockNight.activeSelf);
        Assert.False(m.lockDay.activeSelf);
    }

    [Fact]
    public void BuyTapSpendsKilometresOpensAndSelectsTheLevelAndTheWalletShowsWhatIsLeft()
    {
        // Buying spends 12.5 - 10 = 2.5 km. The saved total keeps 2.5 while the wallet label shows
        // "2".
        var m = new Menu(12.5f);
        Tap(m.next);
        Tap(m.buy);
        EngineHost.Step();
        EngineHost.Step();

        Assert.Equal("2", m.wallet.labelKilometers.text);
        Assert.Equal(2.5f, DistanceLevel.GetTotalDistance());
        Assert.True(ObscuredPrefs.GetBool("IsOpenLevel1"));
        Assert.Equal(1, ObscuredPrefs.GetInt("IdLevel"));
        Assert.False(m.btnBuy.activeSelf);
        Assert.True(m.select.gameObject.activeSelf);
        // The bought level becomes the chosen one (IdLevel 1), so select is visible but disabled,
        // as on level 0 at start.
        Assert.False(m.select.isEnabled);
        Assert.Equal("Progress saved to the cloud", m.status.text);
    }

    [Fact]
    public void TooFewKilometresShowCloseInsteadOfBuy()
    {
        // 9.5 km is below the 10 km price, so Close is shown instead of Buy.
        var m = new Menu(9.5f);
        Tap(m.next);
        Assert.False(m.btnBuy.activeSelf);
        Assert.True(m.btnClose.activeSelf);
    }

    [Fact]
    public void SelectTapSavesTheShownLevel()
    {
        // Level 1 is opened before Menu is built. With 0 km no purchase is involved, so select is
        // enabled on an open level that is not yet chosen, and it disables once tapped.
        ObscuredPrefs.SetBool("IsOpenLevel1", true);
        var m = new Menu(0f);
        Tap(m.next);
        Assert.True(m.select.isEnabled);

        Tap(m.select);
        Assert.Equal(1, ObscuredPrefs.GetInt("IdLevel"));
        Assert.False(m.select.isEnabled);
    }

    [Fact]
    public void PlayShowsTheLevelThenLoadsTheGameScene()
    {
        var m = new Menu(0f);
        // One frame after the tap, the loading screen shows the chosen level's name and hint while
        // the game scene is not yet active. After 2.1 s of run time the game scene is expected to
        // be active.
        Tap(m.play);
        EngineHost.Step();
        Assert.Equal("LEVEL_CITY", m.play.animationLoading.labelNameLevel.text);
        Assert.Equal("LEVEL_CITY_HINT", m.play.animationLoading.textHint.text);
        Assert.NotEqual("game", SceneManager.GetActiveScene().name);

        EngineHost.Run(2.1f);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameSceneLoadingShowsStartAndNextHintThenLeavingLoadsTheMenu()
    {
        Menu.AddScenes();
        LoadingScene start = null, leave = null;
        ShowAnimationLoading play = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // Only the game scene (index 2) gets built here, so the later return to the menu adds
            // none of these objects.
            if (scene.buildIndex != 2) return;
            Menu.BuildCommon(new[] { Menu.Level("LEVEL_CITY", 0, false) }, PlayList.SoundType.GameMusic);
            start = Menu.Loading(false);
            // The start button begins hidden; after 2.1 s the test expects it shown and HintLevel0
            // saved as 1.
            start.btnStart = Make("BtnStart");
            start.btnStart.SetActive(false);
            play = Make("BtnMainMenu").AddComponent<ShowAnimationLoading>();
            play.animationLoading = leave = Menu.Loading(true);
        };
        SceneManager.LoadScene(2);
        EngineHost.Step();
        EngineHost.Step();
        Assert.Equal("LEVEL_CITY_HINT", start.textHint.text);

        EngineHost.Run(2.1f);
        Assert.True(start.btnStart.activeSelf);
        Assert.Equal(1, ObscuredPrefs.GetInt("HintLevel0"));

        // Leaving uses the menu hint rather than a level hint, and 2.1 s later the menu scene is
        // active.
        Tap(play);
        EngineHost.Step();
        Assert.Equal("MENU_HINT", leave.textHint.text);
        EngineHost.Run(2.1f);
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithoutAnAdvertShowAdOpensTheSceneNeedOpenSceneNames()
    {
        Menu.AddScenes();
        foreach (var (open, name) in new[] { (OpenSceens.GAME, "game"), (OpenSceens.MENU, "menu") })
        {
            // Each pass sets the wanted scene and builds a fresh scene holding a ShowAd. Two
            // frames at 60 fps are expected to be enough for that scene to open.
            Game.needOpenScene = open;
            EngineHost.Build(() => { Make("InfoScenes").AddComponent<InfoScenes>(); Make("Ad").AddComponent<ShowAd>(); });
            EngineHost.Run(2 / 60f);
            Assert.Equal(name, SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void StartGameAndRestartGameLoadTheGameScene()
    {
        Menu.AddScenes();
        int loads = 0;
        // Every load adds a RestartGame button, so loads ends at 2: one from StartGame loading
        // game, and one from RestartGame loading it again.
        SceneManager.sceneLoaded += (scene, mode) => { loads++; Make("BtnRestart").AddComponent<RestartGame>(); };
        EngineHost.Build(() => Make("BtnPlay").AddComponent<StartGame>());
        Tap(Object.FindObjectOfType<StartGame>());
        EngineHost.Step();
        Tap(Object.FindObjectOfType<RestartGame>());
        EngineHost.Step();
        Assert.Equal(("game", 2), (SceneManager.GetActiveScene().name, loads));
    }
}
