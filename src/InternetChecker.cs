/*
 * Makes one InternetReachabilityVerifier, on an object kept across scene loads, the first time
 * IsInitialized or IsInternet is read, and relays its first settled status through the
 * Initialization event. Handlers run once and the event is then cleared, so a handler added after
 * that status is never called.
 */
using System;
using Assets.InternetReachabilityVerifier;
using UnityEngine;

/// <summary>
/// The connectivity check, made on first use. Initialization fires once, at the first status
/// other than PendingVerification.
/// </summary>
public static class InternetChecker
{
    public static event Action Initialization;

    private static InternetReachabilityVerifier verifier;
    private static bool isInitialized;

    public static bool IsInitialized
    {
        get
        {
            StartCheck();
            return isInitialized;
        }
    }

    public static bool IsInternet()
    {
        StartCheck();
        return verifier.status == InternetReachabilityVerifier.Status.NetVerified;
    }

    private static void StartCheck()
    {
        if (verifier != null)
            return;
        GameObject go = new GameObject("InternetChecker");
        UnityEngine.Object.DontDestroyOnLoad(go);
        isInitialized = false;
        verifier = go.AddComponent<InternetReachabilityVerifier>();
        verifier.statusChangedDelegate += OnStatusChanged;
    }

    private static void OnStatusChanged(InternetReachabilityVerifier.Status status)
    {
        Debug.Log("[InternetChecker] " + status);
        // An offline result also completes initialization; IsInternet tells the two outcomes
        // apart.
        if (isInitialized || status == InternetReachabilityVerifier.Status.PendingVerification)
            return;
        isInitialized = true;
        Action handlers = Initialization;
        Initialization = null;
        if (handlers != null)
            handlers();
    }
}
