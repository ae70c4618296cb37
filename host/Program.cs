// The start: does Unity's part for the game's scripts on the engine stand-in in stubs/. It registers
// the two scenes, runs the frames and reads a player's commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One frame is 1/30 s, about 0.0333 s; every Engine.Frame call gets it, and wait sleeps
    /// (int)33.33 = 33 ms per frame.
    /// </summary>
    public const float FrameTime = 1f / 30f;

    public static void Main()
    {
        // Scenes must be registered before the first LoadScene looks one up by name.
        GameScenes.Register();
        Engine.LoadScene("preload");
        // One frame runs after the preload scene loads, before the first command is read.
        Engine.Frame(FrameTime);

        string line;
        // End of input stops the loop just as quit does, and both go on to SendApplicationQuit.
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces are collapsed and blank lines are skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            try
            {
                Run(words);
            }
            catch (Exception ex)
            {
                // Tap calls handlers through MethodInfo.Invoke, which wraps a handler's exception
                // in a TargetInvocationException, so the inner exception is printed to show the
                // handler's own message.
                Console.WriteLine("error: " + (ex.InnerException ?? ex).Message);
            }
            // A frame runs after every command, failed ones too, so delayed calls and tweens move
            // one step per command.
            Engine.Frame(FrameTime);
        }
        Engine.SendApplicationQuit();
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "tap":
                Console.WriteLine(Tap(words.Skip(1).ToArray()));
                break;
            case "wait":
                // InvariantCulture makes 1.5 parse the same under every locale; a missing argument
                // throws and Main prints the error.
                float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
                // wait 1 runs about 30 frames; the step is added as a float, so the exact count
                // can come out one higher.
                for (float t = 0; t < seconds; t += FrameTime)
                {
                    Engine.Frame(FrameTime);
                    Thread.Sleep((int)(FrameTime * 1000));
                }
                break;
            case "screen":
                foreach (string text in Screen()) Console.WriteLine(text);
                break;
            default:
                // Any unknown command prints this usage line and changes nothing.
                Console.WriteLine("commands: tap Type[#n] [Method [args...]], wait SECONDS, screen, quit");
                break;
        }
    }

    /// <summary>
    /// Calls the method (OnMouseDown by default) on the n-th active instance of the script, as a
    /// player's tap on the enemy or on a button wired to that handler.
    /// </summary>
    public static string Tap(params string[] args)
    {
        // Enemy#2 targets the instance at index 2 of type Enemy; without # the first one, index 0,
        // is used.
        string[] target = args[0].Split('#');
        int index = target.Length > 1 ? int.Parse(target[1]) : 0;
        // Assembly.GetType needs the full type name, so a type inside a namespace must be given
        // with it.
        Type type = typeof(GameManager).Assembly.GetType(target[0]);
        if (type == null) return "no script " + target[0];
        List<Component> found = Engine.FindAll(type);
        if (index >= found.Count) return "no active " + args[0];

        string methodName = args.Length > 1 ? args[1] : "OnMouseDown";
        string[] values = args.Skip(2).ToArray();
        // Takes the first method with that name that accepts the given count of values once
        // defaulted parameters are filled: tap GameManager EarnGold 50 picks EarnGold and leaves
        // isCollected at its default of true.
        MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length >= values.Length
                && m.GetParameters().Skip(values.Length).All(p => p.HasDefaultValue));
        if (method == null) return "no method " + type.Name + "." + methodName;

        // Given values are converted to each parameter's type in order; the rest take their
        // declared defaults.
        object[] parameters = method.GetParameters().Select((p, i) => i < values.Length ? Convert(values[i], p.ParameterType) : p.DefaultValue).ToArray();
        method.Invoke(found[index], parameters);
        return "tapped " + args[0] + " " + methodName;
    }

    static object Convert(string value, Type type)
    {
        // Enum names match case-insensitively, so normal and NORMAL both parse.
        if (type.IsEnum) return Enum.Parse(type, value, true);
        // Text that does not fit the type throws a FormatException, which Main prints as an error.
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Each active, non-empty UI Text of the scene as "path: text".
    /// </summary>
    public static List<string> Screen()
    {
        List<string> lines = new List<string>();
        foreach (GameObject root in Engine.Roots.ToList())
        {
            foreach (Text text in root.GetComponentsInChildren<Text>())
            {
                // Disabled texts and empty ones are skipped, so a cleared text such as the boss
                // timer prints nothing.
                if (!text.enabled || string.IsNullOrEmpty(text.text)) continue;
                string path = text.name;
                // The path is built by walking up the parents to the root, e.g. a popup text
                // nested under its panel prints as the panel's name, a slash, and its own name.
                for (Transform parent = text.transform.parent; parent != null; parent = parent.parent) path = parent.name + "/" + path;
                // Line breaks become " | " so the DPS text prints as DPS: 10 | Tap: 1 on one line.
                lines.Add(path + ": " + text.text.Replace("\n", " | "));
            }
        }
        return lines;
    }
}
