/*
 * Handles reaching a level's goal. When an object tagged Player enters this trigger, a coroutine
 * requests and shows an interstitial ad and logs an analytics screen, then waits a second. It then
 * turns off the first camera and moves the second camera, now switched on, to the CamTwoPos
 * object. Half a second later it sets GameMaster's PanelName to the level-complete panel and
 * writes a PlayerPrefs flag that unlocks the next level. Update removes the Afx object once the
 * second camera is on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Destination : MonoBehaviour 
{
    public GameObject CameraOne;
    public GameObject CameraTwo;

	public GameObject CamTwoPos;

	public GameObject Afx;

    public GameObject Master;

	void Start () 
    {
        // Keeps the completion camera off until Complet turns it on, which also keeps Update's Afx
        // branch idle until then.
        CameraTwo.gameObject.SetActive(false);
     // Overrides any Inspector value; Complet reads this object's position, so the scene needs an
     // active object with this exact name.
     CamTwoPos  = GameObject.Find("CamTwoPos");
    }


    void Update () 
    {
        // Once completion has switched cameras, the effect object goes about 0.4 s later; after
        // that the Afx test is false and Update just returns.
        if ( CameraTwo.activeSelf && Afx)
        {
            Destroy(Afx.gameObject, 0.4f);
        }
        else
        {
            return;
        }
	}

    void OnTriggerEnter( Collider coll)
    {

        // Every new entry by a Player-tagged collider starts another run of the sequence.
        if (coll.gameObject.tag == "Player")
        {
            StartCoroutine("Complet");
        }
        
    }

    IEnumerator Complet()
    {

        // Show the load ad
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Show Ad when is ready
        AdmobAd.Instance().ShowInterstitialAd();

        // event
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level Complet");
        }

        // WaitForSeconds counts scaled time, so these delays stretch whenever Time.timeScale is
        // below 1.
        yield return new WaitForSeconds(1);

        CameraOne.GetComponent<Camera>().enabled = false;
        CameraTwo.gameObject.SetActive(true);

        CameraTwo.transform.position = CamTwoPos.transform.position;

        yield return new WaitForSeconds(0.5f);

        // GameMaster.Update reads this on its next frame, shows the level-complete panel and sets
        // the time scale to 1.
        Master.GetComponent<GameMaster>().PanelName = "LevelCompletPanel";

        // Writes key L(n+1) = 1, so level 1 writes L2 and level 10 writes L11; any other number,
        // such as the free drive's 20, writes nothing.
        if (LockingManagement.LevelNumber == 1)
        {
            PlayerPrefs.SetInt("L2", 1);
        }
        else if (LockingManagement.LevelNumber == 2)
        {
            PlayerPrefs.SetInt("L3", 1);
        }
        else if (LockingManagement.LevelNumber == 3)
        {
            PlayerPrefs.SetInt("L4", 1);
        }
        else if (LockingManagement.LevelNumber == 4)
        {
            PlayerPrefs.SetInt("L5", 1);
        }
        else if (LockingManagement.LevelNumber == 5)
        {
            PlayerPrefs.SetInt("L6", 1);
        }
        else if (LockingManagement.LevelNumber == 6)
        {
            PlayerPrefs.SetInt("L7", 1);
        }
        else if (LockingManagement.LevelNumber == 7)
        {
            PlayerPrefs.SetInt("L8", 1);
        }
        else if (LockingManagement.LevelNumber == 8)
        {
            PlayerPrefs.SetInt("L9", 1);
        }
        else if (LockingManagement.LevelNumber == 9)
        {
            PlayerPrefs.SetInt("L10", 1);
        }
        else if (LockingManagement.LevelNumber == 10)
        {
            PlayerPrefs.SetInt("L11", 1);
        }

        Debug.Log("hit");
        
    }
}
