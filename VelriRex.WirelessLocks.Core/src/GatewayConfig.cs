using System;
using System.Linq;

namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// The gateway's configuration table as it reads it back (0x23) and takes it (0x13): a 16-byte
    /// header (security code, RF channel, two sync words, gateway password, lock tries, repeater
    /// count, offline threshold, password flag) and one 16-byte LockConfig record per lock address;
    /// with repeaters, 7 RepeaterConfig records of 12 bytes follow the 1024-byte table.
    /// </summary>
    public class GatewayConfig
    {
        public const int HeaderLength = 16;
        public const int TableLength = HeaderLength + ProtocolHelper.MAX_GATEWAY_LOCKS * 16;
        public const int MaxRepeaters = 7;

        public byte[] Header { get; private set; }
        public byte[] SecurityCode { get { return Header.Take(6).ToArray(); } }
        public byte RFChannel { get { return Header[6]; } set { Header[6] = value; } }
        public byte RepeaterCount { get { return Header[13]; } }
        public LockConfig[] LockConfig { get; set; }
        public RepeaterConfig[] RepeaterConfig { get; set; }

        /// <summary>
        /// Reads the header at offset and as many lock records as the table holds; numLocks is the
        /// byte the gateway sends before the table.
        /// </summary>
        public GatewayConfig(byte[] data, int offset, byte numLocks)
        {
            Header = new byte[HeaderLength];
            Array.Copy(data, offset, Header, 0, HeaderLength);
            int count = Math.Min(ProtocolHelper.MAX_GATEWAY_LOCKS, (data.Length - offset - HeaderLength) / 16);
            LockConfig = Enumerable.Range(0, count).Select(i => new LockConfig(data, offset + HeaderLength + i * 16)).ToArray();
            if (data.Length - offset >= TableLength + MaxRepeaters * 12)
                RepeaterConfig = Enumerable.Range(0, MaxRepeaters).Select(i => new RepeaterConfig(data, offset + TableLength + i * 12)).ToArray();
        }

        /// <summary>
        /// A cleared table: the given security code, channel and sync words, and no lock assigned.
        /// </summary>
        public GatewayConfig(byte[] securityCode, byte rfChannel, byte syncWord1, byte syncWord2)
            : this(new byte[TableLength], 0, ProtocolHelper.MAX_GATEWAY_LOCKS)
        {
            Array.Copy(securityCode, Header, 6);
            Header[6] = rfChannel;
            Header[7] = syncWord1;
            Header[8] = syncWord2;
            Header[12] = 5;
            for (int i = 0; i < LockConfig.Length; i++)
                LockConfig[i].LockAddress = (byte)(i + 1);
        }

        /// <summary>
        /// The 1024-byte table for the 0x13 command, each lock record written where the reader
        /// takes it from; bytes 11 to 13 of a record carry its group number.
        /// </summary>
        public byte[] GetGatewayConfigPayload()
        {
            byte[] buff = new byte[TableLength];
            Array.Copy(Header, buff, HeaderLength);
            for (int i = 0; i < LockConfig.Length && i < ProtocolHelper.MAX_GATEWAY_LOCKS; i++)
            {
                LockConfig lc = LockConfig[i];
                int o = HeaderLength + i * 16;
                buff[o] = lc.LockAddress;
                if (lc.LockId != null)
                    Array.Copy(lc.LockId, 0, buff, o + 1, 4);
                buff[o + 5] = lc.RawRSSI;
                buff[o + 6] = lc.LockType;
                buff[o + 7] = lc.LockStatus;
                buff[o + 8] = lc.FirmwareMajor;
                buff[o + 9] = lc.FirmwareMinor;
                buff[o + 10] = lc.RepeaterAddress;
                buff[o + 11] = lc.LockGroupNo;
                buff[o + 14] = lc.RawReceivedRSSI;
                buff[o + 15] = lc.LockAssigned;
            }
            return buff;
        }

        /// <summary>
        /// The repeater routing table for the 0x9D command: 7 records of 12 bytes, null when the
        /// gateway has no repeater table.
        /// </summary>
        public byte[] GetRepeaterConfigPayload()
        {
            if (RepeaterConfig == null)
                return null;
            byte[] buff = new byte[MaxRepeaters * 12];
            for (int i = 0; i < RepeaterConfig.Length && i < MaxRepeaters; i++)
            {
                RepeaterConfig rc = RepeaterConfig[i];
                int o = i * 12;
                buff[o] = rc.rfAddress;
                byte[] id = ProtocolHelper.HexStrToBytes(rc.Id, 8);
                if (id != null)
                    Array.Copy(id, 0, buff, o + 1, 4);
                buff[o + 5] = rc.RouteIn;
                buff[o + 6] = rc.RouteOut;
                buff[o + 7] = rc.State;
                buff[o + 8] = rc.RSSI;
                buff[o + 9] = rc.Status;
                buff[o + 10] = rc.FirmwareMajor;
                buff[o + 11] = rc.FirmwareMinor;
            }
            return buff;
        }
    }
}
