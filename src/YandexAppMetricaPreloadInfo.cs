/*
 * Holds a tracking id fixed at construction and an initially empty dictionary of extra string
 * pairs that callers can still change.
 */
using System;
using System.Collections.Generic;

[Serializable]
public sealed class YandexAppMetricaPreloadInfo
{
    public string TrackingId { get; private set; }
    public Dictionary<string, string> AdditionalInfo { get; private set; }

    public YandexAppMetricaPreloadInfo(string trackingId)
    {
        TrackingId = trackingId;
        AdditionalInfo = new Dictionary<string, string>();
    }
}
