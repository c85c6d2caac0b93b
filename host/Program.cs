// The game's start: a short console program that plays the engine player's part. It builds each
// scene's objects (Scenes.cs), runs frames, takes commands typed on its standard input and prints
// what the screen shows.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Engine.Log = Console.WriteLine;
        Scenes.Register();
        string scene = args.Length > 0 ? args[0] : "0";
        Engine.Load(int.TryParse(scene, out int index) ? index : Engine.Scenes.FindIndex(s => s.Name == scene));
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line, Console.Out);
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command: frames N, tap X Y, hold X Y N, key NAME N, screen, prefs, objects.
    /// Screen pixels count from the bottom left, as the engine's input does.</summary>
    public static void Run(string line, TextWriter output)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "frames": Frames(int.Parse(w[1])); break;
            case "tap": Hold(float.Parse(w[1]), float.Parse(w[2]), 1); break;
            case "hold": Hold(float.Parse(w[1]), float.Parse(w[2]), int.Parse(w[3])); break;
            case "key":
                KeyCode key = Enum.Parse<KeyCode>(w[1], true);
                Input.keys.Add(key);
                Frames(int.Parse(w[2]));
                Input.keys.Remove(key);
                break;
            case "screen": foreach (GUI.Item item in GUI.Drawn) output.WriteLine(item); break;
            case "prefs": foreach (var pref in PlayerPrefs.All) output.WriteLine(pref.Key + "=" + pref.Value); break;
            case "objects": foreach (GameObject g in Engine.Active()) output.WriteLine(g.name + " [" + g.tag + "] " + g.transform.position); break;
            default: output.WriteLine("commands: frames N, tap X Y, hold X Y N, key NAME N, screen, prefs, objects"); break;
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
    }

    // A finger held for the given frames, then released in the next.
    static void Hold(float x, float y, int frames)
    {
        Touch touch = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began };
        for (int i = 0; i < frames; i++)
        {
            Input.SetTouches(touch);
            Frames(1);
            touch.phase = TouchPhase.Stationary;
        }
        touch.phase = TouchPhase.Ended;
        Input.SetTouches(touch);
        Frames(1);
        Input.SetTouches();
    }
}
