// The user's side of the start: one typed command at a time drives the running game.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Shell
{
    /// <summary>
    /// Position of the previous touch command, kept across commands and scenes; it only gives later
    /// phases of a gesture their delta.
    /// </summary>
    static Vector2 lastTouch;

    /// <summary>Runs one command line and writes what it shows; false once the game asked to quit.</summary>
    public static bool Execute(string line, TextWriter output)
    {
        string command = line.Trim();
        // A line starting with # is echoed whole so it shows in the transcript; then everything
        // from the first # on is cut, e.g. "wait 1 # settle" runs "wait 1".
        if (command.StartsWith("#")) output.WriteLine(command);
        int comment = command.IndexOf('#');
        if (comment >= 0) command = command.Substring(0, comment).Trim();
        if (command.Length == 0) return !EngineHost.QuitRequested;

        output.WriteLine("> " + command);
        // A null separator array splits on any whitespace and drops empty entries, so repeated
        // spaces don't shift the arguments; words[0] exists because the command is not empty here.
        string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // A missing argument throws IndexOutOfRangeException, a bad number FormatException and an
        // unknown enum name ArgumentException; the catch below prints each as an error line and
        // the session goes on.
        try
        {
            switch (words[0])
            {
                case "scene":
                    // Loaded at the end of the first frame; its objects start in the second.
                    SceneManager.LoadScene(words[1]);
                    EngineHost.Run(2 * EngineHost.FrameTime);
                    break;
                case "call":
                    // Every word after the target is rejoined with single spaces into one
                    // argument, so "call T.M 0 90 0" passes "0 90 0", which Convert can read as
                    // Euler angles.
                    Call(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null, output);
                    break;
                case "wait":
                    EngineHost.Run(Number(words[1]));
                    break;
                case "touch":
                    Vector2 position = new Vector2(Number(words[1]), Number(words[2]));
                    TouchPhase phase = Enum.Parse<TouchPhase>(words[3], true);
                    // Began starts a gesture with zero delta; other phases measure from the
                    // previous touch, e.g. Began at (100,200) then Moved at (130,200) gives delta
                    // (30,0).
                    Vector2 delta = phase == TouchPhase.Began ? Vector2.zero : position - lastTouch;
                    lastTouch = position;
                    EngineHost.SetTouches(new Touch { fingerId = 0, position = position, deltaPosition = delta, phase = phase });
                    break;
                case "key":
                    EngineHost.PressKey(Enum.Parse<KeyCode>(words[1], true));
                    break;
                case "stick":
                    if (Scenes.Stick == null) { output.WriteLine("error: no joystick in this scene"); break; }
                    Scenes.Stick.Horizontal = Number(words[1]);
                    Scenes.Stick.Vertical = Number(words[2]);
                    break;
                case "show":
                    Show(output);
                    break;
                default:
                    output.WriteLine("error: unknown command " + words[0] + " (scene, call, wait, touch, key, stick, show)");
                    break;
            }
        }
        catch (Exception e)
        {
            output.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
        return !EngineHost.QuitRequested;
    }

    /// <summary>What a tap on a button does: calls TYPE.METHOD on the first active component of that type.</summary>
    static void Call(string target, string arg, TextWriter output)
    {
        // The last dot splits type from method, so a dotted type name such as
        // UnityEngine.UI.Button stays whole; no dot or a leading dot is rejected.
        int dot = target.LastIndexOf('.');
        if (dot <= 0) { output.WriteLine("error: call TYPE.METHOD [ARG]"); return; }
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        Type type = FindType(typeName);
        if (type == null) { output.WriteLine("error: no type " + typeName); return; }
        int argCount = arg == null ? 0 : 1;
        // Takes the first public instance method, inherited ones included, with that name and 0 or
        // 1 parameters to match whether an argument was given; overloads are not told apart by
        // parameter type.
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == argCount);
        if (method == null) { output.WriteLine("error: " + typeName + " has no public " + methodName + " taking " + argCount + " argument(s)"); return; }
        UnityEngine.Object component = UnityEngine.Object.FindObjectOfType(type);
        if (component == null) { output.WriteLine("error: no active " + typeName + " in scene " + SceneManager.GetActiveScene().name); return; }
        // Conversion runs outside the try below, so a bad argument is reported by Execute's catch.
        object[] args = argCount == 0 ? null : new[] { Convert(arg, method.GetParameters()[0].ParameterType) };
        try
        {
            object result = method.Invoke(component, args);
            if (method.ReturnType != typeof(void)) output.WriteLine("= " + System.Convert.ToString(result, CultureInfo.InvariantCulture));
        }
        catch (TargetInvocationException e)
        {
            Exception inner = e.InnerException;
            output.WriteLine("error: " + typeName + "." + methodName + " threw " + inner.GetType().Name + ": " + inner.Message);
            output.WriteLine("  " + inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }
    }

    static Type FindType(string name)
    {
        // The first match wins: the game's assembly is searched before the engine's, each trying
        // the bare name, then UnityEngine., then UnityEngine.UI. in front of it.
        foreach (Assembly assembly in new[] { typeof(UIController).Assembly, typeof(GameObject).Assembly })
            foreach (string prefix in new[] { "", "UnityEngine.", "UnityEngine.UI." })
            {
                Type type = assembly.GetType(prefix + name);
                if (type != null) return type;
            }
        return null;
    }

    static object Convert(string arg, Type type)
    {
        // Booleans and enums are parsed ignoring case, a Quaternion takes three space-separated
        // Euler angles in degrees such as "0 90 0", and anything else goes through ChangeType with
        // invariant culture, e.g. "2.5" to a float.
        if (type == typeof(bool)) return bool.Parse(arg);
        if (type.IsEnum) return Enum.Parse(type, arg, true);
        if (type == typeof(Quaternion)) { float[] e = arg.Split(' ').Select(Number).ToArray(); return Quaternion.Euler(e[0], e[1], e[2]); }
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Invariant culture keeps the dot as decimal separator whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>The active scene, every active label and the saved PlayerPrefs.</summary>
    static void Show(TextWriter output)
    {
        output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (text.enabled && text.gameObject.activeInHierarchy)
                output.WriteLine("  " + text.name + ": " + text.text.Replace("\n", "\\n"));
        output.WriteLine("PlayerPrefs:");
        foreach (var pref in EngineHost.Prefs)
            output.WriteLine("  " + pref.Key + " = " + System.Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
    }
}
