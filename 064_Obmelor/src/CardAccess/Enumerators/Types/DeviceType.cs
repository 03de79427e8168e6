namespace CardAccess.Enumerators.Types
{
    /// <summary>
    /// Partition device types of the screens (the DeviceType of the partition groups). The operators'
    /// screen has no group of its own: its objects are in the "All Devices" group, 0.
    /// </summary>
    public enum DeviceType
    {
        OperatorView = 0
    }
}
