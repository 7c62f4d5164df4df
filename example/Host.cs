// The host's part, which the engine's player does in the real game: registers the scenes that
// Scenes.cs builds, loads the menu, runs frames of 1/60 s and plays the actions read one a line,
// printing what changes on the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each Step advances the player loop by this much, so "wait 0.5" becomes 0.5 / (1/60) = 30
    /// frames.
    /// </summary>
    const float FrameTime = 1f / 60;
    /// <summary>
    /// These fields are static because the scene callbacks registered in Run reach them; Run sets
    /// output and screen afresh on each call.
    /// </summary>
    static TextWriter output;
    static List<string> screen;
    /// <summary>
    /// A scene's build callback sets this, so Step can tell that a load happened during its frame.
    /// </summary>
    static bool sceneLoaded;

    public static void Main() => Run(ReadLines(Console.In), Console.Out);

    static IEnumerable<string> ReadLines(TextReader reader)
    {
        for (string line; (line = reader.ReadLine()) != null;) yield return line;
    }

    /// <summary>Plays the actions as Main does and returns what was printed.</summary>
    public static string Run(params string[] actions)
    {
        var printed = new StringWriter();
        Run(actions, printed);
        return printed.ToString();
    }

    public static void Run(IEnumerable<string> actions, TextWriter writer)
    {
        output = writer;
        screen = new List<string>();
        PlayerLoop.Reset(writer);
        foreach (var scene in Scenes.All)
        {
            var build = scene.Value;
            string name = scene.Key;
            PlayerLoop.RegisterScene(name, () =>
            {
                output.WriteLine($"== {name} ==");
                // Clearing the remembered screen makes the next PrintScreen list every line of the
                // new scene as added, with no removals for the scene left behind.
                screen.Clear();
                sceneLoaded = true;
                build();
            });
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Step();
        PrintScreen();
        foreach (string line in actions)
        {
            // Blank lines take no frame and print nothing.
            if (line.Trim().Length == 0) continue;
            Act(line.Trim());
            PrintScreen();
        }
        PlayerLoop.Quit();
    }

    // One frame, and one more after a scene load so that the new scene has started.
    static void Step()
    {
        sceneLoaded = false;
        PlayerLoop.Frame(FrameTime);
        if (sceneLoaded) PlayerLoop.Frame(FrameTime);
    }

    static void Act(string line)
    {
        // The split gives at most three words, so the last argument keeps its spaces: "type Name
        // hello world" gives words[2] = "hello world".
        var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture makes "0.5" parse the same in any locale; a missing word throws
        // IndexOutOfRangeException, which the catch below prints.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                case "wait":
                    // The time is rounded to whole frames, with at least one, so "wait 0" runs 1
                    // frame; the return skips the extra Step at the end of Act.
                    for (int i = Math.Max(1, (int)Math.Round(Number(1) / FrameTime)); i > 0; i--) Step();
                    return;
                case "tap":
                    Mouse(Number(1), Number(2), true);
                    Mouse(Number(1), Number(2), false);
                    return;
                case "drag":
                    // The line is split again in full because words holds at most three parts and
                    // a drag needs four numbers.
                    var ends = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                    var from = new Vector3(ends[0], ends[1], 0);
                    var to = new Vector3(ends[2], ends[3], 0);
                    // There is one move for each 10 units: a drag from (0, 0) to (25, 0) moves to
                    // x = 8.33, 16.67 and 25, then releases, which with the press makes five
                    // frames.
                    int steps = Math.Max(1, (int)Math.Ceiling((to - from).magnitude / 10));
                    Mouse(from.x, from.y, true);
                    for (int i = 1; i <= steps; i++)
                    {
                        var at = from + (to - from) * ((float)i / steps);
                        Mouse(at.x, at.y, true);
                    }
                    Mouse(to.x, to.y, false);
                    return;
                case "key":
                    Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "click":
                    // A missing object prints both Find's line and "no button"; a button that is
                    // not interactable leaves its listeners uncalled.
                    var button = Find(words[1])?.GetComponent<Button>();
                    if (button == null) output.WriteLine($"no button {words[1]}");
                    else if (!button.interactable) output.WriteLine($"{words[1]} is not interactable");
                    else button.onClick.Invoke();
                    break;
                case "type":
                    var field = Find(words[1])?.GetComponent<InputField>();
                    // A missing word after the name sets the text to empty.
                    if (field == null) output.WriteLine($"no input field {words[1]}");
                    else field.text = words.Length > 2 ? words[2] : "";
                    break;
                default:
                    // Any other first word names an object and the second word a public method,
                    // which Call runs.
                    if (words.Length < 2) output.WriteLine($"unknown action {line}");
                    else Call(words[0], words[1], words.Length > 2 ? words[2] : null);
                    break;
            }
        }
        catch (Exception e)
        {
            // A failing action prints its exception type and message and still gets its frame
            // below.
            output.WriteLine($"{e.GetType().Name}: {e.Message}");
        }
        // Key, click, type and method actions end with one frame, so their effects reach the
        // screen that Run prints next.
        Step();
    }

    static void Mouse(float x, float y, bool pressed)
    {
        // Each mouse change gets its own frame, so a tap takes two frames.
        Input.SetMouse(x, y, pressed);
        Step();
    }

    static GameObject Find(string name)
    {
        var found = GameObject.Find(name);
        if (found == null) output.WriteLine($"no active object {name}");
        return found;
    }

    // Calls the handler that a button of the scene would call.
    static void Call(string objectName, string methodName, string argument)
    {
        var target = Find(objectName);
        if (target == null) return;
        foreach (var component in target.GetComponents<Component>())
        {
            // The first component in GetComponents order that has a public method with this name
            // and parameter count wins; whether an argument was given decides between 0 and 1
            // parameters.
            var method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (method == null) continue;
            // The text is converted to the parameter's type, so "2.5" becomes 2.5f for a float
            // parameter; a failed conversion throws to Act's catch.
            var args = argument == null ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            // Reflection wraps the method's own exception, so the inner one is printed in the same
            // format that Act uses.
            try { method.Invoke(component, args); }
            catch (TargetInvocationException e) { output.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message}"); }
            return;
        }
        output.WriteLine($"{objectName} has no method {methodName}{(argument == null ? "" : " taking one argument")}");
    }

    // What the screen shows: a line for each active text and image.
    static List<string> Screen()
    {
        var lines = new List<string>();
        // Only objects active in the hierarchy count, so children of an inactive holder never
        // show.
        foreach (var go in PlayerLoop.Objects.Where(g => g.activeInHierarchy))
            foreach (var c in go.GetComponents<Component>())
            {
                // Text, InputField and TMP text each give "name: text", with newlines escaped so
                // that each entry stays one printed line.
                string text = c is Text t ? t.text : c is InputField f ? f.text : c is TMP_Text p ? p.text : null;
                if (text != null) lines.Add($"{go.name}: {text.Replace("\n", "\\n")}");
                // Fill is shown only below 1: a bar at 0.5 prints "HealthBar [image] fill 0.50".
                if (c is Image image)
                    lines.Add($"{go.name} [image]" + (image.fillAmount < 1 ? string.Format(CultureInfo.InvariantCulture, " fill {0:F2}", image.fillAmount) : ""));
            }
        return lines;
    }

    static void PrintScreen()
    {
        var now = Screen();
        // The lists are compared as multisets and gone lines print first, so a text that changes
        // from A to B prints "- name: A" and then "+ name: B".
        foreach (string gone in Except(screen, now)) output.WriteLine("- " + gone);
        foreach (string added in Except(now, screen)) output.WriteLine("+ " + added);
        screen = now;
    }

    static List<string> Except(List<string> from, List<string> minus)
    {
        var left = new List<string>(from);
        // Remove drops one match for each line, so duplicates are counted: of two equal lines, if
        // only one remains, one removal prints.
        foreach (string line in minus) left.Remove(line);
        return left;
    }
}
