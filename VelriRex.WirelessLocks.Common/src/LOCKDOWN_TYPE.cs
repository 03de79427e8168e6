namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// Type byte of a lockdown command (DTA_LOCK) to one lock: all doors, an APB area, a threat
    /// level.
    /// </summary>
    public enum LOCKDOWN_TYPE : byte
    {
        LOCKDOWNALL = 1,
        APBAREA = 2,
        THREATLEVEL = 3
    }
}
