namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Starts at 1, so default(TelratixDeviceType) = 0 matches no named member.
    /// </summary>
    public enum TelratixDeviceType
    {
        Panel = 1,
        Area = 2,
        Zone = 3,
        Relay = 4,
        CentralStation = 5
    }
}
