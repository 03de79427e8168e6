/*
 * Alert record shaped for the browser alert grid, filled by
 * LiveEventsController.GetConvertedWebAlertData and serialized to JSON by PendingAlertsHub. aBadge
 * goes through IdToStringConverter, so it is written as a string and read back from either a
 * string or a number.
 */
using System;
using Newtonsoft.Json;

public class WebAlertData
{
    public Guid aSeqNo { get; set; }
    public string aClass { get; set; }
    public string aDescription { get; set; }
    public DateTime aEDate { get; set; }
    public DateTime aAckTStamp { get; set; }
    public string aName { get; set; }
    public int aPriority { get; set; }
    /// <summary>
    /// Only aBadge carries the converter; aTag, also a long, is written as a plain JSON number.
    /// </summary>
    [JsonConverter(typeof(IdToStringConverter))]
    public long aBadge { get; set; }
    public int aFacNo { get; set; }
    public int aStatus { get; set; }
    public long aTag { get; set; }
    public int EventChangeType { get; set; }
    public bool aRespReq { get; set; }
    public int aPnlNo { get; set; }
    public int aNumber { get; set; }
    public bool aPending { get; set; }
    public bool aHasPhoto { get; set; }
    public int aCat { get; set; }
    public int aArch { get; set; }
    public DateTime UTCDate { get; set; }
    public int UTCOffset { get; set; }
    public string acaObjectID { get; set; }
    public int aDeviceType { get; set; }
    public int aDeviceNo { get; set; }
    public string aAckOpr { get; set; }
    public bool aHasVideo { get; set; }
    public int aServerId { get; set; }
    public bool alsObmelorConnection { get; set; }
    public DateTime UTCAckTStamp { get; set; }
    public string WorkstationName { get; set; }
}
