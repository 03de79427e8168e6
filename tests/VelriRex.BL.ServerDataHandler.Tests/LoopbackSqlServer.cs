using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>
    /// Test stand-in for SQL Server on a loopback port: it speaks just enough TDS for SqlClient to log in
    /// (no encryption), keeps the text of every request it gets, and answers each with a SQL error.
    /// </summary>
    internal sealed class LoopbackSqlServer : IDisposable
    {
        public const string ErrorText = "Loopback server: no data here";
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> requests = new List<string>();

        public LoopbackSqlServer()
        {
            listener.Start();
            new Thread(() =>
            {
                try { while (true) { TcpClient client = listener.AcceptTcpClient(); new Thread(() => Serve(client)) { IsBackground = true }.Start(); } }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>The requests so far, each as its UTF-16 text (SQL and parameter declarations).</summary>
        public List<string> Requests { get { lock (requests) return new List<string>(requests); } }

        public void Dispose() => listener.Stop();

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        byte type = ReadMessage(stream, out byte[] payload);
                        if (type == 0x12) Send(stream, PreLogin());
                        else if (type == 0x10) Send(stream, Concat(LoginAck(), Collation(), Done(0)));
                        else if (type == 0x0E) Send(stream, Concat(Transaction(payload[BitConverter.ToInt32(payload, 0)]), Done(0)));
                        else
                        {
                            lock (requests) requests.Add(Encoding.Unicode.GetString(payload) + "\n" + Encoding.Unicode.GetString(payload, 1, payload.Length - 1));
                            Send(stream, Concat(Error(ErrorText), Done(2)));
                        }
                    }
                }
                catch (IOException) { }
            }
        }

        private static byte ReadMessage(Stream stream, out byte[] payload)
        {
            var body = new MemoryStream();
            byte type, status;
            do
            {
                byte[] header = ReadExactly(stream, 8);
                type = header[0];
                status = header[1];
                byte[] part = ReadExactly(stream, ((header[2] << 8) | header[3]) - 8);
                body.Write(part, 0, part.Length);
            } while ((status & 1) == 0);
            payload = body.ToArray();
            return type;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0) throw new EndOfStreamException();
            return buffer;
        }

        private static void Send(Stream stream, byte[] payload)
        {
            int length = payload.Length + 8;
            stream.Write(new byte[] { 4, 1, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 }, 0, 8);
            stream.Write(payload, 0, payload.Length);
        }

        // Options VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off), then their data.
        private static byte[] PreLogin() => new byte[]
        {
            0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
            15, 0, 7, 208, 0, 0, 2, 0, 0
        };

        private static byte[] LoginAck()
        {
            byte[] name = Encoding.Unicode.GetBytes("Loopback");
            byte[] body = Concat(new byte[] { 1, 0x74, 0, 0, 4, (byte)(name.Length / 2) }, name, new byte[] { 15, 0, 7, 208 });
            return Concat(new byte[] { 0xAD, (byte)body.Length, (byte)(body.Length >> 8) }, body);
        }

        // The server's default collation (Latin1, case-insensitive), which SqlClient needs for its string parameters.
        private static byte[] Collation() => new byte[] { 0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 };

        // Begin (5) gets a transaction descriptor; commit and rollback end it.
        private static byte[] Transaction(byte request) => request == 5
            ? new byte[] { 0xE3, 11, 0, 8, 8, 1, 2, 3, 4, 5, 6, 7, 8, 0 }
            : new byte[] { 0xE3, 11, 0, (byte)(request == 7 ? 9 : 10), 0, 8, 1, 2, 3, 4, 5, 6, 7, 8 };

        private static byte[] Error(string text)
        {
            byte[] message = Encoding.Unicode.GetBytes(text);
            byte[] body = Concat(new byte[] { 0x50, 0xC3, 0, 0, 1, 16, (byte)text.Length, (byte)(text.Length >> 8) }, message,
                new byte[] { 0, 0, 1, 0, 0, 0 });
            return Concat(new byte[] { 0xAA, (byte)body.Length, (byte)(body.Length >> 8) }, body);
        }

        private static byte[] Done(byte status) => new byte[] { 0xFD, status, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

        private static byte[] Concat(params byte[][] parts)
        {
            var all = new MemoryStream();
            foreach (byte[] part in parts) all.Write(part, 0, part.Length);
            return all.ToArray();
        }
    }
}
