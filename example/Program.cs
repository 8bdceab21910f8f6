// The start: it does the Unity host's part for the game's scripts. It hands the engine stand-in
// of stubs/ the three scenes and turns the commands typed on standard input into frames, button
// clicks and driving.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The length of one frame, in seconds.
    /// </summary>
    public const float Frame = 0.02f;

    const string Usage = "commands: wait SECONDS | click METHOD | drive X Y Z | set CLASS.FIELD VALUE | show NAME";

    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            {
                Console.WriteLine(Usage);
            }
        }
    }

    static bool Run(string[] words)
    {
        var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        bool numeric = !numbers.Any(float.IsNaN);
        switch (words.FirstOrDefault())
        {
            case "wait" when numbers.Length == 1 && numeric:
                Wait(numbers[0]);
                return true;
            case "click" when words.Length == 2:
                Click(words[1]);
                return true;
            case "drive" when numbers.Length == 3 && numeric:
                Drive(new Vector3(numbers[0], numbers[1], numbers[2]));
                return true;
            case "set" when words.Length == 3 && int.TryParse(words[2], out var value):
                return Set(words[1], value);
            case "show" when words.Length == 2:
                var shown = Engine.Objects.FirstOrDefault(o => o.name == words[1]);
                Console.WriteLine(shown == null ? "no object " + words[1] : shown.name + " at " + shown.transform.position + (shown.activeSelf ? ", shown" : ", hidden"));
                return true;
        }
        return false;
    }

    /// <summary>
    /// Runs frames for that many seconds.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Engine.Step(Frame);
        }
    }

    /// <summary>
    /// Calls the public method of that name on a script of an active object, as a button does.
    /// </summary>
    public static void Click(string method)
    {
        var script = Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null)
        {
            Console.WriteLine("no script of an active object has " + method);
        }
        else
        {
            Engine.Send(script, method);
        }
    }

    /// <summary>
    /// Puts the object tagged Player there, as the driver and the car controller would.
    /// </summary>
    public static void Drive(Vector3 position)
    {
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
        {
            Console.WriteLine("no object tagged Player");
        }
        else
        {
            player.transform.position = position;
        }
    }

    /// <summary>
    /// Sets a static int of the scripts, as the missing main menu would.
    /// </summary>
    static bool Set(string name, int value)
    {
        var parts = name.Split('.');
        var field = parts.Length == 2 ? typeof(GameMaster).Assembly.GetType(parts[0])?.GetField(parts[1], BindingFlags.Public | BindingFlags.Static) : null;
        if (field?.FieldType != typeof(int))
        {
            return false;
        }
        field.SetValue(null, value);
        return true;
    }
}
