namespace VelriRex.WirelessLocks.Gui
{
    /// <summary>
    /// The tab pages of the configuration window whose toolbar buttons are set together.
    /// </summary>
    public enum TabType
    {
        AssignedGateways, ReplaceGateways, AssignedLocks, DiscoverLocks, ReplaceLocks, AssignedExpanders
    }

    /// <summary>
    /// The kinds of device the window's toolbars act on; Regular is the plain lock type (1).
    /// </summary>
    public enum DeviceType
    {
        Regular = 1, Gateway, Expander, WirelessLock, All
    }
}
