namespace CardAccess.Surgard
{
    /// <summary>
    /// Partition device types of the TELRATIX alarm-panel pages. The panel, area, zone and relay take
    /// 30 to 33 (VelriRex.KnownObjects.DeviceType); no file gives the permissions' number, so they take
    /// the next free one.
    /// </summary>
    public enum DeviceTypes
    {
        TELRATIXPermissions = 34
    }
}
