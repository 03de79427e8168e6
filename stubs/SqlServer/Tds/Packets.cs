// Part of the SQL Server stand-in (see ../Contract.cs): TDS packets. A message from the client comes in one or more
// packets and is read whole; a reply is written in packets of the size that the login negotiated.
using System;
using System.IO;
using System.Text;

namespace SqlServer.Tds
{
    /// <summary>A whole client message: its packet type, the status of its first packet (reset-connection bits), and its payload.</summary>
    internal sealed class Message
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, BulkLoad = 7, TransactionManager = 14, Login7 = 16, PreLogin = 18;

        public byte Type, Status;
        public byte[] Payload;

        /// <summary>Reads the next message; null when the client has closed the connection.</summary>
        public static Message Read(Stream stream)
        {
            var body = new MemoryStream();
            var message = new Message();
            bool first = true;
            while (true)
            {
                byte[] header = ReadExactly(stream, 8, first);
                if (header == null) return null;
                if (first)
                {
                    message.Type = header[0];
                    message.Status = header[1];
                    first = false;
                }
                int length = (header[2] << 8) | header[3];
                byte[] part = ReadExactly(stream, length - 8, false);
                body.Write(part, 0, part.Length);
                if ((header[1] & 1) != 0) break;
            }
            message.Payload = body.ToArray();
            return message;
        }

        private static byte[] ReadExactly(Stream stream, int count, bool endAllowed)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                {
                    if (endAllowed && read == 0) return null;
                    throw new EndOfStreamException();
                }
            return buffer;
        }
    }

    /// <summary>Collects a reply's tokens and sends them in packets of <see cref="PacketSize"/> bytes; <see cref="EndMessage"/> sends the last.</summary>
    internal sealed class PacketWriter
    {
        private static readonly Encoding Unicode = Encoding.Unicode;
        private readonly Stream stream;
        private readonly MemoryStream buffer = new MemoryStream();
        private byte packetId = 1;

        public PacketWriter(Stream stream)
        {
            this.stream = stream;
        }

        public int PacketSize = 4096;

        public void Byte(byte value) => buffer.WriteByte(value);

        public void UShort(int value)
        {
            buffer.WriteByte((byte)value);
            buffer.WriteByte((byte)(value >> 8));
        }

        public void Int(int value)
        {
            UShort(value);
            UShort(value >> 16);
        }

        public void Long(long value)
        {
            Int((int)value);
            Int((int)(value >> 32));
        }

        public void Bytes(byte[] value) => buffer.Write(value, 0, value.Length);

        /// <summary>Where the unsent part ends; <see cref="Truncate"/> drops what was added after it (before the next flush).</summary>
        public long Mark => buffer.Length;

        public void Truncate(long mark) => buffer.SetLength(mark);

        /// <summary>B_VARCHAR: a length in characters in one byte, then UTF-16.</summary>
        public void BVarChar(string value)
        {
            value = value ?? "";
            if (value.Length > 255) value = value.Substring(0, 255);
            Byte((byte)value.Length);
            Bytes(Unicode.GetBytes(value));
        }

        /// <summary>US_VARCHAR: a length in characters in two bytes, then UTF-16.</summary>
        public void USVarChar(string value)
        {
            value = value ?? "";
            if (value.Length > 65535) value = value.Substring(0, 65535);
            UShort(value.Length);
            Bytes(Unicode.GetBytes(value));
        }

        /// <summary>
        /// Sends full packets of what is collected so far; the rest (at least one byte of it, so that the last packet
        /// carries data) waits for more tokens or for <see cref="EndMessage"/>.
        /// </summary>
        public void Flush()
        {
            int size = PacketSize - 8;
            if (buffer.Length <= size) return;
            byte[] all = buffer.ToArray();
            int sent = 0;
            for (; all.Length - sent > size; sent += size) Send(all, sent, size, false);
            buffer.SetLength(0);
            buffer.Write(all, sent, all.Length - sent);
        }

        /// <summary>Sends what is left as the message's last packet.</summary>
        public void EndMessage()
        {
            Flush();
            byte[] rest = buffer.ToArray();
            buffer.SetLength(0);
            Send(rest, 0, rest.Length, true);
            stream.Flush();
        }

        private void Send(byte[] data, int offset, int count, bool last)
        {
            int length = count + 8;
            var packet = new byte[length];
            packet[0] = Message.Reply;
            packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)(length >> 8);
            packet[3] = (byte)length;
            packet[6] = packetId++;
            Buffer.BlockCopy(data, offset, packet, 8, count);
            stream.Write(packet, 0, length);
        }
    }
}
