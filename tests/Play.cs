using System;
using System.IO;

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
        output.GetStringBuilder().Clear();
        Game.Start();
        foreach (string line in lines)
        {
            Game.Run(line);
        }
        return output.ToString();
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
}
