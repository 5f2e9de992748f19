/*
 * Drives the garage's settings components and checks what they save to ObscuredPrefs and what they
 * show. The areas covered are the graphics level (by buttons and by slider), the view range, the
 * control and gear choice, the per-car aids, the sound volumes, the menu music and the settings
 * panel's tabs and scrolling. Each test first writes prefs or engine state. It then builds objects
 * with StateButton, QualityPanel, OpenMenu or MenuPlayList, or inline in EngineHost.Build, and
 * steps, runs time or taps before asserting. OpenMenu is used where the components need the garage
 * scene loaded.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SettingsTests : SceneTest
{
    // A button as the settings panel holds it: an NGUI button with the script that greys it out.
    static OnChangeStateBtn StateButton(string name, GameObject parent = null)
    {
        // The OnChangeStateBtn and its UIButton share one object, so tests read the greyed-out
        // state through state.btn.isEnabled.
        var go = Make(name, parent);
        var state = go.AddComponent<OnChangeStateBtn>();
        state.btn = go.AddComponent<UIButton>();
        return state;
    }

    // Loads the garage scene (build index 1) and fills it as the scene holds it.
    static void OpenMenu(Action fill)
    {
        EngineHost.AddScene(1, "menu");
        // The handler is registered before LoadScene so it runs once the garage scene has loaded.
        // It makes an InfoScenes object first and then the caller's objects.
        SceneManager.sceneLoaded += (scene, mode) => { Make("InfoScenes").AddComponent<InfoScenes>(); fill(); };
        SceneManager.LoadScene(1);
        EngineHost.Step();
    }

    // The garage's graphics panel as the scene holds it: Prev and Next buttons and the level's name.
    static ChangeQuality QualityPanel()
    {
        var quality = Make("Quality").AddComponent<ChangeQuality>();
        quality.changeStateBtnPrev = StateButton("BtnPrev");
        quality.changeStateBtnNext = StateButton("BtnNext");
        // Each arrow script is handed the panel it steps, so a tap on BtnPrev or BtnNext reaches
        // this one ChangeQuality.
        quality.changeStateBtnPrev.gameObject.AddComponent<btnPrevQaulity>().changeQuality = quality;
        quality.changeStateBtnNext.gameObject.AddComponent<btnNextQaulity>().changeQuality = quality;
        quality.labelNameQuality = Make("Label").AddComponent<UILabel>();
        return quality;
    }

    [Fact]
    public void NextQualityOnAFreshInstallRaisesTheLevelWithSavedAntiAliasing()
    {
        // AntiAliasing is saved as on so the test can check that it is applied along with the new
        // level, as an antiAliasing of 2 after the tap.
        ObscuredPrefs.SetBool("AntiAliasing", true);
        QualitySettings.SetQualityLevel(2);   // the engine's level, the saved one being 0
        ChangeQuality quality = null;
        EngineHost.Build(() => quality = QualityPanel());
        EngineHost.Step();
        // At the saved level 0 there is nothing lower, so Prev starts greyed out.
        Assert.False(quality.changeStateBtnPrev.btn.isEnabled);

        Tap(quality.changeStateBtnNext);
        EngineHost.Step();
        // One Next from the saved 0 gives 1, not the 3 that would follow the engine's 2. The new
        // level is saved, named from QualitySettings.names, and Prev is enabled again.
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(2, QualitySettings.antiAliasing);
        Assert.Equal(1, ObscuredPrefs.GetInt("GraphicsLevel"));
        Assert.Equal(QualitySettings.names[1], quality.labelNameQuality.text);
        Assert.True(quality.changeStateBtnPrev.btn.isEnabled);
    }

    [Fact]
    public void PrevQualityStepsDownFromTheSavedLevel()
    {
        // Saved 2 against the engine's 0: stepping down gives 1 only if the panel starts from the
        // saved value.
        ObscuredPrefs.SetInt("GraphicsLevel", 2);
        QualitySettings.SetQualityLevel(0);
        ChangeQuality quality = null;
        EngineHost.Build(() => quality = QualityPanel());
        EngineHost.Step();

        Tap(quality.changeStateBtnPrev);
        EngineHost.Step();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(1, ObscuredPrefs.GetInt("GraphicsLevel"));
        // "Medium" is the host's name for level 1, the same entry the first test reads as
        // QualitySettings.names[1].
        Assert.Equal("Medium", quality.labelNameQuality.text);
    }

    [Fact]
    public void QualitySliderKeepsTheSavedAntiAliasingChoice()
    {
        // No AntiAliasing pref is saved, so after the slider moves the engine's anti-aliasing of 2
        // is expected to be off.
        QualitySettings.antiAliasing = 2;
        UISlider slider = null;
        EngineHost.Build(() =>
        {
            var quality = Make("Quality").AddComponent<ChangeQuality>();
            slider = quality.gameObject.AddComponent<UISlider>();
            quality.slider = slider;
            // Only the slider is wired here; onChange passes the slider's value to
            // SetQualityWithSlider.
            slider.onChange.Add(new EventDelegate(() => quality.SetQualityWithSlider(slider.value)));
        });
        // A slider value of 0.5 is expected to pick level 1 and save it as GraphicsLevel.
        slider.value = 0.5f;
        EngineHost.Step();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(0, QualitySettings.antiAliasing);
        Assert.Equal(1, ObscuredPrefs.GetInt("GraphicsLevel"));
    }

    [Fact]
    public void ViewRangeLabelShowsMetersOnOpeningAndAfterMoving()
    {
        // The saved 0.25 matches the slider's starting value set below.
        ObscuredPrefs.SetFloat("GraphicsVisibility", 0.25f);
        ChangeVisibility view = null;
        EngineHost.Build(() =>
        {
            var range = Make("Range").AddComponent<SetRangeOfView>();
            range.minValue = 100;
            range.maxValue = 1000;
            view = Make("ViewRange").AddComponent<ChangeVisibility>();
            view.slider = view.gameObject.AddComponent<UISlider>();
            view.slider.value = 0.25f;
            view.slider.onChange.Add(new EventDelegate(view.OnValueChange));
            view.lable = Make("Label").AddComponent<UILabel>();
            // curCamera is assigned through the changeCamera type, so it is shared state that the
            // far-clip assertion later reads.
            changeCamera.curCamera = Make("Camera").AddComponent<Camera>();
        });
        EngineHost.Step();
        // After one step RangeMax is saved as 500. Both readings lie on one line from minValue:
        // 100 + 0.25 × (500 − 100) = 200 and 100 + 0.5 × 400 = 300.
        Assert.Equal(500, ObscuredPrefs.GetInt("RangeMax"));
        Assert.Equal("200 m", view.lable.text);

        // Setting the value fires onChange at once, so the label, the camera's farClipPlane and
        // the saved visibility are all checked without a step.
        view.slider.value = 0.5f;
        Assert.Equal("300 m", view.lable.text);
        Assert.Equal(300f, changeCamera.curCamera.farClipPlane);
        Assert.Equal(0.5f, ObscuredPrefs.GetFloat("GraphicsVisibility"));
    }

    [Fact]
    public void TouchControlSavesItAndHidesTheGearButtons()
    {
        // IdControl 1 is the accelerometer choice, so its button starts greyed out. IdChangeGear 0
        // leaves the gear buttons visible.
        ObscuredPrefs.SetInt("IdControl", 1);
        ObscuredPrefs.SetInt("IdChangeGear", 0);
        OnChangeStateBtn touch = null, accel = null, manual = null, automatic = null;
        EngineHost.Build(() =>
        {
            touch = StateButton("BtnTouch");
            accel = StateButton("BtnAccelerometer");
            manual = StateButton("BtnManual");
            automatic = StateButton("BtnAutomatic");
            var t = touch.gameObject.AddComponent<changeToTouch>();
            var a = accel.gameObject.AddComponent<changeToAccelerometer>();
            // Each control script holds its own button, the other control's button and both gear
            // buttons, so one tap can update all four.
            t.changeStateBtn = touch; t.changeStateBtnAccelerometer = accel;
            a.changeStateBtn = accel; a.changeStateBtnTouch = touch;
            t.changeStateBtnManual = a.changeStateBtnManual = manual;
            t.changeStateBtnAutomatic = a.changeStateBtnAutomatic = automatic;
        });
        Assert.False(accel.btn.isEnabled);
        Assert.True(manual.gameObject.activeSelf);

        // Choosing touch saves IdControl 0 and forces IdChangeGear to 1. Both gear buttons are
        // hidden, and the greyed-out state moves from Accelerometer to Touch.
        Tap(touch);
        Assert.Equal(0, ObscuredPrefs.GetInt("IdControl"));
        Assert.Equal(1, ObscuredPrefs.GetInt("IdChangeGear"));
        Assert.False(touch.btn.isEnabled);
        Assert.True(accel.btn.isEnabled);
        Assert.False(manual.gameObject.activeSelf);
        Assert.False(automatic.gameObject.activeSelf);
    }

    [Fact]
    public void CarAidsAreSavedPerCar()
    {
        GameObject aids = null;
        UIToggle abs = null, tcs = null;
        EngineHost.Build(() =>
        {
            // With idCurrentCar 3 the aids are kept under ABS3 and TCS3. ChangeCar.obj later
            // reaches this same component to switch cars.
            Make("Garage").AddComponent<ChangeCar>().idCurrentCar = 3;
            aids = Make("Aids");
            abs = Make("ABS", aids).AddComponent<UIToggle>();
            tcs = Make("TCS", aids).AddComponent<UIToggle>();
            abs.onChange.Add(new EventDelegate(abs.gameObject.AddComponent<ChangeABS>().OnValueChange));
            tcs.onChange.Add(new EventDelegate(tcs.gameObject.AddComponent<ChangeTSK>().OnValueChange));
        });

        Tap(abs);
        Tap(tcs);
        Assert.True(ObscuredPrefs.GetBool("ABS3") && ObscuredPrefs.GetBool("TCS3"));
        // needToSave is read on the ChangeABS type and is expected to be set once the toggles have
        // changed.
        Assert.True(ChangeABS.needToSave);

        // Switching to car 4 and cycling the parent's active state makes the toggles load car 4's
        // values. Car 4 never had any saved, so both read false.
        ChangeCar.obj.idCurrentCar = 4;
        aids.SetActive(false);
        aids.SetActive(true);
        Assert.False(abs.value || tcs.value);
    }

    [Fact]
    public void EffectsSliderAtZeroMutesTheClick()
    {
        // Starting at full volume keeps the mute icon hidden until the slider moves.
        ObscuredPrefs.SetFloat("SFXVolume", 1f);
        AudioVolume effects = null;
        GameObject button = null;
        AudioSource click = null;
        OpenMenu(() =>
        {
            Make("SFX").AddComponent<SetSFXVolume>();
            effects = Make("SliderSFX").AddComponent<AudioVolume>();
            effects.soundType = AudioVolume.SoundType.SFXVolume;
            effects.slider = effects.gameObject.AddComponent<UISlider>();
            effects.slider.onChange.Add(new EventDelegate(effects.OnValueChange));
            effects.iconMuteGO = Make("IconMute");
            click = Make("Click").AddComponent<AudioSource>();
            // A short 100-sample clip gives the click source something to play.
            click.clip = AudioClip.Create("click", 100, 1, 44100, false);
            button = Make("BtnBack");
            button.AddComponent<PlaySoundOnUnpress>().audioSourceGO = click.gameObject;
        });
        Assert.False(effects.iconMuteGO.activeSelf);

        // Dropping the slider to 0 shows the mute icon, saves 0 and sets the static
        // SetSFXVolume.ratioSound to 0.
        effects.slider.value = 0f;
        Assert.True(effects.iconMuteGO.activeSelf);
        Assert.Equal(0f, ObscuredPrefs.GetFloat("SFXVolume"));
        Assert.Equal(0f, SetSFXVolume.ratioSound);

        // A press then a release is sent through UICamera.Notify. The click still plays, but at
        // volume 0, so muting silences the sound without skipping it.
        UICamera.Notify(button, "OnPress", true);
        UICamera.Notify(button, "OnPress", false);
        Assert.True(click.isPlaying);
        Assert.Equal(0f, click.volume);
    }

    // The menu's playlist as the scene holds it: the music slider it listens to and two tracks.
    static PlayList MenuPlayList()
    {
        var music = Make("SliderMusic").AddComponent<AudioVolume>();
        music.soundType = AudioVolume.SoundType.MainMenuMusic;
        music.slider = music.gameObject.AddComponent<UISlider>();
        music.slider.onChange.Add(new EventDelegate(music.OnValueChange));
        // The reference object keeps the music slider, which tests later reach through
        // ReferenceSliderMusicVolume.obj.
        Make("References").AddComponent<ReferenceSliderMusicVolume>().sliderMusicVolume = music.gameObject;
        var list = Make("PlayList").AddComponent<PlayList>();
        list.currentSource = list.gameObject.AddComponent<AudioSource>();
        list.audioClip = new[] { AudioClip.Create("A", 441000, 1, 44100, false), AudioClip.Create("B", 441000, 1, 44100, false) };
        return list;
    }

    [Fact]
    public void MenuMusicSkipsTheLastTrackFollowsTheSliderAndLoops()
    {
        ObscuredPrefs.SetFloat("MainMenuMusic", 0.6f);
        // With A saved as the last track played, the playlist starts on B and saves B in its
        // place.
        ObscuredPrefs.SetString("MainMenuMusic-1", "A");
        PlayList list = null;
        OpenMenu(() => list = MenuPlayList());
        Assert.Equal("B", list.currentSource.clip.name);
        // The source starts at the saved MainMenuMusic volume.
        Assert.Equal(0.6f, list.currentSource.volume);
        Assert.Equal("B", ObscuredPrefs.GetString("MainMenuMusic-1"));

        // Moving the slider found through the reference changes the playing source's volume
        // straight away.
        ReferenceSliderMusicVolume.obj.sliderMusicVolume.GetComponent<UISlider>().value = 0.3f;
        Assert.Equal(0.3f, list.currentSource.volume);

        // Time runs in half-second steps: at 9.5 s B still plays, and by 10.5 s A has followed at
        // the slider's 0.3.
        EngineHost.Run(9.5f, 0.5f);
        Assert.Equal("B", list.currentSource.clip.name);
        EngineHost.Run(1f, 0.5f);   // the 10 s track has ended
        Assert.Equal("A", list.currentSource.clip.name);
        Assert.Equal(0.3f, list.currentSource.volume);
    }

    [Fact]
    public void MenuMusicFadesInAfterAGame()
    {
        ObscuredPrefs.SetFloat("MainMenuMusic", 0.8f);
        // With isFromGameScene set, the music is expected near half the saved 0.8 one second in
        // and at the full 0.8 by 2.5 s. The flag is cleared afterwards.
        ChangeVolumeInTime.isFromGameScene = true;
        PlayList list = null;
        OpenMenu(() => { list = MenuPlayList(); Make("Fade").AddComponent<ChangeVolumeInTime>(); });
        EngineHost.Run(1f);
        Assert.InRange(list.currentSource.volume, 0.35f, 0.45f);

        EngineHost.Run(1.5f);
        Assert.Equal(0.8f, list.currentSource.volume);
        Assert.False(ChangeVolumeInTime.isFromGameScene);
    }

    [Fact]
    public void MenuAudioIgnoresPauseOnceTheCarExists()
    {
        AudioSource source = null;
        SetAudioMenuIgnorePause setter = null;
        EngineHost.Build(() =>
        {
            var listener = Make("Camera");
            listener.AddComponent<AudioListener>();
            source = listener.AddComponent<AudioSource>();
            setter = Make("AudioMenu").AddComponent<SetAudioMenuIgnorePause>();
        });
        // Until CreatePlayer.currentCar is set the setter stays enabled.
        EngineHost.Step();
        Assert.True(setter.enabled);

        // Once a car exists, one step makes the listener's AudioSource ignore listener pause and
        // disables the setter.
        CreatePlayer.currentCar = Make("Car");
        EngineHost.Step();
        Assert.True(source.ignoreListenerPause);
        Assert.False(setter.enabled);
    }

    [Fact]
    public void SettingsPanelOpensSwitchesTabsScrollsAndCloses()
    {
        GameObject garage = null, settings = null, graphics = null, controls = null, bottom = null;
        ShowMenu open = null;
        NGUI_OnClick_Activate tabControls = null;
        HideMenu close = null;
        UIScrollBar bar = null;
        EngineHost.Build(() =>
        {
            garage = Make("GarageButtons");
            open = Make("BtnSettings", garage).AddComponent<ShowMenu>();
            settings = open.menuForShow = Make("Settings");
            // Settings starts inactive so that opening it runs its enable handlers: Graphics is
            // shown, Controls is hidden and the garage buttons are hidden.
            settings.SetActive(false);
            graphics = Make("Graphics", settings);
            controls = Make("Controls", settings);
            var onEnable = settings.AddComponent<ChangeMenuOnEnable>();
            onEnable.GOForView = new[] { graphics };
            onEnable.GOForHide = new[] { controls };
            settings.AddComponent<DisableButtonOnEnable>().objectForDisable = new[] { garage };
            // Closing reverses this, because deactivating Settings brings the garage buttons back.
            settings.AddComponent<ActivateObjectOnDisable>().goForActivate = new[] { garage };
            tabControls = Make("BtnControls", settings).AddComponent<NGUI_OnClick_Activate>();
            // The Controls tab swaps which child of Settings is visible.
            tabControls.activate = new[] { controls };
            tabControls.deactivate = new[] { graphics };
            close = Make("BtnBack", settings).AddComponent<HideMenu>();
            close.menuForHide = settings;
            bar = controls.AddComponent<UIScrollBar>();
            controls.AddComponent<ScrollBarLerp>().scrollBar = bar;
            bottom = Make("BtnBottom", controls);
            // ScrollBarLerp on Controls moves the bar, and the Bottom button asks for the bar's
            // end at value 1.
            bottom.AddComponent<SetScrollBarBottomOnClick>();
        });
        EngineHost.Step();

        Tap(open);
        Assert.True(settings.activeSelf && graphics.activeSelf);
        Assert.False(controls.activeSelf || garage.activeSelf);

        Tap(tabControls);
        EngineHost.Step();
        Assert.True(controls.activeSelf);
        Assert.False(graphics.activeSelf);

        // OnClick is sent through Notify. The bar moves over time, so its value is checked only
        // after 1.1 s.
        UICamera.Notify(bottom, "OnClick", null);
        EngineHost.Run(1.1f);
        Assert.Equal(1f, bar.value);

        Tap(close);
        Assert.False(settings.activeSelf);
        Assert.True(garage.activeSelf);
    }
}
