/*
 * Loads an ad at start and routes the back key through the ad wrapper, quitting the app when the
 * wrapper does not handle it.
 */
using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour
{
    void Start()
    {
        StartAppWrapper.loadAd();
    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {

            if (!StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }
        }
    }

    void exit()
    {
        Application.Quit();
    }
}
