using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the game through the example's typed commands and returns what it printed.
/// </summary>
static class Play
{
    public const string ToLevelSelection = "click InGame_Advert.advertisement_TryLater";
    public const string Next = "click LevelSelection.OnButton Next";
    public const string Continue = "click GamePlayController.playBtnContinueOnCliCk";

    static readonly StringWriter output = new StringWriter();

    /// <summary>
    /// A fresh run from the first scene, then the lines; returns all it printed.
    /// </summary>
    public static string Start(params string[] lines)
    {
        Console.SetOut(output);
        return Printed(() =>
        {
            Game.Start();
            Array.ForEach(lines, Game.Run);
        });
    }

    /// <summary>
    /// What the run prints while doing action.
    /// </summary>
    public static string Printed(Action action)
    {
        output.GetStringBuilder().Clear();
        action();
        return output.ToString();
    }

    public static string More(params string[] lines) => Printed(() => Array.ForEach(lines, Game.Run));

    /// <summary>
    /// Level selection with the given progress, then a win of the selected level.
    /// </summary>
    public static string Win(int level, int unlockedLevels)
    {
        Start(ToLevelSelection);
        PlayerPrefs.SetInt("UnlockedLevels", unlockedLevels);
        PlayerPrefs.SetInt("LevelId", level);
        return More(Next, Continue, "touch Player Finish", "wait 1");
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static GameObject Object(string name) => EngineHost.Objects.FirstOrDefault(o => o.name == name);

    public static bool Shown(string name) => Object(name)?.activeInHierarchy == true;
}
