using System;
using System.IO;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

// The engine is one static world, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game started through the example's scenes, with PlayerPrefs of its own; keeps what the game prints.
public class Session : IDisposable
{
    /// <summary>
    /// Each session gets a fresh file, so prefs saved in one test never reach another; Dispose
    /// deletes it.
    /// </summary>
    public readonly string prefsPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public Session()
    {
        Console.SetOut(output);
        // Products owned in an earlier test would make purchases succeed, so they are cleared here
        // and in Dispose.
        GoogleIAB.TestOwnedProducts.Clear();
        Start();
    }

    // A start of the program, reading what an earlier one saved.
    public void Start()
    {
        // This value is static and outlives a scene load, so a category chosen before must not
        // carry over.
        ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.NONE;
        Scenes.Start(prefsPath);
    }

    // Runs the example's commands; returns what was printed since the last call.
    public string Run(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Run(line);
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    public int Visible(string name)
    {
        // If show prints no "visible N", Groups[1] is empty and int.Parse throws.
        return int.Parse(Regex.Match(Run("show " + name), @"visible (\d+)").Groups[1].Value);
    }

    public static Transform Find(string name)
    {
        return GameObject.Find(name).transform;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        GoogleIAB.TestOwnedProducts.Clear();
        File.Delete(prefsPath);
    }
}
