namespace VelriRex.WirelessLocks.Core.Properties
{
    /// <summary>
    /// User settings of the core: the id of the network interface that NetworkHelper last chose.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string NetworkInterface
        {
            get { return (string)this["NetworkInterface"]; }
            set { this["NetworkInterface"] = value; }
        }
    }
}
