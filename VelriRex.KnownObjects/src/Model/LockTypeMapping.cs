using System.Collections.Generic;
using System.Linq;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// A lock type: its number as the gateway and the panel record hold it, and its name
    /// (one of LockTypeConstants).
    /// </summary>
    public class LockTypeInfo
    {
        public int LockType { get; set; }

        public string LockTypeString { get; set; }
    }

    /// <summary>
    /// A wireless lock's own type (Input) and the controller type it is set up as (Tallatra).
    /// </summary>
    public class LockTypeMapping
    {
        public LockTypeInfo Input { get; set; }

        public LockTypeInfo Tallatra { get; set; }

        /// <summary>
        /// True when the lock keeps its own type as the controller type.
        /// </summary>
        public bool IsInputTallatra { get { return Tallatra == null || Input.LockType == Tallatra.LockType; } }
    }

    /// <summary>
    /// The table of lock type mappings. The first commit carries no rows for it: a lock type with
    /// no row gives null, and the callers then keep the lock's own type.
    /// </summary>
    public class AlarmLockToTallatraMapping
    {
        public static AlarmLockToTallatraMapping Instance { get; } = new AlarmLockToTallatraMapping();

        public List<LockTypeMapping> Mappings { get; } = new List<LockTypeMapping>();

        public LockTypeMapping GetLockTypeMapping(int lockType)
        {
            return Mappings.FirstOrDefault(m => m.Input != null && m.Input.LockType == lockType);
        }
    }
}
