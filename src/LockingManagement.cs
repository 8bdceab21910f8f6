/*
 * Runs the level-select screen. Start gathers the ten level buttons L1 to L10 and the nine lock
 * icons Lock2 to Lock10, then hides the loading splash. While LevelSelection is active, Update
 * reads the PlayerPrefs flags L2 to L10, which Destination writes when a level is completed, and
 * shows either each level's button or its lock. Each LoadLevel handler requests and shows an
 * interstitial ad, logs a screen, stores its number in LevelNumber, shows the splash and loads
 * GamePlay.
 */
using UnityEngine;

public class LockingManagement : MonoBehaviour
{
   public GameObject LevelSelection;

    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;

    /// <summary>
    /// Static, so it keeps its value across the load into GamePlay, where GameMaster and
    /// Destination read it. It is 0 until a handler runs, and 0 matches no branch in
    /// GameMaster.Start.
    /// </summary>
    public static int LevelNumber;

    public GameObject LoadingSplash;



	// Use this for initialization
	void Start ()
    {

        // Replaces the Inspector array; slot i holds L(i+1). GameObject.Find only returns active
        // objects, so every button must be active when Start runs or its slot stays null.
        LevelsNo = new GameObject[10];

        for (int i = 0; i < LevelsNo.Length; i++)
        {
            LevelsNo[i] = GameObject.Find("L" + (i + 1));
        }

        // Nine entries because level 1 has no lock: LevelLocked[i] is Lock(i+2) and pairs with
        // LevelsNo[i+1], so i = 0 pairs Lock2 with L2.
        LevelLocked = new GameObject[9];

        for (int i = 0; i < LevelLocked.Length; i++)
        {
            LevelLocked[i] = GameObject.Find("Lock" + (i + 2));
        }

        // Found while still active and then hidden; the handlers need this stored reference to
        // show it again, because Find cannot locate it once it is inactive.
        LoadingSplash = GameObject.Find("LoadingSplash");

        if (LoadingSplash)
        {
            LoadingSplash.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Refreshed every frame, so newly written flags show at once. GetInt returns 0 for a
        // missing key, so a fresh install shows every level after 1 as locked. LevelsNo[0] is
        // never changed here.
        if (LevelSelection.gameObject.activeSelf)
        {
            // Each block follows the same rule: key Lk set to 1 shows LevelsNo[k-1] and hides
            // LevelLocked[k-2], and any other value does the reverse. For example, L2 = 1 shows L2
            // and hides Lock2.
            if (PlayerPrefs.GetInt("L2") == 1)
            {
                LevelsNo[1].gameObject.SetActive(true);
                LevelLocked[0].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[1].gameObject.SetActive(false);
                LevelLocked[0].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L3") == 1)
            {
                LevelsNo[2].gameObject.SetActive(true);
                LevelLocked[1].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[2].gameObject.SetActive(false);
                LevelLocked[1].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L4") == 1)
            {
                LevelsNo[3].gameObject.SetActive(true);
                LevelLocked[2].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[3].gameObject.SetActive(false);
                LevelLocked[2].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L5") == 1)
            {
                LevelsNo[4].gameObject.SetActive(true);
                LevelLocked[3].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[4].gameObject.SetActive(false);
                LevelLocked[3].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L6") == 1)
            {
                LevelsNo[5].gameObject.SetActive(true);
                LevelLocked[4].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[5].gameObject.SetActive(false);
                LevelLocked[4].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L7") == 1)
            {
                LevelsNo[6].gameObject.SetActive(true);
                LevelLocked[5].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[6].gameObject.SetActive(false);
                LevelLocked[5].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L8") == 1)
            {
                LevelsNo[7].gameObject.SetActive(true);
                LevelLocked[6].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[7].gameObject.SetActive(false);
                LevelLocked[6].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L9") == 1)
            {
                LevelsNo[8].gameObject.SetActive(true);
                LevelLocked[7].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[8].gameObject.SetActive(false);
                LevelLocked[7].gameObject.SetActive(true);
            }

            // The L11 flag that Destination writes after level 10 has no button here.
            if (PlayerPrefs.GetInt("L10") == 1)
            {
                LevelsNo[9].gameObject.SetActive(true);
                LevelLocked[8].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[9].gameObject.SetActive(false);
                LevelLocked[8].gameObject.SetActive(true);
            }


        }
	}

    /// <summary>
    /// The number goes into the static field so it survives the scene load; GameMaster.Start reads
    /// it to choose the timer and destination.
    /// </summary>
    public void LoadLevelOne()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

        LevelNumber = 1;

        // Uses the reference stored in Start, which is null if no active LoadingSplash existed at
        // that time.
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level One");
        }

    }

    /// <summary>
    /// Same steps as LoadLevelOne, with number 2.
    /// </summary>
    public void LoadLevelTwo()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

        LevelNumber = 2;

        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Two");
        }

    }

    /// <summary>
    /// Same steps as level one, except the analytics event is logged before the number is set.
    /// </summary>
    public void LoadLevelThree()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

        
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Three");
        }

        LevelNumber = 3;
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

    }

    public void LoadLevelFour()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

       
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Four");
        }

        LevelNumber = 4;
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

    }

    public void LoadLevelFive()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

      
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Five");
        }

        LevelNumber = 5;
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

    }

    public void LoadLevelSix()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

     
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Six");
        }

        LevelNumber = 6;
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

    }

    public void LoadLevelSeven()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

        
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Seven");
        }

        LevelNumber = 7;
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

    }

    public void LoadLevelEight()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

       
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Eight");
        }

        LevelNumber = 8;
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

    }

    public void LoadLevelNine()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();


        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Nine");
        }

        LevelNumber = 9;
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

    }

    /// <summary>
    /// Sets 10, the highest level number; none of these handlers sets the free-drive value 20 that
    /// GameMaster.Start handles.
    /// </summary>
    public void LoadLevelTen()
    {
        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

      
        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Ten");
        }

        LevelNumber = 10;
        LoadingSplash.gameObject.SetActive(true);

        Application.LoadLevelAsync("GamePlay");

    }

}
