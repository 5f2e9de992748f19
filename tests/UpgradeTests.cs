using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Garage upgrades of the third car (id 30, index 2, price 1000; first upgrades 10 %, second 20 %).</summary>
public class UpgradeTests : SceneTest
{
    const string Price100 = "Upgrade price: 100 POINTS. You have 1000 POINTS.";
    const string Price200 = "Upgrade price: 200 POINTS. You have 1000 POINTS.";

    Garage.Scene g;

    /// <summary>The garage showing the car with id 30 and the given points; `more` adds the upgrade menus.</summary>
    void Open(int points, Action<Garage.Scene, GameObject> more)
    {
        ScoreCar.SetTotalScoreCar(0, points);
        ObscuredPrefs.SetInt("IdCar", Garage.Ids[2]);
        g = Garage.Build(s => more(s, s.uiRoot));
        EngineHost.Step();
    }

    /// <summary>A hidden panel with the component; its label and texture fields get widgets.</summary>
    static T Panel<T>(string name, GameObject parent) where T : Component
    {
        var go = Make(name, parent);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        foreach (var f in typeof(T).GetFields())
            if (f.FieldType == typeof(UILabel) || f.FieldType == typeof(UITexture))
                f.SetValue(c, Make(f.Name, go).AddComponent(f.FieldType));
        return c;
    }

    /// <summary>An upgrade entry: labels, icon, and hidden Buy/Close buttons (with the given tap scripts), new and bought marks.</summary>
    static IdElement Item<TBuy, TClose>(GameObject parent, int id) where TBuy : Component where TClose : Component
    {
        var e = Panel<IdElement>("Item" + id, parent);
        e.gameObject.SetActive(true);
        e.idElement = id;
        foreach (var f in typeof(IdElement).GetFields())
            if (f.FieldType == typeof(GameObject))
            {
                var mark = Make(f.Name, e.gameObject);
                mark.SetActive(false);
                f.SetValue(e, mark);
            }
        typeof(TBuy).GetField("idElement").SetValue(e.buttonBuy.AddComponent<TBuy>(), e);
        typeof(TClose).GetField("idElement").SetValue(e.buttonClose.AddComponent<TClose>(), e);
        return e;
    }

    /// <summary>A hidden list that builds its entries from an item prefab into its grid.</summary>
    static T List<T, TBuy, TClose>(GameObject parent) where T : Component where TBuy : Component where TClose : Component
    {
        var list = Panel<T>("List", parent);
        var grid = Make("Grid", list.gameObject);
        typeof(T).GetField("grid").SetValue(list, grid.AddComponent<UIGrid>());
        typeof(T).GetField("parentPrefab").SetValue(list, grid);
        typeof(T).GetField("itemPrefab").SetValue(list, EngineHost.Prefab(Item<TBuy, TClose>(null, 0).gameObject));
        return list;
    }

    static IdElement Entry(Component list, int i) =>
        ((GameObject[])list.GetType().GetField("instantiateObject").GetValue(list))[i].GetComponent<IdElement>();

    static void Tap(GameObject go) => UICamera.Notify(go, "OnClick", null);

    [Fact]
    public void EngineUpgradeIsBoughtFromTheListInOrder()
    {
        ReferenceObjectEngine refs = null;
        CreateElementsEngine list = null;
        BuyOnClickEngine buy = null;
        Open(1000, (s, ui) =>
        {
            refs = Make("Engine", ui).AddComponent<ReferenceObjectEngine>();
            list = List<CreateElementsEngine, ActivateMenuBuyEngine, ActivateMenuNoMoneyEngine>(refs.gameObject);
            refs.menuPEngine = list.gameObject;
            refs.menuPBuy = Panel<SetInfoEngine>("Buy", refs.gameObject).gameObject;
            refs.menuNoMany = Panel<SetInfoNoMoneyEngine>("NoMoney", refs.gameObject).gameObject;
            buy = Make("BtnBuy", refs.menuPBuy).AddComponent<BuyOnClickEngine>();
        });

        list.gameObject.SetActive(true);
        Assert.Equal("100", Entry(list, 0).lblCost.text);
        Assert.False(Entry(list, 1).buttonBuy.activeSelf || Entry(list, 1).buttonClose.activeSelf);
        Tap(Entry(list, 0).buttonBuy);
        Assert.Equal("Engine 1", refs.menuPBuy.GetComponent<SetInfoEngine>().lblName.text);
        Assert.Equal(Price100, refs.menuPBuy.GetComponent<SetInfoEngine>().lblCost.text);

        Tap(buy);
        EngineHost.Run(0.1f);
        Assert.Equal(900, ScoreCar.GetTotalScoreCar(0));
        Assert.True(ObscuredPrefs.GetBool("30IsBuyedElement0"));
        Assert.Equal("900", g.currency.labelPoints.text);

        list.gameObject.SetActive(true);
        Assert.True(Entry(list, 0).boughtIcon.activeSelf);
        Assert.True(Entry(list, 1).buttonBuy.activeSelf);
    }

