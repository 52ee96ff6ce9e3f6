/*
 * Sets up OneSignal push notifications at startup and keeps the results in static fields shared by
 * every instance. Awake clears the last message, then initializes without auto-registration. It
 * requests the device ids and then registers for pushes. The ids callback later stores the player
 * id. The notification callback stores the notification text and, when present, passes its url
 * entry to DemoIntegrationTests.
 */
using UnityEngine;
using System.Collections.Generic;

public class OneSignalController : MonoBehaviour
{

    #region Fields
    static bool notificationSend = false;
    static string message;
    static string playerId = string.Empty;
    public static string PlayerId
    {
        get
        {
            return playerId;
        }
    }
    #endregion

    private void Awake()
    {
        message = null;
        Registration();
        DontDestroyOnLoad(this);
    }

    #region Utils
    public static void Registration()
    {
        OneSignal.Init(IdsSetting.Instance.OneSignalKey, IdsSetting.Instance.OneSignalProject, notificationReceivedHandler, autoRegister: false);

        OneSignal.GetIdsAvailable(getIdsAvailableHandler);
        OneSignal.RegisterForPushNotifications();
        OneSignal.EnableInAppAlertNotification(true);

        notificationSend = true;
    }
    public static void SendTag(string key, string value)
    {
        OneSignal.SendTag(key, value);
    }
    #endregion

    #region Protocol
    private static void getIdsAvailableHandler(string playerID, string pushToken)
    {
        Debug.LogError("[OneSignalController] _playerId is " + playerID);
        // PlayerId returns its initial empty value until this callback has run.
        playerId = playerID;
    }
    private static void notificationReceivedHandler(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        OneSignalController.message = "Notification opened with text: " + message;
        if (additionalData != null && additionalData.ContainsKey("url"))
        {
            DemoIntegrationTests.PushUrl = additionalData["url"].ToString();
        }
    }
    #endregion
}
