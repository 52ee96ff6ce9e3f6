using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine and the game keep static state, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh run of the program, with PlayerPrefs in a folder of its own.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
        PlayerLoop.Reset();
        ((IDictionary)typeof(EventBus).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        typeof(InternetChecker).GetField("Initialization", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Screen.SetResolution(1080, 1920, false);
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        PlayerLoop.Reset();
        if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
    }

    void OnLog(string text, string stackTrace, LogType type)
    {
        Log.Add(text);
        Assert.NotEqual(LogType.Exception, type);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.Frame();
    }

    // A tap on the IMGUI; the second frame draws what it changed.
    protected static void Tap(float x, float y)
    {
        GUI.Click(x, y);
        Frames(2);
    }

    // Runs frames, a few milliseconds apart, until the condition holds.
    protected static void RunUntil(Func<bool> condition, int frames = 300)
    {
        for (int i = 0; i < frames && !condition(); i++)
        {
            PlayerLoop.Frame();
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }
}
