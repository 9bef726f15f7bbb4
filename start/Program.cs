// The start: does Unity's part for the game. It registers a builder for each scene index the
// scripts load, starts in scene 0, runs fixed-step frames and reads a player's commands, one a
// line, from standard input until `quit` or the end of input.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.InputEncoding = Encoding.UTF8;
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Commands.Run(line)) break;
        }
        Engine.Quit();
    }

    /// <summary>Registers the scenes, loads scene 0 and runs its first frame.</summary>
    public static void Boot()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Register(0, MenuScene.Build);
        Engine.Register(1, FlappyScene.Build);
        Engine.Register(2, SpeedScene.Build);
        Engine.Load(0);
        Engine.Frame();
    }
}
