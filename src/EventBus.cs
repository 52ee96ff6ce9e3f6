/*
 * Keeps a list of handlers for each string key. Publish calls them in subscription order with the
 * given object, or null. Any string works as a key, and a key with no handlers is ignored.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Named events between the core, the lobby and the web views. Handlers may unsubscribe while an
/// event is being published.
/// </summary>
public static class EventBus
{
    public const string CasinoOpening = "CasinoOpening";
    public const string GameStateChanged = "GameStateChanged";
    public const string OrientationChanged = "OrientationChanged";
    public const string OpenCasinoRequest = "OpenCasinoRequest";

    private static readonly Dictionary<string, List<Action<object>>> handlers = new Dictionary<string, List<Action<object>>>();

    public static void Subscribe(string key, Action<object> handler)
    {
        if (!handlers.ContainsKey(key))
            handlers[key] = new List<Action<object>>();
        // There is no duplicate check. A handler subscribed twice runs twice, and each Unsubscribe
        // removes one copy.
        handlers[key].Add(handler);
    }

    public static void Unsubscribe(string key, Action<object> handler)
    {
        if (handlers.ContainsKey(key))
            handlers[key].Remove(handler);
    }

    public static void Publish(string key, object data = null)
    {
        if (!handlers.ContainsKey(key))
            return;
        // Iterating over a copy lets handlers subscribe or unsubscribe mid-publish. A handler
        // removed during this call still runs this time.
        foreach (Action<object> handler in handlers[key].ToArray())
            handler(data);
    }
}
