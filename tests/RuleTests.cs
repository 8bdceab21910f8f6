/*
 * Forces single pieces of state after Choose or Continue, then steps frames or waits and asserts
 * on panels, PlayerPrefs and Output. The state forced is LockingManagement.LevelNumber,
 * Master.PanelName, Master.TimeLeft or MenuMaster.EnvironmentNo. This pins the rules the
 * play-through tests depend on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, grouped by the script that holds them.
/// </summary>
public class RuleTests : Game
{
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    [InlineData(20)]
    public void DestinationUnlocksOnlyTheLevelAfterTheOneCompleted(int level)
    {
        Choose("One");
        Continue();
        // The number is overridden after setup, so the goal unlocks level+1 alone. Range(2, 10)
        // covers L2 to L11, so level 10 sets L11, level 20 sets none of them, and every case still
        // reaches the completion panel.
        LockingManagement.LevelNumber = level;
        Program.Drive(Obj("DestinationP").transform.position);
        Program.Wait(1.6f);
        Assert.Equal("LevelCompletPanel", Panel);
        Assert.Equal(Enumerable.Range(2, 10).Select(n => n == level + 1 ? 1 : 0), Enumerable.Range(2, 10).Select(n => PlayerPrefs.GetInt("L" + n)));
    }

    [Fact]
    public void DestinationIgnoresObjectsOtherThanThePlayer()
    {
        Choose("One");
        Continue();
        // A collider that is not the player sits on the goal but must trigger neither analytics,
        // the camera switch nor the unlock.
        var cone = new GameObject("Cone");
        cone.AddComponent<Collider>();
        cone.transform.position = Obj("DestinationP").transform.position;
        Program.Wait(1.6f);
        Assert.DoesNotContain("Level Complet", Output);
        Assert.False(Shown("CameraTwo"));
        Assert.Equal(0, PlayerPrefs.GetInt("L2"));
    }

    [Theory]
    [InlineData("PausePanel")]
    [InlineData("LevelCompletPanel")]
    public void RunningOutOfTimeForcesGameOverFromAnyPanel(string panel)
    {
        Choose("One");
        Master.PanelName = panel;
        // Zero time left forces GameOverPanel whatever panel was showing.
        Master.TimeLeft = 0;
        Frame();
        Assert.Equal("GameOverPanel", Panel);
    }

    [Fact]
    public void ResumeLeavesOnlyThePauseScreen()
    {
        Choose("One");
        // Resume during the briefing does not replace the briefing panel.
        Program.Click("Resume");
        Frame();
        Assert.Equal("MissionDescripionPanel", Panel);
    }

    [Fact]
    public void ResumeBringsBackTiltMode()
    {
        Choose("One");
        Continue();
        // Same path as PauseAndResume, but with tilt mode: Resume must give back the accelerometer
        // flag, not the wheel.
        Program.Click("TitltControl");
        Program.Click("PausedHere");
        Program.Click("Resume");
        Assert.True(Car.useAccelerometerForSteer);
        Assert.False(Car.steeringWheelControl);
    }

    [Theory]
    [InlineData("PausePanel")]
    [InlineData("GameOverPanel")]
    public void SettingsStayClosedOverPauseAndGameOver(string panel)
    {
        Choose("One");
        Continue();
        // Settings must neither animate nor throw while paused or on game over.
        Master.PanelName = panel;
        Frame();
        Program.Click("SettingClicked");
        Assert.DoesNotContain("settingpanel", Output);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void TimerReadsWholeMinutesAndSeconds()
    {
        Choose("One");
        Continue();
        // 125.42 seconds is 2 minutes and 5.42 seconds, shown as 02:05 with the fraction dropped.
        Master.TimeLeft = 125.42f;
        Frame();
        Assert.Equal("02:05", Master.TimerTex.text);
    }

    [Fact]
    public void OtherEnvironmentValuesLeaveSkyAndSunAsTheyWere()
    {
        MenuMaster.EnvironmentNo = 1;
        Choose("One");
        // A value outside 1 to 3 changes nothing on the next frame, so environment 1's sky and sun
        // remain.
        MenuMaster.EnvironmentNo = 4;
        Frame();
        Assert.Equal("CleanSky", RenderSettings.skybox.name);
        Assert.Equal(1.2f, Obj("Sun").GetComponent<Light>().intensity);
    }
}
