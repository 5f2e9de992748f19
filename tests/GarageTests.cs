/*
 * Drives the garage through Garage.Build, which returns a Garage.Scene holding the browse, buy and
 * select buttons, info panels and the car changer, and takes an optional callback the tests use to
 * add their own objects. Each test seeds points, scores and flags with ScoreCar, DistanceLevel and
 * ObscuredPrefs first, so prices and locks are judged against known totals. It then steps the
 * host, taps buttons or notifies UICamera, and checks the shown car, labels, saved preferences and
 * the text written to CloudStore. Panel builds objects switched off, so their OnEnable work runs
 * only when a test turns them on.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
    /// <summary>
    /// Returns an inactive child, letting a test decide when its OnEnable runs.
    /// </summary>
    static GameObject Panel(string name, GameObject parent)
    {
        var panel = Make(name, parent);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// The shown object's name carries a clone suffix, so checks use StartsWith.
    /// </summary>
    static string Shown(Garage.Scene g) => g.changeCar.currentCar.name;

    [Fact]
    public void NextAndPrevBrowseTheCarsShowTheirPanelGreyOutAtTheEndsAndBackRestoresTheSavedCar()
    {
        // The saved car Ids[1] is opened, with 200 total points and 70 scored on that car.
        ObscuredPrefs.SetInt("IdCar", Garage.Ids[1]);
        ObscuredPrefs.SetBool("IsOpenCar20", true);
        ScoreCar.SetTotalScoreCar(0, 200);
        ScoreCar.SetScoreCar(Garage.Ids[1], 70);
        UIScrollBar bar = null;
        var g = Garage.Build(s =>
        {
            var center = Make("Cars", s.uiRoot).AddComponent<SetScrollBarOnCenter>();
            bar = center.scrollBar = center.gameObject.AddComponent<UIScrollBar>();
            bar.value = 0.5f;
            Make("Back", s.uiRoot).AddComponent<ChangeCarOnBackMenu>();
        });
        EngineHost.Step();
        Assert.StartsWith("Car1", Shown(g));
        Assert.True(g.next.btn.isEnabled && g.prev.btn.isEnabled);
        // The scroll bar was set to 0.5, and SetScrollBarOnCenter moves it to 0.
        Assert.Equal(0f, bar.value);
        Assert.True(g.select.gameObject.activeInHierarchy);
        Assert.Equal("Score: 70", g.openCar.lblCarScore.text);

        // Next reaches the last car; 200 points are short of its 800, so the closed panel shows
        // and neither buy nor select is offered.
        Tap(g.next);
        Assert.StartsWith("Car2", Shown(g));
        Assert.False(g.next.btn.isEnabled);
        Assert.Equal("Truck", g.closedCar.lblCarName.text);
        Assert.Equal("Earn 800 POINTS.", g.closedCar.lblCarInfo.text);
        Assert.False(g.buy.gameObject.activeInHierarchy || g.select.gameObject.activeInHierarchy);

        // Two steps back reach the first car, where prev greys out.
        Tap(g.prev);
        Tap(g.prev);
        Assert.StartsWith("Car0", Shown(g));
        Assert.Equal(Garage.Ids[0], g.changeCar.idCurrentCar);
        Assert.False(g.prev.btn.isEnabled);
        Assert.True(g.next.btn.isEnabled);

        // Back restores the saved car, not the last one browsed.
        UICamera.Notify(GameObject.Find("Back"), "OnClick", null);
        Assert.StartsWith("Car1", Shown(g));
    }

    [Fact]
    public void NextOntoACarThePointsCoverShowsItsPriceWithBuy()
    {
        // 600 points cover the next car's price of 500, so it shows its price and buy.
        ScoreCar.SetTotalScoreCar(0, 600);
        var g = Garage.Build();
        EngineHost.Step();

        Tap(g.next);
        Assert.Equal("Sedan", g.price.lblCarName.text);
        Assert.Equal("Price: 500", g.price.lblPrice.text);
        Assert.True(g.buy.gameObject.activeInHierarchy);
        Assert.False(g.closedCar.gameObject.activeSelf || g.select.gameObject.activeInHierarchy);
    }

    [Fact]
    public void BuyingTheBrowsedCarTakesItsPriceOpensItAndSyncsIt()
    {
        ScoreCar.SetTotalScoreCar(0, 1500);
        var g = Garage.Build();
        EngineHost.Step();
        g.changeCar.ChangeCarNow(Garage.Ids[2]);

        // The price of 1000 is taken from 1500, leaving 500; the car is opened, selected and
        // synced.
        Tap(g.buy);
        Assert.Equal(500, ScoreCar.GetTotalScoreCar(0));
        Assert.True(ObscuredPrefs.GetBool("IsOpenCar30"));
        Assert.True(g.select.gameObject.activeInHierarchy && !g.price.gameObject.activeSelf);
        Assert.Equal(30, ObscuredPrefs.GetInt("IdCar"));
        Assert.False(NotifyOutDate.IsOutDate());
        Assert.Contains("\"IsOpenCar30\":true", CloudStore.Read());
        Assert.Equal(Language.Get("SYNC_SAVED"), g.syncStatus.text);
    }

    [Fact]
    public void SelectedCarIsShownAfterARestart()
    {
        ObscuredPrefs.SetBool("IsOpenCar20", true);
        var g = Garage.Build();
        EngineHost.Step();
        g.changeCar.ChangeCarNow(Garage.Ids[1]);

        // Selecting greys the button and writes the choice to the cloud save.
        Tap(g.select);
        Assert.False(g.select.btn.isEnabled);
        Assert.Contains("\"IdCar\":20", CloudStore.Read());

        // A fresh build after EngineHost.Reset on the persistent data path must show the saved car
        // again.
        EngineHost.Reset(Application.persistentDataPath);
        g = Garage.Build();
        EngineHost.Step();
        Assert.StartsWith("Car1", Shown(g));
    }

    [Fact]
    public void SyncWritesTheCloudOnlyWhenTheProgressIsOutOfDate()
    {
        var g = Garage.Build();
        // With the progress marked out of date, the first sync writes 120.
        ObscuredPrefs.SetInt("TotalTimePlayed", 120);
        NotifyOutDate.SetOutDate(true);
        g.sync.StartSyncronizeWithoutUI();

        // The second sync is not marked out of date, so the cloud keeps 120.
        ObscuredPrefs.SetInt("TotalTimePlayed", 500);
        g.sync.StartSyncronizeWithoutUI();
        Assert.Contains("\"TotalTimePlayed\":120", CloudStore.Read());
        Assert.Equal(120, g.sync.totalTimePlayedCloud);
    }

    [Fact]
    public void NewBadgesShowWhileANewItemIsNotBought()
    {
        SetCarAndLevelAsNew menu = null;
        SetElementAsNew upgrades = null;
        Garage.Build(s =>
        {
            // Car 2 and car 0's wheel upgrade 1 are marked new.
            s.info.cars[2].isNew = true;
            s.info.cars[0].whellUpgrade[1].isNew = true;
            menu = Panel("MainMenu", s.uiRoot).AddComponent<SetCarAndLevelAsNew>();
            menu.spriteNewCar = Make("NewCar", menu.gameObject);
            menu.spriteNewLevel = Make("NewLevel", menu.gameObject);
            upgrades = Panel("Upgrades", s.uiRoot).AddComponent<SetElementAsNew>();
            upgrades.spriteNew = Make("New", upgrades.gameObject);
        });
        EngineHost.Step();

        // Turning the panels on runs their OnEnable, which sets the badges.
        menu.gameObject.SetActive(true);
        upgrades.gameObject.SetActive(true);
        Assert.True(menu.spriteNewCar.activeSelf);
        // No level is marked new, so its badge stays off.
        Assert.False(menu.spriteNewLevel.activeSelf);
        Assert.True(upgrades.spriteNew.activeSelf);

        // Once both new items are bought, OnEnable is called directly to work the badges out
        // again.
        ObscuredPrefs.SetBool("IsOpenCar30", true);
        ObscuredPrefs.SetBool("10IsBuyedElementWheel1", true);
        menu.OnEnable();
        upgrades.OnEnable();
        Assert.False(menu.spriteNewCar.activeSelf);
        Assert.False(upgrades.spriteNew.activeSelf);
    }

    [Fact]
    public void TurntableSpinsTheCarUntilHeldTheCameraFollowsAndTheCarViewTurnsIt()
    {
        // At 90 degrees per second, a 0.25 second step turns the car 22.5 degrees.
        AnimationRotate.directionRotate = 1;
        AnimationCamera view = null;
        GameObject touch = null, camera = null;
        var g = Garage.Build(s =>
        {
            var turn = Make("Turntable").AddComponent<AnimationRotate>();
            turn.changeCar = s.changeCar;
            turn.speedRotate = 90f;
            touch = Make("Touch", s.uiRoot);
            touch.AddComponent<StopAnimationCarOnPress>().animationRotate = turn;
            camera = Make("GarageCamera");
            camera.AddComponent<CarCameraScriptForMenu>().carGO = s.changeCar.gameObject;
            view = Panel("CarView", s.uiRoot).AddComponent<AnimationCamera>();
            view.target = Make("Camera");
            view.target.transform.localPosition = new Vector3(0, 1, -5);
            view.time = 1f;
            view.finalPosition = new Vector3(0, 2, -3);
            view.finalRotationCar = new Vector3(0, 45, 0);
            view.PRotateGO = touch;
            view.animationRotate = turn;
        });
        EngineHost.Step();
        var car = g.changeCar.currentCar.transform;
        float yaw = car.eulerAngles.y + 22.5f;

        EngineHost.Step(0.25f);
        Assert.Equal(yaw, car.eulerAngles.y, 3);
        // Holding the touch area stops the turntable, so the yaw stays put.
        UICamera.Notify(touch, "OnPress", true);
        EngineHost.Step(0.25f);
        Assert.Equal(yaw, car.eulerAngles.y, 3);
        UICamera.Notify(touch, "OnPress", false);
        Assert.True(view.animationRotate.enabled);
        // The menu camera follows the car at a distance of 6.4 behind it.
        Assert.Equal(-6.4f, camera.transform.position.z, 3);
        var orbit = camera.GetComponent<CarCameraScriptForMenu>();
        orbit.speedRotationRight = 90f;
        orbit.DefaultAngle = 100f;   // one step: the camera orbits a quarter turn to the car's side
        // After the quarter orbit the camera is 6.4 to the side.
        EngineHost.Run(4f);
        Assert.Equal(-6.4f, camera.transform.position.x, 1);

        // Opening the car view stops the turntable and hides the touch area; after 1.2 seconds,
        // past its 1 second time, the target reaches y 2 and the car 45 degrees.
        view.gameObject.SetActive(true);
        Assert.False(view.animationRotate.enabled || touch.activeSelf);
        EngineHost.Run(1.2f);
        Assert.Equal(2f, view.target.transform.localPosition.y, 3);
        Assert.Equal(45f, car.eulerAngles.y, 2);
        // Closing the view restores the target's start position and turns the turntable and touch
        // area back on.
        view.gameObject.SetActive(false);
        Assert.Equal(new Vector3(0, 1, -5), view.target.transform.localPosition);
        Assert.True(view.animationRotate.enabled && touch.activeSelf);
    }

    [Fact]
    public void SwipingAcrossTheCarTurnsItAndTheTurntableFollowsTheSwipeButASwipeBesideItDoesNot()
    {
        RotateWithMouse swipe = null;
        var g = Garage.Build(s =>
        {
            var cam = Make("GarageCamera").AddComponent<Camera>();
            // The camera is 20 units back from a 4 by 4 by 8 collider at the origin.
            cam.transform.position = new Vector3(0, 1, -20);
            Make("CarCollider").AddComponent<BoxCollider>().size = new Vector3(4, 4, 8);
            swipe = Make("Touch", s.uiRoot).AddComponent<RotateWithMouse>();
            (swipe.cam, swipe.changeCar) = (cam, s.changeCar);
        });
        EngineHost.Step();
        var car = g.changeCar.currentCar.transform;
        float yaw = car.eulerAngles.y;
        try
        {
            UICamera.Notify(swipe.gameObject, "OnPress", true);
            Input.SetMouseButton(0, true);
            // A press at the screen corner misses the car, so the swipe turns nothing.
            Input.mousePosition = Vector3.zero;
            Input.touches = new[] { new Touch { deltaPosition = new Vector2(-Screen.width, 0) } };
            EngineHost.Step();
            Assert.Equal(yaw, car.eulerAngles.y, 3);
            // At the screen centre the ray hits the car, which turns by speed; a leftward swipe
            // keeps the direction at 1.
            Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            EngineHost.Step();
            Assert.Equal(yaw + swipe.speed, car.eulerAngles.y, 3);
            Assert.Equal(1, AnimationRotate.directionRotate);

            // A rightward swipe flips the turntable to -1.
            Input.touches = new[] { new Touch { deltaPosition = new Vector2(Screen.width / 2f, 0) } };
            EngineHost.Step();
            Assert.Equal(-1, AnimationRotate.directionRotate);
            // After release the turntable spins the -1 way, so the yaw drops.
            UICamera.Notify(swipe.gameObject, "OnPress", false);
            EngineHost.Step();
            Assert.True(car.eulerAngles.y < yaw + swipe.speed);
        }
        finally
        {
            // Input is reset even when an assertion fails.
            Input.SetMouseButton(0, false);
            Input.touches = new Touch[0];
        }
    }

    [Fact]
    public void InteriorViewStartsTheDashboardAndEngineAndLeavingItStopsThem()
    {
        ShowInterioCamera show = null;
        ChangeCamera toggle = null;
        var g = Garage.Build(s =>
        {
            show = Make("BtnInterior", s.uiRoot).AddComponent<ShowInterioCamera>();
            show.changeCar = s.changeCar;
            show.currentMenu = Make("CarMenu", s.uiRoot);
            show.interiorMenu = Panel("InteriorMenu", s.uiRoot);
            show.chooseCarCamera = Make("ChooseCarCamera").AddComponent<Camera>();
            show.chooseCarCamera.gameObject.AddComponent<AudioListener>();
            toggle = Make("BtnCamera", show.interiorMenu).AddComponent<ChangeCamera>();
            toggle.changeCar = s.changeCar;
            toggle.currentCamera = show.chooseCarCamera.gameObject;
        });
        EngineHost.Step();
        var car = g.changeCar.currentCar;
        var drivetrain = car.GetComponent<Drivetrain>();

        // Entering the interior swaps menus, turns on the car's interior camera and starts the
        // dashboard and engine.
        Tap(show);
        Assert.True(show.interiorMenu.activeSelf);
        Assert.False(show.currentMenu.activeSelf);
        Assert.True(car.transform.Find("Fixed_Camera_2").gameObject.activeSelf);
        Assert.True(car.GetComponentInChildren<DashBoard>().enabled && drivetrain.enabled);
        // The engine starts at idle, its minimum RPM.
        Assert.Equal(drivetrain.minRPM, drivetrain.rpm, 3);

        // Two taps leave the interior view and return to the choose-car camera, stopping the
        // engine at 0 RPM.
        Tap(toggle);
        Tap(toggle);
        Assert.False(car.transform.Find("Fixed_Camera_2").gameObject.activeSelf);
        Assert.True(toggle.currentCamera.activeSelf);
        Assert.False(car.GetComponentInChildren<DashBoard>(true).enabled || drivetrain.enabled);
        Assert.Equal(0f, drivetrain.rpm);
    }

    [Fact]
    public void WalletShowsPointsAndKilometresAndFollowsACarBought()
    {
        ScoreCar.SetTotalScoreCar(0, 1500);
        DistanceLevel.SetTotalDistance(0, 12.7f);
        var g = Garage.Build();
        EngineHost.Step();
        Assert.Equal("1500", g.currency.labelPoints.text);
        // 12.7 km shows as a whole 12.
        Assert.Equal("12", g.currency.labelKilometers.text);

        // Buying the 500 point car leaves 1000, shown after two steps.
        Tap(g.next);
        Tap(g.buy);
        EngineHost.Step();
        EngineHost.Step();
        Assert.Equal("1000", g.currency.labelPoints.text);
    }
}
