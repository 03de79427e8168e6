using System;
using VelriRex.WirelessLocks.Core.ThreadSafe;

namespace VelriRex.API
{
    /// <summary>
    /// A discovered lock on its way to being assigned: whether it is new, the record it updates and whether the gateway assigned it.
    /// </summary>
    public class AddLockMetadata
    {
        public ThreadSafeLock DiscoveredLock { get; set; }

        public bool IsNewLock { get; set; }

        public Guid LockGuid { get; set; }

        public bool IsLockAssigned { get; set; }
    }
}
