/*
 * Checks the saving of progress and play time. Choosing a level writes the progress to CloudStore
 * and fills the menu's time labels, and the game scene's gather button adds the counted seconds to
 * TotalTimePlayed. It also checks that a snowflake lasts the level's set time unless a wiper
 * touches it. Tests seed ObscuredPrefs, build objects, tap and step, then read prefs, labels and
 * the cloud text.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class SyncTests : SceneTest
{
    static UILabel Label(string name, GameObject parent) => Make(name, parent).AddComponent<UILabel>();

    [Fact]
    public void ChoosingALevelSyncsTheProgressToTheCloudAndTheMenuShowsTheCloudPlayTime()
    {
        ObscuredPrefs.SetBool("IsOpenLevel1", true);
        ObscuredPrefs.SetInt("TotalTimePlayed", 3725);
        // LevelTests.Menu provides the level menu's next and select buttons and its status label.
        var m = new LevelTests.Menu(4f);
        ShowTimePlayed time = null;
        EngineHost.Build(() =>
        {
            var panel = Make("TimePlayed");
            time = panel.AddComponent<ShowTimePlayed>();
            (time.label, time.label1, time.labelUserName, time.labelEveryPlay) = (Label("Time", panel), Label("Cloud", panel), Label("User", panel), Label("Rec", panel));
        });
        Tap(m.next);
        Tap(m.select);
        EngineHost.Step();

        // The cloud copy is read back as text and checked by substring for the chosen level and a
        // distance of 4.
        string cloud = CloudStore.Read();
        Assert.Contains("\"IdLevel\":1", cloud);
        Assert.Contains("\"TotalDistance\":4", cloud);
        Assert.False(NotifyOutDate.IsOutDate());
        Assert.Equal("Progress saved to the cloud", m.status.text);
        // The saved 3725 seconds show unformatted in both the local and the cloud label, and the
        // user label reads "Player".
        Assert.Equal("3725", time.label.text);
        Assert.Equal("3725", time.label1.text);
        Assert.Equal("Player", time.labelUserName.text);
    }

    [Fact]
    public void GatherTapSavesTheCountedPlayTimeThatTheGameSceneShows()
    {
        ObscuredPrefs.SetInt("TotalTimePlayed", 100);
        ShowTimePlayedGameScene time = null;
        UpdateGameStructOnClick gather = null;
        EngineHost.Build(() =>
        {
            Make("InfoScenes").AddComponent<InfoScenes>();
            Make("Timer").AddComponent<MyRealTimePlayed>();
            var panel = Make("Pause");
            gather = Make("BtnSync", panel).AddComponent<UpdateGameStructOnClick>();
            time = panel.AddComponent<ShowTimePlayedGameScene>();
            (time.label, time.label1, time.everyplayLabel) = (Label("Time", panel), Label("Counted", panel), Label("Rec", panel));
        });
        EngineHost.Step();
        Assert.Equal("100", time.label.text);

        // The timer is advanced by 5 s directly. Gathering adds it to the saved 100, giving 105 in
        // the pref and in both labels.
        MyRealTimePlayed.obj.myRealtime += 5;
        Tap(gather);
        EngineHost.Step();
        Assert.Equal(105, ObscuredPrefs.GetInt("TotalTimePlayed"));
        Assert.Equal("105", time.label.text);
        Assert.Equal("105", time.label1.text);
    }

    [Fact]
    public void ASnowflakeLastsTheLevelsTimeUnlessAWiperTouchesIt()
    {
        // The static Snowflake.destroyAfterTime is reset to 0 in finally, even when an assertion
        // fails, so later tests do not see this test's value.
        try
        {
            Snowflake flake = null, other = null;
            Collider wiper = null, glass = null;
            EngineHost.Build(() =>
            {
                var env = Make("Environment").AddComponent<EnvironmentSettings>();
                (env.weather, env.snowflakeLifeTime, env.roadModules) = (WeatherType.Snow, 30, new EnvironmentSettings.RoadModule[0]);
                flake = Make("Snowflake").AddComponent<Snowflake>();
                other = Make("Snowflake").AddComponent<Snowflake>();
                wiper = Make("wiperLeft").AddComponent<BoxCollider>();
                glass = Make("Glass").AddComponent<BoxCollider>();
            });
            // The trigger arrives by message. A collider on an object named wiperLeft removes its
            // flake within a step; one on Glass does not.
            flake.SendMessage("OnTriggerEnter", wiper);
            other.SendMessage("OnTriggerEnter", glass);
            EngineHost.Step();
            // These null checks use Unity's overloaded equality, which is true for destroyed
            // objects.
            Assert.True(flake == null);
            Assert.False(other == null);

            // With snowflakeLifeTime 30, the untouched flake is still there at 29 s and gone by 31
            // s.
            EngineHost.Run(29f, 0.25f);
            Assert.False(other == null);
            EngineHost.Run(2f, 0.25f);
            Assert.True(other == null);
        }
        finally { Snowflake.destroyAfterTime = 0; }
    }
}
