/*
 * Drives the level selection menu. Start sets up ads unless they are switched off and, when a bulk
 * unlock flag is set, writes unlock keys for a whole level range. Update shows each level button
 * or its lock from those keys every frame. LevelSelection stores the chosen number in a static
 * field, then loads the matching scene after a splash and an optional interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using admob;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LockingManagementMountain : MonoBehaviour
{
    public GameObject LevelSelectionChakpoint, LevelSelectionChallenge;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;

    public GameObject LoadingSplash;
    /// <summary>
    /// Read by the checkpoint script to choose a start waypoint; being static, it keeps its value
    /// across scene loads.
    /// </summary>
    public static int LevelNumberM = 1;
    void Start()
    {
        if (LoadingSplash)
        {
            LoadingSplash.gameObject.SetActive(false);
        }
        // A stored ADSUNLOCK of 0, which includes a missing key, means ads are shown.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
            Admob.Instance().loadInterstitial();
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
        

        if (PlayerPrefs.GetInt("UNLOCKLEVELS_CHECKPOINT") == 1)
        {
            for (int i = 2; i <= 20; i++)
            {

                PlayerPrefs.SetInt("ML" + i, 1);

            }
        }

        if (PlayerPrefs.GetInt("UNLOCKLEVELS_CHALLENGE") == 1)
        {
            for (int i = 21; i <= 40; i++)
            {

                PlayerPrefs.SetInt("ML" + i, 1);

            }
        }


    }
    void Update()
    {
        for (int i = 0; i < LevelsNo.Length; i++)
        {
            // Button i stands for level i + 2, so i = 0 reads ML2; i = 19, which is level 21,
            // always shows as open.
            if (PlayerPrefs.GetInt("ML" + (i + 2)) == 1 || i == 19)
            {
                LevelsNo[i].gameObject.SetActive(true);
                LevelLocked[i].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[i].gameObject.SetActive(false);
                LevelLocked[i].gameObject.SetActive(true);
            }
        }
    }
    public void LevelSelection(int index)
    {
        LevelNumberM = index;
        // Levels 1 to 20 and level 41 load GamePlay, and levels 21 to 40 load Challenge; any other
        // index sets the level number but loads nothing.
        if (index <= 20 || index == 41)
        {

            StartCoroutine(AdShow("GamePlay"));
        }
        else if (index >= 21 && index <= 40)
        {
            StartCoroutine(AdShow("Challenge"));
        }
    }
    IEnumerator AdShow(string scene)
    {
        LoadingSplash.gameObject.SetActive(true);
        // The splash stays up for about three seconds in total, with the interstitial shown at the
        // halfway point.
        yield return new WaitForSeconds(1.5f);
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
        }


        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadSceneAsync(scene);

    }

    public void BackBtn()
    {
        StartCoroutine(BackBtnAds());

    }
    IEnumerator BackBtnAds()
    {
        LoadingSplash.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);


        yield return new WaitForSeconds(1.5f);

        LoadingSplash.gameObject.SetActive(false);
    }
}
