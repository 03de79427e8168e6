namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Device type numbers of the partition lookups (OperatorAssignPartition): relays are 4, as the
    /// web client's relay screen passes.
    /// </summary>
    public enum PartitionDevices
    {
        RELAY = 4
    }
}
