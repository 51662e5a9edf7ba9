/*
 * Runs when the GameOver scene starts. It reads the "GameOver" result string from PlayerPrefs,
 * plays the matching sound and opens the level-complete, time's-up or fail dialog, then destroys
 * the player object and requests a Unity-priority interstitial. A level completion may unlock the
 * next level and counts toward the rate-us prompt. The buttons then leave for the main menu, the
 * previous build scene or level selection, each with an interstitial.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public GameObject rateUsDialog;
    public GameObject timesUpDialog;
    public GameObject levelCompleteDialog;
    public GameObject gameoverDialog;
    public GameObject NextButton;
    public GameObject loadingImage;
    public AudioClip clickSound;
    public AudioClip levelCompleteSound;
    public AudioClip timesUpSound;
    public AudioClip levelFailSound;


    AudioSource audiosource;


    GameObject player;

    void Start()
    {
        loadingImage.gameObject.SetActive(false);
        // The click and result sounds all play through the main camera's AudioSource, so that
        // camera must carry one.
        audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
        GameStatus();

        player = GameObject.FindGameObjectWithTag("Player");
        Destroy(player);

        AdsNetwork.ShowNonIncentiveAd("unity", true, true, true, true, true);
    }

    void GameStatus()
    {
        Debug.Log(PlayerPrefs.GetString("GameOver"));
        // Matched with Contains, so the stored string only has to include the marker;
        // GameplayController2 stores exactly "LevelComplete".
        if (PlayerPrefs.GetString("GameOver").Contains("LevelComplete"))
        {
            // Only finishing the highest unlocked level unlocks a new one, so replaying earlier
            // levels never unlocks more; level 15, the last, has no next level to unlock.
            if (PlayerPrefs.GetInt("LevelId") == PlayerPrefs.GetInt("UnlockedLevels") && PlayerPrefs.GetInt("LevelId") < 15)
            {
                PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels") + 1);
            }

            audiosource.PlayOneShot(levelCompleteSound);
            levelCompleteDialog.SetActive(true);

            if (PlayerPrefs.GetInt("LevelId") == 15)
            {
                // Level 15 is the last, so it gets no Next button.
                NextButton.SetActive(false);
            }

            // logic for rate us
            if (PlayerPrefs.GetInt("CallRU") == 0)
            {
                PlayerPrefs.SetInt("CallRU", 1);
            }
            else
            {
                PlayerPrefs.SetInt("CallRU", PlayerPrefs.GetInt("CallRU") + 1);
            }
            // Both branches above add one to CallRU, so it reaches 1 only from 0. CallRateUs
            // resets it to 0 whenever it shows the dialog, so the prompt returns on each level
            // completion until RateUs is set. After that the counter keeps climbing (2, 3, ...)
            // and never equals 1 again.
            if (PlayerPrefs.GetInt("CallRU") == 1)
            {
                CallRateUs();
            }
        }

        else if (PlayerPrefs.GetString("GameOver").Contains("Time'sUp"))
        {
            audiosource.PlayOneShot(timesUpSound);
            timesUpDialog.SetActive(true);
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("GameFail"))
        {
            audiosource.PlayOneShot(levelFailSound);
            gameoverDialog.SetActive(true);
        }
    }

    public void OnMainMenueBtnClick()
    {
        audiosource.PlayOneShot(clickSound);
        SceneManager.LoadScene("MainMenu");
        AdsNetwork.ShowNonIncentiveAd("adcolony", true, true, true, true, true);
    }

    public void OnRestartBtnClick()
    {
        audiosource.PlayOneShot(clickSound);
        // Loads the scene whose build index is one below this scene's.
        Application.LoadLevel(Application.loadedLevel - 1);
        AdsNetwork.ShowNonIncentiveAd("adcolony", true, true, true, true, true);
    }
    public void OnNextBtnClick()
    {
        audiosource.PlayOneShot(clickSound);
        PlayerPrefs.SetInt("LevelId", PlayerPrefs.GetInt("LevelId") + 1);
        Application.LoadLevel("LevelSelection");
        // Uses Chartboost-first priority, unlike the other two exits, which put AdColony first.
        AdsNetwork.ShowNonIncentiveAd("chartboost", true, true, true, true, true);
    }
    public void OnFeedback()
    {
        audiosource.PlayOneShot(clickSound);
        rateUsDialog.SetActive(false);
    }
    public void OnReview()
    {
        audiosource.PlayOneShot(clickSound);
        // RateUs is recorded only when the review comes from the open rate-us dialog; the store
        // page opens in either case.
        if (rateUsDialog.activeSelf)
        {
            PlayerPrefs.SetInt("RateUs", 1);
            rateUsDialog.SetActive(false);
        }

        Application.OpenURL(UserPreferences.rateUsLink);
    }
    public void OnCross()
    {
        audiosource.PlayOneShot(clickSound);
        rateUsDialog.SetActive(false);
    }
    void CallRateUs()
    {
        // Once RateUs is 1, the dialog stays hidden and CallRU is no longer reset.
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            rateUsDialog.SetActive(true);
            PlayerPrefs.SetInt("CallRU", 0);
        }

    }

    public void app_1_btn()
    {
        AGameUtils.app_1();
    }
    public void app_2_btn()
    {
        AGameUtils.app_2();
    }

    public void app_3_btn()
    {
        AGameUtils.app_3();
    }

    public void app_4_btn()
    {
        AGameUtils.app_4();
    }
}
