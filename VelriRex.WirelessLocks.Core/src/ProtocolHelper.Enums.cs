namespace VelriRex.WirelessLocks.Core
{
    public static partial class ProtocolHelper
    {
        /// <summary>
        /// Type byte of a group lockdown (DTA_LOCK) sent to the readers of a lock group.
        /// </summary>
        public enum CmdReaders : byte
        {
            ACTIVATE_LD = 1
        }

        /// <summary>
        /// Device byte of the stay-in-receive command: 0 the locks, 1 the repeaters.
        /// </summary>
        public enum StayRx
        {
            FOR_MAIN_GW = 0
        }

        /// <summary>
        /// First byte of a threat level payload (DTA_LOCK).
        /// </summary>
        public enum ThreadLevelCmd : byte
        {
            THREAT_LEVEL_WITH_PREV = 4
        }

        /// <summary>
        /// Bits of the status byte of a lock record in the gateway table.
        /// </summary>
        public enum LockBitMask : byte
        {
            LOCK_BUSY_BIT = 0x08
        }
    }
}
