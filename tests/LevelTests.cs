using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest
{
    LevelNavigation nav;
    UIButton next, select;
    BuyLevelOnClick buy;
    GameObject btnBuy, btnClose, lockDay, lockNight, isNew;
    UILabel cost, km, status;
    UIToggle day;
    ShowMenuInfo info;
    HideMenuInfo hide;
    UILabel price;
    ShowAnimationLoading play;
    LevelInfo[] levels;

    static LevelInfo Level(string name, int price, bool isNew) => new LevelInfo
    {
        nameLevel = name, needScoreLevel = price, isNew = isNew,
        textureDay = new Texture2D(4, 4), textureNight = new Texture2D(4, 4),
        textureDayMini = new Texture2D(2, 2), textureNightMini = new Texture2D(2, 2),
        levelHint = new[] { new HintInfo { text = name + "_HINT" }, new HintInfo { text = name + "_HINT2" } },
    };

    static T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent).AddComponent<T>();

    static OnChangeStateBtn StateButton(string name, GameObject parent)
    {
        var state = Add<OnChangeStateBtn>(name, parent);
        state.btn = state.gameObject.AddComponent<UIButton>();
        return state;
    }

    // What both scenes hold for loading: scene numbers, the levels and their hints, the music player.
    void BuildCommon(PlayList.SoundType music)
    {
        Make("InfoScenes").AddComponent<InfoScenes>();
        var info = Make("LevelInfo").AddComponent<SetLevelInfo>();
        info.levels = levels;
        info.menuHint = new[] { new HintInfo { text = "MENU_HINT" } };
        var playList = Make("Music").AddComponent<PlayList>();
        playList.soundType = music;
        playList.audioVolume = playList.gameObject.AddComponent<AudioVolume>();
        playList.audioVolume.slider = playList.gameObject.AddComponent<UISlider>();
        playList.audioClip = new[] { AudioClip.Create("Track", 44100, 1, 44100, false) };
        playList.currentSource = playList.gameObject.AddComponent<AudioSource>();
    }

    static LoadingScene Loading(bool isStartLoad)
    {
        var loading = Make("Loading").AddComponent<LoadingScene>();
        loading.enabled = !isStartLoad;
        loading.isStartLoad = isStartLoad;
        loading.labelNameLevel = Add<UILabel>("Name", loading.gameObject);
        loading.textHint = Add<UILabel>("Hint", loading.gameObject);
        return loading;
    }

    // The menu scene's level picker (buttons mode) with two levels: the first open, the second costing 10 km.
    void BuildMenu(float kilometres)
    {
        EngineHost.AddScene(1, "menu");
        EngineHost.AddScene(2, "game");
        ObscuredPrefs.SetBool("IsOpenLevel0", true);
        ObscuredPrefs.SetBool("Day", true);
        DistanceLevel.SetTotalDistance(0, kilometres);
        levels = new[] { Level("LEVEL_CITY", 0, false), Level("LEVEL_DESERT", 10, true) };
        EngineHost.Build(() =>
        {
            BuildCommon(PlayList.SoundType.MenuMusic);
            var sync = Make("Sync").AddComponent<SynchronizationManager>();
            status = Add<UILabel>("Status", sync.gameObject);
            sync.syncronizationSettings = new SyncronizationSettings { syncPanelGPG = new SyncronizationInfoGPGSync { synchronizationStatus = status } };

            var panel = Make("Levels");
            nav = panel.AddComponent<LevelNavigation>();
            nav.textureLevel = Add<UITexture>("Texture", panel);
            nav.lblCost = cost = Add<UILabel>("Cost", panel);
            nav.priceDisplayGO = nav.lblCost.gameObject;
            nav.lblKilometers = km = Add<UILabel>("Km", panel);
            nav.kmWallet = km.gameObject;
            nav.changeStateBtnNext = StateButton("BtnNext", panel);
            nav.changeStateBtnPrev = StateButton("BtnPrev", panel);
            nav.changeStateBtnSelect = StateButton("BtnSelect", panel);
            nav.btnNextGO = nav.changeStateBtnNext.gameObject;
            nav.btnPrevGO = nav.changeStateBtnPrev.gameObject;
            next = nav.changeStateBtnNext.btn;
            EventDelegate.Add(next.onClick, nav.OnClickNextLevel);
            EventDelegate.Add(nav.changeStateBtnPrev.btn.onClick, nav.OnClickPrevLevel);
            select = nav.changeStateBtnSelect.btn;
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
            EventDelegate.Add(day.onChange, dayNight.OnValueChange);
            day.gameObject.AddComponent<ShowTextureCurrentLevel>().toggle = day;
            nav.toggleDayNight = day.gameObject;

            var view = Make("InfoView", panel);
            view.SetActive(false);
            info = nav.btnInfoGO.AddComponent<ShowMenuInfo>();
            (info.btnPrevGO, info.btnNextGO, info.btnSelectGO, info.btnInfoGO) = (nav.btnPrevGO, nav.btnNextGO, select.gameObject, nav.btnInfoGO);
            (info.btnBackGO, info.btnCloseGO, info.menuForView, info.toggleDayNight) = (nav.btnBackGO, btnClose, view, day.gameObject);
            hide = Add<HideMenuInfo>("BtnCloseInfo", view);
            hide.currentMenu = view;
            price = Add<UILabel>("Price", Make("BuyPanel", panel));
            price.gameObject.AddComponent<ShowLevelPrice>().lblLevelPrice = price;
            price.transform.parent.gameObject.SetActive(false);
            var main = Make("Main");
            Add<UITexture>("LevelMini", main).gameObject.AddComponent<ShowTextureCurrentLevelMini>();
            play = Add<ShowAnimationLoading>("BtnPlay", main);
            play.animationLoading = Loading(true);
        });
        EngineHost.Step();
    }

    [Fact]
    public void LevelListShowsSecondLevelLockedWithBuy()
    {
        BuildMenu(12.5f);
        Assert.False(select.isEnabled);
        Assert.False(nav.priceDisplayGO.activeSelf);
        Assert.Same(levels[0].textureDay, nav.textureLevel.mainTexture);
        Assert.Same(levels[0].textureDayMini, Object.FindObjectOfType<ShowTextureCurrentLevelMini>().GetComponent<UITexture>().mainTexture);
        Tap(info);
        Assert.True(info.menuForView.activeSelf);
        Assert.False(nav.btnNextGO.activeSelf);
        Tap(hide);
        Assert.False(info.menuForView.activeSelf);
        Assert.True(nav.btnNextGO.activeSelf);

        Tap(next);
        Assert.Equal("Price: 10 km", cost.text);
        Assert.Equal("12.50 km", km.text);
        Assert.True(btnBuy.activeSelf);
        Assert.False(btnClose.activeSelf);
        Assert.True(lockDay.activeSelf);
        Assert.True(isNew.activeSelf);
        Assert.False(select.gameObject.activeSelf);
        Assert.False(next.isEnabled);
        price.transform.parent.gameObject.SetActive(true);
        EngineHost.Step();
        Assert.Equal("10.00 km", price.text);

        Tap(day);
        Assert.Same(levels[1].textureNight, nav.textureLevel.mainTexture);
        Assert.True(lockNight.activeSelf);
        Assert.False(lockDay.activeSelf);
    }

    [Fact]
    public void BuyTapSpendsKilometresOpensAndSelectsTheLevel()
    {
        BuildMenu(12.5f);
        Tap(next);
        Tap(buy);

        Assert.Equal(2.5f, DistanceLevel.GetTotalDistance());
        Assert.True(ObscuredPrefs.GetBool("IsOpenLevel1"));
        Assert.Equal(1, ObscuredPrefs.GetInt("IdLevel"));
        Assert.False(btnBuy.activeSelf);
        Assert.True(select.gameObject.activeSelf);
        Assert.False(select.isEnabled);
        Assert.Equal("Progress saved to the cloud", status.text);
    }

    [Fact]
    public void TooFewKilometresShowCloseInsteadOfBuy()
    {
        BuildMenu(9.5f);
        Tap(next);
        Assert.False(btnBuy.activeSelf);
        Assert.True(btnClose.activeSelf);
    }

    [Fact]
    public void SelectTapSavesTheShownLevel()
    {
        ObscuredPrefs.SetBool("IsOpenLevel1", true);
        BuildMenu(0f);
        Tap(next);
        Assert.True(select.isEnabled);

        Tap(select);
        Assert.Equal(1, ObscuredPrefs.GetInt("IdLevel"));
        Assert.False(select.isEnabled);
        Assert.Contains("\"IdLevel\":1", CloudStore.Read());
    }

    [Fact]
    public void PlayShowsTheLevelThenLoadsTheGameScene()
    {
        BuildMenu(0f);
        Tap(play);
        EngineHost.Step();
        Assert.Equal("LEVEL_CITY", play.animationLoading.labelNameLevel.text);
        Assert.Equal("LEVEL_CITY_HINT", play.animationLoading.textHint.text);
        Assert.NotEqual("game", SceneManager.GetActiveScene().name);

        EngineHost.Run(2.1f);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameSceneLoadingShowsStartAndNextHintThenLeavingLoadsTheMenu()
    {
        levels = new[] { Level("LEVEL_CITY", 0, false) };
        EngineHost.AddScene(1, "menu");
        EngineHost.AddScene(2, "game");
        LoadingScene start = null, leave = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex != 2) return;
            BuildCommon(PlayList.SoundType.GameMusic);
            start = Loading(false);
            start.btnStart = Make("BtnStart");
            start.btnStart.SetActive(false);
            play = Add<ShowAnimationLoading>("BtnMainMenu", Make("Pause"));
            play.animationLoading = leave = Loading(true);
        };
        SceneManager.LoadScene(2);
        EngineHost.Step();
        EngineHost.Step();
        Assert.Equal("LEVEL_CITY_HINT", start.textHint.text);

        EngineHost.Run(2.1f);
        Assert.True(start.btnStart.activeSelf);
        Assert.Equal(1, ObscuredPrefs.GetInt("HintLevel0"));

        Tap(play);
        EngineHost.Step();
        Assert.Equal("MENU_HINT", leave.textHint.text);
        EngineHost.Run(2.1f);
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithoutAnAdvertShowAdOpensTheSceneNeedOpenSceneNames()
    {
        EngineHost.AddScene(1, "menu");
        EngineHost.AddScene(2, "game");
        Game.needOpenScene = OpenSceens.GAME;
        EngineHost.Build(() => { Make("InfoScenes").AddComponent<InfoScenes>(); Make("Ad").AddComponent<ShowAd>(); });
        EngineHost.Step();
        EngineHost.Step();
        Assert.Equal("game", SceneManager.GetActiveScene().name);

        Game.needOpenScene = OpenSceens.MENU;
        EngineHost.Build(() => { Make("InfoScenes").AddComponent<InfoScenes>(); Make("Ad").AddComponent<ShowAd>(); });
        EngineHost.Step();
        EngineHost.Step();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StartGameAndRestartGameLoadTheGameScene()
    {
        EngineHost.AddScene(1, "menu");
        EngineHost.AddScene(2, "game");
        int loads = 0;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            loads++;
            Add<RestartGame>("BtnRestart", Make("GameOver"));
        };
        StartGame start = null;
        EngineHost.Build(() => start = Add<StartGame>("BtnStart", Make("Main")));
        Tap(start);
        EngineHost.Step();
        Assert.Equal("game", SceneManager.GetActiveScene().name);

        Tap(Object.FindObjectOfType<RestartGame>());
        EngineHost.Step();
        Assert.Equal(2, loads);
    }
}
