namespace VelriRex.KnownObjects
{
    /// <summary>The device types that the report screens name as their screen device type.</summary>
    public enum KnownDevices
    {
        Device,
        AlertResponse
    }
}
