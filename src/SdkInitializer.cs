using UnityEngine;

/// <summary>
/// Starts the push service: the controller registers in its Awake.
/// </summary>
public static class SdkInitializer
{
    public static void Initialize()
    {
        new GameObject(typeof(OneSignalController).Name).AddComponent<OneSignalController>();
    }
}
