/*
 * Drives the in-level menus through Time.timeScale. The objective dialog opens at level start with
 * the game frozen, and pause and help freeze it again while their dialogs show; continue, OK and
 * resume set the scale back to 1. Restart and main menu destroy the player object and load a
 * scene, each requesting an interstitial, as pausing does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoBehaviour
{

    public GameObject pauseGameDialogueBg;
    public GameObject gameObjectiveDialog;
    public GameObject okBtn;
    public GameObject playContinueBtn;
    public GameObject reload_image;
    GameObject player;
    public AudioClip clickSound;
    AudioSource audiosource;
    void Start()
    {
        audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
        gameObjectiveDialog.SetActive(true);
        // OK is hidden, so the opening dialog is closed with the continue button.
        okBtn.SetActive(false);

        player = GameObject.FindGameObjectWithTag("Player");
        reload_image.SetActive(false);
        pauseGameDialogueBg.SetActive(false);
        // GameplayController2 runs its Start earlier (execution order -1) and sets the scale to 1,
        // so when both are in the scene this check sees 1 and freezes the level behind the
        // objective dialog.
        if (Time.timeScale == 1.0f)
        {
            Time.timeScale = 0f;
        }
    }

    public void puaseBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        pauseGameDialogueBg.SetActive(true);
        Time.timeScale = 0;

        AdsNetwork.ShowNonIncentiveAd("chartboost", true, true, true, true, true);
    }
    public void resumeBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        pauseGameDialogueBg.SetActive(false);
        Time.timeScale = 1;

    }

    public void restartBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        pauseGameDialogueBg.SetActive(false);
        Destroy(player);
        // Reloading the scene opens the level frozen again behind its objective dialog, as Start does.
        Application.LoadLevel(Application.loadedLevel);
        AdsNetwork.ShowNonIncentiveAd("adcolony", true, true, true, true, true);
    }

    public void mainMenuBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        Destroy(player);
        // The time scale is left as it is; MainMenu's Start sets it back to 1.
        Application.LoadLevel("MainMenu");
        AdsNetwork.ShowNonIncentiveAd("adcolony", true, true, true, true, true);

    }

    public void helpBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);

        gameObjectiveDialog.SetActive(true);
        // Help reuses the objective dialog and swaps continue for OK; OK then hides the dialog and
        // unfreezes time.
        okBtn.SetActive(true);
        playContinueBtn.SetActive(false);
        Time.timeScale = 0;

    }
    public void playBtnContinueOnCliCk()
    {
        audiosource.PlayOneShot(clickSound);

        Time.timeScale = 1;
        gameObjectiveDialog.gameObject.SetActive(false);
    }
    
    public void OkBtnOnClickToHideHelpDialgue()
    {
        audiosource.PlayOneShot(clickSound);
        okBtn.SetActive(false);


        gameObjectiveDialog.gameObject.SetActive(false);

        Time.timeScale = 1;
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
