/*
 * Holds one lock's settings, either set property by property or parsed from a 16-byte record at a
 * given offset in a received packet, and renders them as one line of text.
 */
using System;
using System.Text;

namespace VelriRex.WirelessLocks.Core
{
    public class LockConfig
    {
        public Byte LockAddress { get; set; }
        public Byte[] LockId { get; set; }
        public Byte RawRSSI { get; set; }
        public Byte LockType { get; set; }
        public Byte LockStatus { get; set; }
        public Byte FirmwareMajor { get; set; }
        public Byte FirmwareMinor { get; set; }
        public Byte RawReceivedRSSI { get; set; }
        public Byte RepeaterAddress { get; set; }
        public Byte LockAssigned { get; set; }
        public Byte LockGroupNo { get; set; }

        public LockConfig() { }

        public LockConfig(byte[] pkt, int iOffset)
            : this()
        {
            if (pkt == null) throw new ArgumentNullException();
            // The record spans offsets 0 to 15 from iOffset; the bytes at offsets 11, 12 and 13
            // are not read.
            if ((pkt.Length - iOffset) < 16) throw new ArgumentOutOfRangeException();

            LockAddress = pkt[iOffset];
            LockId = new Byte[] { pkt[iOffset + 1], pkt[iOffset + 2], pkt[iOffset + 3], pkt[iOffset + 4] };
            RawRSSI = pkt[iOffset + 5];
            // Read before the firmware bytes because the check below depends on both RSSI values.
            RawReceivedRSSI = pkt[iOffset + 14];
            LockType = pkt[iOffset + 6];
            LockStatus = pkt[iOffset + 7];

            // With both RSSI bytes zero, the firmware bytes at offsets 8 and 9 are ignored and
            // both versions are set to 0; if either RSSI byte is nonzero, e.g. RawRSSI 0 and
            // RawReceivedRSSI 40, they are copied as given.
            if (RawRSSI == 0 && RawReceivedRSSI == 0)
            {
                FirmwareMajor = 0;
                FirmwareMinor = 0;
            }
            else
            {
                FirmwareMajor = pkt[iOffset + 8];
                FirmwareMinor = pkt[iOffset + 9];
            }

            RepeaterAddress = pkt[iOffset + 10];
            LockAssigned = pkt[iOffset + 15];
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // LockId prints as its bytes; LockGroupNo is left out.
            sb.AppendFormat("LockConfig[LockAddress: {0}, LockId: {1}, RawRSSI: {2}, LockType: {3}, LockStatus: {4}, FirmwareMajor: {5}, FirmwareMinor: {6}, RawReceivedRSSI: {7}, RepeaterAddress: {8}, LockAssigned: {9}]", LockAddress, LockId == null ? String.Empty : BitConverter.ToString(LockId), RawRSSI, LockType, LockStatus, FirmwareMajor, FirmwareMinor, RawReceivedRSSI, RepeaterAddress, LockAssigned);
            return sb.ToString();
        }
    }
}
