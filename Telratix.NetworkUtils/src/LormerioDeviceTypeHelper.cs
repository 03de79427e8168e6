using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Telratix.NetworkUtils
{
    /// <summary>
    /// Names the module family from the two-character type code of the discovery reply (bytes 8
    /// and 9), e.g. "X5" is an XPort.
    /// </summary>
    public static class LormerioDeviceTypeHelper
    {
        public const string WiPort = "WiPort";
        public const string XPort = "XPort";

        private static readonly Dictionary<string, string> _typeNames = new Dictionary<string, string>
        {
            { "W1", WiPort }, { "W4", WiPort }, { "Y2", WiPort }, { "W6", WiPort },
            { "X1", XPort }, { "X2", XPort }, { "X4", XPort }, { "X5", XPort }, { "X8", XPort }, { "X9", XPort }
        };

        /// <summary>
        /// An unknown code is shown as it is.
        /// </summary>
        public static string DeviceTypeToDisplayString(string deviceType)
        {
            string name;
            if (deviceType != null && _typeNames.TryGetValue(deviceType, out name))
                return name;
            return deviceType;
        }
    }

    /// <summary>
    /// Reports an exception in the debug output only; the device classes call it when every
    /// connection attempt failed.
    /// </summary>
    internal static class ExceptionHelper
    {
        public static void DebugDisplayException(Exception ex)
        {
            Debug.WriteLine(ex.ToString());
        }
    }
}
