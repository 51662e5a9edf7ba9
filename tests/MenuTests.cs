/*
 * Exercises the advert scene's Play Now button and the main menu and level selection buttons. The
 * main menu is reached by going to level selection and pressing Back. Each check reads a printed
 * URL or ad line, the active scene, or LevelId in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayNowOpensTheAdvertisedStoreAndGoesToLevelSelection()
    {
        string output = Play.Start("click InGame_Advert.advertisement_PlayNow");

        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio\n", output);
        Assert.Equal("LevelSelection", Play.Scene);
    }

    [Fact]
    public void MainMenuButtons()
    {
        Play.Start(Play.ToLevelSelection, "click LevelSelection.OnButton Back");

        Assert.Equal("Application.OpenURL: " + UserPreferences.rateUsLink + "\n", Play.More("click MainMenu.OnButton Rate"));
        Assert.Equal("Application.OpenURL: " + UserPreferences.moreAppsLink + "\n", Play.More("click MainMenu.OnButton More"));
        Assert.Contains("AdMob: interstitial ad", Play.More("click MainMenu.OnButton Play"));
        Assert.Equal("LevelSelection", Play.Scene);
    }

    [Fact]
    public void EscapeOpensTheExitPanelWithOneAd()
    {
        Play.Start(Play.ToLevelSelection, "click LevelSelection.OnButton Back");

        // The first Escape shows a Unity Ads video and opens the exit panel; a second Escape while
        // the panel is open prints nothing.
        Assert.Equal("Unity Ads: video ad\n", Play.More("key Escape"));
        Assert.True(Play.Shown("ExitPanel"));
        Assert.Equal("", Play.More("key Escape"));
        Play.More("click MainMenu.OnButton No");
        Assert.False(Play.Shown("ExitPanel"));

        // Reopening the panel and pressing Yes quits.
        Play.More("key Escape", "click MainMenu.OnButton Yes");
        Assert.True(EngineHost.quit);
    }

    [Fact]
    public void LevelSelectionUnlocksAndSelectsOnlyUnlockedLevels()
    {
        Play.Start(Play.ToLevelSelection, "click LevelSelection.OnButton Back");
        // With 3 unlocked, levels 1 to 3 are open, 3 is selected and stored as LevelId, and level
        // 4 is locked.
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        string output = Play.More("click MainMenu.OnButton Play", "show");
        Assert.Contains("      2\n      3\n        Selected\n      4\n        Lock\n", output);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelId"));

        Assert.Contains("      1\n      2\n        Selected\n      3\n      4\n", Play.More("click LevelSelection.OnButton 2", "show"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelId"));
        // Button 5 is beyond the unlocked levels, so LevelId stays at 2.
        Play.More("click LevelSelection.OnButton 5");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelId"));

        Assert.Equal("Application.OpenURL: " + UserPreferences.ad4Link + "\n", Play.More("click LevelSelection.OnButton Ad4"));
        // Next starts Level2 behind an AdMob interstitial.
        Assert.Contains("AdMob: interstitial ad\n", Play.More(Play.Next));
        Assert.True(Play.Shown("Level2"));
    }
}
