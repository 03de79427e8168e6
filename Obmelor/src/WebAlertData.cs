/*
 * Flat view of one alert for browsers, holding ids, text, timestamps, badge, facility, panel and
 * device numbers, status flags and acknowledgement details. All members are plain auto-properties,
 * and only aBadge has custom JSON handling.
 */
using Newtonsoft.Json;
using System;

public class WebAlertData
{
    public WebAlertData()
    {

    }

    public Guid aSeqNo
    { get; set; }

    public string aClass
    { get; set; }

    public string aDescription
    { get; set; }

    public DateTime aEDate
    { get; set; }

    public DateTime aAckTStamp
    { get; set; }

    
    public string aName
    { get; set; }

    public int aPriority
    {
        get;
        set;
    }


    /// <summary>
    /// Json.NET writes and reads aBadge through IdToStringConverter instead of its default handling
    /// for a long.
    /// </summary>
    [JsonConverter(typeof(IdToStringConverter))]
    public long aBadge
    { get; set; }

    public int aFacNo
    { get; set; }

    public int aStatus
    { get; set; }

    public long aTag
    { get; set; }

    public int EventChangeType
    { get; set; }

    public bool aRespReq
    { get; set; }

    public int aPnlNo
    { get; set; }

    public int aNumber
    { get; set; }

    /// <summary>
    /// Alerts with this flag set are not broadcast by the live events hub.
    /// </summary>
    public bool aPending
    { get; set; }

    public bool aHasPhoto
    { get; set; }

    public int aCat
    { get; set; }

    public int aArch
    { get; set; }

    /// <summary>
    /// The UTC fields sit beside aEDate and aAckTStamp, and nothing here keeps them in step.
    /// </summary>
    public DateTime UTCDate
    { get; set; }

    public int UTCOffset
    { get; set; }
    
    public string acaObjectID
    { get; set; }

    public int aDeviceType
    { get; set; }

    public int aDeviceNo
    { get; set; }

    public string aAckOpr
    { get; set; }

    public bool aHasVideo
    { get; set; }

    public int aServerId
    {
        get;
        set;
    }

    public bool alsObmelorConnection
    {
        get;
        set;
    }

    public DateTime UTCAckTStamp
    { get; set; }

    public string WorkstationName
    { get; set; }
}
