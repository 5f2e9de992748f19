/*
 * Builds a straight road with environment, traffic, player, police and HUD objects, then checks
 * how CreateSmartTraffic places and recycles cars. It also covers how the horn moves a car between
 * lanes, how distance LODs and physics switch, and how police cars show and drive the distance
 * slider and panels. Further tests check that a floating-origin shift keeps cars in lane, that a
 * pass is scored, and when no police appear. BuildRoad stores the traffic, player, slider and
 * panel objects in fields that the tests and Cars read, so each test calls it first. Lane and Car
 * make the lane settings and the prefabs those lanes use.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static W.DIRECT_BACK;

public class TrafficTests : SceneTest
{
    /// <summary>
    /// Set by BuildRoad; each test builds its own road before reading these.
    /// </summary>
    CreateSmartTraffic traffic;
    Transform player;
    GameObject slider, pausePanel, n2oPanel;

    // A straight road along z from -500 to 500: ten modules with a waypoint every 10 m, lane i at x = 2 + 4i.
    void BuildRoad(System.Func<RoadLane[]> lanes, bool police = false)
    {
        EngineHost.Build(() =>
        {
            var env = Make("Environment").AddComponent<EnvironmentSettings>();
            env.RoadLanes = lanes();
            // Each of the ten modules gets three lane transforms, whatever number of RoadLanes the
            // delegate returns.
            env.roadModules = new EnvironmentSettings.RoadModule[10];
            var road = Make("Road");
            for (int m = 0; m < 10; m++)
            {
                env.roadModules[m] = new EnvironmentSettings.RoadModule { lanes = new Transform[3] };
                for (int l = 0; l < 3; l++)
                {
                    // Module m covers z from −500 + 100m to −400 + 100m with 11 waypoints. Module
                    // 0 therefore starts at −500, module 9 ends at 500, and neighbouring modules
                    // share an end point.
                    var lane = Make("Lane" + l, Make("Module" + m, road)).transform;
                    for (int j = 0; j <= 10; j++)
                        Make("WP", lane.gameObject).transform.position = new Vector3(2 + 4 * l, 0, -500 + 100 * m + 10 * j);
                    env.roadModules[m].lanes[l] = lane;
                }
            }
            var cars = Make("TrafficParent").AddComponent<TrafficParentReference>();
            traffic = Make("Traffic").AddComponent<CreateSmartTraffic>();
            player = Make("PlayerCar").AddComponent<Player>().transform;
            // FloatingOrigin moves the road, the traffic cars' parent and the player together,
            // which the world-shift test depends on.
            Make("FloatingOrigin").AddComponent<FloatingOrigin>().objectsForMoving = new[] { road.transform, cars.transform, player };
            Make("Police").AddComponent<PoliceSettings>().usePolice = police;
            Make("InfoScenes").AddComponent<InfoScenes>();
            slider = Make("SliderDistance");
            slider.AddComponent<UISlider>();
            slider.AddComponent<ReferenceSliderDistance>();
            var settings = Make("Settings").AddComponent<Settings>();
            (settings.enabled, settings.prefabLabelPolice, settings.parentLabelPolice) = (false, EngineHost.Prefab(new GameObject("PoliceLabel")), Make("HUD"));   // only its police label here
            var panels = Make("Panels").AddComponent<SetPositionPanel>();
            (panels.pLifeGO, panels.pN2OGO, panels.pDistancePcAndPolice) = (Make("Life"), n2oPanel = Make("N2O"), Make("PolicePanel"));
            pausePanel = Make("Pause");
            // Pause starts hidden; showing it later is expected to hide the distance slider.
            pausePanel.SetActive(false);
            pausePanel.AddComponent<ChangeVisibilityDirection>().isVisible = false;
        });
    }

    /// <summary>
    /// Every lane drives at a fixed speed of 50, uses a spawn distance of 200, and gives each
    /// prefab Probability 50.
    /// </summary>
    static RoadLane Lane(int lane, W.DIRECT_BACK direction, int cars, params GameObject[] prefabs) => new RoadLane
    {
        traficLane = lane, direction = direction, carsCount = cars, spawnDistance = 200f, TCMinSpeed = 50f, TCMaxSpeed = 50f,
        traficCars = prefabs.Select(p => new LaneTC { CarGO = p, Probability = 50 }).ToArray()
    };

    /// <summary>
    /// A prefab with its SmartAICar2_3 disabled. Police versions add a siren, fog light, material
    /// swap and flasher, all starting disabled, so the police tests see what the traffic code
    /// switches on.
    /// </summary>
    static GameObject Car(bool police = false)
    {
        var go = EngineHost.Prefab(new GameObject(police ? "PoliceCar" : "Car"));
        var ai = go.AddComponent<SmartAICar2_3>();
        ai.enabled = false;
        ai.isPolice = police;
        ai.spawnDistance = 200f;
        ai.spawnCheckDistance = 50f;
        ai.distanceWaypoint = 15f;
        if (!police) return go;
        go.AddComponent<ScriptPolice>();
        go.AddComponent<ActivatePolice>().enabled = false;
        var siren = go.AddComponent<SoundPolice>();
        siren.audioSource = go.AddComponent<AudioSource>();
        siren.audioSource.clip = AudioClip.Create("Siren", 1, 1, 44100, false);
        siren.audioSource.loop = true;
        siren.enabled = false;
        go.AddComponent<FogLight>().enabled = false;
        var mesh = go.AddComponent<MeshRenderer>();
        // Three Body slots, which are expected to become Fog, Blue and Red at ids 0, 1 and 2. The
        // flasher's ids 1 and 2 point at the same slots.
        mesh.sharedMaterials = new[] { Mat("Body"), Mat("Body"), Mat("Body") };
        var set = go.AddComponent<SetMaterialPolice>();
        set.policeMesh = mesh;
        set.materialPolice = new SetMaterialPolice.MaterialPolice
        {
            fogLightMaterialId = 0, fogLightMaterial = Mat("Fog"), blueFlasherMaterialId = 1, blueFlasherMaterial = Mat("Blue"),
            redFlasherMaterialId = 2, redFlasherMaterial = Mat("Red")
        };
        var flasher = go.AddComponent<PoliceFlasher>();
        flasher.policeBody = mesh;
        flasher.blueMaterialId = 1;
        flasher.redMaterialId = 2;
        flasher.blueFlares = Make("Blue", go).AddComponent<LensFlare>();
        flasher.redFlares = Make("Red", go).AddComponent<LensFlare>();
        return go;
    }

    /// <summary>
    /// Materials without a shader, compared in tests only by name.
    /// </summary>
    static Material Mat(string name) => new Material((Shader)null) { name = name };

    /// <summary>
    /// Joins both of CreateSmartTraffic's direction lists and keeps the cars whose source lane
    /// matches.
    /// </summary>
    List<SmartAICar2_3> Cars(int lane) => traffic.TCsWithEnvironmentDirection_toLast
        .Concat(traffic.TCsWithEnvironmentDirection_toFirst).Where(c => c.EnvLaneNumSrc == lane).ToList();

    [Fact]
    public void TrafficFillsLanesAroundThePlayerAndBringsCarsLeftBehindAhead()
    {
        BuildRoad(() => new[] { Lane(0, DIRECT, 4, Car()), Lane(1, BACK, 4, Car()) });
        // After 0.1 s each lane holds its four cars on its own x, 40 to 200 from the origin, some
        // ahead and some behind, with no two in one spot.
        EngineHost.Run(0.1f);

        for (int lane = 0; lane < 2; lane++)
        {
            var cars = Cars(lane);
            Assert.Equal(4, cars.Count);
            Assert.All(cars, c => Assert.Equal(2 + 4 * lane, c.transform.position.x, 3));
            Assert.All(cars, c => Assert.InRange(c.transform.position.magnitude, 40f, 200f));
            Assert.Contains(cars, c => c.transform.position.z > 0f);
            Assert.Contains(cars, c => c.transform.position.z < 0f);
            Assert.Equal(4, cars.Select(c => c.transform.position).Distinct().Count());
        }

        // Moving the player 250 ahead leaves every car behind. Within 0.2 s the same four per lane
        // are within 200 of the player again.
        player.position = new Vector3(0, 0, 250);
        EngineHost.Run(0.2f);
        for (int lane = 0; lane < 2; lane++)
        {
            Assert.Equal(4, Cars(lane).Count);
            Assert.All(Cars(lane), c => Assert.True((c.transform.position - player.position).magnitude < 200f));
        }
    }

    // Near an intersection a lane's cars alternate between two groups, each spread over twice the spawn distance.
    [Fact]
    public void NearAnIntersectionAnEvenLaneFillsItsFarSlotsToo()
    {
        BuildRoad(() => new[] { Lane(0, DIRECT, 4, Car()) });
        EngineHost.Build(() => Make("Intersection").AddComponent<DistanceAtIntersection>());
        CreateSmartTraffic.isNearIntersection = true;
        Random.InitState(1);   // a draw where neither far car falls past the spawn range and waits in the queue
        EngineHost.Step();
        Assert.Contains(Cars(0), c => c.transform.position.z < -100f);
    }

    // Horn held: the car ahead leaves the player's lane for the other lane going its way, once released it stops.
    [Fact]
    public void HoldingTheHornMovesTheCarAheadToTheOtherLaneItsWay()
    {
        // Lane 1 goes the same way as lane 0 and lane 2 goes the other way; only lane 0 holds a
        // car.
        BuildRoad(() => new[] { Lane(0, DIRECT, 1, Car()), Lane(1, DIRECT, 0, Car()), Lane(2, BACK, 0, Car()) });
        SignalOnClick horn = null;
        EngineHost.Build(() =>
        {
            horn = Make("BtnHorn").AddComponent<SignalOnClick>();
            var reference = player.gameObject.AddComponent<SignalReference>();
            reference.audioSource = player.gameObject.AddComponent<AudioSource>();
            reference.audioSource.clip = AudioClip.Create("Horn", 1, 1, 44100, false);
            reference.audioSource.loop = true;
            reference.changeLaneTraficOnRaycastHit = player.gameObject.AddComponent<ChangeLaneTraficOnRaycastHit>();
        });
        EngineHost.Run(0.1f);
        var car = Cars(0).Single();
        // The player goes 20 behind the car on the same x.
        player.position = car.transform.position - new Vector3(0, 0, 20);

        horn.OnPointerDown(null);
        EngineHost.Run(0.5f);
        Assert.True(SignalReference.obj.audioSource.isPlaying);
        // The car's waypoint lane becomes 1 and it has moved off lane 0's x of 2.
        Assert.Equal(1, car.wayPointPtr.traficLane);
        Assert.True(car.transform.position.x > 2f);

        horn.OnPointerUp(null);
        Assert.False(SignalReference.obj.audioSource.isPlaying);
        Assert.False(SignalReference.obj.changeLaneTraficOnRaycastHit.enabled);
    }

    [Fact]
    public void TheHornNeverSendsACarIntoOncomingLanes()
    {
        // The car is in lane 1, going BACK, and the only other lane goes DIRECT, so no lane goes
        // its way. Only the raycast component is added, with no horn.
        BuildRoad(() => new[] { Lane(0, DIRECT, 0, Car()), Lane(1, BACK, 1, Car()) });
        EngineHost.Build(() => player.gameObject.AddComponent<ChangeLaneTraficOnRaycastHit>());
        EngineHost.Run(0.1f);
        var car = Cars(1).Single();
        player.position = car.transform.position - new Vector3(0, 0, 20);
        EngineHost.Step();
        // After a step with the player behind it, the car still follows lane 1.
        Assert.Equal(1, car.wayPointPtr.traficLane);
    }

    [Fact]
    public void AFarTrafficCarHidesItsLodsAndDropsPhysics()
    {
        BuildRoad(() => new RoadLane[0]);
        MeshRenderer body = null, lod = null, wheel = null;
        SmartAICar2_3 car = null;
        Projector shadow = null;
        EngineHost.Build(() =>
        {
            var go = Make("Car");
            car = go.AddComponent<SmartAICar2_3>();
            car.enabled = false;
            car.render = body = Make("Body", go).AddComponent<MeshRenderer>();
            lod = Make("Lod1", go).AddComponent<MeshRenderer>();
            wheel = Make("Wheel", go).AddComponent<MeshRenderer>();
            var lods = go.AddComponent<TrafficLod>();
            lods.shadowGO = Make("Shadow", go);
            shadow = lods.shadowGO.AddComponent<Projector>();
            lods.shadowGO.AddComponent<BlobShadowController>();
            lods.rendererWheel = new[] { wheel };
            lods.lodWheelRenderer = new MeshRenderer[0];
            // The positions used below fall in distinct bands: 20 is under 30, 100 lies between 30
            // and 150 where lod shows, and 300 is past 150 where nothing is drawn.
            lods.lodInfo = new[] { new TrafficLod.LodInfo { distance = 30 }, new TrafficLod.LodInfo { renderer = lod, distance = 150 } };
            go.transform.position = new Vector3(2, 0, 20);
        });
        EngineHost.Step();
        EngineHost.Step();
        Assert.True(body.enabled && wheel.enabled && shadow.enabled && car.enablePhysics);

        car.transform.position = new Vector3(2, 0, 100);
        EngineHost.Step();
        Assert.True(lod.enabled);
        Assert.False(body.enabled || wheel.enabled || car.enablePhysics);

        car.transform.position = new Vector3(2, 0, 300);
        EngineHost.Step();
        EngineHost.Step();
        Assert.False(body.enabled || lod.enabled || wheel.enabled || shadow.enabled || car.enablePhysics);
    }

    [Fact]
    public void PoliceDriveWithSirenAndFlasherAndTheDistanceSliderShows()
    {
        ObscuredPrefs.SetInt("PoliceDificulty", (int)PoliceSpawn.PoliceDificulty.Extreme);
        BuildRoad(() => new[] { Lane(0, DIRECT, 2, Car(true)) }, police: true);
        Assert.False(slider.activeSelf);
        // After 0.3 s both police cars are listed active, each with its siren playing and fog
        // light on. Their materials are swapped, the blue flasher's _Intensity is between 0.01 and
        // 0.5, and the distance slider is shown.
        EngineHost.Run(0.3f);

        var police = Cars(0);
        Assert.Equal(2, traffic.listActivePolice.Count);
        Assert.All(police, p => Assert.True(p.GetComponent<SoundPolice>().audioSource.isPlaying && p.GetComponent<FogLight>().enabled));
        var materials = police[0].GetComponent<MeshRenderer>().sharedMaterials;
        // Unity appends " (Instance)" to the names of instantiated materials, so it is stripped
        // before comparing.
        Assert.Equal(new[] { "Fog", "Blue", "Red" }, materials.Select(m => m.name.Replace(" (Instance)", "")));
        Assert.InRange(materials[1].GetFloat("_Intensity"), 0.01f, 0.5f);
        Assert.True(slider.activeSelf);

        // Showing the pause panel hides the slider again.
        pausePanel.SetActive(true);
        Assert.False(slider.activeSelf);
    }

    [Fact]
    public void WhilePoliceChaseTheirLabelAndLayoutShowAndTheSliderFallsAsTheyCloseIn()
    {
        ObscuredPrefs.SetInt("PoliceDificulty", (int)PoliceSpawn.PoliceDificulty.Hard);
        ObscuredPrefs.SetInt("N2OLastId0", 0);   // the car has nitro: health, boost and police panels
        BuildRoad(() => new[] { Lane(0, DIRECT, 1, Car(true)) }, police: true);
        EngineHost.Run(0.1f);
        var police = Cars(0).Single();
        Assert.True(Settings.obj.animatorPoliceGO.activeSelf);
        Assert.Equal(0f, n2oPanel.transform.localPosition.x);   // boost centred between health and police

        // Being 100 ahead of the police car reads 0.5 on the slider, that is 100 / 200.
        player.position = police.transform.position + new Vector3(0, 0, 100);
        EngineHost.Step();
        var distance = slider.GetComponent<UISlider>();
        Assert.Equal(0.5f, distance.value, 2);
        EngineHost.Run(1f);
        // After a second the slider still equals the distance over 200, and a value of 0.4 to 0.45
        // means the police car has closed to 80–90.
        Assert.Equal((player.position - police.transform.position).magnitude / 200f, distance.value, 3);
        Assert.InRange(distance.value, 0.4f, 0.45f);

        player.position = new Vector3(300, 0, 0);   // far off the road: the police car is gone
        EngineHost.Step();
        Assert.False(Settings.obj.animatorPoliceGO.activeSelf || slider.activeSelf);
        // With no police, the boost panel moves from its centred 0 to −200.
        Assert.Equal(-200f, n2oPanel.transform.localPosition.x);
    }

    [Fact]
    public void AfterAWorldShiftNoTrafficCarTurnsRoundOrLeavesItsLane()
    {
        BuildRoad(() => new[] { Lane(0, DIRECT, 4, Car()), Lane(1, BACK, 4, Car()) });
        EngineHost.Run(0.5f);
        // A threshold of 100 with the player at z 120 makes the next step shift the world back so
        // the player sits at the origin. The x offset of 4 moves lane 0 from 2 to −2 and lane 1
        // from 6 to 2, which is what 4 × lane − 2 gives.
        FloatingOrigin.obj.threshold = 100f;
        player.position = new Vector3(4, 0, 120);
        for (int frame = 0; frame < 30; frame++)
        {
            EngineHost.Step();
            Assert.Equal(Vector3.zero, player.position);
            for (int lane = 0; lane < 2; lane++)
                Assert.All(Cars(lane), c => Assert.True(Mathf.Abs(c.transform.position.x - (4 * lane - 2)) < 0.01f && c.transform.forward.z * (1 - 2 * lane) > 0.99f));
        }
    }

    [Fact]
    public void ACarPassedGoingTheSameWayScoresOnce()
    {
        var lane = Lane(0, DIRECT, 1, Car());
        // The single traffic car's speed is fixed at 100.
        lane.TCMinSpeed = lane.TCMaxSpeed = 100f;
        BuildRoad(() => new[] { lane });
        EngineHost.Build(() =>
        {
            var score = Make("Score").AddComponent<ScoreSettings>();
            score.standardScore = 10f;
            score.DistanceCoefficients = new[] { new DistanceCoefficient { distance = 5f, coefficient = 1f } };
            score.SpeedCoefficients = new[] { new SpeedCoefficient { speed = 0f, coefficient = 1f } };
            player.gameObject.AddComponent<Drivetrain>();   // the player's car, as CreatePlayer makes it
            player.gameObject.AddComponent<Rigidbody>();
            player.gameObject.AddComponent<Raycast>();
        });
        EngineHost.Run(0.1f);
        var car = Cars(0).Single();
        // The player starts one lane width of 4 to the side of the car and 4 behind it.
        player.position = car.transform.position + new Vector3(4, 0, -4);
        // 115 km/h expressed in m/s, about 31.9.
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 115f / 3.6f);
        EngineHost.Run(5f);
        Assert.True(player.position.z > car.transform.position.z + 5f);
        // The pass earns standardScore 10 times both coefficients of 1, counted only once over the
        // 5 s run.
        Assert.Equal(10f, Raycast.totalScore);
    }

    [Theory]
    [InlineData(false, 0, PoliceSpawn.PoliceDificulty.Extreme)]
    [InlineData(true, 1, PoliceSpawn.PoliceDificulty.Easy)]
    public void NoPoliceWhereTheLevelOrTheEasiestSettingLeavesNone(bool levelPolice, int disablePolice, PoliceSpawn.PoliceDificulty level)
    {
        ObscuredPrefs.SetInt("PoliceDificulty", (int)level);
        ObscuredPrefs.SetInt("DisablePolice", disablePolice);
        BuildRoad(() => new[] { Lane(0, DIRECT, 4, Car(true), Car()) }, levelPolice);
        EngineHost.Run(0.1f);
        Assert.Equal(4, Cars(0).Count);
        Assert.Empty(traffic.listPolice);
    }
}
