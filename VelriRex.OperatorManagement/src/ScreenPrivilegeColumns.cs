namespace VelriRex.OperatorManagement
{
    /// <summary>
    /// Column keys of the privilege tree: the properties of ScreenClass and ScreenObjectClass
    /// that the tree shows.
    /// </summary>
    internal static class ScreenPrivilegeColumns
    {
        public const string ScreenName = "ScreenName";
        public const string PrivilegeLevel = "PrivilegeLevel";
        public const string ObjectName = "ObjectName";
    }

    internal static class CACommon
    {
        /// <summary>
        /// Partition device type of a screen (the DeviceType of its partition groups). The
        /// operators have no group of their own: they are in the "All Devices" group, 0, as in
        /// the web client.
        /// </summary>
        internal enum DeviceType
        {
            Operation = 0
        }
    }
}
