/*
 * Describes one device found on the network: its IP and MAC, a web URL chosen by the isSdc flag,
 * and version, mode and cloud-endpoint fields that the discovery code fills in afterwards.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace VelriRex.Utility.Common
{
    public class LanDevice 
    {
        /// <summary>
        /// isSdc chooses the URL form and presets DeviceType to "SDC". Otherwise DeviceType stays
        /// null until a caller sets it.
        /// </summary>
        public LanDevice(IPAddress ipAddres, PhysicalAddress macAddress, bool isSdc)
        {
            IPAddres = ipAddres;
            MacAddress = macAddress;
            if (isSdc)
            {
                WebUrl = string.Format("http://{0}/check.cgi?user=admin&pass=admin", ipAddres);
                DeviceType = "SDC";
            }
            else
            {
                WebUrl = string.Format("http://{0}/secure/ltx_conf.htm", ipAddres);
            }
        }

        public PhysicalAddress MacAddress { get; set; }

        public IPAddress IPAddres { get; set; }

        public string FirmwareVersion { get; set; }

        public string BootLoaderVersion { get; set; }

        public string DeviceType { get; set; }
        public string WebUrl { get; set; }
        public int Port { get; set; }
        public int Mode { get; set; }
        /// <summary>
        /// only used for display
        /// </summary>
        public string ModeStr { get 
            {
                // Only modes 1 to 3 have labels; any other value, including the default 0, shows
                // "None".
                if (Mode == 1) 
                    return "Legacy";
                else if (Mode == 2)
                    return "Mode A";
                else if (Mode == 3)
                    return "Mode B";
                else
                    return "None";
            } }
        public string ClouldIP { get; set; }
        public int ClouldPort { get; set; }

        /// <summary>
        /// Firmware and bootloader versions are included only for the "SDC" type. A null MacAddress
        /// or IPAddres makes this throw a NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            if(DeviceType == "SDC")
                return "MAC: " + MacAddress.ToString() + "  IP Address : " + IPAddres.ToString() + "  Type : " + DeviceType + "  Firmware : "+
                    FirmwareVersion + "  BootLoader : " + BootLoaderVersion;
            return "MAC: " + MacAddress.ToString() + "  IP Address : " + IPAddres.ToString() + "  Type : " + DeviceType;
        }
    }
}
