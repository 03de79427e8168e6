/*
 * Models a networked device reached at its current IP address. Construction decodes an initial
 * byte packet into the MAC address, firmware version and tagged settings. Later loads fetch
 * numbered configuration records over TCP port 30718 into fields, and GPIO commands go to port
 * 30704. Property setters mark record 0 as changed, and SaveConfiguration serializes record 0 from
 * the fields and writes it back. LoadConfiguration should succeed before SaveConfiguration so that
 * the record 0 fields, ports and password hold device values rather than defaults. Subclasses
 * override InternalLoadConfiguration, DefaultPortCount and CanChangeName to extend loading and
 * shape the port list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using System.Net.NetworkInformation;
using Telratix.NetworkUtils;

namespace Telratix.NetworkUtils
{
    public class BaseLormerioDevice
    {
        #region Field Members

        private string _configServerName;
        private string _firmwareType;
        private string _companyName;
        private string _productType;
        private byte   _reserved;
        private byte   _bootFlags;
        private string _firmwareVersion;
        private byte   _tcpKeepAlive;
        private string _password;
        private string _securityPassword;
        private string _dhcpDeviceName;
        private byte   _securityFlags;
        private byte[] _encryptionKey;
        private byte[] _oemId;
        private byte   _firmwareVersionMajor;
        private byte   _firmwareVersionMinor;

        internal string _deviceType;

        #endregion

        #region Change Detection Methods

        /// <summary>
        /// Record numbers edited since the last load or save, kept without duplicates; every setter
        /// in this class marks record 0, and InternalSaveConfiguration writes record 0 only when it
        /// is listed here.
        /// </summary>
        private List<int> _changedRecords = new List<int>();

        public void ResetChangedRecords()
        {
            _changedRecords.Clear();
        }

        public bool IsRecordChanged(int iRec)
        {
            return _changedRecords.Contains(iRec);
        }

        protected void SetRecordChanged(int iRec)
        {
            if (!_changedRecords.Contains(iRec))
                _changedRecords.Add(iRec);
        }

        #endregion

        #region Properties

        public bool IsConfigLoaded
        {
            get { return _isConfigLoaded; }
        }

        internal virtual int DefaultPortCount
        {
            get { return 1; }
        }

        private LormerioPortList _ports = new LormerioPortList();
        public LormerioPortList Ports
        {
            get { return _ports; }
        }

        private IPAddress _actualIpAddress = LormerioUtil.ConfigBlankIPAddress;
        public IPAddress ActualIpAddress
        {
            get { return _actualIpAddress; }
        }

        public string ActualIpAddressStr
        {
            get { return _actualIpAddress.ToString(); }
        }

        public string ActualIpAddressSortStr
        {
            get
            {
                byte[] bIpAddr = _actualIpAddress.GetAddressBytes();
                string s = string.Empty;
                for (int i = 0; i < bIpAddr.Length; i++)
                {
                    string sAddr = bIpAddr[i].ToString();
                    for (; sAddr.Length < 3; sAddr = "0" + sAddr) { }
                    s += string.Format(".{0}", sAddr);
                }
                return s.Substring(1);
            }
        }

        private PhysicalAddress _macAddress = PhysicalAddress.None;
        public PhysicalAddress MacAddress
        {
            get { return _macAddress; }
        }

        private IPAddress _configIpAddress = LormerioUtil.ConfigBlankIPAddress;
            /// <summary>
            /// The configuration IP address is the IP address that will be used after reset.
            /// </summary>
        public IPAddress ConfigIpAddress
        {
            get
            {
                return _configIpAddress;
            }
            set
            {
                _configIpAddress = value;
                SetRecordChanged(0);
            }
        }

        private IPAddress _configSubnet = LormerioUtil.ConfigBlankIPAddress;
            /// <summary>
            /// The configuration subnet address is the subnet address thta will be used after reset.
            /// </summary>
        public IPAddress ConfigSubnet
        {
            get
            {
                return _configSubnet;
            }
            set
            {
                _configSubnet = value;
                SetRecordChanged(0);
            }
        }

        private IPAddress _configGateway = LormerioUtil.ConfigBlankIPAddress;
            /// <summary>
            /// The configuration gateway address is the gate way address thta will be used after reset.
            /// </summary>
        public IPAddress ConfigGateway
        {
            get
            {
                return _configGateway;
            }
            set
            {
                _configGateway = value;
                SetRecordChanged(0);
            }
        }

        bool _isConfigLoaded = false;

        protected bool _changesSaved = false;

        public string DeviceType
        {
            get { return _deviceType; }
        }

        public string DeviceTypeName
        {
            get { return LormerioDeviceTypeHelper.DeviceTypeToDisplayString(DeviceType); }
        }

        public byte[] OemId
        {
             get { return _oemId;  }
             set { _oemId = value; }
        }

        public string OemIdString
        {
            get 
            {
                if ((OemId == null) || (OemId.Length == 0))
                    return string.Empty;

                // ASCII decoding turns any byte above 0x7F into '?'.
                return ASCIIEncoding.ASCII.GetString(OemId);
            }
        }

        public bool IsAlarmLockInterfaceModule
        {
            get
            {
                // Reading this property can trigger a full configuration load over the network
                // when the OEM ID has not been fetched yet.
                if ((_oemId == null) || (_oemId.Length == 0))
                    LoadConfiguration();
                bool isAlarmLock = (_oemId != null) && (_oemId.Length == 4) &&
                                   (_oemId[0] == 0x41) && // A
                                   (_oemId[1] == 0x4e) && // N
                                   (_oemId[2] == 0x44) && // D
                                   (_oemId[3] == 0x59);   // Y
                if (isAlarmLock)
                    return true;

                // Any WiPortLormerioDevice or subclass counts as an alarm-lock module whatever its
                // OEM ID holds.
                if (typeof(WiPortLormerioDevice).IsAssignableFrom(this.GetType()))
                    return true;

                return false;
            }
        }

        public bool IsTallatraPanel
        {
            get
            {
                if ((_oemId == null) || (_oemId.Length == 0))
                    LoadConfiguration();
                bool isAlarmLock = (_oemId != null) && (_oemId.Length == 4) &&
                                   (_oemId[0] == 0x4a) && // J
                                   (_oemId[1] == 0x4F) && // O
                                   (_oemId[2] == 0x45) && // E
                                   (_oemId[3] == 0x59);   // Y
                if (isAlarmLock) return true;

                return false;
            }
        }

        /// <summary>
        /// Order matters: a matching panel OEM ID wins first, then an alarm-lock module (including
        /// any WiPortLormerioDevice) is excluded, and only then do XPortLormerioDevice instances
        /// count as possible panels; both property checks may load configuration from the device.
        /// </summary>
        public bool CouldBeTallatraPanel()
        {
            if (IsTallatraPanel) return true;
            if (IsAlarmLockInterfaceModule) return false;
            return (this is XPortLormerioDevice);
        }

        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
        }

        public byte FirmwareVersionMajor
        {
            get { return _firmwareVersionMajor; }
        }

        public byte FirmwareVersionMinor
        {
            get { return _firmwareVersionMinor; }
        }

        public virtual bool CanChangeName
        {
            get { return true; }
        }

        public string DHCPName
        {
            get { return _dhcpDeviceName; }
            set
            {
                // Ignored when CanChangeName is false or the value is unchanged, so assigning the
                // same name does not mark record 0 as changed.
                if (CanChangeName && _dhcpDeviceName != value)
                {
                    _dhcpDeviceName = value;
                    SetRecordChanged(0);
                }
            }
        }

        public string HardwareAddress
        {
            get
            {
                // Returns an empty string until a MAC address has been parsed; the format needs at
                // least six address bytes.
                if (MacAddress != PhysicalAddress.None)
                {
                    byte[] bMac = MacAddress.GetAddressBytes();
                    return string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                                         bMac[0], bMac[1], bMac[2], bMac[3], bMac[4], bMac[5]);
                }
                return string.Empty;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Runs the address-only constructor first so that the port list exists, then parses
        /// initData; parse failures are caught and logged, leaving the affected fields at their
        /// defaults.
        /// </summary>
        public BaseLormerioDevice(IPAddress actualIpAddress, byte[] initData)
            : this(actualIpAddress)
        {
            ParseInitData(initData);
        }

        public BaseLormerioDevice(IPAddress actualIpAddress)
        {
            _actualIpAddress = actualIpAddress;

            // DefaultPortCount is virtual and is read during base construction, so a subclass
            // override decides how many LormerioPort entries (indexed from 0) are created; such an
            // override must not rely on fields the subclass constructor sets.
            for (int i = 0; i < DefaultPortCount; i++)
                _ports.Add(new LormerioPort(this, i));
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Reads bytes 24..29 as the MAC, byte 7 as the major version, byte 6 as the minor version,
        /// and tagged parameters from offset 28 on, each made of a type byte, a big-endian 16-bit
        /// length at +2..+3 and the value from +4.
        /// </summary>
        private void ParseInitData(byte[] initData)
        {
            try {
                _firmwareVersion = string.Empty;

                byte[] macAddy = new byte[] { initData[24], initData[25], initData[26], initData[27], initData[28], initData[29] };
                _macAddress = new PhysicalAddress(macAddy);

                _firmwareVersionMajor = initData[7];    
                _firmwareVersionMinor = initData[6];

                int iFirmwareMinor = initData[6];
                // When the low nibble of the minor byte is zero, the minor is shown as two hex
                // digits, e.g. major 6 with minor 0x50 gives "6.50"; otherwise the high nibble is
                // the minor and the low nibble a beta number, so 0x52 gives "6.5 - Beta 2".
                if ((iFirmwareMinor & 0x0f) == 0) {
                    _firmwareVersion = string.Format("{0}.{1:X2}", _firmwareVersionMajor, _firmwareVersionMinor);
                } else {
                    byte verMinor = (byte)((iFirmwareMinor & 0xf0) >> 4);
                    byte verBeta = (byte)(iFirmwareMinor & 0x0f);
                    _firmwareVersion = string.Format("{0}.{1} - Beta {2}", _firmwareVersionMajor, verMinor, verBeta);
                }

                int iParamLen = 0;
                int iParamOfs = 28;
                // A zero type byte ends the list; reading past the array end throws
                // IndexOutOfRangeException, which the outer catch logs, keeping whatever fields
                // were already set.
                while (initData[iParamOfs] != 0) {

                try {
                    iParamLen = initData[iParamOfs + 2] * 256 + initData[iParamOfs + 3];
                    // Each value gets its own read-only stream over just its bytes, so a case that
                    // reads fewer bytes never shifts the next parameter; a length running past the
                    // array makes this constructor throw, and the inner catch logs it before the
                    // offset advances anyway.
                    Stream s = new MemoryStream(initData, iParamOfs + 4, iParamLen, false, false);
                    BinaryReader r = new BinaryReader(s);
                    switch (initData[iParamOfs]) {
                    case 0x01:
                        // ReadUInt32 is little-endian and IPAddress(long) takes the first octet
                        // from the lowest byte, so the four value bytes become octets in their
                        // stored order.
                        _configIpAddress = new IPAddress(r.ReadUInt32());
                        break;
                    case 0x02:
                        _configSubnet = new IPAddress(r.ReadUInt32());
                        break;
                    case 0x03:
                        _configGateway = new IPAddress(r.ReadUInt32());
                        break;
                    case 0x04:
                        // String parameters drop their final byte (iParamLen - 1 characters); a
                        // zero length leaves the previous value in place.
                        if (iParamLen > 0)
                            _configServerName = new string(r.ReadChars(iParamLen - 1));
                        break;
                    case 0x05:
                        if (iParamLen > 0)
                            _firmwareType = new string(r.ReadChars(iParamLen - 1));
                        break;
                    case 0x06:
                        if (iParamLen > 0)
                            _companyName = new string(r.ReadChars(iParamLen - 1));
                        break;
                    case 0x07:
                        if (iParamLen > 0)
                            _productType = new string(r.ReadChars(iParamLen - 1));
                        break;
                    case 0x08:
                        _bootFlags = r.ReadByte();
                        break;
                    case 0x0a:
                        if (iParamLen > 0) {
                            // Fills the version text only while it is still empty; otherwise the
                            // characters are read and discarded.
                            if (string.IsNullOrEmpty(_firmwareVersion)) {
                                _firmwareVersion = new string(r.ReadChars(iParamLen));
                            } else {
                                r.ReadChars(iParamLen);
                            }
                        }
                        break;
                    }

                } catch (Exception ex) {
                    Debug.WriteLine(ex.Message);
                }

                    // Skips the 4-byte header plus the value, e.g. a length of 10 moves the offset
                    // by 14.
                    iParamOfs += (4 + iParamLen);
                }
            } catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        #endregion

        #region GPIO Commands

        /// <summary>
        /// Sends a 9-byte command to TCP port 30704: the command byte, then param1 and param2, each
        /// big-endian. Returns true only when, within about 10 seconds, a reply longer than 4 bytes
        /// echoes the command and every bit set in param2 is also set in the reply's first
        /// parameter; any exception, timeout or silence returns false.
        /// </summary>
        protected bool SendGPIOCommand(byte cmd, uint param1, uint param2)
        {
            DateTime dtLimit = System.DateTime.Now.AddSeconds(10);
            Socket socket = null;

            try
            {
                socket = new Socket( AddressFamily.InterNetwork,
                                            SocketType.Stream,
                                            ProtocolType.Tcp);

                byte[] cmdPacket = new byte[9];
                cmdPacket[0] = cmd;
                cmdPacket[1] = (byte)((param1 & 0xff000000) >> 24);
                cmdPacket[2] = (byte)((param1 & 0x00ff0000) >> 16);
                cmdPacket[3] = (byte)((param1 & 0x0000ff00) >> 8);
                cmdPacket[4] = (byte)((param1 & 0x000000ff));
                cmdPacket[5] = (byte)((param2 & 0xff000000) >> 24);
                cmdPacket[6] = (byte)((param2 & 0x00ff0000) >> 16);
                cmdPacket[7] = (byte)((param2 & 0x0000ff00) >> 8);
                cmdPacket[8] = (byte)((param2 & 0x000000ff));

                socket.Connect(_actualIpAddress,30704);
                socket.Send(cmdPacket);

                // Poll takes microseconds, so each wait lasts up to 1 second and the loop stops
                // after one silent second even before the 10-second limit.
                while (System.DateTime.Now < dtLimit && socket.Poll(1000000, SelectMode.SelectRead))
                {
                    byte[] rspPacket = new byte[256];
                    int iBytesReceived = socket.Receive(rspPacket);
                    if (iBytesReceived > 4 && rspPacket[0] == cmd)
                    {
                        socket.Close();
                        // The reply parameter is little-endian, unlike the big-endian request
                        // fields; when param2 is zero the mask test passes for any echoing reply.
                        uint rspParam1 = ((uint) rspPacket[1]) | (((uint) rspPacket[2]) << 8) | (((uint) rspPacket[3]) << 16) | (((uint) rspPacket[4]) << 24);
                        return ((rspParam1 & param2) == param2);
                    }
                }

                socket.Close();
                return false;
            } catch {
                if (socket != null) socket.Close();
                return false;
            }
        }
        #endregion

        #region GetConfigurationRecord

        /// <summary>
        /// Requests one record from TCP port 30718 with the packet {0,0,0,command} and returns a
        /// stream over the reply after its 4-byte header; returns null when no reply with the
        /// expected code in byte 3 arrives, the peer closes, or 1 second passes with no data.
        /// </summary>
        protected Stream GetConfigurationRecord(byte command)
        {
            MemoryStream stream = null;

            Socket socket = new Socket( AddressFamily.InterNetwork, 
                                        SocketType.Stream, 
                                        ProtocolType.Tcp);
            byte[] packet = new byte[] { 0, 0, 0, command };
            byte responseCode = GetResponseCode(command);

            // Makes up to 5 connect attempts 250 ms apart; the last failure is only logged, so the
            // Send below then throws on the unconnected socket, and the exception propagates after
            // the socket is closed.
            int iAttempts = 0;
            bool bConnected = false;

            while (iAttempts < 5 && !bConnected)
            {
                iAttempts++;

                try
                {
                    socket.Connect(_actualIpAddress, 30718);
                    bConnected = true;
                } catch (Exception ex)
                {
                    bConnected = false;
                    Thread.Sleep(250);
                    if (iAttempts >= 5)
                        ExceptionHelper.DebugDisplayException(ex);
                }
            }

            try { socket.Send(packet); }
            catch { socket.Close(); throw; }

            while( socket.Poll(1000000, SelectMode.SelectRead))
            {

                // With a 256-byte buffer a record body holds at most 252 bytes, and each Receive
                // is judged alone, so data from a reply split across reads is not joined.
                byte[] buffer = new byte[256];
            
                int bytesReceived = socket.Receive(buffer);
                if (bytesReceived == 0) break;

                if (bytesReceived > 4)
                {
                    if (buffer[3] == responseCode)
                    {
                        // The stream wraps the buffer without copying, is read-only and starts at
                        // the record body, so Position 0 is the first data byte.
                        stream = new MemoryStream(buffer, 4, bytesReceived - 4, false, true);

                        socket.Close();
                        return stream;
                    }
                }
            }

            socket.Close();
            return null;
        }

        /// <summary>
        /// Returns a copy of the record body, or null when no matching reply came; connection
        /// failures still throw from GetConfigurationRecord.
        /// </summary>
        protected byte[] GetConfigurationRecordBytes(byte command)
        {
            MemoryStream stream = GetConfigurationRecord(command) as MemoryStream;
            if (stream != null)
            {
                return stream.ToArray();
            }
            return null;
        }

        #endregion

        #region SendConfigurationRecord

        /// <summary>
        /// Issues GPIO command 0x1b twice, first with param2 0x02000000 and then, after 500 ms,
        /// with param2 0; the second call's mask test always passes, so it succeeds on any echoing
        /// reply. Returns false as soon as the first call fails.
        /// </summary>
        public bool SendGatewayResetToLormerio()
        {
            if (SendGPIOCommand(0x1b, 0x02000000, 0x02000000))
            {
                Thread.Sleep(500);

                if (SendGPIOCommand(0x1b, 0x02000000, 0x00000000))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a record to TCP port 30718 as 0x09, a flag byte (0x00 when reset is requested,
        /// 0x01 otherwise), 0x00, the command, then the stream's bytes. Success needs a reply of
        /// exactly 4 bytes carrying the expected code in byte 3; after a successful reset it waits
        /// 3 seconds before returning.
        /// </summary>
        protected bool SetConfigurationRecord(byte command, Stream stream, bool reset)
        {
            if (stream == null) return false;

            bool bRetVal = false;
            // Callers pass a stream they have just written, positioned at its end; without
            // rewinding, Read would copy nothing and the packet body would stay zero.
            stream.Position = 0;

            Socket socket = new Socket( AddressFamily.InterNetwork,
                                        SocketType.Stream,
                                        ProtocolType.Tcp);

            byte[] packet = new byte[4 + stream.Length];
            packet[0] = 0x09;
            if (reset) packet[1] = 0x00; else packet[1] = 0x01;
            packet[2] = 0x00;
            packet[3] = command;
            stream.Read(packet, 4, (int)stream.Length);

            int iAttempts = 0;
            bool bConnected = false;

            while (iAttempts < 5 && !bConnected)
            {
                iAttempts++;

                try {
                    socket.Connect(_actualIpAddress, 30718);
                    bConnected = true;
                } catch (Exception ex)
                {
                    bConnected = false;
                    Thread.Sleep(250);
                    if (iAttempts >= 5)
                        ExceptionHelper.DebugDisplayException(ex);
                }
            }

            try { socket.Send(packet); }
            catch { socket.Close(); throw; }


            // 10,000,000 microseconds, so each wait for a reply allows 10 seconds.
            while( socket.Poll(10000000, SelectMode.SelectRead))
            {
                byte[] buffer = new byte[4096];
                int bytesReceived = socket.Receive(buffer);
                if (bytesReceived == 0) break;
                Debug.WriteLine(string.Format("{0} bytes received: {1}", bytesReceived, LormerioUtil.PacketToString(buffer)));

                if (bytesReceived == 4)
                {
                    // For 0xfa and 0xfd a 0xfb reply also counts; otherwise the code is 0xb0 plus
                    // the command's low nibble, e.g. 0xc4 expects 0xb4 and 0xfd expects 0xbd.
                    if ( ((command == 0xfa) || (command == 0xfd)) &&
                         (buffer[3] == 0xfb) )
                    {
                        bRetVal = true;
                        break;
                    }
                        
                    byte responseCode = (byte)((0xb0) | ((command) & 0x0f));
                    if (buffer[3] == responseCode)
                    {
                        bRetVal = true;
                        break;
                    }
                }
            }

            socket.Close();

            if (bRetVal && reset)
            {
                Thread.Sleep(3000);
            }

            return bRetVal;
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// Shifts inValue left by valueOffset and adds it to inByte, e.g. inByte 0x01, inValue 3
        /// and offset 2 give 0x0D; offsets outside 1..7 return inByte unchanged, and because the
        /// value is added rather than ORed, overlapping bits carry.
        /// </summary>
        protected byte AddValueToByte(byte inByte, byte inValue, byte valueOffset)
        {
            if ((valueOffset < 1) || (valueOffset > 7)) return inByte;
            return (byte)(inByte + ((inValue << valueOffset) & 0xff));
        }

        /// <summary>
        /// Maps a read command to the code expected in byte 3 of the reply: 0xfd gives 0xfb, other
        /// commands in 0xf0..0xff add one (0xf8 gives 0xf9, while 0xff wraps to 0), 0xe0..0xef and
        /// 0xc0..0xcf subtract 0x10 (0xe1 gives 0xd1), and any other command maps to 0.
        /// </summary>
        private byte GetResponseCode(byte command)
        {
            int iRetVal = 0;

            if (command == 0xfd) iRetVal = 0xfb;
            else if ((command >= 0xf0) && (command <= 0xff)) iRetVal = command + 1;
            else if ((command >= 0xe0) && (command <= 0xef)) iRetVal = command - 0x10;
            else if ((command >= 0xc0) && (command <= 0xcf)) iRetVal = command - 0x10;

            return (byte)iRetVal;
        }

        public static IPAddress GetSubnetAddress(IPAddress ipAddress, int subnetBits)
        {
            long iSubnet;
            if ((subnetBits > 0) && (subnetBits < 32)) {
                iSubnet = 0xffffffff;
                for (int bit = 0; bit < subnetBits; bit++) {
                    int byteidx = (31 - bit) / 8;
                    int bitidx = bit & 7;
                    int fieldidx = 8 * byteidx + bitidx;
                    iSubnet = iSubnet & (~(1 << fieldidx));
                }
            } else { 
                byte[] ipbytes = ipAddress.GetAddressBytes();
                if ((ipbytes[0] & 0xc0) == 0xc0) {
                    iSubnet = 0xffffff;
                } else if ((ipbytes[0] & 0x80) == 0x80) { 
                    iSubnet = 0xffff;
                } else {
                    iSubnet = 0xff;
                }
            }
            // IPAddress(long) takes the first octet from the lowest byte, which is why clearing
            // bits 24..31 of the value affects the last octet.
            return new IPAddress(iSubnet);
        }

        /// <summary>
        /// Overwrites the four bytes after the record-type byte at iStartPos with the address's
        /// first four bytes, or with zeros when the address is null or shorter; pkt must hold at
        /// least iStartPos + 5 bytes.
        /// </summary>
        private bool SetIPInPacket(ref byte[] pkt, IPAddress ipAddr, int iStartPos)
        {
            // returns true if the address has changed.
            // assumes that iStartPos points at the record type
            byte[] ipOrig = new byte[4];
            for (int i = 0; i < 4; i++) ipOrig[i] = pkt[iStartPos + 1 + i];
            byte[] iptmp = (ipAddr == null) ? new byte[0] : ipAddr.GetAddressBytes();

            if (iptmp.Length >= 4)
            {
                // copy the IP digits into the packet.
                for (int i = 0; i < 4; i++) pkt[iStartPos + 1 + i] = iptmp[i];
            }
            else
            {
                // The IP address is null so clear these IP digits.
                for (int i = 0; i < 4; i++) pkt[iStartPos + 1 + i] = 0;
            }

            for (int i = 0; i < 4; i++) if (pkt[iStartPos + 1 + i] != ipOrig[i]) return true;
            return false;
        }
        #endregion
        
        #region Configuration Records

        /// <summary>
        /// Serializes record 0 in exactly the order LoadConfiguration0 reads it, so both must
        /// change together or every later field shifts; the subnet is stored as a host-bit count
        /// rather than a mask.
        /// </summary>
        private void SaveConfiguration0(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(LormerioUtil.IPToUInt32(_configIpAddress));
            w.Write(_reserved);
            w.Write(_bootFlags);

            if (_configSubnet == null)
            {
                // A null subnet is replaced through LormerioUtil.GetSubnetAddress and kept in the
                // field before the host bits are computed.
                _configSubnet = LormerioUtil.GetSubnetAddress(_configIpAddress, 0);
            }
            byte byteHostBits = LormerioUtil.GetHostBits(_configIpAddress, _configSubnet);
            w.Write(byteHostBits);

            w.Write(_tcpKeepAlive);
            LormerioUtil.WriteString(stream, _password, 4);

            if (_configGateway == null)
            {
                uint iZero = 0;
                w.Write(iZero);
            }
            else
            {
                w.Write(LormerioUtil.IPToUInt32(_configGateway));
            }

            // Port 0 must exist; with fewer than two ports a 48-byte zero block takes the second
            // port's place so that the DHCP name stays at the same offset.
            _ports[0].SaveConfiguration(stream);

            if ((_ports.Count >= 2) && (_ports[1] != null))
                _ports[1].SaveConfiguration(stream);
            else
            {
                for (int i = 0; i < 48; i++) { stream.WriteByte(0); }
            }
 
            LormerioUtil.WriteString(stream, _dhcpDeviceName, 8);
        }

        /// <summary>
        /// A null stream makes the BinaryReader constructor throw, which InternalLoadConfiguration
        /// treats as a failed load; the stored host-bit byte goes through GetSubnetAddress, so 0
        /// yields the first-octet default mask.
        /// </summary>
        private void LoadConfiguration0(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);
            _configIpAddress = new IPAddress(r.ReadUInt32());
            _reserved = r.ReadByte();
            _bootFlags = r.ReadByte();
            _configSubnet = GetSubnetAddress(_configIpAddress, r.ReadByte());
            _tcpKeepAlive = r.ReadByte();
            _password = LormerioUtil.ReadString(stream, 4);
            _configGateway = new IPAddress(r.ReadUInt32());

            _ports[0].LoadConfiguration(stream);

            // With one port the second port block is skipped unread, mirroring the 48 zero bytes
            // SaveConfiguration0 writes.
            if ((_ports.Count >= 2) && (_ports[1] != null))
                _ports[1].LoadConfiguration(stream);
            else
                stream.Position += 48;

            _dhcpDeviceName = LormerioUtil.ReadString(stream, 8);
        }

        /// <summary>
        /// Record 1 holds a flags byte, a 16-byte key and a 17-character password, read in that
        /// order.
        /// </summary>
        private void LoadConfiguration1(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);
            _securityFlags = r.ReadByte();
            _encryptionKey = r.ReadBytes(16);
            _securityPassword = LormerioUtil.ReadString(stream, 17);
        }

        private void LoadConfiguration4(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);
            // Takes the first four bytes of the record as the OEM ID; a shorter record yields
            // fewer bytes, which fails the four-byte checks in the OEM properties.
            _oemId = r.ReadBytes(4);
        }

        #endregion

        #region Methods

        /// <summary>
        /// valuesLoaded is true only when nothing was loaded before this call, so LoadConfiguration
        /// clears the change list on the first load but keeps pending edits on later calls, which
        /// return the cached result without network traffic.
        /// </summary>
        private bool SmartInternalLoadConfiguration(out bool valuesLoaded)
        {
            valuesLoaded = !_isConfigLoaded;
            return InternalLoadConfiguration();
        }

        /// <summary>
        /// Loads records 0, 1 and 4 in that order and caches success; any failure, including a null
        /// reply, leaves the flag false so the next call retries all three, though fields from
        /// records already parsed stay overwritten.
        /// </summary>
        protected virtual bool InternalLoadConfiguration()
        {
            if (_isConfigLoaded)
                return true;

            try
            {
                LoadConfiguration0(GetConfigurationRecord(0xf8));
                LoadConfiguration1(GetConfigurationRecord(0xe1));
                LoadConfiguration4(GetConfigurationRecord(0xe4));
                _isConfigLoaded = true;
            } catch {
                _isConfigLoaded = false;
            }

            return _isConfigLoaded;
        }

        protected virtual void InternalSaveConfiguration()
        {
            // Only record 0 is written, with command 0xfd and no reset; _changesSaved shows that a
            // write was issued.
            if (IsRecordChanged(0))
            {
                MemoryStream stream = new MemoryStream();
                SaveConfiguration0(stream);
                SetConfigurationRecord(0xfd, stream, false);
                _changesSaved = true;
            }
        }

        public bool LoadConfiguration()
        {
            bool valuesLoaded = true;
            if (SmartInternalLoadConfiguration(out valuesLoaded))
            {
                if (valuesLoaded)
                    ResetChangedRecords();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the change list whether or not anything was written; returns false when record 0
        /// was not marked as changed.
        /// </summary>
        public bool SaveConfiguration()
        {
            _changesSaved = false;
            InternalSaveConfiguration();
            ResetChangedRecords();
            return _changesSaved;
        }

        public void LoadOemInfo()
        {
            // Refreshes only the OEM ID; unlike InternalLoadConfiguration nothing here catches, so
            // a missing reply throws from the BinaryReader constructor.
            LoadConfiguration4(GetConfigurationRecord(0xe4));
        }

        /// <summary>
        /// Read-modify-write of record 4: fetches the current record, replaces its first four
        /// bytes, copies the rest and writes it back with command 0xc4 and reset, which adds a
        /// 3-second wait on success; a null reply throws from the BinaryReader constructor.
        /// </summary>
        protected void SetOemCode(byte b1, byte b2, byte b3, byte b4)
        {
            BinaryReader r = new BinaryReader(GetConfigurationRecord(0xe4));

            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);

            r.ReadBytes(4);

            w.Write(b1);
            w.Write(b2);
            w.Write(b3);
            w.Write(b4);
            w.Write(r.ReadBytes((int)(r.BaseStream.Length - 4)));

            SetConfigurationRecord(0xc4, stream, true);
        }

        public void SetOemIdToAlarmLockInterfaceModule()
        {
            SetOemCode(0x41, 0x4e, 0x44, 0x59);
        }

        public void SetOemIdToTallatraPanel()
        {
            SetOemCode(0x4a, 0x4F, 0x45, 0x59);
        }
        #endregion
    }
}
