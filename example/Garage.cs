// The garage part of the menu scene as the host fills it; the start and the tests build it the same way.
using System;
using UnityEngine;

/// <summary>
/// Builds the garage part of the menu scene as it holds it: InfoScenes, SetCarInfo with three cars made from
/// prefabs (wheels, axles, glass, head lights, dashboard, drivetrain, interior camera), two levels, ChangeCar,
/// ConfigurationPlayer, ReferenceNeon, CheckNewElements, SynchronizationManager, ShowingScores, CurrencyUpdater,
/// and the car menu: Next, Prev and the panels ChangeCar switches: open car (score, Select), price (Buy), closed car.
/// </summary>
public static class Garage
{
    /// <summary>Ids the cars are saved under (idGoogplePlay), unlike their indexes.</summary>
    public static readonly int[] Ids = { 10, 20, 30 };
    /// <summary>
    /// These arrays line up by car index with Ids and Names: index 0 costs 0 and the others cost
    /// 500 and 1000.
    /// </summary>
    public static readonly int[] Prices = { 0, 500, 1000 };
    public static readonly string[] Names = { "Coupe", "Sedan", "Truck" };

    /// <summary>
    /// Holds the references Build's callback fills, for the caller and the `more` action to reach.
    /// </summary>
    public class Scene
    {
        public SetCarInfo info;
        public SetLevelInfo levels;
        public ChangeCar changeCar;
        public ConfigurationPlayer config;
        public ReferenceNeon neon;
        public CheckNewElements checkNew;
        public SynchronizationManager sync;
        public UILabel syncStatus;
        public CurrencyUpdater currency;
        public GameObject uiRoot;
        public ShowScoreCar openCar;
        public ShowCostCar price;
        public ShowCloseInfo closedCar;
        public OnChangeStateBtn next, prev, select;
        public BuyCarOnClick buy;
    }

    /// <summary>
    /// Fills the scene; `more` adds the caller's objects in the same load (all wake together when it returns).
    /// Start (ChangeCar shows the saved car) comes with the first EngineHost.Step().
    /// </summary>
    public static Scene Build(Action<Scene> more = null)
    {
        // All objects are created inside the action passed to EngineHost.Build.
        var s = new Scene();
        EngineHost.Build(() =>
        {
            new GameObject("InfoScenes").AddComponent<InfoScenes>();
            var data = new GameObject("GameData");
            // Car data, level data, player configuration and new-element checks all live on the
            // one GameData object.
            s.info = data.AddComponent<SetCarInfo>();
            s.levels = data.AddComponent<SetLevelInfo>();
            s.config = data.AddComponent<ConfigurationPlayer>();
            s.checkNew = data.AddComponent<CheckNewElements>();
            // Wheel height ranges from -0.1 to 0.1, and the camber angle goes up to 10.
            s.config.minHeightWheels = -0.1f;
            s.config.maxHeightWheels = 0.1f;
            s.config.maxCamberAngle = 10f;
            FillCarInfo(s.info);
            // City needs 0 points and Desert needs 2000.
            s.levels.levels = new[] { Level("City", 0), Level("Desert", 2000) };
            s.levels.menuHint = new[] { new HintInfo { text = "Tap Play to drive" } };

            var neon = new GameObject("Neon");
            s.neon = neon.AddComponent<ReferenceNeon>();
            s.neon.neonGO = Child(neon, "Projector");
            s.neon.neonGO.AddComponent<Projector>().material = Mat();
            s.neon.shadowGO = Child(neon, "Shadow");
            // ChangeCar gets its three panels later, in CarMenu.
            s.changeCar = new GameObject("CarHolder").AddComponent<ChangeCar>();
            new GameObject("Scores").AddComponent<ShowingScores>();

            s.uiRoot = new GameObject("UI Root");
            var sync = Child(s.uiRoot, "SyncPanel");
            s.sync = sync.AddComponent<SynchronizationManager>();
            s.syncStatus = Child(sync, "Status").AddComponent<UILabel>();
            // The GPG and iCloud panels share one status label, and GPG has an empty control list
            // rather than null.
            s.sync.syncronizationSettings = new SyncronizationSettings
            {
                syncPanelGPG = new SyncronizationInfoGPGSync { synchronizationStatus = s.syncStatus, controlElements = new GameObject[0] },
                syncPanelIcloud = new SyncronizationInfoICloudSync { synchronizationStatus = s.syncStatus },
            };
            var wallet = Child(s.uiRoot, "Wallet");
            s.currency = wallet.AddComponent<CurrencyUpdater>();
            // These are UnityEngine.UI Text labels, unlike the NGUI UILabels used elsewhere.
            s.currency.labelPoints = Child(wallet, "Points").AddComponent<UnityEngine.UI.Text>();
            s.currency.labelKilometers = Child(wallet, "Kilometers").AddComponent<UnityEngine.UI.Text>();
            // CarMenu reads s.uiRoot, s.changeCar and s.info, so it must run after they are set.
            CarMenu(s);
            // This runs last, so the caller's objects see a fully filled Scene.
            more?.Invoke(s);
        });
        return s;
    }

