using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void TryLaterThenLevelOneAndItsFinishUnlockLevelTwo()
    {
        string output = Play.Start(Play.ToLevelSelection, "show", Play.Next, "show", Play.Continue, "touch Player Finish", "wait 1", "show");

        Assert.Contains("Scene 2: LevelSelection", output);
        Assert.Contains("      1\n        Selected\n      2\n        Lock\n", output);
        Assert.Contains("ObjectiveText \"Complete your basic army training", output);
        Assert.Contains("Scene 4: GameOver", output);
        Assert.Contains("    LevelCompleteDialog\n", output);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
    }
}
