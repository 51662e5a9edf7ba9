/*
 * Handles the main menu buttons by object name, plus an exit-confirm panel that Escape opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    public GameObject exitPanel;

	void Start () {
        // Restores normal time, since gameplay scenes may leave it at 0.
        Time.timeScale = 1;
	}

    private void Update()
    {
        // GetKey stays true while Escape is held, so the panel check limits each opening to one
        // panel show and one interstitial; No hides the panel, so the next press repeats both.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (!exitPanel.activeSelf)
            {
                exitPanel.SetActive(true);
                AdsNetwork.ShowNonIncentiveAd("unity", true, true, true, true, true);
            }
        }
    }


    public void OnButton(GameObject _gameObject)
    {
        string buttonName = _gameObject.name;
         switch (buttonName)
        {
            case "Play":
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                AdsNetwork.ShowNonIncentiveAd("admob", true, true, true, true, true);
                break;
            case "Rate":
                Application.OpenURL(UserPreferences.rateUsLink);
                break;
            case "More":
                Application.OpenURL(UserPreferences.moreAppsLink);
                break;
            case "Yes":
                Application.Quit();
                break;
            case "No":
                exitPanel.SetActive(false);

                break;



        }
    }

}