    /// <summary>
    /// Builds the car menu under UI Root. There is one panel for an open car with a Select button,
    /// one for a car for sale with a Buy button, and one for a closed car. Next and Prev buttons
    /// are wired to the same targets.
    /// </summary>
    static void CarMenu(Scene s)
    {
        var menu = Child(s.uiRoot, "CarMenu");
        s.openCar = Child(menu, "OpenCar").AddComponent<ShowScoreCar>();
        (s.openCar.lblCarName, s.openCar.lblCarScore) = (Label(s.openCar, "Name"), Label(s.openCar, "Score"));
        s.select = Button(s.openCar.gameObject, "BtnSelectCar");
        // SelectCar points at the same OnChangeStateBtn that Button created on this object.
        s.select.gameObject.AddComponent<SelectCar>().changeStateBtn = s.select;
        s.price = Child(menu, "PriceCar").AddComponent<ShowCostCar>();
        (s.price.lblCarName, s.price.lblPrice) = (Label(s.price, "Name"), Label(s.price, "Price"));
        // The Buy object is a plain child, so unlike the other buttons it has no UIButton or
        // OnChangeStateBtn.
        s.buy = Child(s.price.gameObject, "BtnBuyCar").AddComponent<BuyCarOnClick>();
        s.closedCar = Child(menu, "ClosedCar").AddComponent<ShowCloseInfo>();
        (s.closedCar.lblCarName, s.closedCar.lblCarInfo) = (Label(s.closedCar, "Name"), Label(s.closedCar, "Info"));
        (s.changeCar.panelOpenCar, s.changeCar.panelBuyCar, s.changeCar.panelCloseCar) = (s.openCar.gameObject, s.price.gameObject, s.closedCar.gameObject);
        // All three panels start hidden, and ChangeCar turns on the one that fits.
        foreach (var panel in new Component[] { s.openCar, s.price, s.closedCar }) panel.gameObject.SetActive(false);
        (s.next, s.prev) = (Button(menu, "BtnNextCar"), Button(menu, "BtnPrevCar"));
        // Next and Prev get the same five references, so either one acts on the same buttons,
        // ChangeCar and car data.
        var next = s.next.gameObject.AddComponent<BtnNextCar>();
        var prev = s.prev.gameObject.AddComponent<BtnPrevCar>();
        (next.changeStateBtnNext, next.changeStateBtnPrev, next.changeStateBtnSelect, next.changeCar, next.setCarInfo) = (s.next, s.prev, s.select, s.changeCar, s.info);
        (prev.changeStateBtnNext, prev.changeStateBtnPrev, prev.changeStateBtnSelect, prev.changeCar, prev.setCarInfo) = (s.next, s.prev, s.select, s.changeCar, s.info);
    }

    /// <summary>
    /// Creates a named child that carries an OnChangeStateBtn, whose btn is a UIButton on the same
    /// object.
    /// </summary>
    static OnChangeStateBtn Button(GameObject parent, string name)
    {
        var state = Child(parent, name).AddComponent<OnChangeStateBtn>();
        state.btn = state.gameObject.AddComponent<UIButton>();
        return state;
    }

