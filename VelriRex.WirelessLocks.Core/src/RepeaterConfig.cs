/*
 * Holds one repeater's settings, set directly or parsed from a 12-byte record at a given offset in
 * a packet, and formats them as one line of text.
 */
using System;
using System.Text;
using VelriRex.Logging;

namespace VelriRex.WirelessLocks.Core
{
    public class RepeaterConfig
    {
        public byte rfAddress { get; set; }
        public String Id { get; set; }
        public Byte RouteOut { get; set; }
        public Byte RouteIn { get; set; }
        public Byte State { get; set; }
        public Byte RSSI { get; set; }
        public Byte Status { get; set; }
        public Byte FirmwareMajor { get; set; }
        public Byte FirmwareMinor { get; set; }

        public RepeaterConfig() { }

        public RepeaterConfig(byte[] pkt, int iOffset)
            : this()
        {
            if (pkt == null) throw new ArgumentNullException();
            // The record uses every byte at offsets 0 through 11 from iOffset.
            if ((pkt.Length - iOffset) < 12) throw new ArgumentOutOfRangeException();

            rfAddress = pkt[iOffset];

            var b = new Byte[] { pkt[iOffset + 1], pkt[iOffset + 2], pkt[iOffset + 3], pkt[iOffset + 4] };

            // Unlike LockConfig, the four ID bytes are kept as the text
            // ProtocolHelper.BytesToHexStr returns.
            Id = ProtocolHelper.BytesToHexStr(b);

            // Offset 5 is RouteIn and offset 6 is RouteOut, the reverse of their declaration and
            // printing order.
            RouteIn = pkt[iOffset + 5];
            RouteOut = pkt[iOffset + 6];
            State = pkt[iOffset + 7];
            RSSI = pkt[iOffset + 8];
            Status = pkt[iOffset + 9];
            FirmwareMajor = pkt[iOffset + 10];
            FirmwareMinor = pkt[iOffset + 11];
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A null Id formats as empty text.
            sb.AppendFormat("RepeaterConfig[Id: {0}, rfAddress: {1}, RouteOut: {2}, RouteIn: {3}, State: {4}, RSSI: {5}, Status: {6}, FirmwareMajor: {7}, FirmwareMinor: {8}]", Id, rfAddress, RouteOut, RouteIn, State, RSSI, Status, FirmwareMajor, FirmwareMinor);
            return sb.ToString();
        }
    }
}
