/*
 * Drives a level from the first scene: level selection, the objective dialog, the timer, pause and
 * help, failure by time or by health, and pickups. ToLevelSelection leaves the advert scene, Next
 * loads the selected level, and Continue is the objective dialog button that starts play. The
 * commands after these are timed waits, touches between named objects, health changes and clicks
 * on handler methods. Assertions read the printed scene tree, the time scale and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TryLaterThenLevelOneAndItsFinishUnlockLevelTwo()
    {
        // Finish appears by 0.4 s after touching it, and the GameOver scene loads by 0.5 s.
        string output = Play.Start(Play.ToLevelSelection, "show", Play.Next, "show", Play.Continue, "touch Player Finish", "wait 0.4");

        Assert.Contains("Scene 2: LevelSelection", output);
        // In the printed tree, level 1 is marked Selected and level 2 is locked.
        Assert.Contains("      1\n        Selected\n      2\n        Lock\n", output);
        Assert.Contains("ObjectiveText \"Complete your basic army training", output);
        Assert.True(Play.Shown("Finish"));

        output = Play.More("wait 0.1", "show");
        Assert.Contains("Scene 4: GameOver", output);
        Assert.Contains("    LevelCompleteDialog\n", output);
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
        // Finishing level 1 raises UnlockedLevels to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void ALevelStartsFrozenAtTheSpawnPointBehindItsObjective()
    {
        Play.Start(Play.ToLevelSelection);
        // LevelId is set after reaching level selection, so Next loads Level2.
        PlayerPrefs.SetInt("LevelId", 2);
        string output = Play.More(Play.Next, "wait 1", "show");

        Assert.Contains("    Levels\n      Level2\n  TimerPerLevel\n", output);
        Assert.Contains("ObjectiveText \"Complete all challenging hurdles.", output);
        // Still 03:20 after a one-second wait, because the clock does not run before Continue.
        Assert.Contains("TimerText \"03:20\"", output);
        // The player stands at the spawn point, z = -20.
        Assert.Equal(-20f, GameObject.FindGameObjectWithTag("Player").transform.position.z);
    }

    [Fact]
    public void PauseAndHelpStopTheClockUntilResumed()
    {
        Play.Start(Play.ToLevelSelection, Play.Next, Play.Continue);

        // Pausing shows a Chartboost interstitial and sets the time scale to 0.
        Assert.Contains("Chartboost: interstitial ad", Play.More("click GamePlayController.puaseBtnOnClick"));
        Assert.True(Play.Shown("PauseDialog"));
        Assert.Equal(0f, Time.timeScale);
        string[] links = { UserPreferences.ad1Link, UserPreferences.ad2Link, UserPreferences.ad3Link, UserPreferences.ad4Link };
        // App buttons 1 to 4 open ad1Link to ad4Link in that order.
        for (int app = 1; app <= 4; app++)
        {
            Assert.Contains("Application.OpenURL: " + links[app - 1] + "\n", Play.More("click GamePlayController.app_" + app + "_btn"));
        }
        Play.More("click GamePlayController.resumeBtnOnClick");
        Assert.False(Play.Shown("PauseDialog"));
        Assert.Equal(1f, Time.timeScale);

        // Help reuses the objective dialog with an OK button instead of Continue and freezes time
        // until OK hides it.
        Play.More("click GamePlayController.helpBtnOnClick");
        Assert.True(Play.Shown("OkButton"));
        Assert.False(Play.Shown("ContinueButton"));
        Assert.Equal(0f, Time.timeScale);
        Play.More("click GamePlayController.OkBtnOnClickToHideHelpDialgue");
        Assert.False(Play.Shown("ObjectiveDialog"));
        Assert.Equal(1f, Time.timeScale);

        // Restart shows an AdColony ad and reopens the objective dialog with time frozen again.
        Assert.Contains("AdColony: video ad", Play.More("click GamePlayController.restartBtnOnClick"));
        Assert.True(Play.Shown("ObjectiveDialog"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("AdColony: video ad", Play.More("click GamePlayController.mainMenuBtnOnClick"));
        Assert.Equal("MainMenu", Play.Scene);
    }

    [Fact]
    public void WhenTheClockRunsOutTimesUp()
    {
        Play.Start(Play.ToLevelSelection, Play.Next, Play.Continue, "wait 10");
        Assert.Equal("01:59", Play.Object("TimerText").GetComponent<Text>().text);

        // Another 121 seconds runs the clock out, which records "Time'sUp" and plays the timesUp
        // sound.
        string output = Play.More("wait 121");
        Assert.Equal("Time'sUp", PlayerPrefs.GetString("GameOver"));
        Assert.Contains("AudioSource.PlayOneShot: timesUp", output);
        Assert.True(Play.Shown("TimesUpDialog"));
    }

    [Fact]
    public void AtNoHealthTheLevelFailsTwoSecondsLater()
    {
        // At 1.5 s after health reaches 0 the player is still shown; the failure arrives by 2.5 s.
        Play.Start(Play.ToLevelSelection, Play.Next, Play.Continue, "health 0", "wait 1.5");
        Assert.True(Play.Shown("Player"));

        string output = Play.More("wait 1");
        Assert.Contains("AudioSource.PlayOneShot: levelFail", output);
        Assert.True(Play.Shown("GameOverDialog"));
    }

    [Fact]
    public void OnlyThePlayerPicksUpAnItem()
    {
        Play.Start(Play.ToLevelSelection, Play.Next, Play.Continue);
        // A non-player object touching the pickup plays no sound and leaves its model visible.
        Assert.DoesNotContain("PlayOneShot", Play.More("touch Finish Pickup"));
        Assert.True(Play.Object("Model").GetComponent<Renderer>().enabled);

        Assert.Contains("AudioSource.PlayOneShot: pickup", Play.More("touch Player Pickup"));
        // Picking up hides the model, shows the particle, and removes the Pickup object within
        // half a second.
        Assert.False(Play.Object("Model").GetComponent<Renderer>().enabled);
        Assert.True(Play.Shown("Particle"));
        Play.More("wait 0.5");
        Assert.Null(Play.Object("Pickup"));
    }

    [Fact]
    public void AnItemPulsesWhileTheClockRuns()
    {
        Play.Start(Play.ToLevelSelection, Play.Next, "wait 1");
        // Scale stays at 1 before Continue because the pulse follows the running clock.
        Assert.Equal(1f, Play.Object("Pickup").transform.localScale.x);

        Play.More(Play.Continue, "wait 0.5");
        // After half a second of play the expected scale is 1 + sin(1.2), compared to three
        // decimal places.
        Assert.Equal(1f + System.MathF.Sin(1.2f), Play.Object("Pickup").transform.localScale.x, 3);
    }
}
