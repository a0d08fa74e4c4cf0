using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the game as the program starts it (the scenes of example/, from the splash), driven with the
/// user's commands. Each run begins with the game's static state as a new process has it.
/// </summary>
static class Play
{
    public static StringWriter Output { get; private set; }

    public static void Start()
    {
        ResetGameStatics();
        Output = new StringWriter();
        Console.SetOut(Output);
        Scenes.Register();
        EngineHost.Start("Splash");
    }

    /// <summary>Splash tapped through to the main menu, its objects started.</summary>
    public static void ToMainMenu()
    {
        Start();
        Do("call SplashUI.SceneChange", "wait 0.2");
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Shell.Execute(line, Output);
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    // The game's static fields as a new process has them, read before any run changes them.
    static readonly (FieldInfo field, object value)[] initialStatics = typeof(UIController).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters).Append(typeof(Singleton<GameController>))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    static void ResetGameStatics()
    {
        foreach (var (field, value) in initialStatics)
            field.SetValue(null, value);
    }
}
