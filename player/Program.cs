// The player: defines the scenes, starts the boot scene and runs frames, fed by an input script (a file or standard input).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Main sets the data folder, prints each scene load, starts the boot scene, then runs one command
/// per script line; Frames steps the engine.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        // The folder is the argument right after --data, so --data must not be the last argument.
        int dataAt = Array.IndexOf(args, "--data");
        if (dataAt >= 0)
            EngineHost.DataFolder = Path.GetFullPath(args[dataAt + 1]);
        // The script is the first other argument; with none, commands come from standard input.
        string script = Array.Find(args, a => a != "--data" && (dataAt < 0 || a != args[dataAt + 1]));
        TextReader input = script != null ? File.OpenText(script) : Console.In;
        // Subscribed before Start, so a load raised during Start is printed too.
        EngineHost.SceneLoaded += name => Console.WriteLine("Scene loaded: " + name);
        Scenes.Define();
        EngineHost.Start(Scenes.Boot);
        for (string line; !EngineHost.Quit && (line = input.ReadLine()) != null;)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                continue;
            Console.WriteLine("> " + line.Trim());
            // Parsed with the invariant culture, so 1.5 reads the same on any locale; a missing or
            // malformed word throws and ends the run.
            float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words[0])
            {
                case "wait": EngineHost.Run(Number(1)); break;
                case "tap": EngineHost.Tap(Number(1), Number(2)); Frames(2); break;
                case "down": EngineHost.Down(Number(1), Number(2)); Frames(1); break;
                case "move": EngineHost.Move(Number(1), Number(2)); Frames(1); break;
                case "up": EngineHost.Up(); Frames(1); break;
                case "key": EngineHost.KeyDown(Enum.Parse<KeyCode>(words[1])); Frames(2); break;
                case "pause": EngineHost.Pause(true); break;
                case "resume": EngineHost.Pause(false); break;
                // For example, answer 1 ok then enqueues (1, "ok then"), and answer 2 enqueues (2,
                // null).
                case "answer": AlertViewPlugin.answers.Enqueue((int.Parse(words[1]), words.Length > 2 ? string.Join(" ", words, 2, words.Length - 2) : null)); break;
                case "screen": foreach (string s in GUIManager.Listing()) Console.WriteLine(s); break;
                case "prefs": string file = Path.Combine(EngineHost.DataFolder, "PlayerPrefs.txt"); if (File.Exists(file)) Console.Write(File.ReadAllText(file)); break;
                case "quit": return;
                default: Console.WriteLine("Unknown command: " + words[0]); break;
            }
        }
    }

    /// <summary>
    /// Stops early once Quit is set, so a tap may step fewer than two frames.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count && !EngineHost.Quit; i++)
            EngineHost.Step();
    }
}
