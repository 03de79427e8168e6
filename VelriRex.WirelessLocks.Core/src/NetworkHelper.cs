/*
 * Keeps one lazily created shared instance that lists usable network interfaces, remembers the
 * chosen one in application settings and hands out port numbers from a cycling counter. The first
 * read of protocolHelper runs checkNetworkInterfaces, which filters the machine's interfaces and
 * restores the saved choice through the networkInterface setter. That setter accepts an interface
 * only when isValidNetworkInterface finds a non-zero IPv4 address on it. The remaining methods
 * convert between a byte-sized subnet code and dotted masks, and decode bit fields from device
 * bytes and response buffers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Configuration;
using System.Net.NetworkInformation;

namespace VelriRex.WirelessLocks.Core
{
    public class NetworkHelper
    {
        /// <summary>
        /// Set on the first read of protocolHelper.
        /// </summary>
        private static NetworkHelper _protocolHelper;
        private const int PORT_START = 28672;
        private const int PORT_END = 30464;
        private NetworkInterface _networkInterface;

        /// <summary>
        /// The first read builds the instance and scans the interfaces right away, so
        /// networkInterface is already chosen when the caller gets the object.
        /// </summary>
        public static NetworkHelper protocolHelper
        {
            get
            {
                if (_protocolHelper == null)
                {
                    _protocolHelper = new NetworkHelper();
                    _protocolHelper.checkNetworkInterfaces();
                }

                return _protocolHelper;
            }
            private set
            {
                _protocolHelper = value;
            }
        }
        

        public int nextPort { get; set; }
        /// <summary>
        /// Rebuilt by every checkNetworkInterfaces call, and null until the first one runs.
        /// </summary>
        public IList<NetworkInterface> networkInterfaces { get; private set; }
        public NetworkInterface networkInterface
        {
            get { return _networkInterface; }
            // interfaceIPAddress is overwritten on every assignment, but the interface and the
            // saved setting Id change only when a usable IPv4 address was found. Assigning null or
            // an interface without one clears interfaceIPAddress and keeps the previous interface.
            set 
            {
                interfaceIPAddress = isValidNetworkInterface(value);
                if (interfaceIPAddress != null)
                {
                    _networkInterface = value;
                    VelriRex.WirelessLocks.Core.Properties.Settings.Default.NetworkInterface = value.Id;
                }
            }
            
        }

        /// <summary>
        /// Holds the IPv4 address found for the last interface assigned to networkInterface, or
        /// null when that assignment was rejected.
        /// </summary>
        public IPAddress interfaceIPAddress { get; set; }

        #region WirelessLock Network 관련 Enum

        /// <summary>
        /// NetTypes, WirelessTypes and EncryptionKeyTypes each map a single low bit; the other
        /// enums map the multi-bit fields decoded by getSecurityType, getAuthenticationType and
        /// getEncryptionMethod.
        /// </summary>
        public enum NetTypes : int
        {
            infrastructure = 0,
            adHoc = 1
        }

        public enum AuthenticationTypes : int
        {
            typeOpenedNone = 0,
            typeShared = 1
        }

        public enum EncryptionKeyTypes : int
        {
            typeHex = 0,
            typePassphrase = 1
        }

        public enum WirelessTypes : int
        {
            wired = 0,
            wireless = 1
        }

        public enum WirelessSecuritys : int
        {
            none = 0,
            WEP = 1,
            WPA = 2,
            WPA2 = 3
        }

        public enum EncryptionMethods : int
        {
            none = 0,
            WEP64 = 1,
            WEP128 = 2,
            TKIP = 3,
            CCMP = 4
        }

        public readonly IPAddress emptyIP = new IPAddress(new byte[] { 0, 0, 0, 0 });

        public readonly IPAddress blankIP = new IPAddress(0);

        #endregion


        #region NetworkInterface Class

        /// <summary>
        /// 현재 서브넷마스크, 디폴트 게이트웨이, IP Address를 읽어 IP 리스트를 만든다
        /// </summary>
        public void checkNetworkInterfaces()
        {
            // The list is built from scratch on each call and keeps interfaces that are up, are
            // neither loopback nor tunnel, and have at least one unicast address of any family.
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            this.networkInterfaces = new List<NetworkInterface>();
            foreach (NetworkInterface networkInterface in networkInterfaces)
            {
                if (networkInterface.GetIPProperties() != null
                    && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel
                    && networkInterface.GetIPProperties().UnicastAddresses.Count > 0
                    && networkInterface.OperationalStatus == OperationalStatus.Up
                    )
                {
                    this.networkInterfaces.Add(networkInterface);
                }
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.NetworkInterface))
            {
                // SingleOrDefault throws if two listed interfaces share the saved Id. When none
                // matches, the setter receives null and leaves the current selection as it was.
                this.networkInterface = this.networkInterfaces.SingleOrDefault(e => e.Id == Properties.Settings.Default.NetworkInterface);
            }
            // This falls back to the first listed interface when no Id is saved or the saved one
            // could not be applied. If that interface also lacks a non-zero IPv4 address, the
            // setter leaves the selection unchanged.
            if (this.networkInterface == null)
                this.networkInterface = this.networkInterfaces.FirstOrDefault();
        }

        /// <summary>
        /// Returns the first IPv4 unicast address other than 0.0.0.0. A null interface, or one with
        /// only IPv6 or zero addresses, gives null. Reading protocolHelper here creates the shared
        /// instance if it does not exist yet.
        /// </summary>
        public IPAddress isValidNetworkInterface(NetworkInterface networkInterface)
        {
            if (networkInterface == null)
                return null;

            IPInterfaceProperties networkInterfaceProperties = networkInterface.GetIPProperties();

            if (networkInterfaceProperties != null && networkInterfaceProperties.UnicastAddresses.Count > 0)
            {
                foreach (UnicastIPAddressInformation address in networkInterfaceProperties.UnicastAddresses)
                {
                    if (address.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        if (!address.Address.Equals(protocolHelper.emptyIP))
                        {
                            return address.Address;
                        }
                    }
                }
            }

            return null;
        }

        #endregion

        public int getNextPort()
        {
            // Returns the counter before advancing it. Once a returned value exceeds PORT_END, the
            // counter restarts at PORT_START for the next call.
            int portNumber = nextPort++;
            if (portNumber > PORT_END)
                nextPort = PORT_START;

            return portNumber;
        }

        #region 서브넷마스크 계산 관련

        /// <summary>
        /// 1Byte서브넷 정보를 디바이스에 전송하기 위해 3Byte 서브넷 정보로 변경한다.
        /// </summary>
        /// <param name="data"> 1byte 서브넷정보</param>
        /// <returns>3Byte 서브넷정보</returns>
        public string getSubnetMask(byte data)
        {
            if (data == 0)
            {
                return "255.255.255.0";
            }
            else if (data < 16)   //255.255.255.x
            {
                return "255.255.255." + getSubNet(data % 8);
            }
            else if (data < 24)     // 255.255.x.0
            {
                return "255.255." + getSubNet(data % 16) + ".0";
            }
            else if (data < 32)     // 255.x.0.0
            {
                return "255." + getSubNet(data % 24) + ".0.0";
            }
            else
            {
                throw (new Exception("No matching subnet mask"));
            }
        }

        public string getSubNet(int data)
        {
            // Indexes 0 to 7 give the octet with that many leading one bits, e.g. 3 → 224. Values
            // outside 0 to 8 throw.
            switch (data)
            {
                case 0:
                    return "0";
                case 1:
                    return "128";
                case 2:
                    return "192";
                case 3:
                    return "224";
                case 4:
                    return "240";
                case 5:
                    return "248";
                case 6:
                    return "252";
                case 7:
                    return "254";
                case 8:
                    return "254";
                default:
                    throw(new Exception("No matching subnet"));
            }
        }

        #endregion


        #region 바이트데이터 분석하기

        public NetTypes getNetType(byte data)
        {
            // Math.Pow(2, 0) is 1, so only the lowest bit of data is tested; e.g. 0x05 & 1 = 1 →
            // adHoc and 0x04 → infrastructure.
            switch (Convert.ToInt32(Math.Pow(2, 0)) & Convert.ToInt32(data))
            {
                case (int)NetTypes.infrastructure:
                    return NetTypes.infrastructure;
                case (int)NetTypes.adHoc:
                    return NetTypes.adHoc;
                default:
                    throw (new Exception("No matching net type"));

            }
        }

        public WirelessTypes getWirelessType(byte data)
        {
            // Uses the same lowest-bit test as getNetType: odd bytes give wireless, even bytes
            // wired.
            switch (Convert.ToInt32(Math.Pow(2, 0)) & Convert.ToInt32(data))
            {
                case (int)WirelessTypes.wired:
                    return WirelessTypes.wired;
                case (int)WirelessTypes.wireless:
                    return WirelessTypes.wireless;
                default:
                    throw (new Exception("No matching wireless type"));
            }

        }

        public EncryptionKeyTypes getKeyType(byte data)
        {
            // Uses the same lowest-bit test: odd bytes give typePassphrase, even bytes typeHex.
            switch (Convert.ToInt32(Math.Pow(2, 0)) & Convert.ToInt32(data))
            {
                case (int)EncryptionKeyTypes.typeHex:
                    return EncryptionKeyTypes.typeHex;
                case (int)EncryptionKeyTypes.typePassphrase:
                    return EncryptionKeyTypes.typePassphrase;
                default:
                    throw (new Exception("No matching key type"));
            }
        }

        public int getChannel(int data)
        {
            // Integer division drops the low four bits, e.g. 0x5A (90) → 5. For a byte-range input
            // this is the high nibble.
            return data / 16;
        }

        public string getSSID(byte[] response)
        {
            string ssid = string.Empty;

            // Reads the fixed window at indexes 7 to 38 and drops zero bytes anywhere in it
            // instead of stopping at the first. Each byte is cast straight to a char, and a buffer
            // shorter than 39 bytes makes the indexing throw.
            for (int i = 7; i < 39; i++)
            {
                if (response[i] != 0x00)
                    ssid += ((char)response[i]).ToString();
            }

            // An SSID made only of blanks or zero bytes gives null instead of an empty string.
            if (String.IsNullOrEmpty(ssid.Trim()))
                return null;
            else
                return ssid.Trim();
        }

        public WirelessSecuritys getSecurityType(byte data)
        {
            // The byte is formatted as two uppercase hex digits, e.g. 0x0B → "0B", before
            // Binary.H2B. The last two characters of its result are then parsed in base 2.
            string transData = Binary.H2B(data.ToString("X").PadLeft(2, '0'));
            return (WirelessSecuritys)Convert.ToInt32(transData.Substring(transData.Length - 2), 2);
        }

        
        public AuthenticationTypes getAuthenticationType(byte data)
        {
            string transData = Binary.H2B(data.ToString("X").PadLeft(2, '0'));
            // Characters 4 and 5 of the same string are parsed in base 2 and cast to
            // AuthenticationTypes.
            return (AuthenticationTypes)Convert.ToInt32(transData.Substring(4, 2), 2);
        }

        public EncryptionMethods getEncryptionMethod(byte data)
        {
            string transData = Binary.H2B(data.ToString("X").PadLeft(2, '0'));
            // The first three characters are parsed in base 2 and can give 0 to 7, while
            // EncryptionMethods names only 0 to 4. An enum cast keeps numbers that have no named
            // member.
            return (EncryptionMethods)Convert.ToInt32(transData.Substring(0, 3), 2);
        }

        #endregion
        private byte getRemainderSubNet(byte data)
        {
            // Counts the trailing zero bits of a mask octet, e.g. 224 (11100000) → 5. Octets whose
            // one bits are not all at the front throw.
            switch (data)
            {
                case 0:
                    return 8;
                case 128:
                    return 7;
                case 192:
                    return 6;
                case 224:
                    return 5;
                case 240:
                    return 4;
                case 248:
                    return 3;
                case 252:
                    return 2;
                case 254:
                    return 1;
                case 255:
                    return 0;
                default:
                    throw (new Exception("Invalid Subnet Mask"));
            }
        }

        public byte makeSubNet(string subNet)
        {
            if (!string.IsNullOrEmpty(subNet))
            {
                // Parse throws on text that is not an address.
                byte[] subNetByte = IPAddress.Parse(subNet).GetAddressBytes();
                if (subNet == "255.255.255.0")
                    return 8;
                else if (subNetByte[0] == 255 && subNetByte[1] == 255 && subNetByte[2] == 255)
                    return Convert.ToByte(getRemainderSubNet(subNetByte[3]));
                else if (subNetByte[0] == 255 && subNetByte[1] == 255)
                    return Convert.ToByte((8) + getRemainderSubNet(subNetByte[2]));
                else if (subNetByte[0] == 255)
                    return Convert.ToByte((16) + getRemainderSubNet(subNetByte[1]));
                else
                    return 0; //에러임
            }
            else
                return 0;
        }

        public bool isValidIP(string IP)
        {
            // Exactly four dot-separated parts are required because TryParse also accepts shorter
            // numeric forms such as "10.1".
            if (IP == null || IP.Split('.').Length != 4)
                return false;
            else
            {
                IPAddress _IP;
                return IPAddress.TryParse(IP, out _IP);
            }
        }
    }
}
