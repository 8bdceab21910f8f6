/*
 * Plays the game through the Game base class's helpers the way a player would: waiting, clicking
 * named buttons, driving the taxi and stepping frames. It then checks the loaded scene, the panel
 * on show, PlayerPrefs unlock flags, the ad count and lines written to Output. Most tests begin
 * with ToMenu or Choose, and play tests add Continue, so later clicks and Obj lookups run against
 * the scene those calls leave active. After Choose the briefing panel is up; after Continue the
 * gameplay panel is. Levels and Colours feed the theories with a button suffix and the number or
 * colour expected for it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/jobs.md, played as the player would.
/// </summary>
public class JobTests : Game
{
    /// <summary>
    /// Pairs each level's button suffix with its number. The suffix builds the "LoadLevel" button
    /// name, and the number is checked against LockingManagement.LevelNumber and picks the Level{n}
    /// goal object.
    /// </summary>
    public static readonly TheoryData<string, int> Levels = new TheoryData<string, int>
    {
        { "One", 1 }, { "Two", 2 }, { "Three", 3 }, { "Four", 4 }, { "Five", 5 },
        { "Six", 6 }, { "Seven", 7 }, { "Eight", 8 }, { "Nine", 9 }, { "Ten", 10 },
    };

    [Fact]
    public void SplashLoadsTheMainMenuAfterFourSeconds()
    {
        // After exactly four seconds scene 0 is still loaded. Only the next frame switches to
        // scene 1, and its analytics line carries the 4.00s stamp.
        Program.Wait(4);
        Assert.Equal(0, Application.loadedLevel);
        Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("4.00s  analytics: screen \"Main Menu\"", Output);
    }

    [Fact]
    public void LevelSelectionShowsEachUnlockedLevelAndLocksTheRest()
    {
        ToMenu();
        // Each pass clears the previous level's flag and sets this one, so exactly one of L2..L10
        // is unlocked at a time. For example, at level 4, L3 is 0 and L4 is 1, so only the L4
        // button shows and every Lock object except Lock4 shows.
        for (int level = 2; level <= 10; level++)
        {
            PlayerPrefs.SetInt("L" + (level - 1), 0);
            PlayerPrefs.SetInt("L" + level, 1);
            Frame();
            // Range(2, 9) yields 2 through 10; open is the expected button visibility, and its
            // negation is the expected lock visibility.
            var open = Enumerable.Range(2, 9).Select(n => n == level);
            Assert.Equal(open, Enumerable.Range(2, 9).Select(n => Shown("L" + n)));
            Assert.Equal(open.Select(o => !o), Enumerable.Range(2, 9).Select(n => Shown("Lock" + n)));
        }
        // Level 1 stays shown even though the first pass set L1 to 0.
        Assert.True(Shown("L1"));

        // With LevelSelection inactive the refresh no longer happens, so unlocking L2 leaves it
        // hidden as the last pass left it, when only L10 was open.
        Obj("LevelSelection").SetActive(false);
        PlayerPrefs.SetInt("L2", 1);
        Frame();
        Assert.False(Shown("L2"));
    }

    [Theory, MemberData(nameof(Levels))]
    public void ChoosingALevelShowsAnAdAndLoadsGamePlay(string level, int number)
    {
        ToMenu();
        Program.Click("LoadLevel" + level);
        // The ad, the level number and the loading splash all happen on the click itself; scene 2
        // loads only on the following frame.
        Assert.Equal(1, Ads);
        Assert.Equal(number, LockingManagement.LevelNumber);
        Assert.True(Shown("LoadingSplash"));
        Assert.Contains("analytics: screen \"Level " + level + "\"", Output);
        Frame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory, MemberData(nameof(Levels))]
    public void GameMasterSetsUpTheChosenLevel(string level, int number)
    {
        Choose(level);
        // Level 1 gets 60 seconds and every other level 120. The mission text starts with the
        // level number, and the destination marker sits on that level's Level{n} object.
        Assert.Equal(number == 1 ? 60 : 120, Master.TimeLeft);
        Assert.StartsWith("Level No# " + number + " \n", Master.MissionText.text);
        Assert.Equal(Obj("Level" + number).transform.position, Obj("DestinationP").transform.position);
    }

    [Fact]
    public void FreeDriveHidesTheGoalAndGoesStraightToPlay()
    {
        Choose("One");
        // Setting the number to 20 before Restart turns the reloaded level into a free drive: the
        // goal is hidden, the briefing is skipped and the timer is already running.
        LockingManagement.LevelNumber = 20;
        Program.Click("Restart");
        Program.Wait(0.04f);
        Assert.StartsWith(" Free Test Drive", Master.MissionText.text);
        Assert.False(Shown("DestinationP"));
        Assert.Equal("GamePlayPanel", Panel);
        Assert.Equal("08:19", Master.TimerTex.text);
    }

    [Fact]
    public void BriefingThenCountdownUntilTimeRunsOut()
    {
        Choose("One");
        // The briefing runs at timeScale 0.1 with the map camera hidden; Continue restores full
        // speed and shows the map.
        Assert.Equal("MissionDescripionPanel", Panel);
        Assert.False(Shown("MapCamera"));
        Assert.Equal(0.1f, Time.timeScale);

        Continue();
        Assert.Equal("GamePlayPanel", Panel);
        Assert.True(Shown("MapCamera"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("00:59", Master.TimerTex.text);

        // With about 0.2 s left the display already reads 00:00, since whole seconds round down,
        // but game over waits until the extra 0.3 s takes the time left past zero.
        Program.Wait(59.8f);
        Assert.Equal("00:00", Master.TimerTex.text);
        Assert.False(Shown("GameOverPanel"));
        Program.Wait(0.3f);
        Assert.Equal("GameOverPanel", Panel);
    }

    [Fact]
    public void PauseAndResume()
    {
        Choose("One");
        Continue();
        // Steering mode is chosen before pausing. Pausing clears both control flags, and Resume
        // restores only the wheel flag that Steering mode uses.
        Program.Click("Steering");
        Program.Click("PausedHere");
        Assert.False(Car.useAccelerometerForSteer);
        Assert.False(Car.steeringWheelControl);
        Frame();
        Assert.Equal("PausePanel", Panel);
        Assert.False(Shown("Setting"));
        Assert.False(Shown("MapCamera"));
        // Pause slows time to 0.2 rather than stopping it.
        Assert.Equal(0.2f, Time.timeScale);

        Program.Click("Resume");
        Assert.False(Car.useAccelerometerForSteer);
        Assert.True(Car.steeringWheelControl);
        Assert.Equal(2, Ads);
        Assert.True(Shown("Setting"));
        Assert.True(Shown("MapCamera"));
        Frame();
        Assert.Equal("GamePlayPanel", Panel);
    }

    [Fact]
    public void SettingsPanelSlidesInAndBack()
    {
        Choose("One");
        Continue();
        Program.Click("SettingClicked");
        // The panel is animated rather than toggled, so the test reads the played clip names from
        // Output; the map camera is hidden only while the panel is open.
        Assert.Contains("Setting animator plays \"settingpanel\"", Output);
        Assert.False(Shown("MapCamera"));
        Program.Click("SettingBackClicked");
        Assert.Contains("Setting animator plays \"settingpnelback 1\"", Output);
        Assert.True(Shown("MapCamera"));
    }

    [Fact]
    public void RestartReloadsTheLevelAndMenuBackLoadsTheMenu()
    {
        Choose("One");
        Continue();
        // Restart counts an ad and reloads scene 2 after one frame. A second frame is needed
        // before the reloaded level shows its briefing, and MenuBack likewise counts an ad and
        // returns to scene 1.
        Program.Click("Restart");
        Frame();
        Assert.Equal(2, Ads);
        Assert.Equal(2, Application.loadedLevel);
        Frame();
        Assert.Equal("MissionDescripionPanel", Panel);

        Program.Click("MenuBack");
        Frame();
        Assert.Equal(3, Ads);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LinksOpenTheirStorePages()
    {
        Choose("One");
        Program.Click("RateUs");
        Program.Click("GameAssaultCommando");
        // Keeps only the store-page lines of Output; the two buttons must open two distinct pages.
        var pages = Output.Split('\n').Where(l => l.Contains("opens https://play.google.com/store/apps/details?id=com.example.")).ToArray();
        Assert.Equal(2, pages.Length);
        Assert.NotEqual(pages[0], pages[1]);
    }

    [Fact]
    public void DrivingIntoTheGoalCompletesTheLevel()
    {
        Choose("One");
        Continue();
        // afx is captured before the goal is reached. Assert.True(afx) relies on
        // UnityEngine.Object's bool conversion, which turns false once the object is destroyed.
        var afx = Obj("Afx");
        Program.Drive(Obj("Level1").transform.position);
        Frame();
        Assert.Equal(2, Ads);
        Assert.Contains("analytics: screen \"Level Complet\"", Output);

        // Timeline from reaching the goal: the ad and analytics come at once, and camera two takes
        // over at CamTwoPos just after 0.98 s. afx is gone by about 1.42 s, and the completion
        // panel and L2 unlock arrive only after about 1.52 s.
        Program.Wait(0.98f);
        Assert.False(Shown("CameraTwo"));
        Frame();
        Assert.True(Shown("CameraTwo"));
        Assert.False(Obj("CameraOne").GetComponent<Camera>().enabled);
        Assert.Equal(Obj("CamTwoPos").transform.position, Obj("CameraTwo").transform.position);

        Program.Wait(0.38f);
        Assert.True(afx);
        Program.Wait(0.06f);
        Assert.False(afx);
        Assert.Equal("GamePlayPanel", Panel);
        Assert.Equal(0, PlayerPrefs.GetInt("L2"));
        Program.Wait(0.1f);
        Assert.Equal("LevelCompletPanel", Panel);
        Assert.Equal(1, PlayerPrefs.GetInt("L2"));
    }

    [Theory]
    [InlineData(1, "CleanSky", "1.44", 1.2f)]
    [InlineData(2, "StaryNight", "0.44", 0.4f)]
    [InlineData(3, "Dusk", "0.44", 0.4f)]
    public void EnvironmentSetsSkyAndSun(int environment, string sky, string exposure, float sun)
    {
        // EnvironmentNo is set before the level loads so setup reads it. Value 1 gives CleanSky at
        // exposure 1.44 and sun 1.2, values 2 and 3 give 0.44 and 0.4, and only 3 logs the
        // environment screen.
        MenuMaster.EnvironmentNo = environment;
        Choose("One");
        Assert.Equal(sky, RenderSettings.skybox.name);
        Assert.Contains(sky + " _Exposure = " + exposure, Output);
        Assert.Equal(sun, Obj("Sun").GetComponent<Light>().intensity);
        Assert.Equal(environment == 3, Output.Contains("analytics: screen \"Environment setting\""));
    }

    /// <summary>
    /// Maps each colour button prefix to the body colour it should produce.
    /// </summary>
    public static readonly TheoryData<string, Color> Colours = new TheoryData<string, Color>
    {
        { "Red", Color.red }, { "Green", Color.green }, { "Blue", Color.blue }, { "Yellow", Color.yellow },
    };

    [Theory, MemberData(nameof(Colours))]
    public void ColourButtonsRecolourTheBodyWhileTheColourPanelIsOpen(string colour, Color expected)
    {
        ToMenu();
        // With TruckSetting inactive the click stores the colour name, but the body stays white.
        // Reactivating the panel and stepping a frame applies the stored colour.
        Obj("TruckSetting").SetActive(false);
        Program.Click(colour + "TruckActive");
        Frame();
        Assert.Equal(new Color(1, 1, 1, 1), Scenes.TaxiBody.color);
        Assert.Equal(colour, InventoryManager.VehicleColor);

        Obj("TruckSetting").SetActive(true);
        Frame();
        Assert.Equal(expected, Scenes.TaxiBody.color);
    }

    [Theory]
    [InlineData("MobileInput", true, true, false, false)]
    [InlineData("Steering", true, false, false, true)]
    [InlineData("TitltControl", false, true, true, false)]
    public void SteeringModesSetTheControllersFlags(string mode, bool tiltBefore, bool wheelBefore, bool tilt, bool wheel)
    {
        ToMenu();
        Program.Click("LoadLevelOne");
        Frame();
        // The level clears both flags on the next frame even when both were set. Each mode is then
        // clicked from a chosen starting state: MobileInput clears both, Steering gives wheel only
        // and TitltControl gives tilt only.
        Car.useAccelerometerForSteer = true;
        Car.steeringWheelControl = true;
        Frame();
        Assert.False(Car.useAccelerometerForSteer);
        Assert.False(Car.steeringWheelControl);

        Car.useAccelerometerForSteer = tiltBefore;
        Car.steeringWheelControl = wheelBefore;
        Program.Click(mode);
        Assert.Equal(tilt, Car.useAccelerometerForSteer);
        Assert.Equal(wheel, Car.steeringWheelControl);
    }

    [Fact]
    public void OrbitCamerasTurnAroundTheTaxi()
    {
        ToMenu();
        var menuCamera = Obj("MenuCamera").transform.position;
        Program.Wait(1);
        // Over one second the menu camera sweeps 10 and camera two 20 around the taxi, as measured
        // by Turned, to two decimal places.
        Assert.Equal(10, Turned(menuCamera, Obj("MenuCamera").transform.position, Obj("Taxi").transform.position), 2);

        Choose("One");
        Continue();
        Program.Drive(new Vector3(10, 0, 0));
        Obj("CameraTwo").SetActive(true);
        var cameraTwo = Obj("CameraTwo").transform.position;
        Program.Wait(1);
        Assert.Equal(20, Turned(cameraTwo, Obj("CameraTwo").transform.position, Obj("Taxi").transform.position), 2);
    }

    [Fact]
    public void MapCameraFollowsThePlayer()
    {
        Choose("One");
        Continue();
        Program.Drive(new Vector3(12, 0, 7));
        Frame();
        // The map camera takes the player's x and z and holds a height of 50.
        Assert.Equal(new Vector3(12, 50, 7), Obj("MapCamera").transform.position);
    }

    [Fact]
    public void GizmoDrawsARedSphereAtTheGoal()
    {
        Choose("Two");
        // The gizmo is logged as a red sphere of radius 2 centred on the chosen level's Level{n}
        // object.
        Assert.Contains("gizmo: sphere " + Color.red + " radius 2 at " + Obj("Level2").transform.position, Output);
    }
}