    /// <summary>
    /// Creates a named child of the component's object with a UILabel on it.
    /// </summary>
    static UILabel Label(Component parent, string name) => Child(parent.gameObject, name).AddComponent<UILabel>();

    /// <summary>
    /// Gives the car data shared colours and upgrades, and one CarInfo and one material per entry
    /// of Ids. Every car gets two options for each upgrade kind.
    /// </summary>
    static void FillCarInfo(SetCarInfo info)
    {
        info.color = new[] { Color.white, Color.red, Color.blue };
        info.glassColor = new[] { Color.black, Color.green };
        info.lightUpgrade = new[] { new LightUpgrade { color = Color.white, materialColor = Color.white }, new LightUpgrade { id = 1, color = Color.yellow, materialColor = Color.yellow } };
        info.neonUpgrade = new[] { new NeonUpgrade { color = Color.blue }, new NeonUpgrade { id = 1, color = Color.magenta } };
        info.engineGeneralUpgrade = General("Engine");
        info.brakeGeneralUpgrade = General("Brake");
        info.suspensionGeneralUpgrade = General("Suspension");
        info.N2OGeneralUpgrade = General("N2O");
        // One array instance backs all five percent fields, so changing an element changes every
        // one of them.
        int[] percents = { 10, 20 };
        info.upgradesPrices = new UpgradesPrices
        {
            enginePricePercent = percents, transmisionPricePercent = percents, suspensionPricePercent = percents, brakePricePercent = percents,
            nitroPricePercent = percents, wheelPricePercent = 10, tuningPricePercent = 10, neonPricePercent = 10, lightPricePercent = 10,
        };
        info.useElements = new UseElements();
        info.elementsModeForBuy = new ElementsModeForBuy();
        // Both arrays are sized by Ids.Length, which is 3, so Names and Prices need at least that
        // many entries.
        info.materialCars = new Material[Ids.Length];
        info.cars = new CarInfo[Ids.Length];
        for (int i = 0; i < Ids.Length; i++)
        {
            info.materialCars[i] = Mat();
            info.cars[i] = new CarInfo
            {
                carName = Names[i], idGoogplePlay = Ids[i], needScoreCar = Prices[i], carPrefab = CarPrefab(i),
                initialWheelScale = 1f, maxWheelScaleX = 1.5f, maxWheelScaleYZ = 1.5f,
                engineUpgrade = new[] { new EngineUpgrade { maxPower = 100 }, new EngineUpgrade { maxPower = 150 } },
                brakeUpgrade = new[] { new BrakeUpgrade { brakeFrictionTorque = 1000 }, new BrakeUpgrade { brakeFrictionTorque = 1500 } },
                suspensionUpgrade = new[] { new SuspensionUpgrade { suspensionTravel = 0.02f }, new SuspensionUpgrade { suspensionTravel = 0.03f, clirens = true, camber = true } },
                transmisionUpgrade = new[] { new TransmisionUpgrade { gearRatio = new[] { -3f, 0f, 3f, 2f }, finalDriveRatio = 3.5f }, new TransmisionUpgrade { gearRatio = new[] { -3f, 0f, 3.2f, 2.1f }, finalDriveRatio = 3.8f } },
                n20Upgrade = new[] { new N20Upgrade(), new N20Upgrade() },
                whellUpgrade = new[] { Wheels(i, 0), Wheels(i, 1) },
                tuningUpgradeArr = new[] { new TuningUpgrade { name = "Spoiler", tuningInfoArr = new[] { new TuningInfo(), new TuningInfo() } } },
            };
        }
    }

    /// <summary>
    /// Every level gets the same single hint.
    /// </summary>
    static LevelInfo Level(string name, int price) =>
        new LevelInfo { nameLevel = name, needScoreLevel = price, levelHint = new[] { new HintInfo { text = "Overtake close to score more" } } };

