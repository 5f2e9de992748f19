/*
 * Covers garage photo mode, screenshots with sharing and deletion, and video recording during a
 * run. BuildGarage loads the menu scene and, in its sceneLoaded handler, builds a car with a chase
 * camera, a turntable and a photo panel whose glide component moves the garage camera; fields keep
 * the pieces tests inspect. Drag feeds a set touch delta through UICamera's fallThrough so the
 * photo camera orbits the car. Recording tests set RecordMode or FaceCam prefs and let
 * MenuSettings run before DrivingScene.Load, then follow Everyplay's state through pause, replay
 * and resume.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PhotoRecordTests : SceneTest
{
    GameObject garageCamera, photoPanel, rotateWithMouse, optionMenu, shot;
    AnimationRotate turntable;
    UITexture view;

    /// <summary>The garage with its car, the turntable camera and the photo panel (camera glide, shot, share, delete).</summary>
    void BuildGarage()
    {
        EngineHost.AddScene(1, "menu");
        // The handler is subscribed after LoadScene yet still builds the scene, because the load
        // completes on the following Step.
        SceneManager.LoadScene(1);
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Make("InfoScenes").AddComponent<InfoScenes>();
            var car = Make("Car");
            var chase = Make("ChaseCamera", car);
            chase.AddComponent<CarCameraScript>();
            // The chase camera is camera 0 of changeCamera, which the tests reach through
            // changeCamera.obj, currentCamera and curCamera.
            car.AddComponent<changeCamera>().cameras = new[] { chase.AddComponent<Camera>() };
            var info = Make("SetCarInfo").AddComponent<SetCarInfo>();
            info.cars = new[] { new CarInfo { carPrefab = EngineHost.Prefab(car) } };
            info.color = new[] { Color.white };
            info.materialCars = new[] { new Material((Shader)null) };
            // Every upgrade is switched off, so the garage car needs no light, neon, wheel, glass
            // or suspension parts.
            info.useElements = new UseElements { useLightUpgrade = false, useNeonUpgrade = false, useWheelUpgrade = false, useGlassUpgrade = false, useSuspension = false };
            var garage = Make("Garage").AddComponent<ChangeCar>();
            (turntable = Make("Turntable").AddComponent<AnimationRotate>()).changeCar = garage;
            rotateWithMouse = Make("RotateWithMouse");
            garageCamera = Make("GarageCamera");
            // The test records this start position and expects it restored exactly when the photo
            // panel closes.
            garageCamera.transform.position = new Vector3(4f, 3f, 8f);

            photoPanel = Make("PhotoPanel");
            photoPanel.SetActive(false);
            var glide = Make("PhotoMode", photoPanel).AddComponent<AnimationCameraPhotoMode>();
            glide.target = garageCamera;
            glide.time = 1f;
            glide.finalPosition = new Vector3(3f, 2f, 4f);
            glide.rotateWithMouse = rotateWithMouse;
            glide.animationRotate = turntable;
            Make("BtnClose", photoPanel).AddComponent<ResetInitialStateOnClick>();
            optionMenu = Make("ShotOptions", photoPanel);
            optionMenu.SetActive(false);
            view = Make("View", optionMenu).AddComponent<UITexture>();
            view.gameObject.AddComponent<AutoAspecRedimension>();
            Make("BtnShare", optionMenu).AddComponent<ShareOnClickAndClear>();
            Make("BtnDelete", optionMenu).AddComponent<DeleteScreenshotOnClick>();
            shot = Make("Screenshot", photoPanel);
            shot.SetActive(false);
            // Activating the Screenshot object takes a shot; the test expects it to turn itself
            // off and show the option menu with the captured texture.
            var screenshot = shot.AddComponent<CreateScreenshot>();
            screenshot.textureForView = view;
            screenshot.pOptionMenuGO = optionMenu;
        };
        EngineHost.Step();
    }

    [Fact]
    public void PhotoModeGlidesTheCameraToThePhotoPoseAndBack()
    {
        BuildGarage();
        EngineHost.Step();   // the garage is shown before the photo panel opens
        Vector3 start = garageCamera.transform.position;
        photoPanel.SetActive(true);
        // 1.5 s covers the 1 s glide. Afterwards the garage camera is hidden at the chase camera's
        // pose, and the turntable and mouse rotation are off.
        EngineHost.Run(1.5f);
        var chase = changeCamera.obj.cameras[0].GetComponent<CarCameraScript>();
        // finalPosition (3, 2, 4) from the car at the origin: 2 up and 5 away.
        Assert.Equal(new Vector3(0f, 2f, -5f), chase.transform.position);
        Assert.False(garageCamera.activeSelf);
        Assert.Equal(chase.transform.position, garageCamera.transform.position);
        Assert.False(turntable.enabled);
        Assert.False(rotateWithMouse.activeSelf);
        Drag();
        Assert.Equal(5f, chase.transform.position.x, 1);   // a quarter turn round the car

        // currentCamera is set to 1 first, so the close tap is seen resetting it to 0.
        changeCamera.currentCamera = 1;
        Tap(photoPanel.GetComponentInChildren<ResetInitialStateOnClick>());
        Assert.Equal(0, changeCamera.currentCamera);
        photoPanel.SetActive(false);
        Assert.True(garageCamera.activeSelf);
        Assert.Equal(start, garageCamera.transform.position);
        Assert.True(turntable.enabled);
        Assert.True(rotateWithMouse.activeSelf);
    }

    /// <summary>A drag over empty screen, which UICamera hands to its fallThrough: 90 degrees of 180 a screen width.</summary>
    static void Drag()
    {
        // Each frame moves a twentieth of the screen width. Ten frames make half a width, which at
        // 180 degrees per width is the quarter turn the tests check.
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(Screen.width / 20f, 0f) } };
        try
        {
            UICamera.Notify(UICamera.fallThrough, "OnPress", true);
            for (int frame = 0; frame < 10; frame++) EngineHost.Step();
            UICamera.Notify(UICamera.fallThrough, "OnPress", false);
        }
        finally { Input.touches = new Touch[0]; }
        EngineHost.Run(2f);
    }

    [Fact]
    public void InThePausedRunADragTurnsThePhotoCamera()
    {
        var s = DrivingScene.Load();
        Tap(s.pause);
        s.photoPanel.SetActive(true);
        EngineHost.Step();
        Drag();
        // In the paused run, the quarter turn leaves the camera 6 units to the side of the car,
        // against 5 in the garage.
        Assert.Equal(6f, changeCamera.curCamera.transform.position.x - CreatePlayer.currentCar.transform.position.x, 1);
        Tap(s.resume);   // photo mode ends: the camera swings back behind the car
        EngineHost.Run(3f);
        Assert.Equal(0f, changeCamera.curCamera.transform.position.x - CreatePlayer.currentCar.transform.position.x, 1);
    }

    [Fact]
    public void AShotIsShownSharedAsAPngAndDeleted()
    {
        BuildGarage();
        photoPanel.SetActive(true);
        EngineHost.Step();
        shot.SetActive(true);
        EngineHost.Step();
        Assert.False(shot.activeSelf);
        Assert.True(optionMenu.activeSelf && view.mainTexture != null);
        Assert.Equal(177, view.width);   // 100 high at 16:9
        EngineHost.Step();
        Assert.Equal(99, view.height);   // AutoAspecRedimension: 177 / (16:9)
        Assert.False(AnimationCameraPhotoMode.withAnimation);

        string file = Path.Combine(Application.persistentDataPath, CreateScreenshot.ScreenshotName);
        NativeShare.LastSharedText = null;
        Tap(optionMenu.GetComponentInChildren<ShareOnClickAndClear>());
        // The share tap writes the shot to persistentDataPath under ScreenshotName; its first four
        // bytes are the start of the PNG file signature.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(file)[..4]);
        Assert.Equal("", NativeShare.LastSharedText);
        Assert.Equal(file, NativeShare.LastSharedPath);
        Tap(optionMenu.GetComponentInChildren<DeleteScreenshotOnClick>());
        Assert.False(File.Exists(file));

        // A second share followed by the app regaining focus is expected to leave no file behind.
        Tap(optionMenu.GetComponentInChildren<ShareOnClickAndClear>());
        optionMenu.BroadcastMessage("OnApplicationFocus", true);   // back from the share sheet
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void AnAutoRecordedRunPausesWithItsScoreAndOffersTheReplay()
    {
        // With RecordMode 1 and MenuSettings run first, the run starts recording as it loads and
        // the manual record panel stays hidden.
        ObscuredPrefs.SetFloat("RecordMode", 1f);
        EngineHost.Build(() => Make("MenuSettings").AddComponent<MenuSettings>());   // the menu found the device records
        var s = DrivingScene.Load();
        Assert.True(Everyplay.IsRecording());
        Assert.False(s.recordPanel.activeSelf);

        EngineHost.Run(2f);
        // Pausing is expected to put the score, the level name and the elapsed time into the
        // recording's metadata; two seconds of run give a timer near 2.
        Raycast.totalScore = 300f;
        Tap(s.pause);
        Assert.True(Everyplay.IsPaused());
        Assert.Equal(300f, Everyplay.Metadata["score"]);
        Assert.Equal("City", Everyplay.Metadata["level_name"]);
        Assert.InRange(EveryPlayTimer.seconds, 1.9f, 2.1f);
        s.videoTab.SetActive(true);
        Assert.True(s.replayMenu.activeSelf);
        // Both flags are cleared first, so only the taps on ShowReplay and ShowSharingModal can
        // set them.
        Everyplay.LastRecordingPlayed = Everyplay.SharingModalShown = false;
        Tap(s.replayMenu.GetComponentInChildren<ShowReplay>());
        Tap(s.replayMenu.GetComponentInChildren<ShowSharingModal>());
        Assert.True(Everyplay.LastRecordingPlayed && Everyplay.SharingModalShown);

        Tap(s.resume);
        Assert.False(Everyplay.IsPaused());
        EngineHost.AddScene(1, "menu");
        SceneManager.LoadScene(1);
        EngineHost.Step();
        Assert.False(Everyplay.IsRecording());   // leaving the run ends the video
    }

    [Fact]
    public void InManualModeTheRecordButtonRecordsAndWithoutAVideoNoReplayIsOffered()
    {
        // FaceCam is on with permission and RecordMode is not set, so the record panel shows and
        // nothing records until the button is tapped.
        ObscuredPrefs.SetFloat("FaceCam", 1f);
        ObscuredPrefs.SetBool("FacecamPermission", true);
        EngineHost.Build(() => Make("MenuSettings").AddComponent<MenuSettings>());
        var s = DrivingScene.Load();
        Assert.True(s.recordPanel.activeSelf);
        Assert.False(Everyplay.IsRecording());
        Tap(s.pause);
        s.videoTab.SetActive(true);
        Assert.True(s.noVideoMenu.activeSelf);
        Assert.False(s.replayMenu.activeSelf);

        Tap(s.resume);
        Tap(s.record);
        Assert.True(Everyplay.IsRecording() && Everyplay.FaceCamIsSessionRunning());
        // A second tap pauses the recording and ends the face-cam session; StopRecording then
        // leaves no recording running.
        Tap(s.record);
        Assert.True(Everyplay.IsPaused());
        Assert.False(Everyplay.FaceCamIsSessionRunning());
        Everyplay.StopRecording();
    }

    [Fact]
    public void RecordModeZeroIsSavedOnlyOnceConfirmed()
    {
        ObscuredPrefs.SetFloat("RecordMode", 1f);
        UISlider slider = null;
        GameObject replay = null, confirm = null;
        EngineHost.Build(() =>
        {
            replay = Make("ReplayMenu");
            var record = Make("SliderRecord", replay).AddComponent<SliderRecord>();   // above the slider: its Start runs before the slider's load notice
            slider = record.gameObject.AddComponent<UISlider>();
            slider.onChange.Add(new EventDelegate(record.OnValueChange));
            record.currentMenuGO = replay;
            record.POnChangeAToManualGO = confirm = Make("Confirm");
            confirm.SetActive(false);
            var yes = Make("BtnYes", confirm).AddComponent<ChangeAToManul>();
            yes.sliderRecorder = slider;
            yes.currentMenu = confirm;
            yes.menuReplayGO = replay;
        });
        EngineHost.Step();
        // Moving the slider to 0 only opens the confirm panel and hides the replay menu;
        // RecordMode stays 1 until BtnYes is tapped.
        slider.value = 0f;
        Assert.True(confirm.activeSelf);
        Assert.False(replay.activeSelf);
        Assert.Equal(1f, ObscuredPrefs.GetFloat("RecordMode"));

        Tap(confirm.GetComponentInChildren<ChangeAToManul>());
        Assert.Equal(0f, ObscuredPrefs.GetFloat("RecordMode"));
        Assert.True(replay.activeSelf);
        Assert.False(confirm.activeSelf);
    }
}
