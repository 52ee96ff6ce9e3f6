/*
 * Implements a reporting API in which nothing is recorded, sent or stored. Every void method and
 * every setter has an empty body, so calls have no effect and leave no state behind. Every query
 * returns a fixed constant. Because of this, no call order is needed, and no method depends on
 * another having run first.
 */
using System.Collections;

public class MetricaEventListener : ReporterBase
{
    public void Initialize()
    {
    }

    public void ReportEventWithAttributes(string eventName, Hashtable attributes)
    {
    }

    /// <summary>
    /// Always returns false, even after SetStatisticsSending(true) or SetEventCollection(true),
    /// because those setters keep nothing.
    /// </summary>
    public bool IsReportingEnabled()
    {
        return false;
    }

    public void ReportEventWithDetails(string eventName, Hashtable attributes)
    {
    }

    public void SetUserProfileId(string userProfileId)
    {
    }

    public void ResumeSession()
    {
    }

    public void SetLocationTracking(bool enabled)
    {
    }

    public void PauseSession()
    {
    }

    public void SetAppVersion(string value)
    {
    }

    public void FlushEvents()
    {
    }

    public void SetCustomValue(string key, string value)
    {
    }

    /// <summary>
    /// Always null, because no member ever records a referrer.
    /// </summary>
    public string ReferrerSource
    {
        get { return null; }
    }

    public void SetCrashReporting(bool enabled)
    {
    }

    public void ReportErrorWithAttributes(string eventName, Hashtable attributes)
    {
    }

    public void SendClientEvent(ClientEventInfo eventInfo)
    {
    }

    public void SetSessionLabel(string value)
    {
    }

    /// <summary>
    /// Returns true no matter what SetLogging was given.
    /// </summary>
    public bool IsDebugMode()
    {
        return true;
    }

    /// <summary>
    /// Always 0, and SetDispatchPeriod has no effect on it.
    /// </summary>
    public int SessionTimeout
    {
        get { return 0; }
    }

    public void ClearStoredData()
    {
    }

    public void SubmitClientEvent(ClientEventInfo eventInfo)
    {
    }

    /// <summary>
    /// Always null, so callers that need a device id must handle null.
    /// </summary>
    public string GetDeviceId()
    {
        return null;
    }

    public bool IsFirstLaunch()
    {
        return true;
    }

    public void ClearSession()
    {
    }

    public void SetLogging(bool enabled)
    {
    }

    public bool IsOptedOut()
    {
        return false;
    }

    public void ActivateWithConfig(YandexAppMetricaConfig config)
    {
    }

    public void SetDeviceTag(string eventName)
    {
    }

    /// <summary>
    /// Always true, even though IsInitialized reports false, and neither value changes after
    /// Initialize, ActivateWithConfig or Restart.
    /// </summary>
    public bool IsActive()
    {
        return true;
    }

    public void UpdateConfig(YandexAppMetricaConfig config)
    {
    }

    public bool IsInitialized()
    {
        return false;
    }

    public void SetUserAttribute(string key, string value)
    {
    }

    public void Restart()
    {
    }

    public void ApplyConfig(YandexAppMetricaConfig config)
    {
    }

    public void SetDispatchPeriod(uint value)
    {
    }

    public void SetEnvironmentValue(string key, string value)
    {
    }

    public void RecordErrorInfo(ClientEventInfo eventInfo)
    {
    }

    public void SetAttributionKeyPair(string key, string value)
    {
    }

    public void ResetAttribution()
    {
    }

    public void ReportPurchaseEvent(string eventName, Hashtable attributes)
    {
    }

    public void ConfigureReporter(YandexAppMetricaConfig config)
    {
    }

    public void SetProfileAttribute(string key, string value)
    {
    }

    public void SetApiKeyValue(string value)
    {
    }

    public void SetEventCollection(bool enabled)
    {
    }

    public void SetStatisticsSending(bool enabled)
    {
    }

    /// <summary>
    /// Taken together with GetMinorVersion and GetBuildNumber, the reported version reads as 1.1.0.
    /// </summary>
    public int GetMajorVersion()
    {
        return 1;
    }

    public void RequestStartup()
    {
    }

    public void SetCollectInstalledApps(bool enabled)
    {
    }

    public int GetMinorVersion()
    {
        return 1;
    }

    public int GetBuildNumber()
    {
        return 0;
    }

    public void ForceSync()
    {
    }

    public void SetAdvertisingTracking(bool enabled)
    {
    }

    public void SetMaxReportsPerBatch(uint value)
    {
    }

    /// <summary>
    /// The setter discards its value, so assigning true and then reading back still gives false.
    /// </summary>
    public bool IsCrashTrackingEnabled
    {
        get { return false; }
        set { }
    }

    public void SetDeepLink(string value)
    {
    }

    public void SetCampaignValue(string key, string value)
    {
    }

    public void ReportLocalEvent(string eventName, Hashtable attributes)
    {
    }

    public void SendFailureRecord(ClientEventInfo eventInfo)
    {
    }

    public void SetReferrerValue(string key, string value)
    {
    }
}
