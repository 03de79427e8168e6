/*
 * Finds devices on the local network by UDP broadcast and by host-name lookup, and exchanges
 * messages over already-connected sockets. FindDevices() walks each interface from
 * NetworkUtils.GetAvailableInterfaces, binds a UDP socket on port 30718 and sends a fixed probe
 * ten times. Replies of 20 or 26 bytes with a matching six-byte header become LanDevice objects
 * through CreateSdcDeviceFromSearch. RequestIP resolves a host name built from a MAC suffix and
 * gets each IPv4 address's MAC through SendARP. SendReadData and SendMessage2Ca4kPanel write a
 * buffer and gather the reply in bounded retry loops, reporting progress and errors only through
 * PostMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;

namespace VelriRex.Utility.Common
{
    public class NLMDeviceManager : DeviceManager
    {
        /// <summary>
        /// Used only as the third byte of the discovery probe.
        /// </summary>
        const int _sdcConfigPort = 80; 
        /// <summary>
        /// Receive timeout in milliseconds applied by SendReadData.
        /// </summary>
        int _sckReadTimeout = 10000;

        /// <summary>
        /// The Windows IP Helper call returns 0 on success and fills macAddr, updating
        /// physicalAddrLen.
        /// </summary>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(int destIp, int srcIP, byte[] macAddr, ref uint physicalAddrLen);
        /// <summary>
        /// IPAddress.Parse throws on malformed text. The four IPv4 bytes are read into an int in
        /// their network order, the form SendARP takes, and a source of 0 lets the system choose.
        /// Any non-zero result throws; otherwise the MAC is always built from all six buffer bytes.
        /// </summary>
        public PhysicalAddress GetMac(string ip)
        {
            IPAddress iPAddress = IPAddress.Parse(@ip);

            byte[] macAddr = new byte[6];
            uint macAddrLen = (uint)macAddr.Length;

            if (SendARP(BitConverter.ToInt32(iPAddress.GetAddressBytes(), 0), 0, macAddr, ref macAddrLen) != 0)
                throw new InvalidOperationException("SendARP failed.");

            return new PhysicalAddress(macAddr);
        }

        /// <summary>
        /// Only IPv4 results are kept, and each is marked as SDC. A lookup or ARP failure is posted
        /// and ends the loop, returning the devices gathered before it.
        /// </summary>
        public List<LanDevice> RequestIP(string url, string last3mac)
        {
            List<LanDevice> devices = new List<LanDevice>();
            string hostname = string.Format("telratix{0}.local", last3mac);
            try
            {
                IPAddress[] hostAddresses = Dns.GetHostAddresses(hostname);

                PostMessage("GetHostEntry for " + hostname + " returns:");
                foreach (IPAddress ip in hostAddresses)
                {
                    if (ip.AddressFamily != AddressFamily.InterNetwork)
                        continue;
                    LanDevice device = new LanDevice(ip, GetMac(ip.ToString()), true);
                    device.DeviceType = "SDC";
                    devices.Add(device);
                    PostMessage(device.ToString());
                }
            }
            catch (Exception e)
            {
                PostMessage(string.Format("{0} : {1}", hostname,e.Message));
            }
            return devices;
        }

        /// <summary>
        /// Interfaces whose scan returns null, because no socket could be made or an error
        /// occurred, are skipped. The result is never null but may be empty.
        /// </summary>
        public override List<LanDevice> FindDevices()
        {
            List<LanDevice> result = new List<LanDevice>();
            NetworkInterface[] interfaces = NetworkUtils.GetAvailableInterfaces();
            if (interfaces != null && interfaces.Length > 0)
            {
                foreach (NetworkInterface ni in interfaces)
                {
                    List<LanDevice> rets = FindDevices(ni,IPAddress.Broadcast);
                    if (rets != null)
                        result.AddRange(rets);
                }

            }
            return result;
        }

        /// <summary>
        /// Returns null when no socket can be bound to the interface's first IPv4 address on port
        /// 30718. The probe goes to remoteAddress on the same port.
        /// </summary>
        public override List<LanDevice> FindDevices(NetworkInterface netInterface, IPAddress remoteAddress)
        {
            Socket _socket = NetworkUtils.CreateSocket(30718, netInterface);
            if (_socket == null) return null;

            List<LanDevice> result = new List<LanDevice>();
            EndPoint ripEP = new IPEndPoint(remoteAddress, 30718);
            IPEndPoint senderEP;
            // In the broadcast case the receive endpoint starts open to any address; otherwise it
            // starts at the target address.
            if (remoteAddress == IPAddress.Broadcast)
                senderEP = new IPEndPoint(IPAddress.Any, 0);
            else
                senderEP = new IPEndPoint(remoteAddress, 0);

            // Fixed probe bytes; the third byte is _sdcConfigPort.
            byte[] msgBytes = { 0x4e, 0x41, _sdcConfigPort, 0x43, 0x4f, 0x5f };

            try
            {
                // Ten sends, 200 ms apart, take about two seconds before any reply is read;
                // replies queue in the socket meanwhile.
                for (int i = 0; i < 10; i++)
                {
                    _socket.SendTo(msgBytes, ripEP);
                    Thread.Sleep(200);
                }
                PostMessage("Broadcast : " + BitConverter.ToString(msgBytes));
                // Poll waits 1,000,000 µs, that is one second. The loop therefore runs until a
                // full second passes with nothing to read. A failed ReceiveFrom counts as 0 bytes
                // and falls to the default case.
                while (_socket.Poll(1000000, SelectMode.SelectRead))
                {
                    byte[] buff = new byte[256];
                    EndPoint clientEP = senderEP;
                    int received;
                    try
                    {
                        received = _socket.ReceiveFrom(buff, ref clientEP);
                    }
                    catch
                    {
                        received = 0;
                    }

                    switch (received)
                    {
                        // Only 20- and 26-byte replies are parsed, and only when the first six
                        // bytes match the expected header. Other lengths are just logged.
                        case 20:
                        case 26:
                            {
                                var sender = clientEP as IPEndPoint;
                                var deviceIP = sender.Address;
                                LanDevice d = null;

                                byte[] buff1 = new byte[received];
                                Array.Copy(buff, buff1, received);
                                PostMessage("Received Length : " + received.ToString());
                                PostMessage(BitConverter.ToString(buff1));
                                if (buff1[0] == 0x6e && buff1[1] == 0x61 && buff1[2] == 0x70 && buff1[3] == 0x63 && buff1[4] == 0x6f && buff1[5] == 0xf5)  
                                {
                                    // MAC and LocalIP
                                    d = CreateSdcDeviceFromSearch(buff1, deviceIP);
                                    if (d != null)
                                    {
                                        // Devices are compared by IP text, so repeated replies
                                        // from the same address, such as replies to the ten
                                        // probes, add one entry.
                                        var exist = result.FirstOrDefault(p => p.IPAddres.ToString() == deviceIP.ToString());
                                        if (exist == null)
                                        {
                                            result.Add(d);
                                            PostMessage(d.ToString());
                                        }
                                    }
                                }

                                break;
                            }
                        default:
                            PostMessage("Received Length : " + received.ToString() + " unknown devcie ?");
                            break;
                    }

                }
            }
            catch 
            {
                // Any exception in the send or poll loop closes the socket and discards the
                // devices already found, returning null.
                _socket.Close();
                return null;
            }

            _socket.Close();

            return result;
        }

        /// <summary>
        /// Reply layout: bytes 6–7 hold the firmware version, 8–9 the bootloader, 10–15 the MAC, 16
        /// the mode and 18 the type. A 26-byte reply adds a cloud IPv4 address at 20–23 and a port
        /// at 24–25. An index or parse error returns null.
        /// </summary>
        private LanDevice CreateSdcDeviceFromSearch(byte[] pkt, IPAddress deviceIp)
        {
            try
            {
                LanDevice d = null;

                if (d == null)
                {
                    // MAC and LocalIP
                    byte[] macBytes = new byte[6] {
                        pkt[10],
                        pkt[11],
                        pkt[12],
                        pkt[13],
                        pkt[14],
                        pkt[15]
                    };
                    PhysicalAddress macAddress = new PhysicalAddress(macBytes);
                    d = new LanDevice(deviceIp, macAddress, true);

                    // The high and low nibbles of byte 7 are separate parts. For example, pkt[6]=2
                    // and pkt[7]=0x35 give "2.3.5".
                    d.FirmwareVersion = pkt[6].ToString() + "." + (pkt[7] >> 4).ToString() + "." + (pkt[7] & 0x0F).ToString();
                    // A type byte of 1 or 2 overrides the "SDC" preset from the constructor; any
                    // other value keeps it.
                    if (pkt[18] == 1)
                        d.DeviceType = "Accel";
                    if (pkt[18] == 2)
                        d.DeviceType = "Super2";
                    d.BootLoaderVersion = pkt[8].ToString() + "." + pkt[9].ToString();
                    d.Mode = pkt[16];
                    // checking a 26 length packet
                    if (pkt.Length == 26)
                    {
                        d.ClouldIP = string.Format("{0}.{1}.{2}.{3}", pkt[20], pkt[21], pkt[22], pkt[23]);
                        var i = 24;
                        byte[] portbytes = ReadBytes(pkt, ref i, 2);
                        // BitConverter uses machine byte order. On a little-endian host, bytes
                        // 0x50,0x1F give 0x1F50 = 8016.
                        d.ClouldPort = BitConverter.ToUInt16(portbytes, 0);
                    }

                }
                return d;

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies count bytes and advances offset past them. Buffer.BlockCopy throws if the range
        /// runs past the source.
        /// </summary>
        private static byte[] ReadBytes(byte[] source, ref int offset, int count)
        {
            byte[] dest = new byte[count];
            Buffer.BlockCopy(source, offset, dest, 0, count);
            offset += count;
            return dest;
        }

        /// <summary>
        /// One-byte form of the cursor read above.
        /// </summary>
        private static byte ReadBytes(byte[] source, ref int offset)
        {
            byte v = source[offset];
            offset += 1;
            return v;
        }

        /// <summary>
        /// The reply starts with a 16-bit length in machine byte order that counts the whole reply.
        /// For example, header bytes 0x64,0x00 after a 40-byte first read give len 100 and leave 60
        /// bytes still to read. A len smaller than the bytes already received returns null. A
        /// negative len makes the allocation throw, which the catch reports. With customMsg set,
        /// the message is posted and null is returned; otherwise rxData of length len is returned,
        /// which may be only partly filled.
        /// </summary>
        public byte[] SendReadData(Socket _socket, byte[] outBuff, bool useEncryption, string customMsg = null)
        {
            try
            {
                ShowBytess(outBuff, true); // send

                SocketError err = SocketError.Success;
                _socket.Send(outBuff,0,outBuff.Length,SocketFlags.None, out err);
                // A send error is only logged; the method still goes on to read.
                if((uint)err != 0) 
                    PostMessage("Send :  >> " + err.ToString());

                var bufferResponse = new byte[128];
                _socket.ReceiveTimeout = _sckReadTimeout;

                // Gives a short 50 ms grace when fewer than 10 bytes are pending; the Receive
                // below still blocks until data arrives or the timeout passes.
                if (_socket.Available < 10)
                    System.Threading.Thread.Sleep(50);

                // This overload reports socket errors through err instead of throwing. If nothing
                // arrives, the buffer stays zero, len becomes 0, and the error check below returns
                // null.
                int rxBytes1 = _socket.Receive(bufferResponse, 0, 128, SocketFlags.None, out err);

                int pkIdx = 0;
                var len1 = ReadBytes(bufferResponse, ref pkIdx, 2);
                var len = BitConverter.ToInt16(len1, 0);
                if (len < rxBytes1)
                {
                    PostMessage("SendReadData : invalid response length " + len.ToString());
                    return null;
                }

                byte[] rxData = new byte[len];
                Buffer.BlockCopy(bufferResponse, 0, rxData, 0, rxBytes1);

                int totalReceivedLen = rxBytes1;
                int leftToRx = len - totalReceivedLen;

                int retry = 10;
                // retry drops only on empty checks. Ten 10 ms waits with nothing pending end the
                // read even if fewer than len bytes arrived.
                while (totalReceivedLen < len && retry > 0)
                {
                    int avaiable = _socket.Available;
                    if (avaiable < 1)
                    {
                        System.Threading.Thread.Sleep(10);
                        retry--;
                        continue;
                    }

                    // Each read is capped at the bytes still missing, so no data beyond len is
                    // taken from the socket.
                    if (avaiable < leftToRx)
                        rxBytes1 = _socket.Receive(rxData, totalReceivedLen, avaiable, SocketFlags.None);
                    else
                        rxBytes1 = _socket.Receive(rxData, totalReceivedLen, leftToRx, SocketFlags.None);

                    totalReceivedLen += rxBytes1;
                    leftToRx -= rxBytes1;
                }

                // The trimmed copy is used only for the receive log.
                var buff = new byte[totalReceivedLen];
                Buffer.BlockCopy(rxData, 0, buff, 0, totalReceivedLen);

                // A failed first receive returns null unless customMsg is set, in which case the
                // custom message path below runs instead.
                if (err != SocketError.Success && customMsg == null)
                {
                    PostMessage("Receive :  << " + err.ToString());
                    return null;
                }


                if (customMsg != null)
                    PostMessage("Receive:  << " + customMsg);
                else
                {
                    ShowBytess(buff, false);
                    return rxData;
                }

            }
            catch (Exception ex)
            {
                // Any exception is posted and the method returns null.
                PostMessage("SendReadData : " + ex.Message);
            }
            return null;
        }

        void ShowBytess(byte[] msgBytes, bool isSend)
        {
            if (isSend)
                PostMessage("Send >> " + BitConverter.ToString(msgBytes) + " : Len = " + msgBytes.Length.ToString());
            else
                PostMessage("Receive << " + BitConverter.ToString(msgBytes) + " : Len = " + msgBytes.Length.ToString());

        }

        /// <summary>
        /// Strips the dots and parses the rest, so "2.3.5" gives 235. Text that doesn't parse gives
        /// 0, and a null fw throws.
        /// </summary>
        public static int NLMVersion(string fw)
        {
            int num;
            if (int.TryParse(fw.Replace(".", ""), out num))
            {
                return num;
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 when the socket is not connected or the plain send fails, and 1 after a
        /// completed exchange. If an exception occurs after an encrypted send, the byte count of
        /// that send is returned instead. Encryption copies the first length bytes and encrypts
        /// them, and the result keeps the same length.
        /// </summary>
        public int SendMessage2Ca4kPanel(Socket socket, byte[] buffer, int length, bool useEncryption, bool doReceive = false)
        {
            int bytesSents = -1;
            int bytesSent = 0;
            int bytesReceived = 0;
            try
            {
                if (socket.Connected)
                {
                    if (useEncryption)
                    {
                        var sendBuf = new byte[length];
                        Buffer.BlockCopy(buffer, 0, sendBuf, 0, length);
                        var encrypted = crypto.EncryptData(sendBuf);
                        ShowBytess(encrypted, true);
                        bytesSents = socket.Send(encrypted, 0, encrypted.Length, SocketFlags.None);
                    }
                    else
                    {
                        ShowBytess(buffer, true);
                        bytesSent = socket.Send(buffer, 0, length, SocketFlags.None);
                    }

                    var bufferResponse = new byte[2000];

                    socket.ReceiveTimeout = 4000;
                    int TotalRxByte = 0;
                    int retry = 20;
                    // Reads whatever is pending until Cancel is set, a Receive returns 0, or 20
                    // empty checks of 20 ms have passed. The retry count is not restored after
                    // data arrives.
                    while (!Cancel && retry > 0)
                    {
                        int avaiable = socket.Available;
                        if (avaiable < 1)
                        {
                            System.Threading.Thread.Sleep(20);
                            retry--;
                            continue;
                        }

                        // More than 2000 bytes in total makes Receive throw for the out-of-range
                        // count; the catch then posts the error.
                        bytesReceived = socket.Receive(bufferResponse, TotalRxByte, avaiable, SocketFlags.None);
                        if (bytesReceived == 0)
                        {
                            break;
                        }
                        TotalRxByte += bytesReceived;

                    }
                    var b = new byte[TotalRxByte];
                    Buffer.BlockCopy(bufferResponse, 0, b, 0, TotalRxByte);

                    bytesSents = 1;
                }
            }
            catch (Exception ex)
            {
                PostMessage("SendMessage2Ca4kPanel : " + ex.Message);
            }
            return bytesSents;
        }
    }

    /// <summary>
    /// Plain property holder with no logic of its own.
    /// </summary>
    public class PanelDevice
    {
        public string FirmwareVersion { get; set; }
        public byte Config { get; set; }
        public uint MaximumCards { get; set; }
        public uint UsedCards { get; set; }
        public UInt16 MaximumAlerts { get; set; }
        public UInt16 UsedAlerts { get; set; }
        public string IoConfigured { get; set; }
        public UInt16 ExpandedMemory { get; set; }
        public UInt16 PCount { get; set; }
        public Byte Status { get; set; }
        public UInt16 ScheduleCount { get; set; }
        public UInt16 AccessGroupCount { get; set; }
        public UInt16 AccessGroupLimit { get; set; }
        public UInt16 ActivityLinksLimit { get; set; }
        public string Reader01_Status { get; set; }
        public string Reader02_Status { get; set; }
        public string Reader03_Status { get; set; }
        public string Reader04_Status { get; set; }
        public string Reader05_Status { get; set; }
        public string Reader06_Status { get; set; }
        public string Reader07_Status { get; set; }
        public string Reader08_Status { get; set; }
        public string Reader09_Status { get; set; }
        public string Reader10_Status { get; set; }
        public string Reader11_Status { get; set; }
        public string Reader12_Status { get; set; }
        public string Reader13_Status { get; set; }
        public string Reader14_Status { get; set; }
        public string Reader15_Status { get; set; }
        public string Reader16_Status { get; set; }
    }
}
