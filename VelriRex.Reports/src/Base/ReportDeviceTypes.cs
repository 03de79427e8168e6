namespace VelriRex.Reports
{
    /// <summary>The communication device types; a report screen is a report client.</summary>
    public enum CommDevice
    {
        ReportClient
    }

    /// <summary>The object types whose partitions the hardware report lists.</summary>
    public static class AccessManager
    {
        public enum ObjectType { Panel, Reader, Input, Relay, AlarmPanel, ActivateOutputDurationGroup, CounterCategory }
    }
}
