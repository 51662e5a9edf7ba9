/*
 * Covers the game-over scene reached by winning a level: the completion dialog and unlock rules,
 * the rating prompt, the buttons that leave with an ad, and the promotion icons. Play.Win starts a
 * fresh run, writes UnlockedLevels and LevelId to PlayerPrefs, then plays the selected level to
 * its finish, so each test controls progress before the win.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests
{
    [Fact]
    public void WinningTheLastLevelUnlocksNothingAndHidesNext()
    {
        // Level 15 with 15 unlocked is the last level, so the Next button stays hidden and
        // UnlockedLevels remains 15.
        string output = Play.Win(15, 15);

        Assert.Contains("AudioSource.PlayOneShot: levelComplete", output);
        Assert.True(Play.Shown("LevelCompleteDialog"));
        Assert.False(Play.Shown("NextButton"));
        Assert.Equal(15, PlayerPrefs.GetInt("UnlockedLevels"));
        // Going back to the main menu and pressing Play shows level selection with level 15 still
        // marked Selected.
        Assert.Contains("      15\n        Selected\n", Play.More("click GameOver.OnMainMenueBtnClick", "click MainMenu.OnButton Play", "show"));
    }

    [Fact]
    public void ReplayingALevelUnlocksNothing()
    {
        // Winning level 1 when 3 are already unlocked leaves the count at 3 and still offers Next.
        Play.Win(1, 3);

        Assert.True(Play.Shown("NextButton"));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void TheRatePromptOpensTheStoreOrCloses()
    {
        Play.Win(1, 1);
        Assert.True(Play.Shown("RateUsDialog"));
        Assert.Contains("Application.OpenURL: " + UserPreferences.rateUsLink + "\n", Play.More("click GameOver.OnReview"));
        Assert.False(Play.Shown("RateUsDialog"));
        // Pressing Review sets RateUs to 1 in PlayerPrefs.
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));

        // Feedback and Cross must each close the prompt on a fresh win.
        foreach (string close in new[] { "click GameOver.OnFeedback", "click GameOver.OnCross" })
        {
            Play.Win(1, 1);
            Play.More(close);
            Assert.False(Play.Shown("RateUsDialog"));
        }
    }

    [Fact]
    public void MainMenuRestartAndNextLeaveWithAnAd()
    {
        Play.Win(1, 1);
        Assert.Contains("AdColony: video ad", Play.More("click GameOver.OnRestartBtnClick"));
        Assert.Equal("GamePlay", Play.Scene);

        Play.Win(1, 1);
        Assert.Contains("AdColony: video ad", Play.More("click GameOver.OnMainMenueBtnClick"));
        Assert.Equal("MainMenu", Play.Scene);

        Play.Win(1, 1);
        // Next moves LevelId from 1 to 2 and returns to level selection.
        Assert.Contains("Chartboost: interstitial ad", Play.More("click GameOver.OnNextBtnClick"));
        Assert.Equal("LevelSelection", Play.Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelId"));
    }

    [Fact]
    public void PromotionShowsFiveDistinctIconsRedrawnAndOpensTheClickedOne()
    {
        Play.Win(1, 1);
        Sprite[] icons = Enumerable.Range(1, 5).Select(i => Play.Object("Promo" + i).GetComponent<Image>().sprite).ToArray();

        Assert.Equal(5, icons.Select(icon => icon.name).Distinct().Count());
        // Names are Icon1 to Icon11, and the five shown are all different.
        Assert.All(icons, icon => Assert.Matches("^Icon([1-9]|1[01])$", icon.name));
        // The store link ends with the icon's number; Substring(4) drops the "Icon" prefix, so
        // Icon7 opens the promo app link ending in 7.
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=com.example.promo.app" + icons[0].name.Substring(4) + "\n",
            Play.More("click IconWisePromotion.OnButtonClick Promo1"));

        // After five seconds Promo1 must hold a different sprite object.
        Play.More("wait 5");
        Assert.NotSame(icons[0], Play.Object("Promo1").GetComponent<Image>().sprite);
    }
}
