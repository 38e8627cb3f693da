using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host runner: does what Unity's player does for a user (frames, taps, keys), driven by commands:
/// wait S | send OBJECT METHOD [ARG] | tap OBJECT | key NAME | gui LABEL | type TEXT | input OBJECT TEXT |
/// show | quit. Every command but wait and show is followed by one frame. OBJECT is the name or path
/// (`Parent/Child`) of an active object; a name also finds its `(Clone)`. send takes only what a button
/// sends to the object or a public method of its scripts.
/// </summary>
public class Runner
{
    public Runner(string scene)
    {
        // The component types of the scene files live in these assemblies.
        GC.KeepAlive(typeof(GameWiz));
        GC.KeepAlive(typeof(UILabel));
        Engine.LoadScene(scene, false);
    }

    /// <summary>Runs one command line; false once the run has ended.</summary>
    public bool Execute(string line)
    {
        line = line.Trim();
        if (!Engine.Running) return false;
        if (line.Length == 0) return true;
        System.Console.Out.WriteLine("> " + line);
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 60f); i > 0 && Engine.Running; i--)
                    {
                        Engine.Frame();
                    }
                    return Engine.Running;
                case "show":
                    foreach (GameObject root in Engine.Roots) Show(root, 0);
                    return true;
                case "quit":
                    Engine.Quit();
                    return false;
                case "send":
                    GameObject target = Lookup(rest, out string[] send);
                    if (target == null || send.Length == 0) break;
                    if (Engine.Pressable(target, send[0])) target.SendMessage(send[0], send.Length > 1 ? Arg(send[1]) : null);
                    else System.Console.Out.WriteLine("[runner] no button sends " + send[0] + " to " + target.name);
                    break;
                case "tap":
                    GameObject tapped = Lookup(rest, out string[] _);
                    if (tapped != null)
                    {
                        Camera camera = Camera.main;
                        Engine.Tap(camera != null ? camera.WorldToScreenPoint(tapped.transform.position) : tapped.transform.position);
                    }
                    break;
                case "key":
                    if (Enum.TryParse(rest, out KeyCode key)) Engine.KeyUp(key);
                    else System.Console.Out.WriteLine("[runner] no key " + rest);
                    break;
                case "gui":
                    Engine.ClickGui(rest);
                    break;
                case "type":
                    Engine.TypeText(rest);
                    break;
                case "input":
                    GameObject field = Lookup(rest, out string[] input);
                    UILabel label = field != null ? field.GetComponent<UILabel>() : null;
                    if (label != null) label.text = string.Join(" ", input);
                    else if (field != null) System.Console.Out.WriteLine("[runner] no UILabel on " + field.name);
                    break;
                default:
                    System.Console.Out.WriteLine("[runner] unknown command " + words[0]);
                    return true;
            }
            Engine.Frame();
        }
        catch (Exception e)
        {
            Engine.Report(e);
        }
        return Engine.Running;
    }

    /// <summary>The object named by the shortest run of leading words that names one (names may hold
    /// spaces); rest gets the words after it, the method and its argument split off.</summary>
    private static GameObject Lookup(string text, out string[] rest)
    {
        string[] words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int n = 1; n <= words.Length; n++)
        {
            GameObject go = Engine.Find(string.Join(" ", words, 0, n), true);
            if (go == null) continue;
            string after = string.Join(" ", words, n, words.Length - n);
            rest = after.Length == 0 ? new string[0] : after.Split(' ', 2);
            return go;
        }
        System.Console.Out.WriteLine("[runner] no object " + text);
        rest = null;
        return null;
    }

    private static object Arg(string text)
    {
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
    }

    /// <summary>One line an active object, indented two spaces a level, with what its components describe.</summary>
    private static void Show(GameObject go, int depth)
    {
        if (!go.activeInHierarchy) return;
        var line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
        foreach (Component c in go.GetComponents<Component>())
        {
            try
            {
                string text = c.Describe();
                if (text != null) line.Append(' ').Append(text);
            }
            catch (Exception e)
            {
                Engine.Report(e);
            }
        }
        System.Console.Out.WriteLine(line);
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1);
    }
}
