/*
 * Runs one gameplay scene as a state machine keyed by the PanelName string. Start picks the timer,
 * mission text and destination spot from the static LockingManagement.LevelNumber. Each frame,
 * Update shows only the panel that PanelName names, sets Time.timeScale for that state and counts
 * the timer down only during play. Button handlers and Destination move between states by writing
 * PanelName. PausedHere and Resume share two private flags that carry the steering mode across a
 * pause, so Resume is meant to follow PausedHere.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameMaster : MonoBehaviour
{

    public GameObject MissionDescripionPanel;
    public GameObject GamePlayPanel;
    public GameObject PausePanel;
    public GameObject GameOverPanel;

    public GameObject LevelCompletPanel;

    /// <summary>
    /// Must match one of the case strings in Update exactly; any other value leaves the panels and
    /// the time scale as they were.
    /// </summary>
    public string PanelName;

    public int LevelNo;
    public GameObject PlayerTruck;

    public Text MissionText;
    public RCCCarControllerV2 CarController;

    public GameObject MapCamera;

    public GameObject Setting;

    public GameObject DestinationP;

    /// <summary>
    /// Whatever the Inspector holds is replaced in Start.
    /// </summary>
    public GameObject[] Levels;

    public Text TimerTex;

    /// <summary>
    /// Seconds left to play; once it reaches zero or below, Update forces the game-over state.
    /// </summary>
    public float TimeLeft;

    /// <summary>
    /// Steering mode that PausedHere captures for Resume to restore.
    /// </summary>
    private bool WheelBeforePause;
    private bool TiltBeforePause;


    // Use this for initialization
    void Start()
    {

        // Slot i holds the scene object named Level(i+1). GameObject.Find only returns active
        // objects, so each LevelN must be active when Start runs or its slot stays null.
        Levels = new GameObject[10];

        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i] = GameObject.Find("Level" + (i + 1));
        }


        // Each level opens on the mission description and moves DestinationP onto Levels[n-1].
        // Level 1 gets 60 s and levels 2 to 10 get 120 s; LevelNumber 4, for example, places the
        // goal at Level4. A number that matches no branch, such as 0, leaves TimeLeft and
        // PanelName at their Inspector values.
        if (LockingManagement.LevelNumber == 1)
        {
            TimeLeft = 60;

            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[0].transform.position;

            MissionText.text = "Level No# 1 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }

        else if (LockingManagement.LevelNumber == 2)
        {
            TimeLeft = 120;

            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[1].transform.position;

            MissionText.text = "Level No# 2 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

        }

        else if (LockingManagement.LevelNumber == 3)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[2].transform.position;
            MissionText.text = "Level No# 3 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }

        else if (LockingManagement.LevelNumber == 4)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[3].transform.position;
            MissionText.text = "Level No# 4 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }

        else if (LockingManagement.LevelNumber == 5)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[4].transform.position;
            MissionText.text = "Level No# 5 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }

        else if (LockingManagement.LevelNumber == 6)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[5].transform.position;
            MissionText.text = "Level No# 6 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }
        else if (LockingManagement.LevelNumber == 7)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[6].transform.position;
            MissionText.text = "Level No# 7 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }

        else if (LockingManagement.LevelNumber == 8)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[7].transform.position;
            MissionText.text = "Level No# 8 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }

        else if (LockingManagement.LevelNumber == 9)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[8].transform.position;
            MissionText.text = "Level No# 9 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }

        else if (LockingManagement.LevelNumber == 10)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[9].transform.position;
            MissionText.text = "Level No# 10 \nDrive Taxi toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
        }
        else if (LockingManagement.LevelNumber == 20)
        {
            // Number 20 is the free drive: it gives 500 s, goes straight into play without the
            // description panel and hides the destination object.
            MissionText.text = " Free Test Drive \nDrive Truck in beautifull city \nin the time given above to make \nyour truck driving skill strong.";
            TimeLeft = 500;
            PanelName = "GamePlayPanel";

            DestinationP.gameObject.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update ()
    {
        // This check runs before the switch, so game over overrides any state set elsewhere. This
        // class only ever lowers TimeLeft, so once it reaches zero the game-over state holds until
        // the scene reloads.
        if (TimeLeft <= 0)
        {
            PanelName = "GameOverPanel";
        }

        switch (PanelName)
        {
            case ("MissionDescripionPanel"):
                MissionDescripionPanel.gameObject.SetActive(true);
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);

                // Slows the world to a tenth of normal speed while the description is read.
                Time.timeScale = 0.1f;

                MapCamera.gameObject.SetActive(false);

                break;

            case ("GamePlayPanel"):
                MissionDescripionPanel.gameObject.SetActive(false);
                GamePlayPanel.gameObject.SetActive(true);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);

                Time.timeScale = 1;
                // Time.deltaTime is scaled, and timeScale is 1 in this state, so the countdown
                // runs in real seconds.
                TimeLeft -= Time.deltaTime;

                // Example: 125.7 s gives minutes 2 and seconds 5, shown as 02:05.
                float minutes = Mathf.Floor(TimeLeft / 60);
                float seconds = Mathf.Floor(TimeLeft % 60);

                TimerTex.text = string.Format("{0:00}:{1:00}", minutes, seconds);

                break;

            case ("PausePanel"):
                MissionDescripionPanel.gameObject.SetActive(false);
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(true);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);

                // Pause runs the world at a fifth of normal speed and hides Setting; Resume turns
                // Setting back on.
                Time.timeScale = 0.2f;

                MapCamera.gameObject.SetActive(false);

                Setting.SetActive(false);

                break;

            case ("GameOverPanel"):
                MissionDescripionPanel.gameObject.SetActive(false);
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(true);
                LevelCompletPanel.gameObject.SetActive(false);

                // Game over also keeps the world moving at a fifth of normal speed, and the timer
                // does not count down.
                Time.timeScale = 0.2f;

                MapCamera.gameObject.SetActive(false);

                break;

            case ("LevelCompletPanel"):
                MissionDescripionPanel.gameObject.SetActive(false);
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);

                // Runs at full speed while the timer stays frozen, because only the GamePlayPanel
                // state decrements it.
                Time.timeScale = 1;

                MapCamera.gameObject.SetActive(false);

                break;
        }


    }

    /// <summary>
    /// Button on the description panel; it shows the map camera and starts play. Update also sets
    /// timeScale to 1 on its next frame.
    /// </summary>
    public void ClickHereToContinue()
    {
        MapCamera.gameObject.SetActive(true);
        PanelName = "GamePlayPanel";
        Time.timeScale = 1;

    }

    public void PausedHere()
    {
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Paused");
        }

        // Turning off both steering modes while paused falls back to the default controls; Resume
        // brings back the mode kept here. This assumes a car controller exists in the scene.
        RCCCarControllerV2 carController = FindObjectOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2;

        // Captured before the flags are cleared below. Calling PausedHere twice without a Resume
        // in between would capture the cleared false values.
        WheelBeforePause = carController.steeringWheelControl;
        TiltBeforePause = carController.useAccelerometerForSteer;

        carController.useAccelerometerForSteer = false;


        carController.steeringWheelControl = false;

        PanelName = "PausePanel";

    }

    public void SettingClicked()
    {
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Input Setting");
        }

        // Settings open only during play or the description, not over the pause or game-over
        // panels. GameObject.Find only finds an active object named Setting.
        if (!PausePanel.gameObject.activeSelf && !GameOverPanel.gameObject.activeSelf)
        {

            MapCamera.gameObject.SetActive(false);

            GameObject MySetting = GameObject.Find("Setting");

            MySetting.GetComponent<Animator>().Play("settingpanel");
        }

    }

    /// <summary>
    /// Has no state check, unlike SettingClicked; it plays the Animator state with this exact name.
    /// </summary>
    public void SettingBackClicked()
    {

        MapCamera.gameObject.SetActive(true);

        GameObject MySetting = GameObject.Find("Setting");

        MySetting.GetComponent<Animator>().Play("settingpnelback 1");

    }

    /// <summary>
    /// Can be called from any state, but it switches to play only if the pause panel is showing.
    /// When both saved flags are false, neither steering flag changes, so the defaults that
    /// PausedHere set stay in place.
    /// </summary>
    public void Resume()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

        // Undoes the hiding done by the PausePanel state.
        Setting.SetActive(true);

        MapCamera.gameObject.SetActive(true);

        RCCCarControllerV2 carController = FindObjectOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2;

        // Brings back the steering mode set before the pause: wheel steering with tilt turned off,
        // or tilt steering.
        if (WheelBeforePause)
        {

            carController.useAccelerometerForSteer = false;


            carController.steeringWheelControl = true;
        }
        else if (TiltBeforePause)
        {
            carController.useAccelerometerForSteer = true;
        }

        if (PausePanel.activeSelf)
        {
            PanelName = "GamePlayPanel";
        }
    }

    public void Restart()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

        // Reloads the current scene by index; Start runs again with the same static LevelNumber.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void MenuBack()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

        // Starts loading the menu scene in the background while this scene keeps running until the
        // switch.
        Application.LoadLevelAsync("MainMenu");
    }


    /// <summary>
    /// Opens a store page in the platform's browser or store app.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crazy.taxi.simulator.driver3d");
    }

    public void GameAssaultCommando()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.assault.commando.strike.shooting.killer");
       

    }
}
