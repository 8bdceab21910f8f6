using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins on a fresh engine with the start's own scenes, at the splash, and plays them
/// with frames and the calls that a button or the driver makes.
/// </summary>
public abstract class Game
{
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Engine.Out = output;
        LockingManagement.LevelNumber = 0;
        MenuMaster.EnvironmentNo = 0;
        Scenes.Start();
    }

    /// <summary>
    /// What the renderer printed so far.
    /// </summary>
    protected string Output => output.ToString();

    protected int Ads => Regex.Matches(Output, "interstitial shown").Count;

    protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

    protected static bool Shown(string name) => Obj(name).activeSelf;

    static readonly string[] Panels = { "MissionDescripionPanel", "GamePlayPanel", "PausePanel", "GameOverPanel", "LevelCompletPanel" };

    /// <summary>
    /// The one gameplay panel shown; fails where none or more are.
    /// </summary>
    protected static string Panel => Panels.Single(Shown);

    protected static GameMaster Master => Obj("GameMaster").GetComponent<GameMaster>();

    protected static RCCCarControllerV2 Car => Obj("Taxi").GetComponent<RCCCarControllerV2>();

    protected static void Frame() => Engine.Step(Program.Frame);

    /// <summary>
    /// Plays the splash through to the main menu's first frame.
    /// </summary>
    protected static void ToMenu() => Program.Wait(4.04f);

    /// <summary>
    /// Chooses the level in the menu and plays GamePlay's first frame: the briefing.
    /// </summary>
    protected static void Choose(string level)
    {
        ToMenu();
        Program.Click("LoadLevel" + level);
        Program.Wait(0.04f);
    }

    protected static void Continue()
    {
        Program.Click("ClickHereToContinue");
        Frame();
    }

    /// <summary>
    /// The angle in degrees that a point turned through about the vertical line through centre.
    /// </summary>
    protected static double Turned(Vector3 from, Vector3 to, Vector3 centre)
    {
        double a = Math.Atan2(from.x - centre.x, from.z - centre.z), b = Math.Atan2(to.x - centre.x, to.z - centre.z);
        double turned = Math.Abs(a - b) % (2 * Math.PI);
        return Math.Min(turned, 2 * Math.PI - turned) * 180 / Math.PI;
    }
}
