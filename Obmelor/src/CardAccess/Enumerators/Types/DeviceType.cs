namespace CardAccess.Enumerators.Types
{
    /// <summary>
    /// Partition device types of the screens (the DeviceType of the partition groups, numbered as the
    /// workstation's partition screen numbers them). The operators' screen has no group of its own:
    /// its objects are in the "All Devices" group, 0.
    /// </summary>
    public enum DeviceType
    {
        OperatorView = 0,
        Links = 5,
        AccessGroups = 8,
        Personnel = 9,
        Holidays = 14,
        Facility = 15,
        ElevatorFloor = 56
    }
}