    [Fact]
    public void TooFewPointsOpenTheNotEnoughPointsPanel()
    {
        ReferenceObjectEngine engine = null;
        CreateElementsEngine engineList = null;
        ReferenceN2O n2o = null;
        CreateElementsN2O n2oList = null;
        Open(50, (s, ui) =>
        {
            engine = Make("Engine", ui).AddComponent<ReferenceObjectEngine>();
            engineList = List<CreateElementsEngine, ActivateMenuBuyEngine, ActivateMenuNoMoneyEngine>(engine.gameObject);
            engine.menuPEngine = engineList.gameObject;
            engine.menuPBuy = Panel<SetInfoEngine>("Buy", engine.gameObject).gameObject;
            engine.menuNoMany = Panel<SetInfoNoMoneyEngine>("NoMoney", engine.gameObject).gameObject;
            n2o = Make("N2O", ui).AddComponent<ReferenceN2O>();
            n2oList = List<CreateElementsN2O, ActivateMenuBuyN2O, ActivateMenuNoMoneyN2O>(n2o.gameObject);
            n2o.menuPN2O = n2oList.gameObject;
            n2o.menuPBuy = Panel<SetInfoN20>("Buy", n2o.gameObject).gameObject;
            n2o.menuNoMany = Panel<SetInfoN20>("NoMoney", n2o.gameObject).gameObject;
        });
        g.info.elementsModeForBuy.canBuyAnyN20 = true;

        engineList.gameObject.SetActive(true);
        Assert.False(Entry(engineList, 0).buttonBuy.activeSelf);
        Tap(Entry(engineList, 0).buttonClose);
        Assert.False(engine.menuPBuy.activeSelf);
        Assert.Equal("Upgrade price: 100 POINTS. You have 50 POINTS.", engine.menuNoMany.GetComponent<SetInfoNoMoneyEngine>().lblCost.text);

        n2oList.gameObject.SetActive(true);
        Tap(Entry(n2oList, 1).buttonClose);
        Assert.Equal("N2O 2", n2o.menuNoMany.GetComponent<SetInfoN20>().lblName.text);
        Assert.Equal("Upgrade price: 200 POINTS. You have 50 POINTS.", n2o.menuNoMany.GetComponent<SetInfoN20>().lblCost.text);
    }

    [Fact]
    public void BrakeUpgradeIsBoughtAtItsPrice()
    {
        ReferenceObjectBrake refs = null;
        IdElement entry = null;
        BuyOnClickBrake buy = null;
        Open(1000, (s, ui) =>
        {
            refs = Make("Brake", ui).AddComponent<ReferenceObjectBrake>();
            refs.menuPBrake = Make("List", refs.gameObject);
            entry = Item<ActivateMenuBuyBrake, ActivateMenuNoMoneyBrake>(refs.menuPBrake, 1);
            entry.buttonBuy.SetActive(true);
            refs.menuPBuyBrake = Panel<SetInfoBrake>("Buy", refs.gameObject).gameObject;
            refs.menuNoManyBrake = Panel<SetInfoNoMoneyBrake>("NoMoney", refs.gameObject).gameObject;
            buy = Make("BtnBuy", refs.menuPBuyBrake).AddComponent<BuyOnClickBrake>();
        });

        Tap(entry.buttonBuy);
        Assert.False(refs.menuPBrake.activeSelf);
        Assert.Equal(Price200, refs.menuPBuyBrake.GetComponent<SetInfoBrake>().lblCost.text);
        Tap(buy);
        Assert.Equal(800, ScoreCar.GetTotalScoreCar(0));
        Assert.True(ObscuredPrefs.GetBool("30IsBuyedElementBrake1"));
    }

