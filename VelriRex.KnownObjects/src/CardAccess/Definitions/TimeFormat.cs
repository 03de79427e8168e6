using VelriRex.KnownObjects;

namespace CardAccess.Definitions
{
    /// <summary>How event times are shown: the workstation's local time or UTC (KnownConstants' time zone codes).</summary>
    public enum TimeFormat
    {
        Local = KnownConstants.TimeZoneAsLocalTime,
        UTC = KnownConstants.TimeZoneAsUTC
    }
}
