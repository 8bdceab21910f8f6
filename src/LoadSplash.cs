using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the splash screen for four seconds, then loads the main menu.
/// </summary>
public class LoadSplash : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        StartCoroutine("LoadSplash1");

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator LoadSplash1()
    {

        yield return new WaitForSeconds(4);
        // The screen is logged right after the load starts, before the menu scene is ready.
        Application.LoadLevelAsync("MainMenu");

        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Main Menu");
        }

    }
}
