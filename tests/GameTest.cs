// Each test boots the game as the start does, on a saved-preferences file of its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base for the test classes. Each instance points GAME_PREFS at a fresh temporary file before the
/// test boots the game, and Dispose deletes that file, so saved preferences stay with one test. The
/// assembly attribute runs tests one at a time, because that variable and Engine's static state are
/// shared by the whole process.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_PREFS", prefs);
    }

    public virtual void Dispose() { File.Delete(prefs); }

    protected static void NewGame()
    {
        Program.Boot();
        Run("type NewGame Канал", "press NewGameButton");
    }

    protected static void Run(params string[] commands)
    {
        foreach (var c in commands) Commands.Run(c);
    }

    /// <summary>What the game prints while the action runs.</summary>
    protected static string Output(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static T Get<T>() where T : Component
    {
        // First throws when no object carries a T, which fails the calling test.
        return Engine.Objects.SelectMany(o => o.GetComponents<T>()).First();
    }

    protected static string Text(string name) { return Commands.Find(name).GetComponent<Text>().text; }
    protected static bool Active(string name) { return Commands.Find(name) != null; }
    protected static bool Interactable(string name) { return Commands.Find(name).GetComponent<Button>().interactable; }
    protected static Vector2 At(string name) { return ((RectTransform)Commands.Find(name).transform).anchoredPosition; }
}
