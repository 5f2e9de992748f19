/*
 * Plays whole runs of the driving scene through the test host and checks the game flow: pause and
 * resume, game over with its slowdown, crashes and arrests, what a pause saves for the level and
 * the car, close-pass scoring, the drag race and its record, and a car stuck in water. Every test
 * loads the scene and acts by tapping controls, sending collision or trigger messages, or setting
 * prefs, the car's position or its speed. It then advances time with EngineHost.Run or Step and
 * checks menus, time scale, audio pause, labels and ObscuredPrefs. Traffic, Race and Stay are
 * steps the tests share.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameFlowTests : SceneTest
{
    [Fact]
    public void PauseStopsTimeSavesAndSyncsResumeBringsThePlayBack()
    {
        var s = DrivingScene.Load();
        // The asserts that follow run with no engine step, so the tap alone must stop time, pause
        // audio, swap the menus and finish the cloud sync.
        Tap(s.pause);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(s.pauseMenu.activeInHierarchy);
        Assert.False(s.controls.activeSelf);
        Assert.Equal(Language.Get("SYNC_SAVED"), s.syncStatus.text);
        Assert.Contains("\"TotalTime\"", CloudStore.Read());
        Assert.False(NotifyOutDate.IsOutDate());   // set by the pause, cleared once the sync wrote the save
        Tap(s.quit);
        Assert.True(Application.quitRequested);

        // Resuming after the quit request must still bring back time, audio and the controls.
        Tap(s.resume);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(s.mainMenu.activeSelf);
        Assert.True(s.controls.activeSelf);
    }

    [Fact]
    public void GameOverSlowsTimeToAStopAndRestartStartsANewRun()
    {
        var s = DrivingScene.Load();
        var game = s.game;
        // The ARRESTED text appears at once, while the game-over menu waits for the slowdown.
        game.PauseAndShowGameOver(game.Arrest);
        Assert.Equal("ARRESTED", s.gameOverInfo.text);
        // After Run(0.5f) the time scale is between 0.1 and 0.2 and there is no menu yet. After a
        // further 0.6 s, time has stopped, the overlay's alpha is 0.45 and the menu shows.
        EngineHost.Run(0.5f);
        Assert.InRange(Time.timeScale, 0.1f, 0.2f);
        Assert.False(s.gameOverMenu.activeSelf);

        EngineHost.Run(0.6f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0.45f, game.UItextureOnGameOver.color.a, 3);
        Assert.True(s.gameOverMenu.activeInHierarchy);

        Tap(s.restart);
        // The restart takes effect only after one step, and then Game.obj is a new instance.
        EngineHost.Step();
        Assert.NotSame(game, Game.obj);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Theory]
    [InlineData(false, "CRASHED")]
    [InlineData(true, "ARRESTED")]
    public void HittingATrafficCarEndsTheRunAndAnActivePoliceCarArrests(bool police, string message)
    {
        var s = DrivingScene.Load();
        // Without police components the hit gives CRASHED; with ScriptPolice and ActivatePolice it
        // gives ARRESTED. Either way the menu waits past 0.5 s, as in the game-over test.
        var car = Make(police ? "PoliceCar" : "TrafficCar");
        car.AddComponent<SmartAICar2_3>().enabled = false;
        if (police) { car.AddComponent<ScriptPolice>(); car.AddComponent<ActivatePolice>(); }
        // The collision goes straight to the player's car, with the other car's new BoxCollider as
        // the thing hit.
        s.Car.SendMessage("OnCollisionEnter", new Collision(car.AddComponent<BoxCollider>()));
        Assert.Equal(message, s.gameOverInfo.text);
        EngineHost.Run(0.5f);
        Assert.False(s.gameOverMenu.activeSelf);
        EngineHost.Run(0.6f);
        Assert.True(s.gameOverMenu.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseAddsTheRunOnceToTheLevelAndTheCar()
    {
        ObscuredPrefs.SetInt("BoostKm", 1);
        ObscuredPrefs.SetFloat("DistanceLevel0", 2f);
        ObscuredPrefs.SetFloat("TotalDistance", 10f);
        ObscuredPrefs.SetInt("ScoreCar", 500);
        ObscuredPrefs.SetInt("ScoreCar0", 50);
        ObscuredPrefs.SetInt("TotalTimePlayed", 100);
        var s = DrivingScene.Load();
        // The stored level distance is 2 and the total is 10. This 1500-unit move makes each of
        // them 3 larger, giving 5 and 13. The car score becomes 50 + 300 and the car total 500 +
        // 300, while TotalTimePlayed stays at 100.
        CreatePlayer.currentCar.transform.position += new Vector3(0f, 0f, 1500f);
        EngineHost.Run(2.5f);
        Raycast.totalScore = 300f;
        Tap(s.pause);
        Assert.Equal(5f, DistanceLevel.GetDistance(0));
        Assert.Equal(13f, DistanceLevel.GetTotalDistance());
        Assert.Equal(350, ScoreCar.GetScoreCar(0));
        Assert.Equal(800, ScoreCar.GetTotalScoreCar(0));
        Assert.Equal(2, ObscuredPrefs.GetInt("TimePlayed0"));
        Assert.Equal(100, ObscuredPrefs.GetInt("TotalTimePlayed"));

        // A second pause writes the stored values plus the whole run, not the run twice.
        Tap(s.resume);
        // The whole run is now 2000 units with a score of 400. The pause gives a distance of 2 + 4
        // = 6 and a score of 50 + 400 = 450, counted from the stored base rather than added onto
        // the first pause's result.
        CreatePlayer.currentCar.transform.position += new Vector3(0f, 0f, 500f);
        EngineHost.Run(0.5f);
        Raycast.totalScore = 400f;
        Tap(s.pause);
        Assert.Equal(6f, DistanceLevel.GetDistance(0));
        Assert.Equal(450, ScoreCar.GetScoreCar(0));
    }

    [Fact]
    public void AShortRunSavesOnlyThePlayTime()
    {
        var s = DrivingScene.Load();
        // After a 3.5 s run with a 90-unit move, TotalTime becomes 3, while the level distance and
        // car score stay at 0 despite the 300 points.
        CreatePlayer.currentCar.transform.position += new Vector3(0f, 0f, 90f);
        EngineHost.Run(3.5f);
        Raycast.totalScore = 300f;
        Tap(s.pause);
        Assert.Equal(3, ObscuredPrefs.GetInt("TotalTime"));
        Assert.Equal(0f, DistanceLevel.GetDistance(0));
        Assert.Equal(0, ScoreCar.GetScoreCar(0));
    }

    [Fact]
    public void ACarPassedCloseScoresOnceAfterTheFirstThreeSeconds()
    {
        var s = DrivingScene.Load();
        Traffic(new Vector3(1.5f, 0f, 40f));
        Traffic(new Vector3(-1.5f, 0f, 120f));
        Traffic(new Vector3(6f, 0f, 60f));   // too far to the side
        // 100 / 3.6 ≈ 27.8 m/s along z, that is 100 km/h.
        CreatePlayer.currentCar.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 100f / 3.6f);

        EngineHost.Run(3f);
        Assert.True(CreatePlayer.currentCar.transform.position.z > 45f);
        // Nothing is scored by 3 s, although the car at z 40 is already behind. By 6 s both near
        // cars are behind and the total is 60 (10 × 3 × 2); the car 6 to the side adds nothing.
        Assert.Equal(0f, Raycast.totalScore);
        EngineHost.Run(3f);
        Assert.True(CreatePlayer.currentCar.transform.position.z > 125f);
        Assert.Equal(10f * 3f * 2f, Raycast.totalScore);
    }

    static void Traffic(Vector3 position)
    {
        var car = Make("TrafficCar").AddComponent<SmartAICar2_3>();
        car.enabled = false;   // parked: only its place counts
        car.transform.position = position;
        CreateSmartTraffic.obj.TCsWithEnvironmentDirection_toLast.Add(car);
    }

    [Fact]
    public void DragRaceCountsDownTimesTheRunAndSavesTheFirstRecord()
    {
        var s = DrivingScene.Load();
        s.startZone.SendMessage("OnTriggerEnter", s.Car);
        s.startZone.SendMessage("OnTriggerStay", s.Car);
        Assert.True(s.raceMenu.activeSelf);
        Assert.False(s.standard.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        Tap(s.startRace);
        // The start puts the car at the start line in gear 1, which is neutral in Drivetrain's
        // ratio table, with the automatic gearbox off until the countdown ends.
        Assert.Equal(new Vector3(0f, 0f, 100f), CreatePlayer.currentCar.transform.position);
        Assert.Equal(1, s.Drive.gear);
        Assert.False(s.Drive.automatic);
        var shown = new List<string>();
        // Steps one frame at a time while the countdown shows and records its text. Distinct drops
        // the repeats of a number that is shown over several frames.
        for (EngineHost.Step(); s.countdown.activeSelf; EngineHost.Step()) shown.Add(s.countdown.GetComponent<UILabel>().text);
        Assert.Equal(new[] { "3", "2", "1" }, shown.Distinct());
        Assert.True(s.Drive.automatic);
        Assert.True(RaceTimer.obj.gameObject.activeSelf);

        EngineHost.Run(12.3f);
        s.endZone.SendMessage("OnTriggerEnter", s.Car);
        Assert.Equal(0f, Time.timeScale);
        // The 12.3 s are shown as whole seconds, 00:12, while the stored record keeps 12.3.
        Assert.Equal("Result :00:12", s.result.text);
        Assert.Equal("Record :00:12", s.recordTime.text);
        Assert.True(s.best.activeSelf);
        Assert.Equal(12.3f, ObscuredPrefs.GetFloat("TimeRaceRecord"), 1);

        Tap(s.cancelRace);
        Assert.False(s.results.activeSelf);
        Assert.True(s.standard.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheRaceIsOfferedOnlyAtRestAndASlowerRunKeepsTheRecord()
    {
        ObscuredPrefs.SetFloat("TimeRaceRecord", 10.5f);
        var s = DrivingScene.Load();
        // At 40 km/h a stay in the start zone offers no race.
        s.Drive.currentspeed = 40f;
        s.startZone.SendMessage("OnTriggerStay", s.Car);
        Assert.False(s.raceMenu.activeSelf);

        EngineHost.Step();   // the car comes to rest
        s.startZone.SendMessage("OnTriggerStay", s.Car);
        Tap(s.startRace);
        // The countdown is not stepped through first here, so Run(15.3f) covers it too, and the
        // result still reads 00:12. That is slower than the stored 10.5, so the record and its
        // 00:10 label stay and no badge shows.
        EngineHost.Run(15.3f);
        s.endZone.SendMessage("OnTriggerEnter", s.Car);
        Assert.Equal("Result :00:12", s.result.text);
        Assert.Equal("Record :00:10", s.recordTime.text);
        Assert.False(s.best.activeSelf);
        Assert.Equal(10.5f, ObscuredPrefs.GetFloat("TimeRaceRecord"));
    }

    [Fact]
    public void Car20RacesFromItsSpotWithSoundTheFinishCountsOnceAndASlowerRaceGetsNoBadge()
    {
        ObscuredPrefs.SetInt("IdCar", 20);
        var s = DrivingScene.Load();
        // Gives car 0 the selected id 20 while its index stays 0, so the race must work for a car
        // whose id and index differ.
        SetCarInfo.obj.cars[0].idGoogplePlay = 20;   // an id that is not its index
        Race(s, 10f);
        Assert.True(s.best.activeSelf);
        Tap(s.cancelRace);
        // A second crossing of the finish after cancelling must not show the results again.
        s.endZone.SendMessage("OnTriggerEnter", s.Car);   // across the finish again
        Assert.False(s.results.activeSelf);

        // 12 s is slower than the 10 s race before it, so no badge shows.
        Race(s, 12f);
        Assert.False(s.best.activeSelf);
    }

    /// <summary>
    /// Starts a race from the start zone, checks that the car is moved to the start line with sound
    /// on, then drives for the given time, countdown included, and crosses the finish.
    /// </summary>
    static void Race(DrivingScene s, float seconds)
    {
        s.startZone.SendMessage("OnTriggerEnter", s.Car);
        s.startZone.SendMessage("OnTriggerStay", s.Car);
        Tap(s.startRace);
        Assert.Equal(new Vector3(0f, 0f, 100f), CreatePlayer.currentCar.transform.position);
        Assert.False(AudioListener.pause);
        EngineHost.Run(seconds);
        s.endZone.SendMessage("OnTriggerEnter", s.Car);
    }

    [Fact]
    public void ACarStuckInWaterStopsItsEngineThenTheGameIsOver()
    {
        var s = DrivingScene.Load();
        EngineHost.Run(1f);
        // Entering the water turns on FloatingCar and the player's floating flag.
        s.water.SendMessage("OnTriggerEnter", s.Car);
        Assert.True(CreatePlayer.currentCar.GetComponent<FloatingCar>().enabled);
        Assert.True(Player.obj.isInTriggerFloatingCar);

        s.Drive.onGround = false;   // afloat
        // After 2.1 s afloat the engine has stopped (maxRPM 0) and its sound plays, but the game
        // is not over yet. After 2 s more the menu shows and time stops.
        Stay(s, 2.1f);
        Assert.Equal(0f, s.Drive.maxRPM);
        Assert.True(s.engineStop.isPlaying && !s.gameOverMenu.activeSelf);
        Stay(s, 2f);
        Assert.True(s.gameOverMenu.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);

        // Leaving the water turns FloatingCar off again.
        s.water.SendMessage("OnTriggerExit", s.Car);
        Assert.False(CreatePlayer.currentCar.GetComponent<FloatingCar>().enabled);
    }

    static void Stay(DrivingScene s, float seconds)
    {
        // Sends one OnTriggerStay and one engine step for each 1/60 s of the requested time, so
        // 2.1 s gives about 126 pairs.
        for (float t = 0f; t < seconds; t += 1f / 60f)
        {
            s.water.SendMessage("OnTriggerStay", s.Car);
            EngineHost.Step();
        }
    }
}
