/*
 * Holds gateway network settings in the groups the comments name: status, main page, Internet page
 * and wifi page. Addresses are strings, ports and intervals are ushort, and modes and types are
 * int codes.
 */
using System;

namespace VelriRex.KnownObjects
{
    public class GatewayNetworkSetupModel
    {
        //Gateway status
        public string FiremareVersion { get; set; }

        // For the main page
        public String DeviceIp { get; set; }

        /// <summary>
        /// As ushort values, DevicePort and CloudPort range from 0 to 65535 and cannot be negative.
        /// </summary>
        public ushort DevicePort { get; set; }

        public int DhcpOrStatic { get; set; }

        public String SubNetMask { get; set; }

        public String DefaultGatewayIP { get; set; }

        // For the Internet page
        public int OperationModeIndex { get; set; }

        public String CloudIP { get; set; }

        public ushort CloudPort { get; set; }

        public int AesType { get; set; }

        public String UserName { get; set; }

        public String Password { get; set; }

        public ushort CheckinInterval { get; set; }

        public ushort ConnectionTimeout { get; set; }

        // For the wifi page
        public String WifiSSID { get; set; }

        public String WifiPassword { get; set; }

        public int WifiSecurityType { get; set; }
        public bool WL { get; set; }
    }
}
