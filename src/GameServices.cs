using System;
using UnityEngine;

/// <summary>
/// Loads the game's configuration; Ready fires once it is loaded at start.
/// </summary>
public class GameServices
{
    public event Action Ready;

    public bool IsReady { get; private set; }
    public int PendingCount { get; private set; }

    public void Initialize()
    {
        PendingCount++;
        DemoIntegrationTests.LoadConfig(success =>
        {
            PendingCount--;
            if (!success)
            {
                Debug.LogError("[GameServices] Config not loaded from " + DemoIntegrationTests.GameConfigPath);
                return;
            }
            IsReady = true;
            if (Ready != null)
                Ready();
        });
    }

    /// <summary>
    /// Loads the configuration again, then calls onChecked whatever the outcome.
    /// </summary>
    public void CheckOnResume(Action onChecked)
    {
        PendingCount++;
        DemoIntegrationTests.LoadConfig(success =>
        {
            PendingCount--;
            onChecked();
        });
    }
}
