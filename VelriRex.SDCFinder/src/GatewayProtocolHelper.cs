using System;

namespace VelriRex.SDCFinder
{
    /// <summary>
    /// First byte of a gateway request packet.
    /// </summary>
    public enum GatewayCommandID : byte
    {
        DiscoverLocks = 0x11,
        GatewayConfig = 0x13,
        GatewayStatus = 0x14,
        SendDataToLock = 0x19,
        SendGatewayFirmware = 0x1F,
        SendLockFirmware = 0x20,
        SendLockStayInReceive = 0x22,
        GatewayAndLockConfig = 0x23,
        UpdateGatewayIPAddressTable = 0x24,
        SendApbDataToLock = 0x26,
        TurnOffOnEvents = 0x27,
        SendRepeaterFirmware = 0x9A,
        RepeaterConfig = 0x9C,
        RepeaterRoutingTable = 0x9D,
        RepeaterResetGateway = 0xA8
    }

    /// <summary>
    /// How GatewayComm reads a reply: from its first byte (ACK, NACK, busy, security code fail,
    /// anything else is data), or from what went wrong before one came.
    /// </summary>
    public enum GatewayResponse
    {
        Ack,
        Nack,
        Busy,
        Fail,
        Data,
        SecurityCodeFail,
        NetworkFail
    }

    /// <summary>
    /// What SendData2 waits for after the first Ack.
    /// </summary>
    public enum SendDataWait
    {
        None,
        Data,
        AckNack,
        OneAck
    }

    /// <summary>
    /// Status bits of byte 11 of the gateway status reply.
    /// </summary>
    [Flags]
    public enum GatewayStatus
    {
        LockError = 0x01,
        GatewayBusy = 0x40
    }

    /// <summary>
    /// Builds gateway packets: command byte, big-endian total length in bytes 1-2, the 6-byte
    /// security code in bytes 3-8, two random bytes, the data from byte 11 and a 2-byte checksum.
    /// </summary>
    public static class GatewayProtocolHelper
    {
        private static readonly Random _random = new Random();

        public static byte[] MakeGenericSecurityPacket(byte packetType, int pktLen, byte[] securityCode)
        {
            byte[] pkt = new byte[pktLen];
            pkt[0] = packetType;
            pkt[1] = (byte)((pktLen >> 8) & 0xFF);
            pkt[2] = (byte)(pktLen & 0xFF);
            Array.Copy(securityCode, 0, pkt, 3, 6);
            pkt[9] = (byte)_random.Next(0xFF);
            pkt[10] = (byte)_random.Next(0xFF);
            return pkt;
        }

        /// <summary>
        /// The escape that ends a lock discovery; it carries no security code.
        /// </summary>
        public static byte[] MakeDiscoveryEscapeCommand(byte[] securityCode)
        {
            byte[] pkt = new byte[] { 0x35, 0x00, 0x05, 0x00, 0x00 };
            ProtocolHelper.AppendChecksum(ref pkt);
            return pkt;
        }

        /// <summary>
        /// Two random sync words for a new radio network, never 0, which a reset writes.
        /// </summary>
        public static void CreateSyncWord(out byte syncWord1, out byte syncWord2)
        {
            syncWord1 = (byte)_random.Next(1, 0x100);
            syncWord2 = (byte)_random.Next(1, 0x100);
        }

        public static string BytesToSpacedHexStr(byte[] val)
        {
            return (val == null) ? string.Empty : BitConverter.ToString(val);
        }
    }
}
