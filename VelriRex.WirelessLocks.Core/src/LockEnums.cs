namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// Lock type codes of the gateway table that the code names; Lock (1) is the plain lock that
    /// an unassigned entry reverts to. The others follow LockTypeFinder: the net panels 86 and
    /// 134 (the Conti one) take PanelType 102, the borrow mode locks are those with a sensor.
    /// </summary>
    public enum LockType
    {
        Lock = 1,
        CampusV108 = 108,
        EscutcheonVer1 = 86,
        ContiGardVer1 = 134,
        ContiAdvGen1_BorrowMode = 164,
        ContiAdvGen2_BorrowMode = 165
    }

    /// <summary>
    /// Status byte values of a lock after a download.
    /// </summary>
    public enum LockStatus : byte
    {
        DownLoadSuccess = 0x10,
        DownloadCompleted = 0x20
    }
}
