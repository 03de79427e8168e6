using VelriRex.KnownObjects;

namespace VelriRex.AuditTrail
{
    /// <summary>
    /// The time format of the audit screens (the shell's time format choice), numbered as
    /// KnownConstants' TimeZoneAs values.
    /// </summary>
    public enum ClientTimeFormat
    {
        ClientLocalTime = KnownConstants.TimeZoneAsLocalTime,
        ServerLocalTime = KnownConstants.TimeZoneAsReported,
        UTC = KnownConstants.TimeZoneAsUTC
    }
}
