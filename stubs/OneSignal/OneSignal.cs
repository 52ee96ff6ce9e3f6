// Stand-in for the OneSignal push service plug-in. The player id is made once per install and
// kept in PlayerPrefs; the host delivers notifications with Deliver.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
    public delegate void IdsAvailable(string playerID, string pushToken);

    static NotificationReceived received;
    static readonly Dictionary<string, string> tags = new Dictionary<string, string>();

    public static void Init(string appId, string googleProjectNumber, NotificationReceived handler, bool autoRegister = true)
    {
        received = handler;
        Debug.Log("[OneSignal] init " + appId + " " + googleProjectNumber);
    }

    public static void GetIdsAvailable(IdsAvailable handler)
    {
        if (!PlayerPrefs.HasKey("onesignal_player_id"))
        {
            PlayerPrefs.SetString("onesignal_player_id", Guid.NewGuid().ToString());
            PlayerPrefs.Save();
        }
        handler(PlayerPrefs.GetString("onesignal_player_id"), Guid.NewGuid().ToString("N"));
    }

    public static void RegisterForPushNotifications() { Debug.Log("[OneSignal] registered for push notifications"); }

    public static void EnableInAppAlertNotification(bool enable) { }

    public static void SendTag(string key, string value) { tags[key] = value; }

    // Called by the host: a notification arrives.
    public static void Deliver(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        if (received != null) received(message, additionalData, isActive);
    }
}
