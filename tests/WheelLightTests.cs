/*
 * Tests the garage's wheel menu (rims, size, ride height, camber) and the head light and neon
 * menus on the car with id 20. BuildWheels and BuildPicks build the menus on scrolling lists made
 * by List, wire the Buy, Close, Install and Back buttons, and step one frame. Tests tap tiles and
 * buttons, then check the rim material fitted to the car, wheel transforms and radius, ScoreCar,
 * and per-car ObscuredPrefs keys suffixed with 20. Back buttons put the car back to what is
 * installed, so a preview followed by Back restores the saved choice. Parts cost 50, so the 100
 * starting points cover exactly two purchases.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Garage wheels (fit, size, ride height, camber), head light colour and neon, on the garage's car 1 (id 20, price 500: parts cost 50).</summary>
public class WheelLightTests : SceneTest
{
    /// <summary>
    /// Car id 20 is cars[1] in the garage info. Prefs keys end with, or start with, this id.
    /// </summary>
    const int Id = 20;

    /// <summary>
    /// xUnit makes a new instance per test, so every test starts with car 20 selected and 100
    /// points.
    /// </summary>
    public WheelLightTests() { ObscuredPrefs.SetInt("IdCar", Id); ObscuredPrefs.SetInt("ScoreCar", 100); }

    /// <summary>A scroll list as the menus hold it: View (UIPanel, vertical UIScrollView) / Grid (UIGrid, UICenterOnChild).</summary>
    internal static GameObject List(GameObject menu, out UIPanel panel, out UIGrid grid)
    {
        var view = Make("View", menu);
        panel = view.AddComponent<UIPanel>();
        // A 300-high clip against 100-high cells fits three tiles in the view.
        panel.baseClipRegion = new Vector4(0, 0, 200, 300);
        view.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
        grid = Make("Grid", view).AddComponent<UIGrid>();
        grid.arrangement = UIGrid.Arrangement.Vertical;
        grid.cellHeight = 100;
        // Lets a tapped or scrolled tile be centred, which is how the light and neon lists pick an
        // item.
        grid.gameObject.AddComponent<UICenterOnChild>();
        return view;
    }

    static UITexture Tex(string name, GameObject parent) => Make(name, parent).AddComponent<UITexture>();

    /// <summary>
    /// Holds everything one BuildWheels call wires, so tests can tap and inspect it.
    /// </summary>
    class Wheels { public Garage.Scene g; public GameObject menu, buy, close, install, back, buyPanel, buyWheel, noMoney, settings, sizesBtn, suspensionBtn; public CreateElementForWheel list; public UISlider size, height, camber; }

    /// <summary>
    /// more runs inside the build, before the menus are added, so a test can change car data before
    /// the garage uses it.
    /// </summary>
    static Wheels BuildWheels(Action<Garage.Scene> more = null)
    {
        var w = new Wheels();
        w.g = Garage.Build(s =>
        {
            more?.Invoke(s);
            w.menu = Hidden("WheelMenu", s.uiRoot);
            var view = List(w.menu, out var panel, out var grid);
            var item = new GameObject("Wheel");
            var id = item.AddComponent<IdElementForWheel>();
            (id.iconTexture, id.textureInstall, id.textureSelected) = (item.AddComponent<UITexture>(), Tex("Installed", item), Tex("Selected", item));
            (id.lblCost, id.textureNew) = (Make("Cost", item).AddComponent<UILabel>(), Make("New", item));
            // The installed mark starts hidden; the list is expected to show it on the fitted rim.
            id.textureInstall.gameObject.SetActive(false);
            // A tile tap centres it, shows its options and fits the rim as a preview.
            item.AddComponent<UICenterOnClick>(); item.AddComponent<ShowOptionOnClick>(); item.AddComponent<ChangeWheelOnClick>();
            w.list = w.menu.AddComponent<CreateElementForWheel>();
            (w.list.itemPrefab, w.list.parentPrefab, w.list.panel, w.list.grid, w.list.panelGO) = (EngineHost.Prefab(item), grid.gameObject, panel, grid, view);
            // One assignment stores the sizes button both on the check component and in the
            // holder.
            w.menu.AddComponent<CheckIfCanChangeSize>().buttonWhenCanChangeSize = w.sizesBtn = Make("BtnSizes", w.menu);
            w.buyPanel = Hidden("BuyWheel", s.uiRoot);
            (w.buyWheel = Make("Buy", w.buyPanel)).AddComponent<BuyWheelOnClick>().setInfoWheel = w.buyPanel.AddComponent<SetInfoWheel>();
            w.noMoney = Hidden("NoMoneyWheel", s.uiRoot); w.noMoney.AddComponent<SetInfoNoManyWheel>().lblCost = Make("Text", w.noMoney).AddComponent<UILabel>();
            var buy = (w.buy = Hidden("Buy", w.menu)).AddComponent<ActivateMenuBuyWheel>(); buy.currentMenu = w.menu; buy.menuBuyWheel = w.buyPanel;
            var close = (w.close = Hidden("Close", w.menu)).AddComponent<ActivateMenuNoManyWheel>(); close.currentMenu = w.menu; close.menuNoManyWheel = w.noMoney;
            (w.install = Hidden("Install", w.menu)).AddComponent<InstallWheelOnClick>();
            (w.list.buttonBuy, w.list.buttonClose, w.list.buttonInstall) = (w.buy, w.close, w.install);
            (w.back = Make("BackWheels", s.uiRoot)).AddComponent<SetWheelOnClick>();

            w.settings = Hidden("WheelSettings", s.uiRoot);
            var sizes = Make("Sizes", w.settings).AddComponent<CheckIfShowSlider>();
            // The front size slider drives the Y and Z scale, so wheel_lf's X scale stays at 1.
            w.size = Slider<ChangeSizeWheels>(sizes.gameObject, "SizeFrontYZ", c => { c.axis = ChangeSizeWheels.Axis.YZ; return c.OnValueChange; });
            (sizes.sliderX, sizes.sliderYZ) = (Make("SizeFrontX", sizes.gameObject), w.size.gameObject);
            w.height = Slider<ChangeHeightWheels>(w.settings, "HeightFront", c => c.OnValueChange);
            w.camber = Slider<ChangeCamber>(w.settings, "CamberFront", c => c.OnValueChange);
            // Each check component toggles its own slider or button; tests expect these hidden
            // until suspension is bought.
            w.settings.AddComponent<CheckActivateClirens>().sliderClirensGO = w.height.gameObject;
            w.settings.AddComponent<CheckActivateCamber>().sliderCamberGO = w.camber.gameObject;
            w.settings.AddComponent<CheckActivateSuspensionSettings>().btnSuspensionSettingsGO = w.suspensionBtn = Make("BtnSuspensionSettings", s.uiRoot);
        });
        EngineHost.Step();
        return w;
    }

    /// <summary>
    /// Adds T to the slider's own object and registers the callback handler picks from it on
    /// onChange, so setting slider.value runs it.
    /// </summary>
    static UISlider Slider<T>(GameObject parent, string name, Func<T, EventDelegate.Callback> handler) where T : Component
    {
        var slider = Make(name, parent).AddComponent<UISlider>();
        EventDelegate.Add(slider.onChange, handler(slider.gameObject.AddComponent<T>()));
        return slider;
    }

    static Transform Tile(Wheels w, int i) => w.list.instantiateObject[i].transform;
    /// <summary>
    /// Material slot 1 of the fitted front-left wheel, compared by reference with an option's rim.
    /// </summary>
    static Material FittedRim(Garage.Scene g) => g.changeCar.currentCar.GetComponent<Axles>().frontAxle.leftWheel.GetComponentInChildren<MeshRenderer>().sharedMaterials[1];
    /// <summary>
    /// The same slot on the option's wheel_lf prefab; Assert.Same passes only when the fitted wheel
    /// uses that material object.
    /// </summary>
    static Material OptionRim(Garage.Scene g, int option) => g.info.cars[1].whellUpgrade[option].WheelsGO.transform.Find("wheel_lf").GetComponent<MeshRenderer>().sharedMaterials[1];
    static Transform Find(Garage.Scene g, string name) => SetNewWheel.findChildInHierarchy(g.changeCar.currentCar, name);

    [Fact]
    public void RimsListPreviewBuyPanelInstallAndFit()
    {
        var w = BuildWheels();
        w.menu.SetActive(true);
        // Two rim options, so two tiles.
        Assert.Equal(2, w.list.instantiateObject.Length);
        Assert.Equal("50", Tile(w, 1).GetComponent<IdElementForWheel>().lblCost.text);
        // Rim 0 is the one fitted by default, so its tile shows the installed mark.
        Assert.True(Tile(w, 0).GetComponent<IdElementForWheel>().textureInstall.gameObject.activeSelf);

        // A tap previews rim 1 on the car without buying it.
        Tap(Tile(w, 1));
        Assert.Same(OptionRim(w.g, 1), FittedRim(w.g));
        Assert.True(w.buy.activeSelf && !w.install.activeSelf && !w.close.activeSelf);
        Tap(w.buy.transform);
        Assert.True(w.buyPanel.activeSelf && !w.menu.activeSelf);
        Assert.Equal(1, w.buyPanel.GetComponent<SetInfoWheel>().idElement);
        Tap(w.buyWheel.transform);
        // 100 − 50 = 50.
        Assert.Equal(50, ObscuredPrefs.GetInt("ScoreCar"));
        // Rim 1 is bought but not installed, so Back refits rim 0.
        Tap(w.back.transform);
        Assert.Same(OptionRim(w.g, 0), FittedRim(w.g));

        w.buyPanel.SetActive(false);
        w.menu.SetActive(true);
        Tap(Tile(w, 1));
        // A bought but uninstalled rim offers Install instead of Buy.
        Assert.True(w.install.activeSelf && !w.buy.activeSelf);
        Tap(w.install.transform);
        Assert.Equal(1, ObscuredPrefs.GetInt("IdWheel" + Id));
        Tap(w.back.transform);
        Assert.Same(OptionRim(w.g, 1), FittedRim(w.g));
        // Front-left wheel radius with rim 1 at scale 1; the scaled checks below are multiples of
        // it.
        Assert.Equal(0.32f, w.g.changeCar.currentCar.GetComponent<Axles>().frontAxle.leftWheel.radius, 3);
    }

    [Fact]
    public void TooDearRimOpensTheNoMoneyPanelAndTheFittedOneShowsNoButton()
    {
        var w = BuildWheels();
        // Lowered after the build and before the menu is shown, so the list prices against 10
        // points.
        ObscuredPrefs.SetInt("ScoreCar", 10);
        w.menu.SetActive(true);
        Tap(Tile(w, 0));
        // The fitted rim's tile shows none of the three buttons.
        Assert.False(w.buy.activeSelf || w.install.activeSelf || w.close.activeSelf);
        Tap(Tile(w, 1));
        Assert.True(w.close.activeSelf && !w.buy.activeSelf);
        Tap(w.close.transform);
        // The no-money label shows both sides: 50 needed against 10 held.
        Assert.Equal("Upgrade price: 50 POINTS. You have 10 POINTS.", w.noMoney.GetComponent<SetInfoNoManyWheel>().lblCost.text);
    }

    [Fact]
    public void SizeHeightAndCamberSlidersShapeTheWheelsOnceUnlockedAndAreKeptPerCar()
    {
        // Rim 1 is both installed and bought, which is what the size slider needs.
        ObscuredPrefs.SetInt("IdWheel" + Id, 1);
        ObscuredPrefs.SetBool(Id + "IsBuyedElementWheel1", true);
        var w = BuildWheels();
        w.menu.SetActive(true);
        w.settings.SetActive(true);
        Assert.True(w.size.gameObject.activeSelf && w.sizesBtn.activeSelf);
        // Height, camber and the suspension button stay hidden until suspension is bought.
        Assert.False(w.height.gameObject.activeSelf || w.camber.gameObject.activeSelf || w.suspensionBtn.activeSelf);

        BuySuspension.BuySuspensionNow(Id, 1);
        // Hides and shows the settings again after the purchase, before the unlocked sliders are
        // expected.
        w.settings.SetActive(false);
        w.settings.SetActive(true);
        EngineHost.Step();   // shown for a frame before the player moves a slider
        Assert.True(w.height.gameObject.activeSelf && w.camber.gameObject.activeSelf && w.suspensionBtn.activeSelf);
        w.size.value = 1f;
        // The slider's end sets scale Y to 1.5 on this car; the next test sets the car's maximum
        // to 2 and expects 2.
        Assert.Equal(1.5f, Find(w.g, "wheel_lf").localScale.y);
        w.height.value = 1f;
        w.camber.value = 1f;
        // Each slider saves its value under a per-car key.
        Assert.Equal(1f, ObscuredPrefs.GetFloat("SizeWheelFrontYZ" + Id));
        Assert.Equal(1f, ObscuredPrefs.GetFloat("HeightFrontWheels" + Id));
        Assert.Equal(1f, ObscuredPrefs.GetFloat("CamberFrontWheels" + Id));

        // Reloading the same car must rebuild the wheels from the saved values.
        w.g.changeCar.ChangeCarNow(Id);
        // Only Y and Z were scaled, so X stays at 1.
        Assert.Equal(new Vector3(1f, 1.5f, 1.5f), Find(w.g, "wheel_lf").localScale);
        // 0.32 × 1.5 = 0.48.
        Assert.Equal(0.48f, w.g.changeCar.currentCar.GetComponent<Axles>().frontAxle.leftWheel.radius, 3);
        Assert.Equal(0.2f, Find(w.g, "WheelFL").localPosition.y, 3);
        // localEulerAngles gives z in 0 to 360, so −10° reads as 350; DeltaAngle turns it back to
        // −10.
        Assert.Equal(-10f, Mathf.DeltaAngle(0f, Find(w.g, "wheel_lf").parent.localEulerAngles.z), 2);
    }

    [Fact]
    public void SizeSliderTakesTheShownCarsLimitAfterSwitchingCar()
    {
        // Both cars have rim 1 installed and bought, so the size slider is offered on each.
        foreach (int id in new[] { Id, 30 }) { ObscuredPrefs.SetInt("IdWheel" + id, 1); ObscuredPrefs.SetBool(id + "IsBuyedElementWheel1", true); }
        // cars[2] is the car with id 30.
        var w = BuildWheels(s => s.info.cars[2].maxWheelScaleYZ = 2f);
        w.settings.SetActive(true);
        // Shows the settings once on car 20 and hides them before switching, so a limit taken from
        // car 20 would show up as 1.5.
        w.settings.SetActive(false);
        w.g.changeCar.ChangeCarNow(30);
        w.settings.SetActive(true);
        EngineHost.Step();
        w.size.value = 1f;
        // Car 30's maximum of 2 is used, not car 20's 1.5.
        Assert.Equal(2f, Find(w.g, "wheel_lf").localScale.y);
    }

    [Fact]
    public void ABoughtWheelScaledBelowOneGetsASmallerRadiusAndWidth()
    {
        ObscuredPrefs.SetInt("IdWheel" + Id, 1);
        ObscuredPrefs.SetBool(Id + "IsBuyedElementWheel1", true);
        // An initial wheel scale of 0.8 is set before the garage uses car 20's data.
        var g = Garage.Build(s => s.info.cars[1].initialWheelScale = 0.8f);
        EngineHost.Step();
        g.changeCar.ChangeCarNow(Id);
        var wheel = g.changeCar.currentCar.GetComponent<Axles>().frontAxle.leftWheel;
        Assert.Equal(0.8f, Find(g, "wheel_lf").localScale.y);
        // 0.32 × 0.8 = 0.256.
        Assert.Equal(0.256f, wheel.radius, 3);
        Assert.Equal(0.16f, wheel.width, 3);
    }

    /// <summary>
    /// Holds the menu and buttons BuildPicks wires. T is the item's id component.
    /// </summary>
    class Picks<T> where T : Component { public GameObject menu, buy, close, install, uninstall, back; }

    /// <summary>Head light or neon menu: CreateElements* on it, the scroll controller on its view; a tap centres an item.</summary>
    static Picks<T> BuildPicks<T>(Func<GameObject, T> item, Action<Picks<T>, GameObject, UIPanel, UIGrid, GameObject> wire) where T : Component
    {
        var p = new Picks<T>();
        Garage.Build(s =>
        {
            p.menu = Hidden("Menu", s.uiRoot);
            var view = List(p.menu, out var panel, out var grid);
            var prefab = new GameObject("Item");
            prefab.AddComponent<UICenterOnClick>();
            item(prefab);
            p.buy = Hidden("Buy", p.menu); p.close = Hidden("Close", p.menu); p.install = Hidden("Install", p.menu); p.uninstall = Hidden("Uninstall", p.menu);
            p.back = Make("Back", s.uiRoot);
            wire(p, view, panel, grid, EngineHost.Prefab(prefab));
        });
        EngineHost.Step();
        return p;
    }

    static Picks<IdElementForLight> BuildLights() => BuildPicks(go =>
    {
        var id = go.AddComponent<IdElementForLight>();
        (id.textureBackground, id.textureSelected, id.lblCost) = (go.AddComponent<UITexture>(), Tex("Selected", go), Make("Cost", go).AddComponent<UILabel>());
        return id;
    }, (p, view, panel, grid, prefab) =>
    {
        var list = p.menu.AddComponent<CreateElementsForLight>();
        (list.itemPrefab, list.parent, list.panel, list.grid, list.panelGO) = (prefab, grid.gameObject, panel, grid, view);
        var scroll = view.AddComponent<LightScrollController>();
        scroll.scrollView = view.GetComponent<UIScrollView>(); scroll.centeronChild = grid.GetComponent<UICenterOnChild>();
        scroll.buttonBuy = p.buy; scroll.buttonClose = p.close; scroll.buttonInstall = p.install;
        p.buy.AddComponent<BuyLightOnClick>(); p.install.AddComponent<InstallLightOnClick>(); p.back.AddComponent<SetLightOnClick>();
    });

    static void Centre<T>(Picks<T> p, int i) where T : Component
    {
        // If the menu is hidden, shows it and lets a frame pass before its items are looked up.
        if (!p.menu.activeSelf) { p.menu.SetActive(true); EngineHost.Step(); }
        // Tapping the i-th item centres it (UICenterOnClick); the test lets a second pass before
        // checking.
        Tap(p.menu.GetComponentsInChildren<T>()[i]);
        EngineHost.Run(1f);
    }

    /// <summary>
    /// Colour of the first head light flare on the current car.
    /// </summary>
    static Color Headlight() => ChangeCar.obj.currentCar.GetComponent<BrakeLights>().headLightsFlare[0].color;

    [Fact]
    public void HeadlightPreviewBuyInstallAndPutBack()
    {
        // Light 0 is pre-marked bought, so only light 1 needs buying.
        ObscuredPrefs.SetBool(Id + "IsBuyedElementLight0", true);
        var p = BuildLights();
        Centre(p, 1);
        Assert.Equal(Color.yellow, Headlight());
        // Centring unbought light 1 previews yellow and offers Buy only.
        Assert.True(p.buy.activeSelf && !p.install.activeSelf && !p.close.activeSelf);
        Tap(p.buy.transform);
        Assert.Equal(50, ObscuredPrefs.GetInt("ScoreCar"));
        // Buying also saves light 1 as the car's light.
        Assert.Equal(1, ObscuredPrefs.GetInt("IdLight" + Id));

        Centre(p, 0);
        Assert.True(p.install.activeSelf);
        Tap(p.install.transform);
        // Installing light 0 saves index 0.
        Assert.Equal(0, ObscuredPrefs.GetInt("IdLight" + Id));
        Centre(p, 1);
        Assert.Equal(Color.yellow, Headlight());
        Tap(p.back.transform);
        // Light 1 is previewed but light 0 is installed, so Back puts back white.
        Assert.Equal(Color.white, Headlight());
    }

    [Fact]
    public void NeonBuyUninstallAndInstallAgainKeepItsIndex()
    {
        var p = BuildPicks(go =>
        {
            var id = go.AddComponent<IdElementForNeon>();
            (id.textureBackground, id.textureSelected, id.lblCost) = (go.AddComponent<UITexture>(), Tex("Selected", go), Make("Cost", go).AddComponent<UILabel>());
            go.AddComponent<ChangeNeonOnClick>();
            return id;
        }, (p, view, panel, grid, prefab) =>
        {
            var list = p.menu.AddComponent<CreateElementsForNeon>();
            (list.itemPrefab, list.parentPrefab, list.panel, list.grid, list.panelGO) = (prefab, grid.gameObject, panel, grid, view);
            var scroll = view.AddComponent<NeonScrollController>();
            scroll.scrollView = view.GetComponent<UIScrollView>(); scroll.centeronChild = grid.GetComponent<UICenterOnChild>();
            scroll.buttonBuy = p.buy; scroll.buttonClose = p.close; scroll.buttonInstall = p.install; scroll.buttonUninstall = p.uninstall;
            p.buy.AddComponent<BuyNeonOnClick>(); p.install.AddComponent<InstallNeonOnClick>(); p.uninstall.AddComponent<UninstallNeonOnClick>();
            p.back.AddComponent<SetNeonOnClick>();
        });
        // Centring neon 1 previews its colour on the neon object.
        Centre(p, 1);
        var neon = ReferenceNeon.obj.neonGO;
        Assert.Equal(Color.magenta, neon.GetComponent<Projector>().material.color);
        Tap(p.buy.transform);
        Assert.Equal(50, ObscuredPrefs.GetInt("ScoreCar"));
        // Buying also saves neon 1 as the car's neon.
        Assert.Equal(1, ObscuredPrefs.GetInt("IdNeon" + Id));

        p.menu.SetActive(false);
        // Hides and shows the menu again after the purchase, before Uninstall is tapped.
        p.menu.SetActive(true);
        Tap(p.uninstall.transform);
        // Uninstall saves −1 as the neon id.
        Assert.Equal(-1, ObscuredPrefs.GetInt("IdNeon" + Id));
        Tap(p.back.transform);
        // Back applies the saved −1, so the neon is switched off.
        Assert.False(neon.activeSelf);
        Tap(p.install.transform);
        // Install saves the same index 1 that was bought.
        Assert.Equal(1, ObscuredPrefs.GetInt("IdNeon" + Id));
        Tap(p.back.transform);
        Assert.True(neon.activeSelf);
    }
}
