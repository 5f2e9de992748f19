/*
 * Tests the garage's upgrade menus for the car with id 30. Each test builds the menus from scene
 * objects and reflection, then checks prices, point totals and the saved purchase flags. Open
 * writes the points and the chosen car to prefs, builds the garage with a callback that adds one
 * category's menus, and steps the engine once. Menus, List, Item and Panel assemble those menus
 * and fill the shared buyPanel, noMoneyPanel and buyTap fields. A test shows the list, taps an
 * entry's Buy or Close button, then taps buyTap, and reads labels, ScoreCar totals and
 * ObscuredPrefs keys.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Garage upgrades of the third car (id 30, index 2, price 1000; first upgrades 10 %, second 20 %).</summary>
public class UpgradeTests : SceneTest
{
    /// <summary>
    /// Second upgrade of the 1000-point car: 20 % of 1000 is 200, against the 1000 points the
    /// suspension and transmission tests open with.
    /// </summary>
    const string Price200 = "Upgrade price: 200 POINTS. You have 1000 POINTS.";

    /// <summary>
    /// Filled by Open and Menus. Each test overwrites them, so a test only reads what its own Open
    /// built.
    /// </summary>
    Garage.Scene g;
    GameObject buyPanel, noMoneyPanel;
    Component buyTap;

    /// <summary>The garage showing car 30 with the given points; `more` adds the menus.</summary>
    void Open(int points, Action<Garage.Scene, GameObject> more)
    {
        // Points live in ScoreCar slot 0, the same slot the tests read back with
        // GetTotalScoreCar(0).
        ScoreCar.SetTotalScoreCar(0, points);
        // Garage.Ids[2] is the car with id 30, so every prefs key below starts with 30.
        ObscuredPrefs.SetInt("IdCar", Garage.Ids[2]);
        // The callback gets the scene and its uiRoot, so the menus exist before the first frame
        // runs.
        g = Garage.Build(s => more(s, s.uiRoot));
        EngineHost.Step();
    }

    /// <summary>A hidden panel with the component, its label and texture fields given widgets.</summary>
    static T Panel<T>(string name, GameObject parent, bool shown = false) where T : Component
    {
        // The panel is hidden unless shown is true, so a tap has to open it before its labels mean
        // anything.
        var go = Make(name, parent);
        go.SetActive(shown);
        var c = go.AddComponent<T>();
        // Every public UILabel or UITexture field gets its own child named after the field, which
        // is what lets Text find "lblCost" or "lblName" by name.
        foreach (var f in typeof(T).GetFields())
            if (f.FieldType == typeof(UILabel) || f.FieldType == typeof(UITexture))
                f.SetValue(c, Make(f.Name, go).AddComponent(f.FieldType));
        return c;
    }

    /// <summary>An upgrade entry: widgets, hidden Buy/Close buttons with their tap scripts, new and bought marks.</summary>
    static IdElement Item<TBuy, TClose>(GameObject parent, int id) where TBuy : Component where TClose : Component
    {
        // Entries are built shown, unlike panels, and carry the id the tap scripts report.
        var e = Panel<IdElement>("Item" + id, parent, true);
        e.idElement = id;
        // Every GameObject field (the Buy and Close buttons and the new and bought marks) becomes
        // a hidden child, so each visibility check starts from false.
        foreach (var f in typeof(IdElement).GetFields())
            if (f.FieldType == typeof(GameObject))
            {
                var mark = Make(f.Name, e.gameObject);
                mark.SetActive(false);
                f.SetValue(e, mark);
            }
        // The tap script on buttonBuy gets its idElement set back to this entry; buttonBuy must
        // already have been filled by the loop above.
        typeof(TBuy).GetField("idElement").SetValue(e.buttonBuy.AddComponent<TBuy>(), e);
        typeof(TClose).GetField("idElement").SetValue(e.buttonClose.AddComponent<TClose>(), e);
        return e;
    }

    /// <summary>A hidden list that builds entries from an item prefab into its grid.</summary>
    static T List<T, TBuy, TClose>(GameObject parent) where T : Component where TBuy : Component where TClose : Component
    {
        // The list starts hidden; activating it in a test is what produces the entries.
        var list = Panel<T>("List", parent);
        var grid = Make("Grid", list.gameObject);
        typeof(T).GetField("grid").SetValue(list, grid.AddComponent<UIGrid>());
        // The grid object serves both as the UIGrid and as the parent the entries are placed
        // under.
        typeof(T).GetField("parentPrefab").SetValue(list, grid);
        // The entry is built without a parent and turned into a prefab, with id 0 as a placeholder
        // value.
        typeof(T).GetField("itemPrefab").SetValue(list, EngineHost.Prefab(Item<TBuy, TClose>(null, 0).gameObject));
        return list;
    }

    /// <summary>
    /// A category's menus under its Reference* object: the fields naming Buy get the buy panel (with the Buy
    /// button), No the not-enough-points panel, the other the list.
    /// </summary>
    T Menus<T, TInfo, TNoInfo, TBuyTap>(GameObject ui, GameObject list) where T : Component where TInfo : Component where TNoInfo : Component where TBuyTap : Component
    {
        // The holder is named after the Reference type and sits under the UI root.
        var refs = Make(typeof(T).Name, ui).AddComponent<T>();
        list.transform.SetParent(refs.transform, false);
        buyPanel = Panel<TInfo>("Buy", refs.gameObject).gameObject;
        noMoneyPanel = Panel<TNoInfo>("NoMoney", refs.gameObject).gameObject;
        // The buy button is a child of the buy panel, so buyTap is the Buy press inside that
        // panel.
        buyTap = Make("BtnBuy", buyPanel).AddComponent<TBuyTap>();
        // The name tests run in order: a field whose name contains both "Buy" and "No" gets the
        // buy panel.
        foreach (var f in typeof(T).GetFields())
            if (f.FieldType == typeof(GameObject))
                f.SetValue(refs, f.Name.Contains("Buy") ? buyPanel : f.Name.Contains("No") ? noMoneyPanel : list);
        return refs;
    }

    /// <summary>
    /// Looks only at direct children, which is where Panel put the labels.
    /// </summary>
    static string Text(GameObject panel, string label) => panel.transform.Find(label).GetComponent<UILabel>().text;

    /// <summary>
    /// Reads the list's instantiateObject array by reflection. Index i is the upgrade index, and
    /// the array is only there once the list has been shown.
    /// </summary>
    static IdElement Entry(Component list, int i) =>
        ((GameObject[])list.GetType().GetField("instantiateObject").GetValue(list))[i].GetComponent<IdElement>();

    static void Tap(GameObject go) => UICamera.Notify(go, "OnClick", null);

    [Fact]
    public void EngineUpgradeIsBoughtFromTheListInOrder()
    {
        CreateElementsEngine list = null;
        Open(1000, (s, ui) => Menus<ReferenceObjectEngine, SetInfoEngine, SetInfoNoMoneyEngine, BuyOnClickEngine>(ui,
            (list = List<CreateElementsEngine, ActivateMenuBuyEngine, ActivateMenuNoMoneyEngine>(ui)).gameObject));

        // Showing the list builds its entries from the prefab.
        list.gameObject.SetActive(true);
        // First upgrade costs 10 % of 1000, so 100.
        Assert.Equal("100", Entry(list, 0).lblCost.text);
        // Upgrade 1 offers neither Buy nor Close while upgrade 0 is unbought, so engine upgrades
        // go in order.
        Assert.False(Entry(list, 1).buttonBuy.activeSelf || Entry(list, 1).buttonClose.activeSelf);
        Tap(Entry(list, 0).buttonBuy);
        Assert.Equal("Upgrade price: 100 POINTS. You have 1000 POINTS.", Text(buyPanel, "lblCost"));

        Tap(buyTap);
        // Lets 0.1 s pass before the saved flag and the points label are read.
        EngineHost.Run(0.1f);
        Assert.True(ObscuredPrefs.GetBool("30IsBuyedElement0"));
        // 1000 − 100 = 900 on the garage's points label.
        Assert.Equal("900", g.currency.labelPoints.text);

        // Showing the list again rebuilds it with the purchase in place, so upgrade 0 is marked
        // bought and upgrade 1 can now be bought.
        list.gameObject.SetActive(true);
        Assert.True(Entry(list, 0).boughtIcon.activeSelf);
        Assert.True(Entry(list, 1).buttonBuy.activeSelf);
    }

    [Fact]
    public void TooFewPointsOpenTheNotEnoughPointsPanelForThatUpgrade()
    {
        CreateElementsN2O list = null;
        // N2O uses SetInfoN20 for both the buy and the no-money panel.
        Open(150, (s, ui) => Menus<ReferenceN2O, SetInfoN20, SetInfoN20, BuyN2OOnClick>(ui,
            (list = List<CreateElementsN2O, ActivateMenuBuyN2O, ActivateMenuNoMoneyN2O>(ui)).gameObject));
        // Set after the scene is built and before the list is shown.
        g.info.elementsModeForBuy.canBuyAnyN20 = true;

        list.gameObject.SetActive(true);
        // 150 points are below the 200 the second upgrade costs, so its Buy button stays hidden.
        Assert.False(Entry(list, 1).buttonBuy.activeSelf);
        Tap(Entry(list, 1).buttonClose);
        Assert.False(buyPanel.activeSelf);
        Assert.Equal("N2O 2", Text(noMoneyPanel, "lblName"));
        // The not-enough panel states both sides: 200 needed against 150 held.
        Assert.Equal("Upgrade price: 200 POINTS. You have 150 POINTS.", Text(noMoneyPanel, "lblCost"));
    }

    [Fact]
    public void BrakeListOffersWhatThePointsCoverAndMarksTheBought()
    {
        CreateElementsBrake list = null;
        Open(150, (s, ui) => Menus<ReferenceObjectBrake, SetInfoBrake, SetInfoNoMoneyBrake, BuyOnClickBrake>(ui,
            (list = List<CreateElementsBrake, ActivateMenuBuyBrake, ActivateMenuNoMoneyBrake>(ui)).gameObject));
        // Set after the scene is built and before the list is shown.
        g.info.elementsModeForBuy.canBuyAnyBrake = true;

        list.gameObject.SetActive(true);
        Assert.Equal("Brake 2", Entry(list, 1).lblName.text);
        Assert.Equal("200", Entry(list, 1).lblCost.text);
        // With 150 points, upgrade 1 (200) shows only Close, while upgrade 0 (100) stays buyable.
        Assert.True(Entry(list, 1).buttonClose.activeSelf && !Entry(list, 1).buttonBuy.activeSelf);
        Tap(Entry(list, 0).buttonBuy);
        Assert.Equal("Upgrade price: 100 POINTS. You have 150 POINTS.", Text(buyPanel, "lblCost"));
        Tap(buyTap);
        // 150 − 100 leaves 50 in slot 0.
        Assert.Equal(50, ScoreCar.GetTotalScoreCar(0));
        Assert.True(ObscuredPrefs.GetBool("30IsBuyedElementBrake0"));

        list.gameObject.SetActive(true);
        // Once bought, the entry shows the bought icon and no Buy button.
        Assert.True(Entry(list, 0).boughtIcon.activeSelf && !Entry(list, 0).buttonBuy.activeSelf);
    }

    [Fact]
    public void SuspensionWithRideHeightUnlocksTheSliderForThatCarOnly()
    {
        CreateElementsSuspension list = null;
        CheckActivateClirens check = null;
        // Writes the same flag key a purchase writes, so upgrade 1 is the next one to buy.
        ObscuredPrefs.SetBool("30IsBuyedElementSuspension0", true);
        Open(1000, (s, ui) =>
        {
            Menus<ReferenceObjectSuspension, SetInfoSuspension, SetInfoNoMoneySuspension, BuyOnClickSuspension>(ui,
                (list = List<CreateElementsSuspension, ActivateMenuBuySuspension, ActivateMenuNoMoneySuspension>(ui)).gameObject);
            check = Panel<CheckActivateClirens>("Settings", ui);
            check.sliderClirensGO = Make("SliderClirens", check.gameObject);
        });

        list.gameObject.SetActive(true);
        Tap(Entry(list, 1).buttonBuy);
        Assert.Equal(Price200, Text(buyPanel, "lblCost"));
        Tap(buyTap);
        Assert.Equal(800, ScoreCar.GetTotalScoreCar(0));
        // Expected front suspension travel after the second suspension upgrade.
        Assert.Equal(0.25f, g.changeCar.currentCar.GetComponent<Axles>().frontAxle.suspensionTravel, 4);
        // The slider check is made when the settings panel becomes active, after the purchase.
        check.gameObject.SetActive(true);
        Assert.True(check.sliderClirensGO.activeSelf);

        check.gameObject.SetActive(false);
        // Switching to another car while the settings are hidden, then showing them, must hide the
        // slider, because ride height is unlocked per car.
        g.changeCar.ChangeCarNow(Garage.Ids[1]);
        check.gameObject.SetActive(true);
        Assert.False(check.sliderClirensGO.activeSelf);
    }

    [Fact]
    public void TransmissionIsBoughtAndDriveLayoutSavedPerCar()
    {
        CreateElementsTransmision list = null;
        SavePrefsGroupToggle save = null;
        // Upgrade 0 is pre-marked as bought, so the list shows it with the bought icon.
        ObscuredPrefs.SetBool("30IsBuyedElementTransmision0", true);
        Open(1000, (s, ui) =>
        {
            Menus<ReferenceObjectTransmision, SetInfoTransmision, SetInfoNoManyTransmision, BuyOnClickTransmision>(ui,
                (list = List<CreateElementsTransmision, ActivateMenuBuyTransmision, ActivateMenuNoManyTransmision>(ui)).gameObject);
            save = Make("DriveWheels", ui).AddComponent<SavePrefsGroupToggle>();
            save.toggleFWD = save.gameObject.AddComponent<UIToggle>();
            save.toggleAWD = save.gameObject.AddComponent<UIToggle>();
            save.toggleRWD = save.gameObject.AddComponent<UIToggle>();
        });

        list.gameObject.SetActive(true);
        Assert.True(Entry(list, 0).boughtIcon.activeSelf);
        Tap(Entry(list, 1).buttonBuy);
        Assert.Equal(Price200, Text(buyPanel, "lblCost"));
        Tap(buyTap);
        Assert.Equal(800, ScoreCar.GetTotalScoreCar(0));
        Assert.True(ObscuredPrefs.GetBool("30IsBuyedElementTransmision1"));
        // The last bought drivetrain is saved per car, here index 1 under car 30.
        Assert.Equal(1, ObscuredPrefs.GetInt("LastBuyedDrivetrainId30"));

        save.toggleAWD.value = true;
        // The chosen toggle is saved as text under a per-car key.
        Tap(save);
        Assert.Equal("AWD", ObscuredPrefs.GetString("DRIVEWHEELS30"));
    }

    [Fact]
    public void NitroKeepsTheHighestBoughtUpgrade()
    {
        CreateElementsN2O list = null;
        Open(1000, (s, ui) => Menus<ReferenceN2O, SetInfoN20, SetInfoN20, BuyN2OOnClick>(ui,
            (list = List<CreateElementsN2O, ActivateMenuBuyN2O, ActivateMenuNoMoneyN2O>(ui)).gameObject));
        g.info.elementsModeForBuy.canBuyAnyN20 = true;

        // Buys the dearer upgrade first (200), then the cheaper one (100).
        foreach (int i in new[] { 1, 0 })
        {
            list.gameObject.SetActive(true);
            Tap(Entry(list, i).buttonBuy);
            Tap(buyTap);
            // Closes the buy panel between purchases before the list is shown again.
            buyPanel.SetActive(false);
        }
        // 1000 − 200 − 100 = 700.
        Assert.Equal(700, ScoreCar.GetTotalScoreCar(0));
        Assert.True(ObscuredPrefs.GetBool("30IsBuyedElementN2O0"));
        // The saved nitro id stays at 1 after upgrade 0 is bought later, so the highest one is
        // kept.
        Assert.Equal(1, ObscuredPrefs.GetInt("N2OLastId30"));
    }

    [Fact]
    public void TuningPartOpensItsCameraPresetAndIsBought()
    {
        GameObject menu = null, camera = null;
        CreateElementsTuningParts partList = null;
        SetTuningOnClick apply = null;
        Open(1000, (s, ui) =>
        {
            var groups = Panel<CreateElementsTuning>("Tuning", ui);
            menu = groups.gameObject;
            groups.parentPrefab = Make("Grid", menu);
            groups.grid = groups.parentPrefab.AddComponent<UIGrid>();
            // The group list's own menu object is the tuning panel itself.
            groups.currentMenuGO = menu;
            // Group buttons come from this prefab; the test expects the first one labelled
            // Spoiler.
            groups.itemPrefab = EngineHost.Prefab(Panel<BtnTuningInfo>("BtnGroup", null, true).gameObject);

            var move = Panel<AnimationCameraMenuTuning>("Parts", ui);
            var parts = groups.PTuningGo = move.gameObject;
            camera = Make("CameraTarget", ui);
            // The camera target is the object the move animates; the test reads its local position
            // after the move.
            move.target = camera;
            move.time = 0.5f;
            move.PRotateGO = Make("Rotate", ui);
            move.animationRotate = move.PRotateGO.AddComponent<AnimationRotate>();
            move.animationRotate.changeCar = s.changeCar;

            buyPanel = Panel<SetInfoTuning>("Buy", ui).gameObject;
            apply = Make("BtnApply", buyPanel).AddComponent<SetTuningOnClick>();
            // The part list lives on the Parts panel that the group tap opens.
            partList = parts.AddComponent<CreateElementsTuningParts>();
            partList.parentPrefab = Make("Grid", parts);
            partList.grid = partList.parentPrefab.AddComponent<UIGrid>();
            var part = Panel<IdElementForTuning>("Part", null, true);
            part.spriteNew = Make("New", part.gameObject);
            var buy = Make("BtnBuy", part.gameObject).AddComponent<ActivateMenuBuyTuning>();
            // Each part's Buy tap is wired to open buyPanel from the parts menu.
            buy.menuBuyTuning = buyPanel;
            buy.currentMenu = parts;
            partList.itemPrefab = EngineHost.Prefab(part.gameObject);
        });
        // Camera preset of car index 2's first tuning upgrade; the group tap must move the camera
        // target here.
        g.info.cars[2].tuningUpgradeArr[0].positionCamera = new Vector3(1, 2, 5);
        // Sets material id 1 for car 30; after Apply the car material is expected to be red.
        ObscuredPrefs.SetInt("MaterialId30", 1);

        menu.SetActive(true);
        var group = menu.GetComponentInChildren<BtnTuningInfo>();
        Assert.Equal("Spoiler", group.lblButton.text);
        Tap(group.gameObject);
        // Runs 0.6 s, longer than move.time of 0.5 s, so the move has finished before the position
        // is checked.
        EngineHost.Run(0.6f);
        Assert.Equal(new Vector3(1, 2, 5), camera.transform.localPosition);

        var entry = partList.instantiateObject[1];
        Assert.Equal("100", entry.GetComponent<IdElementForTuning>().lblCost.text);
        Tap(entry.GetComponentInChildren<ActivateMenuBuyTuning>().gameObject);
        Assert.True(buyPanel.activeSelf);
        // The buy panel records the tapped part's index, here 1.
        Assert.Equal(1, buyPanel.GetComponent<SetInfoTuning>().idElement);

        Tap(apply.gameObject);
        Assert.Equal(Color.red, g.info.materialCars[2].color);
        // The part costs 100 (10 % of 1000), leaving 900.
        Assert.Equal(900, ScoreCar.GetTotalScoreCar(0));
        partList.gameObject.SetActive(true);
        Assert.True(partList.instantiateObject[1].GetComponent<IdElementForTuning>().textureInstall.gameObject.activeSelf);
        // The inactive Buy button is found by passing true to GetComponentInChildren; after
        // purchase it is hidden and the installed texture is shown.
        Assert.False(partList.instantiateObject[1].GetComponentInChildren<ActivateMenuBuyTuning>(true).gameObject.activeSelf);
    }
}
