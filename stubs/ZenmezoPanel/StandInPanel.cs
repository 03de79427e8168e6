// Stand-in for an access control panel (a device) on loopback, for the communications server (031).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace ZenmezoPanel
{
    /// <summary>
    /// Stand-in for an access control panel on loopback, written from caComPortBase's ASCII
    /// framing: each byte as '0' plus a nibble, the host's "46" header, a checksum pair and LF. It
    /// answers a poll (1E/1F) with its queued transactions, then "none left" (status 05), a status
    /// request (02) with its status record, and any other command with an OK acknowledge.
    /// </summary>
    public sealed class StandInPanel : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly int _address;
        public readonly List<byte[]> Received = new List<byte[]>();
        public readonly Queue<byte[]> Transactions = new Queue<byte[]>();
        public byte[] StatusRecord = new byte[48];
        /// <summary>
        /// When set, the raw bytes to answer with instead (bad frames, binary mode).
        /// </summary>
        public Func<byte[], byte[]> Raw;
        /// <summary>
        /// Told of each command the host sends (its data bytes).
        /// </summary>
        public Action<byte[]> OnCommand;

        public StandInPanel(int address, int port = 0)
        {
            _address = address;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Task.Run(() => Serve());
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public string Host
        {
            get { return IPAddress.Loopback.ToString(); }
        }

        /// <summary>
        /// One host at a time, as on a panel's line; a host that reconnects is served again.
        /// </summary>
        private void Serve()
        {
            while (true)
            {
                Socket client;
                try { client = _listener.AcceptSocket(); }
                catch (Exception) { return; }
                using (client)
                {
                    try { Serve(client); }
                    catch (Exception) { }
                }
            }
        }

        private void Serve(Socket client)
        {
            var frame = new List<byte>();
            var buffer = new byte[1];
            while (client.Receive(buffer) == 1)
            {
                frame.Add(buffer[0]);
                if (buffer[0] != '\n') continue;
                byte[] chars = frame.ToArray();
                frame.Clear();
                if (Raw != null)
                {
                    client.Send(Raw(chars));
                    continue;
                }
                byte[] data = Decode(chars);
                lock (Received) Received.Add(data);
                if (OnCommand != null) OnCommand(data);
                client.Send(Encode(Answer(data)));
            }
        }

        private byte[] Answer(byte[] data)
        {
            byte cmd = data[0];
            lock (Transactions)
                if ((cmd == 0x1E || cmd == 0x1F) && Transactions.Count > 0)
                    return new byte[] { 0x46, (byte)_address }.Concat(Transactions.Dequeue()).ToArray();
            if (cmd == 0x02)
            {
                byte[] status = (byte[])StatusRecord.Clone();
                status[0] = 0x46; status[1] = (byte)_address; status[2] = 0x35;
                return status;
            }
            return new byte[] { 0x46, (byte)_address, 0x02, cmd, (byte)(cmd == 0x1E || cmd == 0x1F ? 0x05 : 0x01) };
        }

        /// <summary>
        /// Queues a transaction: its type, command, status, device, time and date words, then data.
        /// </summary>
        public void Enqueue(byte[] transaction)
        {
            lock (Transactions) Transactions.Enqueue(transaction);
        }

        /// <summary>
        /// The data bytes of a host frame, after its address and "46"; the checksum must hold.
        /// </summary>
        public static byte[] Decode(byte[] chars)
        {
            int count = chars.Length - 3;
            byte sum = 0;
            for (int i = 0; i < count; i++) sum += chars[i];
            if (sum != (byte)((chars[count] & 0xF) << 4 | chars[count + 1] & 0xF))
                throw new InvalidOperationException("bad checksum");
            var data = new byte[(count - 4) / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)((chars[4 + 2 * i] & 0xF) << 4 | chars[5 + 2 * i] & 0xF);
            return data;
        }

        public static byte[] Encode(byte[] frame)
        {
            var chars = frame.SelectMany(b => new[] { (byte)(0x30 | b >> 4), (byte)(0x30 | b & 0xF) }).ToList();
            byte sum = 0;
            foreach (byte c in chars) sum += c;
            chars.Add((byte)(0x30 | sum >> 4));
            chars.Add((byte)(0x30 | sum & 0xF));
            chars.Add((byte)'\n');
            return chars.ToArray();
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
