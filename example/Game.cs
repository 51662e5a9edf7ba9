/*
 * Drives the game from standard input. Main builds scene 0 through Start, which hands EngineHost
 * the scene names and Scenes.Build, then passes each line to Run until the input ends or
 * Application.Quit sets EngineHost.quit. Run picks a command by its first word, looks objects up
 * among EngineHost.Objects, and advances the engine with EngineHost.Frame once a command is
 * carried out.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the first scene, then follows typed commands, one a line, until the
/// input ends or the game quits.
/// </summary>
public static class Game
{
    public static void Main()
    {
        Start();
        string line;
        while (!EngineHost.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception exception)
            {
                // A throwing line ends only itself. Click and the engine invoke with
                // DoNotWrapExceptions, so the printed exception is the script's own, not a
                // TargetInvocationException.
                Console.WriteLine(exception);
            }
        }
    }

    public static void Start() => EngineHost.Start(Scenes.Names, Scenes.Build);

    /// <summary>
    /// Follows one command; each runs at least one frame, and a line it can't follow prints why.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0f;
        // Only a two-word line can carry a number. It is parsed with the invariant culture, so
        // "wait 1.5" reads the same under every locale.
        bool hasNumber = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        switch (words.FirstOrDefault())
        {
            // A blank line has no words and does nothing, not even a frame.
            case null:
                break;
            case "click":
                Click(words);
                break;
            // Enum.TryParse also accepts a number such as "7" that names no key, so IsDefined
            // keeps those out and they fall to the default message.
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key):
                EngineHost.Key(key);
                break;
            case "wait" when hasNumber:
                // Seconds become frames of EngineHost.FrameTime, never fewer than one: "wait 1"
                // gives 10 frames, while "wait 0.02" rounds 0.2 to 0 and still runs 1. The loop
                // stops early once a frame sets quit.
                for (int i = 0; i < Math.Max(1, (int)Math.Round(number / EngineHost.FrameTime)) && !EngineHost.quit; i++)
                {
                    EngineHost.Frame();
                }
                break;
            case "touch" when words.Length == 3:
                // Both names are looked up so that each missing one is reported; unless both
                // exist, no frame runs.
                GameObject a = Find(words[1]), b = Find(words[2]);
                if (a != null && b != null)
                {
                    EngineHost.Touch(a, b);
                    EngineHost.Frame();
                }
                break;
            case "health" when hasNumber && GameObject.FindGameObjectWithTag("Player") != null:
                GameObject.FindGameObjectWithTag("Player").GetComponent<Invector.vCharacter>().currentHealth = number;
                EngineHost.Frame();
                break;
            case "show":
                // The frame comes first so that a pending scene load and any new Start calls have
                // happened before the listing.
                EngineHost.Frame();
                Console.WriteLine("Scene " + SceneManager.GetActiveScene().buildIndex + ": " + SceneManager.GetActiveScene().name);
                foreach (GameObject root in EngineHost.Objects.Where(o => o.transform.parent == null && o.activeSelf))
                {
                    Show(root.transform, "  ");
                }
                break;
            default:
                Console.WriteLine("Can't follow \"" + line + "\": the commands are click Script.Method [Object], key Escape, wait Seconds, touch A B, health N (with a player) and show");
                break;
        }
    }

    /// <summary>
    /// Returns the first object in creation order that has exactly this name and is active in the
    /// hierarchy, or null after printing why.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject found = EngineHost.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (found == null)
        {
            Console.WriteLine("No active object named " + name + " in this scene");
        }
        return found;
    }

    /// <summary>
    /// Calls the public method of the scene's active script, with the named object, or its
    /// component of the parameter's type, as the argument.
    /// </summary>
    static void Click(string[] words)
    {
        string[] target = words.Length > 1 ? words[1].Split('.') : new string[0];
        // A Type.Method target names a script type by its full name in the assembly that holds
        // AdsNetwork; any other shape leaves type null and ends in the message below.
        Type type = target.Length == 2 ? typeof(AdsNetwork).Assembly.GetType(target[0]) : null;
        Component script = type == null ? null : EngineHost.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        MethodInfo method = script?.GetType().GetMethod(target[1], BindingFlags.Public | BindingFlags.Instance);
        if (method == null)
        {
            Console.WriteLine("No active script with a public method " + (words.Length > 1 ? words[1] : "") + " in this scene");
            return;
        }
        object[] arguments = new object[method.GetParameters().Length];
        // With one parameter, the third word names an active object: a GameObject parameter gets
        // that object, and any other type gets its first component of that type, e.g. a Collider
        // parameter gets the object's Collider.
        if (arguments.Length == 1)
        {
            GameObject argument = words.Length == 3 ? Find(words[2]) : null;
            Type parameter = method.GetParameters()[0].ParameterType;
            arguments[0] = parameter == typeof(GameObject) ? argument : argument?.GetComponent(parameter);
            if (arguments[0] == null)
            {
                Console.WriteLine(words[1] + " needs an active object with a " + parameter.Name);
                return;
            }
        }
        method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        EngineHost.Frame();
    }

    /// <summary>
    /// Prints one line per object, indented two more spaces per level, with a Text's content in
    /// quotes and an Image's sprite name in brackets (empty brackets when it has no sprite); only
    /// children whose own activeSelf is true are followed.
    /// </summary>
    static void Show(Transform transform, string indent)
    {
        Text text = transform.GetComponent<Text>();
        Image image = transform.GetComponent<Image>();
        Console.WriteLine(indent + transform.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null ? " [" + image.sprite?.name + "]" : ""));
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                Show(transform.GetChild(i), indent + "  ");
            }
        }
    }
}