    [Fact]
    public void SuspensionWithRideHeightUnlocksTheSliderForThatCarOnly()
    {
        ReferenceObjectSuspension refs = null;
        CreateElementsSuspension list = null;
        BuyOnClickSuspension buy = null;
        CheckActivateClirens check = null;
        ObscuredPrefs.SetBool("30IsBuyedElementSuspension0", true);
        Open(1000, (s, ui) =>
        {
            refs = Make("Suspension", ui).AddComponent<ReferenceObjectSuspension>();
            list = List<CreateElementsSuspension, ActivateMenuBuySuspension, ActivateMenuNoMoneySuspension>(refs.gameObject);
            refs.menuPSuspension = list.gameObject;
            refs.menuPBuySuspension = Panel<SetInfoSuspension>("Buy", refs.gameObject).gameObject;
            refs.menuNoMoneySuspension = Panel<SetInfoNoMoneySuspension>("NoMoney", refs.gameObject).gameObject;
            buy = Make("BtnBuy", refs.menuPBuySuspension).AddComponent<BuyOnClickSuspension>();
            check = Panel<CheckActivateClirens>("Settings", ui);
            check.sliderClirensGO = Make("SliderClirens", check.gameObject);
        });

        list.gameObject.SetActive(true);
        Tap(Entry(list, 1).buttonBuy);
        Assert.Equal(Price200, refs.menuPBuySuspension.GetComponent<SetInfoSuspension>().lblCost.text);
        Tap(buy);
        Assert.Equal(800, ScoreCar.GetTotalScoreCar(0));
        Assert.Equal(0.25f, g.changeCar.currentCar.GetComponent<Axles>().frontAxle.suspensionTravel, 4);
        check.gameObject.SetActive(true);
        Assert.True(check.sliderClirensGO.activeSelf);

        check.gameObject.SetActive(false);
        g.changeCar.ChangeCarNow(Garage.Ids[1]);
        check.gameObject.SetActive(true);
        Assert.False(check.sliderClirensGO.activeSelf);
    }

    [Fact]
    public void TransmissionIsBoughtAndDriveLayoutSavedPerCar()
    {
        ReferenceObjectTransmision refs = null;
        IdElement entry = null;
        BuyOnClickTransmision buy = null;
        SavePrefsGroupToggle save = null;
        Open(1000, (s, ui) =>
        {
            refs = Make("Transmission", ui).AddComponent<ReferenceObjectTransmision>();
            refs.menuPTransmision = Make("List", refs.gameObject);
            entry = Item<ActivateMenuBuyTransmision, ActivateMenuNoManyTransmision>(refs.menuPTransmision, 1);
            entry.buttonBuy.SetActive(true);
            refs.menuPBuyTransmision = Panel<SetInfoTransmision>("Buy", refs.gameObject).gameObject;
            refs.menuNoManyTransmision = Panel<SetInfoNoManyTransmision>("NoMoney", refs.gameObject).gameObject;
            buy = Make("BtnBuy", refs.menuPBuyTransmision).AddComponent<BuyOnClickTransmision>();
            save = Make("DriveWheels", ui).AddComponent<SavePrefsGroupToggle>();
            save.toggleFWD = Make("FWD", save.gameObject).AddComponent<UIToggle>();
            save.toggleAWD = Make("AWD", save.gameObject).AddComponent<UIToggle>();
            save.toggleRWD = Make("RWD", save.gameObject).AddComponent<UIToggle>();
        });

        Tap(entry.buttonBuy);
        Assert.Equal(Price200, refs.menuPBuyTransmision.GetComponent<SetInfoTransmision>().lblCost.text);
        Tap(buy);
        Assert.Equal(800, ScoreCar.GetTotalScoreCar(0));
        Assert.True(ObscuredPrefs.GetBool("30IsBuyedElementTransmision1"));
        Assert.Equal(1, ObscuredPrefs.GetInt("LastBuyedDrivetrainId30"));

        save.toggleAWD.value = true;
        Tap(save.gameObject);
        Assert.Equal("AWD", ObscuredPrefs.GetString("DRIVEWHEELS30"));
    }

