/*
 * Builds each scene in code. EngineHost calls Build with a build index when it loads a scene, and
 * Build adds a camera, then the scene's objects, wiring script fields to them. Each new GameObject
 * joins the current scene at once, and AddComponent runs a script's Awake before the fields below
 * are set; Start runs only after Build returns, so scripts see this wiring from Start on. The
 * order of Names must match the cases of Build, because a load by name uses the name's index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's scenes in build order, each made of the objects and fields its scripts use.
/// </summary>
public static class Scenes
{
    public static readonly string[] Names = { "InGame_Advert", "MainMenu", "LevelSelection", "GamePlay", "GameOver" };

    public static void Build(int index)
    {
        // Every scene gets a camera tagged MainCamera so Camera.main finds it, with an AudioSource
        // beside it; an index outside 0 to 4 builds only this camera.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        switch (index)
        {
            case 0:
                AdvertScene();
                break;
            case 1:
                MenuScene();
                break;
            case 2:
                SelectionScene();
                break;
            case 3:
                PlayScene();
                break;
            case 4:
                GameOverScene();
                break;
        }
    }

    /// <summary>
    /// The object starts inactive, so it and everything under it stay out of Find, tag lookups and
    /// engine messages until a script calls SetActive(true) on it.
    /// </summary>
    static GameObject Hidden(string name, Transform parent)
    {
        GameObject gameObject = new GameObject(name, parent);
        gameObject.SetActive(false);
        return gameObject;
    }

    static void Buttons(Transform parent, params string[] names)
    {
        foreach (string name in names)
        {
            new GameObject(name, parent).AddComponent<Button>();
        }
    }

    /// <summary>
    /// A clip holds only its name, which AudioSource.PlayOneShot prints.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void AdvertScene()
    {
        // UserPreferences is made first, so its Awake runs before those of the scripts after it.
        new GameObject("UserPreferences").AddComponent<UserPreferences>();
        new GameObject("AdsNetwork").AddComponent<AdsNetwork>();
        new GameObject("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
        InGame_Advert advert = new GameObject("InGame_Advert").AddComponent<InGame_Advert>();
        advert.advertisementImage = Hidden("AdvertisementImage", advert.transform);
    }

    static void MenuScene()
    {
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        Buttons(menu.transform, "Play", "Rate", "More");
        menu.exitPanel = Hidden("ExitPanel", menu.transform);
        Buttons(menu.exitPanel.transform, "Yes", "No");
    }

    static void SelectionScene()
    {
        LevelSelection selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
        selection.levels = new GameObject("Levels", selection.transform).transform;
        // Levels are named 1 to 15 so Find can reach each by its number; each starts with a hidden
        // Selected child and a visible Lock child.
        for (int i = 1; i <= 15; i++)
        {
            GameObject level = new GameObject(i.ToString(), selection.levels);
            level.AddComponent<Button>();
            Hidden("Selected", level.transform);
            new GameObject("Lock", level.transform);
        }
        selection.loading = Hidden("Loading", selection.transform);
        Buttons(selection.transform, "Next", "Back", "UnlockLevel", "Ad1", "Ad2", "Ad3", "Ad4");
    }

    static void PlayScene()
    {
        GamePlayController controller = new GameObject("GamePlayController").AddComponent<GamePlayController>();
        controller.clickSound = Clip("click");
        controller.pauseGameDialogueBg = new GameObject("PauseDialog", controller.transform);
        Buttons(controller.pauseGameDialogueBg.transform, "App1", "App2", "App3", "App4");
        controller.gameObjectiveDialog = new GameObject("ObjectiveDialog", controller.transform);
        // The objective text sits in the objective dialog and is also handed to Objectives below,
        // so both scripts share one Text.
        Text objectiveText = new GameObject("ObjectiveText", controller.gameObjectiveDialog.transform).AddComponent<Text>();
        controller.okBtn = new GameObject("OkButton", controller.gameObjectiveDialog.transform);
        controller.playContinueBtn = new GameObject("ContinueButton", controller.gameObjectiveDialog.transform);
        controller.reload_image = new GameObject("ReloadImage", controller.transform);

        GameplayController2 levelController = new GameObject("GameplayController2").AddComponent<GameplayController2>();
        levelController.levels = new GameObject("Levels", levelController.transform);
        for (int i = 1; i <= 15; i++)
        {
            Hidden("Level" + i, levelController.levels.transform);
        }

        TimerPerLevel timer = new GameObject("TimerPerLevel").AddComponent<TimerPerLevel>();
        timer.TimerMinutesText = new GameObject("TimerText", timer.transform).AddComponent<Text>();
        levelController.time_counter = timer;

        // Tagged Player so the health command finds it; its Collider lets touch reach it, and its
        // health starts at 100.
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Invector.vCharacter>().currentHealth = 100f;
        player.AddComponent<Collider>();
        // Objectives' Awake runs here, before player, objectiveText and player_position are
        // assigned.
        Objectives objectives = player.AddComponent<Objectives>();
        objectives.player = player;
        objectives.objectiveText = objectiveText;
        objectives.player_position = new[] { new GameObject("SpawnPoint").transform };
        objectives.player_position[0].position = new Vector3(0f, 1f, -20f);

        // A root object tagged level_completed with a Collider, so "touch Player Finish" sends
        // OnTriggerEnter both ways.
        new GameObject("Finish") { tag = "level_completed" }.AddComponent<Collider>();

        // The Collider, the AudioSource and the Model child with its Renderer exist before
        // PickupItem's Awake; the Particle child is made after it.
        GameObject pickup = new GameObject("Pickup");
        pickup.AddComponent<Collider>();
        pickup.AddComponent<AudioSource>();
        new GameObject("Model", pickup.transform).AddComponent<Renderer>();
        PickupItem item = pickup.AddComponent<PickupItem>();
        item._audioClip = Clip("pickup");
        item._particle = new GameObject("Particle", pickup.transform);
        loopScale pulse = pickup.AddComponent<loopScale>();
        pulse.speed = 2f;
        pulse.scale = new Vector3(1f, 1f, 1f);
    }

    static void GameOverScene()
    {
        GameOver gameOver = new GameObject("GameOver").AddComponent<GameOver>();
        // The four dialogs start hidden, and NextButton sits inside the level-complete dialog, so
        // it stays inactive until that dialog is shown.
        gameOver.rateUsDialog = Hidden("RateUsDialog", gameOver.transform);
        gameOver.timesUpDialog = Hidden("TimesUpDialog", gameOver.transform);
        gameOver.levelCompleteDialog = Hidden("LevelCompleteDialog", gameOver.transform);
        gameOver.gameoverDialog = Hidden("GameOverDialog", gameOver.transform);
        gameOver.NextButton = new GameObject("NextButton", gameOver.levelCompleteDialog.transform);
        gameOver.loadingImage = new GameObject("LoadingImage", gameOver.transform);
        gameOver.clickSound = Clip("click");
        gameOver.levelCompleteSound = Clip("levelComplete");
        gameOver.timesUpSound = Clip("timesUp");
        gameOver.levelFailSound = Clip("levelFail");

        GameObject promotion = new GameObject("IconWisePromotion");
        new GameObject("Title", promotion.transform);
        for (int i = 1; i <= 5; i++)
        {
            GameObject icon = new GameObject("Promo" + i, promotion.transform);
            icon.AddComponent<Image>();
            icon.AddComponent<Button>();
        }
        // IconWisePromotion is added last, so its Awake already finds the Title child and the five
        // Promo icons, each with an Image and a Button.
        promotion.AddComponent<IconWisePromotion>();
    }
}
