using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game through example/ on a fresh engine and its own prefs file, and reads
// what the game and the stand-ins print.
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefsPath = Path.GetTempFileName();

    protected GameTest(string lang = "en_US.UTF-8")
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        Console.SetOut(output);
        Restart();
    }

    // As the player starts the app again: the saved values come back from the file.
    protected void Restart()
    {
        Engine.Reset();
        PlayerPrefs.path = prefsPath;
        Host.Start();
        Run();
    }

    // Runs the commands and returns what was printed since the last call.
    protected string Run(params string[] lines)
    {
        foreach (string line in lines) { Host.Run(line); }
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static GameObject Find(string name)
    {
        foreach (GameObject go in Engine.Objects) { if (go.name == name) { return go; } }
        return null;
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    // Taps an open stage's button on the map and waits until the stage has faded in.
    protected string OpenStage(int stageNo)
    {
        return Run("send Button" + stageNo.ToString("D2") + " OnClick", "frames 130");
    }

    // The target reaches the goal, and the game goes back to the map.
    protected string ClearStage()
    {
        return Run("contact Target ClearTrigger", "frames 160");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsPath);
    }
}