    /// <summary>
    /// Makes two entries per kind. For "Engine" they are "Engine 1" / "Engine one" and "Engine 2" /
    /// "Engine two".
    /// </summary>
    static GeneralUpgrade[] General(string name) =>
        new[] { new GeneralUpgrade { name = name + " 1", description = name + " one" }, new GeneralUpgrade { name = name + " 2", description = name + " two" } };

    /// <summary>
    /// The order here is lf, rf, lb, rb. It matches the pivot order in CarPrefab, because the same
    /// index w picks both.
    /// </summary>
    static readonly string[] wheelNames = { "wheel_lf", "wheel_rf", "wheel_lb", "wheel_rb" };

    /// <summary>A wheel option: a model holding the four wheels, each with a tyre and a rim (idMaterial 1) material.</summary>
    static WheelUpgrade Wheels(int car, int option)
    {
        // The object is named after car and option, so car 1, option 0 gives "Wheels1_0".
        var root = new GameObject("Wheels" + car + "_" + option);
        foreach (var name in wheelNames) Child(root, name).AddComponent<MeshRenderer>().sharedMaterials = new[] { Mat(), Mat() };
        // The radius grows with the option: option 0 gives 0.3 and option 1 gives 0.32.
        return new WheelUpgrade { WheelsGO = EngineHost.Prefab(root), idMaterial = 1, radius = 0.3f + option * 0.02f, width = 0.2f };
    }

    /// <summary>A car model as the vehicle package lays it out: WheelXX (Wheel) / pivot / wheel_xx (model).</summary>
    static GameObject CarPrefab(int i)
    {
        // Each car gets four Wheel pivots with models, both axles, glass and light materials, a
        // disabled drivetrain and dashboard, and an inactive fixed camera.
        var car = new GameObject("Car" + i);
        var wheels = new Wheel[4];
        string[] pivots = { "WheelFL", "WheelFR", "WheelRL", "WheelRR" };
        for (int w = 0; w < 4; w++)
        {
            var pivot = Child(car, pivots[w]);
            // Even w goes left (x -0.8) and odd w goes right (x 0.8), while w below 2 goes front
            // (z 1.3). So w = 3 (WheelRR) ends up at (0.8, 0.3, -1.3).
            pivot.transform.localPosition = new Vector3(w % 2 == 0 ? -0.8f : 0.8f, 0.3f, w < 2 ? 1.3f : -1.3f);
            wheels[w] = pivot.AddComponent<Wheel>();
            // The model sits one level down under an extra pivot, as in WheelFL/Pivot0/wheel_lf.
            wheels[w].model = Child(Child(pivot, "Pivot" + w), wheelNames[w]);
            wheels[w].model.AddComponent<MeshRenderer>().sharedMaterials = new[] { Mat(), Mat() };
            wheels[w].modelTransform = wheels[w].model.transform;
        }
        var axles = car.AddComponent<Axles>();
        // Wheels 0 and 1 form the front axle and wheels 2 and 3 the rear, matching the pivot
        // order.
        axles.frontAxle = new Axle { leftWheel = wheels[0], rightWheel = wheels[1], suspensionTravel = 0.2f };
        axles.rearAxle = new Axle { leftWheel = wheels[2], rightWheel = wheels[3], suspensionTravel = 0.2f };
        car.AddComponent<ReferenceMaterialGlass>().glassMaterial = Mat();
        var lights = car.AddComponent<BrakeLights>();
        lights.headLightMaterial = Mat();
        lights.headLightsFlare = new[] { Child(car, "Flare").AddComponent<LensFlare>() };
        lights.spotlightGO = Child(car, "Spotlight");
        lights.spotlightGO.AddComponent<Light>();
        // The drivetrain and the dashboard are added disabled.
        car.AddComponent<Drivetrain>().enabled = false;
        Child(car, "Interior").AddComponent<DashBoard>().enabled = false;
        var camera = Child(car, "Fixed_Camera_2");
        camera.AddComponent<Camera>();
        // The fixed interior camera starts inactive.
        camera.SetActive(false);
        return EngineHost.Prefab(car);
    }

    static Material Mat() => new Material((Shader)null);

    /// <summary>
    /// Creates a named object under `parent`, keeping its local transform at identity.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}