    [Fact]
    public void NitroKeepsTheHighestBoughtUpgrade()
    {
        ReferenceN2O refs = null;
        CreateElementsN2O list = null;
        BuyN2OOnClick buy = null;
        Open(1000, (s, ui) =>
        {
            refs = Make("N2O", ui).AddComponent<ReferenceN2O>();
            list = List<CreateElementsN2O, ActivateMenuBuyN2O, ActivateMenuNoMoneyN2O>(refs.gameObject);
            refs.menuPN2O = list.gameObject;
            refs.menuPBuy = Panel<SetInfoN20>("Buy", refs.gameObject).gameObject;
            refs.menuNoMany = Panel<SetInfoN20>("NoMoney", refs.gameObject).gameObject;
            buy = Make("BtnBuy", refs.menuPBuy).AddComponent<BuyN2OOnClick>();
        });
        g.info.elementsModeForBuy.canBuyAnyN20 = true;

        foreach (int i in new[] { 1, 0 })
        {
            list.gameObject.SetActive(true);
            Tap(Entry(list, i).buttonBuy);
            Tap(buy);
            refs.menuPBuy.SetActive(false);
        }
        Assert.Equal(700, ScoreCar.GetTotalScoreCar(0));
        Assert.True(ObscuredPrefs.GetBool("30IsBuyedElementN2O0"));
        Assert.Equal(1, ObscuredPrefs.GetInt("N2OLastId30"));
    }

    [Fact]
    public void TuningPartOpensItsCameraPresetAndBuyPanel()
    {
        GameObject menu = null, parts = null, buyPanel = null, camera = null;
        CreateElementsTuningParts partList = null;
        SetTuningOnClick apply = null;
        Open(1000, (s, ui) =>
        {
            menu = Make("Tuning", ui);
            menu.SetActive(false);
            var groups = menu.AddComponent<CreateElementsTuning>();
            groups.parentPrefab = Make("Grid", menu);
            groups.grid = groups.parentPrefab.AddComponent<UIGrid>();
            groups.currentMenuGO = menu;
            var button = new GameObject("BtnGroup").AddComponent<BtnTuningInfo>();
            button.lblButton = Make("Label", button.gameObject).AddComponent<UILabel>();
            groups.itemPrefab = EngineHost.Prefab(button.gameObject);

            parts = groups.PTuningGo = Make("Parts", ui);
            parts.SetActive(false);
            camera = Make("CameraTarget", ui);
            var move = parts.AddComponent<AnimationCameraMenuTuning>();
            move.target = camera;
            move.time = 0.5f;
            move.PRotateGO = Make("Rotate", ui);
            move.animationRotate = move.PRotateGO.AddComponent<AnimationRotate>();
            move.animationRotate.changeCar = s.changeCar;

            buyPanel = Make("Buy", ui);
            buyPanel.SetActive(false);
            buyPanel.AddComponent<SetInfoTuning>();
            apply = Make("BtnApply", buyPanel).AddComponent<SetTuningOnClick>();
            partList = parts.AddComponent<CreateElementsTuningParts>();
            partList.parentPrefab = Make("Grid", parts);
            partList.grid = partList.parentPrefab.AddComponent<UIGrid>();
            var part = new GameObject("Part").AddComponent<IdElementForTuning>();
            part.lblCost = Make("Cost", part.gameObject).AddComponent<UILabel>();
            part.spriteNew = Make("New", part.gameObject);
            var buyButton = Make("BtnBuy", part.gameObject).AddComponent<ActivateMenuBuyTuning>();
            buyButton.menuBuyTuning = buyPanel;
            buyButton.currentMenu = parts;
            partList.itemPrefab = EngineHost.Prefab(part.gameObject);
        });
        g.info.cars[2].tuningUpgradeArr[0].positionCamera = new Vector3(1, 2, 5);
        ObscuredPrefs.SetInt("MaterialId30", 1);

        menu.SetActive(true);
        var group = menu.GetComponentInChildren<BtnTuningInfo>();
        Assert.Equal("Spoiler", group.lblButton.text);
        Tap(group.gameObject);
        Assert.False(menu.activeSelf);
        EngineHost.Run(0.6f);
        Assert.Equal(new Vector3(1, 2, 5), camera.transform.localPosition);

        var entry = partList.instantiateObject[1];
        Assert.Equal("100", entry.GetComponent<IdElementForTuning>().lblCost.text);
        Tap(entry.GetComponentInChildren<ActivateMenuBuyTuning>().gameObject);
        Assert.True(buyPanel.activeSelf);
        Assert.Equal(1, buyPanel.GetComponent<SetInfoTuning>().idElement);

        Tap(apply.gameObject);
        Assert.Equal(Color.red, g.info.materialCars[2].color);
    }
}
