/*
 * Builds the objects of each scene the engine loads, in place of the scene files. Start makes the
 * shared taxi material and hands Engine.Reset the three creator methods; the engine runs one at
 * each scene load. Each creator makes its objects through Make, adds scripts and fills their
 * public fields with the objects made next to them, so the scripts find what they look up by name,
 * tag or field. TaxiBody is the one piece of state shared across scenes: the menu's inventory and
 * the gameplay's environment script both get the same material.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's three scenes, as the scene files would create them: the objects with the names and
/// tags that the scripts look up, the scripts added and their public fields filled.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The taxi's body material, one asset for both scenes.
    /// </summary>
    public static Material TaxiBody;

    /// <summary>
    /// Starts a fresh engine with the scenes in build order and loads the splash.
    /// </summary>
    public static void Start()
    {
        // A new material on each Start means each fresh engine begins with the default white
        // colour, while within one run a colour set in the menu is still there in GamePlay.
        TaxiBody = new Material("TaxiBody");
        // The tuple order is the build order: index 0 is loaded at once, and LoadLevel(int) and
        // the name lookup of LoadLevelAsync both resolve to these indexes.
        Engine.Reset(("Splash", Splash), ("MainMenu", MainMenu), ("GamePlay", GamePlay));
    }

    /// <summary>
    /// The GameObject constructor adds the object to the engine's list, so whatever a creator makes
    /// belongs to the scene being loaded and is cleared at the next load.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    public static void Splash()
    {
        Make("Splash").AddComponent<LoadSplash>();
    }

    public static void MainMenu()
    {
        var levelSelection = Make("LevelSelection");
        for (int i = 1; i <= 10; i++)
        {
            Make("L" + i);
        }
        // Lock objects start at 2, so level 1 has none.
        for (int i = 2; i <= 10; i++)
        {
            Make("Lock" + i);
        }
        Make("LoadingSplash");
        Make("LockingManagement").AddComponent<LockingManagement>().LevelSelection = levelSelection;

        var inventory = Make("InventoryManager").AddComponent<InventoryManager>();
        inventory.TruckSetting = Make("TruckSetting");
        inventory.Truck_Body = TaxiBody;

        var taxi = Make("Taxi");
        var menuCamera = Make("MenuCamera", 0, 3, -8);
        menuCamera.AddComponent<Camera>();
        var rotate = menuCamera.AddComponent<CameraRotateAround>();
        rotate.Taxi = taxi;
        rotate.Speed = 10;
        menuCamera.AddComponent<CamRotMenu>();
    }

    public static void GamePlay()
    {
        var taxi = Make("Taxi");
        // The tag lets Program.Drive find the taxi, and the plain Collider makes it count in the
        // engine's trigger check.
        taxi.tag = "Player";
        var carController = taxi.AddComponent<RCCCarControllerV2>();
        taxi.AddComponent<Collider>();

        var missionText = Make("MissionText").AddComponent<Text>();
        var timerText = Make("TimerTex").AddComponent<Text>();
        var setting = Make("Setting");
        setting.AddComponent<Animator>();
        var mapCamera = Make("MapCamera", 0, 50, 0);
        mapCamera.AddComponent<Camera>();
        mapCamera.AddComponent<MapCamMove>();
        for (int i = 1; i <= 10; i++)
        {
            // Example: Level1 sits at (100, 0, 40), Level3 at (300, 0, 0), since 3 % 3 is 0.
            Make("Level" + i, 100 * i, 0, 40 * (i % 3));
        }

        var cameraOne = Make("CameraOne", 0, 4, -10);
        cameraOne.AddComponent<Camera>();
        var cameraTwo = Make("CameraTwo");
        cameraTwo.AddComponent<Camera>();
        cameraTwo.AddComponent<CameraRotateAround>().Speed = 20;
        var camTwoPos = Make("CamTwoPos", 0, 8, -12);
        var afx = Make("Afx");

        var master = Make("GameMaster");
        // The trigger fires when the taxi's position is within 5 units of (0, 0, -500), for
        // example after drive 0 0 -496; at a distance of exactly 5 it still counts as inside.
        var goal = Make("DestinationP", 0, 0, -500);
        var trigger = goal.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        trigger.radius = 5;
        var destination = goal.AddComponent<Destination>();
        destination.CameraOne = cameraOne;
        destination.CameraTwo = cameraTwo;
        destination.CamTwoPos = camTwoPos;
        destination.Afx = afx;
        destination.Master = master;
        goal.AddComponent<DrawGizmo>();

        // GameMaster sits on the same object that Destination got as Master.
        var gameMaster = master.AddComponent<GameMaster>();
        gameMaster.MissionDescripionPanel = Make("MissionDescripionPanel");
        gameMaster.GamePlayPanel = Make("GamePlayPanel");
        gameMaster.PausePanel = Make("PausePanel");
        gameMaster.GameOverPanel = Make("GameOverPanel");
        gameMaster.LevelCompletPanel = Make("LevelCompletPanel");
        gameMaster.PlayerTruck = taxi;
        gameMaster.MissionText = missionText;
        gameMaster.CarController = carController;
        gameMaster.MapCamera = mapCamera;
        gameMaster.Setting = setting;
        gameMaster.DestinationP = goal;
        gameMaster.TimerTex = timerText;
        master.AddComponent<InputControlManager>();

        var environment = master.AddComponent<EnvironmentHander>();
        environment.CleanSky = new Material("CleanSky");
        environment.StaryNight = new Material("StaryNight");
        environment.Dusk = new Material("Dusk");
        environment.Sunlight = Make("Sun", 0, 100, 0).AddComponent<Light>();
        environment.TruckBody = TaxiBody;
    }
}
