/*
 * Reads one fixed-size 16-byte lock record from a packet, starting at a given offset, into
 * read-only properties. The lock id is kept as four raw bytes and also shown as a hex string
 * through ProtocolHelper. The byte order is not the order of the properties: the repeater address
 * is at byte 10, the received RSSI at 14 and the assigned flag at 15, and bytes 11 to 13 are not
 * read.
 */
using System;

namespace VelriRex.WirelessLocks.Core
{
    public class DiscoveredNetworkLock
    {
        public byte LockAddress { get; private set; }
        public byte[] LockId { get; private set; }
        public string LockIdString { get { return ProtocolHelper.BytesToHexStr(LockId); } }

        public byte RawRSSI { get; private set; }
        public byte RawReceivedRSSI { get; private set; }
        public byte LockStatus { get; private set; }
        public byte LockType { get; private set; }
        public byte FirmwareMajor { get; private set; }
        public byte FirmwareMinor { get; private set; }
        public byte LockAssigned { get; private set; }
        public byte RepeaterAddress { get; private set; }

        public DiscoveredNetworkLock(byte[] pkt, int iOffset)
        {
            if (pkt == null) throw new ArgumentNullException();
            // Needs at least 16 bytes from iOffset onward; for example, a 20-byte packet accepts
            // offsets 0 through 4.
            if ((pkt.Length - iOffset) < 16) throw new ArgumentOutOfRangeException();
            LockAddress = pkt[iOffset];
            // Bytes 1 to 4 are copied into a new array, so later writes to pkt do not change
            // LockId.
            LockId = new byte[4] { pkt[iOffset + 1], pkt[iOffset + 2], pkt[iOffset + 3], pkt[iOffset + 4] };
            RawRSSI = pkt[iOffset + 5];
            LockType = pkt[iOffset + 6];
            LockStatus = pkt[iOffset + 7];
            FirmwareMajor = pkt[iOffset + 8];
            FirmwareMinor = pkt[iOffset + 9];
            RawReceivedRSSI = pkt[iOffset + 14];
            LockAssigned = pkt[iOffset + 15];
            RepeaterAddress = pkt[iOffset + 10];
        }

    }
}
