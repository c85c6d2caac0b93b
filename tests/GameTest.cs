using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is the process's own, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new run of the game with its own PlayerPrefs file, and plays it
/// through the host's scenes and commands. Input pixels count from the bottom left.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Scenes.Register();
        PlayerPrefs.path = prefs;
        Engine.Log = Log.Add;
        Engine.quit = false;
        Time.timeScale = 1;
        AppLevelData.PlayerHelicopter = "Gunship";
    }
    public void Dispose() { File.Delete(prefs); }

    protected static void Run(params string[] commands) { foreach (string c in commands) Program.Run(c, TextWriter.Null); }
    protected static bool Drawn(string textureOrText) { return GUI.Drawn.Any(i => i.Texture == textureOrText || i.Text == textureOrText); }
    protected static int Count(string name) { return Engine.Active().Count(g => g.name == name); }
    protected static Transform Find(string name) { return GameObject.Find(name).transform; }
    protected static GameObject[] Soldiers { get { return Engine.Active().Where(g => g.name.StartsWith("Marine_Troop")).ToArray(); } }
    protected static Helicopter_Weapon_Script Weapons { get { return GameObject.Find("Player").GetComponent<Helicopter_Weapon_Script>(); } }

    /// <summary>The main menu, once its buttons have slid in.</summary>
    protected static void Menu()
    {
        Engine.Load(8);
        Run("frames 60");
    }
    /// <summary>From the menu: Play, then a mission's button, then time for the rockets to get ready.</summary>
    protected static void Play(string level = "200 381") { Run("tap 1030 75", "tap " + level, "frames 20"); }
    /// <summary>One volley of rockets takes all targets; tap to finish, then the dialog's menu button.</summary>
    protected static void WinMission() { Run("key B 1", "frames 40", "tap 640 653", "tap 756 315"); }
    /// <summary>Frees the Tiger in the store by sharing, goes back and picks it in the menu.</summary>
    protected static void ChooseTiger()
    {
        Menu();
        Run("tap 275 75", "tap 1152 360", "tap 1152 360", "tap 1152 360", "tap 627 375", "tap 198 640", "tap 1152 360");
    }
}
