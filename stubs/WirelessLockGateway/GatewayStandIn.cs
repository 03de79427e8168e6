// Stand-in for a wireless-lock gateway (a device) on loopback, for the wireless-lock parts (065-068).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace WirelessLockGateway
{
    using CryptoHelper = VelriRex.Utility.Common.CryptoHelper;

    /// <summary>
    /// Stand-in for a lock gateway (a device), written from what GatewayClient sends and reads:
    /// per connection the 16-byte IV in clear, then one command ciphered under it (type, length
    /// in bytes 1-2 high byte first, security code, two random bytes, data from byte 11, 16-bit
    /// sum); it answers Ack (0x15) and, for the commands that wait for data, a data packet of the
    /// same type: status (0x14), table (0x23), discovered locks (0x11), repeaters (0x9C). With a
    /// discovery address it also answers the module discovery query (00 00 00 F6) on UDP 30718.
    /// </summary>
    public sealed class GatewayStandIn : IDisposable
    {
        /// <summary>The highest lock address of a gateway's table (as 066's ProtocolHelper counts).</summary>
        private const byte MaxLocks = 63;
        public static readonly byte[] Mac = { 0x00, 0x20, 0x4A, 0x0A, 0x0B, 0x0C };
        public byte[] SecurityCode = new byte[6];
        public byte Status = 0x10;
        public byte[] Firmware = { 4, 7 };
        /// <summary>The 16-byte lock records of the table, at lock addresses 1, 2, ...</summary>
        public readonly List<byte[]> Locks = new List<byte[]>();
        public readonly List<byte[]> Requests = new List<byte[]>();
        private readonly TcpListener _tcp;
        private readonly UdpClient _udp;
        /// <summary>Told of each command the host sends, deciphered.</summary>
        public Action<byte[]> OnRequest;

        public GatewayStandIn(IPAddress discovery = null, int port = 0)
        {
            _tcp = new TcpListener(IPAddress.Loopback, port);
            _tcp.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            if (discovery != null)
            {
                _udp = new UdpClient(new IPEndPoint(discovery, 30718));
                new Thread(Discovery) { IsBackground = true }.Start();
            }
        }

        public int Port
        {
            get { return ((IPEndPoint)_tcp.LocalEndpoint).Port; }
        }

        public static byte[] LockRecord(byte address, uint id, byte type, byte status, byte rssi, byte assigned)
        {
            return new byte[] { address, (byte)(id >> 24), (byte)(id >> 16), (byte)(id >> 8), (byte)id, rssi, type, status, 2, 5, 0, 0, 0, 0, rssi, assigned };
        }

        private static byte[] Frame(byte type, byte[] security, byte[] data)
        {
            byte[] pkt = new byte[11 + data.Length + 2];
            pkt[0] = type;
            pkt[1] = (byte)(pkt.Length >> 8);
            pkt[2] = (byte)pkt.Length;
            security.CopyTo(pkt, 3);
            data.CopyTo(pkt, 11);
            int sum = pkt.Take(pkt.Length - 2).Sum(b => b);
            pkt[pkt.Length - 2] = (byte)(sum >> 8);
            pkt[pkt.Length - 1] = (byte)sum;
            return pkt;
        }

        private IEnumerable<byte[]> Answer(byte[] request)
        {
            byte[] ack = { 0x15, 0x00, 0x05, 0x00, 0x1A };
            if (!request.Skip(3).Take(6).SequenceEqual(SecurityCode))
            {
                yield return new byte[] { 0x21, 0x00, 0x05, 0x00, 0x26 };
                yield break;
            }
            yield return ack;
            switch (request[0])
            {
                case 0x14:
                    yield return Frame(0x14, SecurityCode, new[] { Status, Firmware[0], Firmware[1] });
                    break;
                case 0x23:
                    byte[] table = new byte[1 + 1024];
                    table[0] = MaxLocks;
                    SecurityCode.CopyTo(table, 1);
                    for (int i = 0; i < Locks.Count; i++)
                        Locks[i].CopyTo(table, 1 + 16 + i * 16);
                    yield return Frame(0x23, SecurityCode, table);
                    break;
                case 0x11:
                    yield return Frame(0x11, SecurityCode, new[] { (byte)Locks.Count }.Concat(Locks.SelectMany(l => l)).ToArray());
                    break;
                case 0x9C:
                    yield return Frame(0x9C, SecurityCode, new byte[1 + 84]);
                    break;
                case 0x13:
                    yield return Frame(0x13, SecurityCode, new byte[] { 0, 0, 0 });
                    break;
                case 0x17: case 0x19: case 0x1D: case 0x20: case 0x22: case 0x26:
                case 0x90: case 0x9A: case 0xA8: case 0xB0: case 0xB1: case 0xB2:
                    yield return ack;
                    break;
            }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (Socket client = _tcp.AcceptSocket())
                    try
                    {
                        client.ReceiveTimeout = 10000;
                        CryptoHelper crypto = CryptoHelper.PopCryptoHelper(Read(client, CryptoHelper.IV_Length));
                        byte[] head = crypto.DecryptData(Read(client, 3));
                        byte[] request = head.Concat(crypto.DecryptData(Read(client, (head[1] << 8) + head[2] - 3))).ToArray();
                        lock (Requests)
                            Requests.Add(request);
                        if (OnRequest != null)
                            OnRequest(request);
                        List<byte[]> replies;
                        lock (Locks)
                            replies = Answer(request).ToList();
                        foreach (byte[] reply in replies)
                            client.Send(crypto.EncryptData(reply));
                        client.Receive(new byte[16]);
                    }
                    catch (SocketException) { }
                }
            }
            catch (Exception) { }
        }

        private void Discovery()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] query = _udp.Receive(ref from);
                    if (query.Length != 4 || query[3] != 0xf6)
                        continue;
                    byte[] init = new byte[30];
                    init[3] = 0xf7;
                    init[7] = 6;
                    init[8] = (byte)'X';
                    init[9] = (byte)'5';
                    Mac.CopyTo(init, 24);
                    _udp.Send(init, init.Length, from);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends one lock event to the host's socket server as a gateway does (066 SocketServer, 065
        /// AlertService): its IV in clear, then a packet of type 25 ciphered under it, the length in
        /// bytes 1-2 low byte first, one lock segment from byte 9 (lock id in bytes 1-4, one record in
        /// byte 6; the record: badge in 28 bits with the facility in the top nibble, code, time,
        /// area, flags with the device number; an 8-bit sum), a 16-bit sum at the end. Returns the
        /// host's answer, deciphered. The flags: the device number, 0x40 for the battery flag.
        /// </summary>
        public static byte[] SendEvent(int hostPort, uint lockId, byte code, int badge, byte facility, DateTime time, byte flags = 1)
        {
            byte[] segment = { 0, (byte)(lockId >> 24), (byte)(lockId >> 16), (byte)(lockId >> 8), (byte)lockId, 0, 1,
                (byte)badge, (byte)(badge >> 8), (byte)(badge >> 16), (byte)(((badge >> 24) & 0x0F) | (facility << 4)), code,
                (byte)(((time.Second >> 2) << 4) | time.Month), (byte)((time.Day << 3) | (time.Hour >> 2)), (byte)(((time.Hour & 3) << 6) | time.Minute),
                0, flags, 0 };
            segment[segment.Length - 1] = (byte)segment.Sum(b => b);
            byte[] pkt = new byte[9 + segment.Length + 2];
            pkt[0] = 25;
            pkt[1] = (byte)pkt.Length;
            pkt[2] = (byte)(pkt.Length >> 8);
            segment.CopyTo(pkt, 9);
            int sum = pkt.Sum(b => b);
            pkt[pkt.Length - 2] = (byte)(sum >> 8);
            pkt[pkt.Length - 1] = (byte)sum;
            using (Socket host = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                host.Connect(IPAddress.Loopback, hostPort);
                host.ReceiveTimeout = 10000;
                CryptoHelper crypto = CryptoHelper.PopCryptoHelper();
                host.Send(crypto.RandomNumber);
                host.Send(crypto.EncryptData(pkt));
                return crypto.DecryptData(Read(host, 5));
            }
        }

        private static byte[] Read(Socket client, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = client.Receive(data, read, count - read, SocketFlags.None);
                if (n == 0)
                    throw new SocketException();
                read += n;
            }
            return data;
        }

        public void Dispose()
        {
            _tcp.Stop();
            if (_udp != null)
                _udp.Close();
        }
    }
}
