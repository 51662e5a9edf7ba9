/*
 * Manages the level-select grid. Each child of levels is a level button named by its number; its
 * child 1 is hidden once the level is unlocked, and its child 0 marks the selected level. On start
 * the highest unlocked level is selected and its number saved as LevelId for the gameplay scene.
 * Clicking another unlocked level moves the mark and LevelId there.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{


    public Transform levels;
    int unlockedLevels;
    public GameObject loading;

    void Start()
    {
        Time.timeScale = 1;
        // A first run has no stored value, so level 1 is unlocked; this keeps
        // GetChild(unlockedLevels - 1) below at index 0 or more.
        if (PlayerPrefs.GetInt("UnlockedLevels", 0).Equals(0))
        {
            PlayerPrefs.SetInt("UnlockedLevels", 1);
        }

        unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels", 0);
        SetCurrentLevel();
    }

    public void OnButton(GameObject _gameObject)
    {
        string buttonName = _gameObject.name;
        switch (buttonName)
        {
            case "1":
            case "2":
            case "3":
            case "4":
            case "5":
            case "6":
            case "7":
            case "8":
            case "9":
            case "10":
            case "11":
            case "12":
            case "13":
            case "14":
            case "15":
                OnLevel(_gameObject);
                break;
            case "Next":
                loading.SetActive(true);
                 // Next moves one build index forward and Back one back, so the scene order in the
                 // build matters.
                 SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                AdsNetwork.ShowNonIncentiveAd("admob", true, true, true, true, true);
                break;
            case "Back":
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
                break;
            case "UnlockLevel":
                break;
            case "Ad1":
                Application.OpenURL(UserPreferences.ad1Link);
                break;
            case "Ad2":
                Application.OpenURL(UserPreferences.ad2Link);
                break;
            case "Ad3":
                Application.OpenURL(UserPreferences.ad3Link);
                break;
            case "Ad4":
                Application.OpenURL(UserPreferences.ad4Link);
                break;
        }
        
    }

    void SetCurrentLevel()
    {
        for (int i = 1; i <= unlockedLevels; i++)
        {
            levels.GetChild(i - 1).transform.GetChild(1).gameObject.SetActive(false);
        }
        // Example: with UnlockedLevels 4, buttons 1 to 4 lose child 1, button 4 gets the mark and
        // LevelId becomes 4.
        levels.GetChild(unlockedLevels - 1).transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("LevelId", unlockedLevels);
    }
   

    public void OnLevel(GameObject levelButton)
    {
        // A click on a button whose child 1 is still showing is ignored.
        if (!levelButton.transform.GetChild(1).gameObject.activeSelf)
        {
            for (int i = 1; i <= unlockedLevels; i++)
            {
                if (i.ToString() == levelButton.name)
                {
                    levelButton.transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    // Clears the mark from every other unlocked button.
                    levels.GetChild(i - 1).transform.GetChild(0).gameObject.SetActive(false);
                }
            }
            // The button name, already matched as 1 to 15 in OnButton, is the level number.
            PlayerPrefs.SetInt("LevelId", int.Parse(levelButton.name));
        }
    }

  

}
