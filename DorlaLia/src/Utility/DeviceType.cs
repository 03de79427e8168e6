namespace DorlaLia.Controllers
{
    /// <summary>
    /// Partition device types that may take a new person: type 0, which the device partition
    /// screen lists as "All Devices"; the code names no other number for a generic controller.
    /// </summary>
    public static class DeviceType
    {
        public const int Null = 0;
        public const int GenericAccessController = 0;
    }
}
