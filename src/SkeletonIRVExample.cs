/*
 * Hooks a MonoBehaviour up to the InternetReachabilityVerifier on the same GameObject and logs its
 * status changes. Start caches the component and subscribes a logger. The Register methods each
 * fetch it again and add another handler, and the handlers only write a Debug.Log line. The Test_
 * methods write a status directly, and the bool methods each compare the current status with one
 * value. Every method except Start and the Register methods reads the cached field, so Start or a
 * Register method must run before any of them.
 */
using Assets.InternetReachabilityVerifier;
using UnityEngine;

/// <summary>
/// Unity adds an InternetReachabilityVerifier when this script is attached in the editor and blocks
/// removing it while this script remains, so the GetComponent calls here find one on the same
/// GameObject.
/// </summary>
[RequireComponent(typeof(InternetReachabilityVerifier))]
public class SkeletonIRVExample : MonoBehaviour
{
    #region PrivateMembers

    /// <summary>
    /// Set by Start and by each Register method, and read by every other method; until one of them
    /// runs it is null, and the first status access throws a NullReferenceException.
    /// </summary>
    private InternetReachabilityVerifier internetReachabilityVerifier;

    #endregion

    #region MonoBehaviour

    /// <summary>
    /// Subscribing uses +=, which adds another listener and keeps the existing ones, so calling
    /// this together with RegisterStartGameHandlerAlternate and RegisterStartGameHandlerSecondary
    /// makes one change log START_GAME three times.
    /// </summary>
    private void RegisterStartGameHandler()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleStartGame;
    }

    /// <summary>
    /// Assigns Offline directly; whether listeners hear of it depends on how the verifier's status
    /// member handles writes.
    /// </summary>
    private void Test_VerifyNetCheckDataCustomMethod_Should_CallHandlStatusChanged_NetVerificationDataCustomMethodFailed()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }
    /// <summary>
    /// Adds HandleCustomMethodExpectedDataMissing, next to whatever listeners are already
    /// registered.
    /// </summary>
    private void RegisterCustomMethodHandler()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleCustomMethodExpectedDataMissing;
    }

    /// <summary>
    /// Unity calls Start once before the object's first frame, so without any other calls
    /// HandleStatusChangedDelegate is the one listener this class adds.
    /// </summary>
    private void Start()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleStatusChangedDelegate;
    }

    private void Test_VerifyNetCheckDataThrowsAgainstCorruptDat_Should_CallHandlStatusChanged_DataParseError()
    {
        // Sets PendingVerification, unlike the Test_ methods that set Offline.
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.PendingVerification;
    }

    private void Test_EnforceVerificationCheckEvery60Seconds_Should_Use_InternetReachabilityVerifier_OnInternetStatusChanged_Delegate_PendingVerification()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.PendingVerification;
    }

    private void Test_VerifyNetCheckDataCustomMethodThrowsAgainstCorruptDat_Should_CallHandlStatusChanged_DataParseError()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    /// <summary>
    /// Concatenating the enum calls its ToString, so an Offline change logs
    /// "InternetReachabilityVerifier.Status: Offline".
    /// </summary>
    private void HandleStatusChangedDelegate(InternetReachabilityVerifier.Status newStatus)
    {
        Debug.Log("InternetReachabilityVerifier.Status: " + newStatus);
    }

    #endregion

    #region IntegrationTest

    /// <summary>
    /// Returns true only while the status is exactly Offline; it reads the field once and does not
    /// wait for a change.
    /// </summary>
    private bool IntegrationTest_Pass()
    {
        return internetReachabilityVerifier.status == InternetReachabilityVerifier.Status.Offline;
    }

    private void Test_VerifyNetCheckData_ReturnsTrue_After_5SecondsOfVerifyInterval_Should_CallHandlStatusChanged_DataParseError()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    private void Test_VerifyNetCheckData_Should_CallHandlStatusChanged_NetVerificationData()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    private void RegisterStartGameHandlerAlternate()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleStartGame;
    }

    private void Test_VerifyNetCheckDataReturnsTrue_After_5SecondsOfVerifyInterval_Should_CallHandlStatusChanged_NetVerificationData()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    private void Test_EnforceVerificationCheckEvery60Seconds_Should_CallHandlStatusChanged_NetVerificationData()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    private void HandleOnLineStatus(InternetReachabilityVerifier.Status newStatus)
    {
        // The new status follows " ON LINE " directly, so Offline gives " ON LINE Offline".
        Debug.Log(" ON LINE " + newStatus);
    }

    #endregion

    #region IntegrationTest

    private bool IntegrationTest_Fail()
    {
        // Returns true only for NetVerified, so it and IntegrationTest_Pass cannot both be true at
        // the same time.
        return internetReachabilityVerifier.status == InternetReachabilityVerifier.Status.NetVerified;
    }

    private void Test_VerifyNetCheckDataCustomMethodThrowsAgainstCorruptDat_Should_CallHandlStatusChanged_NetVerificationDataCustomMethodFailed()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.PendingVerification;
    }

    private void RegisterCustomMethodHandlerAlternate()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleCustomMethodExpectedDataMissing;
    }

    private void RegisterStartGameHandlerSecondary()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleStartGame;
    }

    private void Test_VerifyNetCheckDataThrowsAgainstCorruptDat_Should_CallHandlStatusChanged_NetVerificationDataCustomMethodFailed()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    private void Test_VerifyNetCheckData_ThrowsAgainstCorruptDat_Should_CallHandlStatusChanged_NetVerificationDataCustomMethodFailed()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    /// <summary>
    /// There is no space before the status, so an Offline change logs the message ending
    /// "customMethodExpectedData!Offline".
    /// </summary>
    private void HandleCustomMethodExpectedDataMissing(InternetReachabilityVerifier.Status newStatus)
    {
        Debug.Log("Custom verifyNetCheckData - Null or empty customMethodExpectedData!" + newStatus);
    }

    private void Test_VerifyNetCheckData_Should_CallHandlStatusChanged_DataParseError()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    /// <summary>
    /// Adds HandleCorruptPreferenceFile, which only logs and does not change the status.
    /// </summary>
    private void RegisterCorruptPreferenceHandler()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleCorruptPreferenceFile;
    }
    private void Test_EnforceVerificationCheckEvery60Seconds_Should_CallHandlStatusChanged_NetVerificationDataCustomMethodDisabled()
    {
        internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.Offline;
    }

    private void HandleCorruptPreferenceFile(InternetReachabilityVerifier.Status newStatus)
    {
        Debug.Log("Corrupt preference file for " + newStatus);
    }

    private void HandleIntegrationTestPass(InternetReachabilityVerifier.Status newStatus)
    {
        Debug.Log("IntegrationTest Pass" + newStatus);
    }

    /// <summary>
    /// Each of these predicates compares a single snapshot of status with one enum value.
    /// </summary>
    private bool IsMismatch()
    {
        return internetReachabilityVerifier.status == InternetReachabilityVerifier.Status.Mismatch;
    }

    private bool IsNetVerified()
    {
        return internetReachabilityVerifier.status == InternetReachabilityVerifier.Status.NetVerified;
    }

    private bool IsUnnamedStatus()
    {
        // Compares against the raw underlying value 6 rather than a named member; it matches only
        // when status holds exactly that value.
        return internetReachabilityVerifier.status == (InternetReachabilityVerifier.Status)6;
    }

    private bool IsPendingVerification()
    {
        return internetReachabilityVerifier.status == InternetReachabilityVerifier.Status.PendingVerification;
    }

    /// <summary>
    /// Calling this more than once adds HandleIntegrationTestPass again, so each change logs once
    /// per call.
    /// </summary>
    private void RegisterIntegrationTestPassHandler()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleIntegrationTestPass;
    }

    private void HandleStartGame(InternetReachabilityVerifier.Status newStatus)
    {
        // The text is joined without a separator, so a NetVerified change logs
        // "START_GAMENetVerified".
        Debug.Log("START_GAME" + newStatus);
    }

    private void RegisterNullEntriesHandler()
    {
        internetReachabilityVerifier = GetComponent<InternetReachabilityVerifier>();
        internetReachabilityVerifier.statusChangedDelegate += HandleNullEntries;
    }

    /// <summary>
    /// Logs the incoming status after a fixed message and does not change any state.
    /// </summary>
    private void HandleNullEntries(InternetReachabilityVerifier.Status newStatus)
    {
        Debug.Log("Can't save null entries in the string array when setting " + newStatus);
    }

    #endregion
}
