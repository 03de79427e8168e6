using VelriRex.Logging;
using VelriRex.WirelessLocks.Core;

namespace CardAccess.Wireless.Common
{
    /// <summary>
    /// Base of the wireless lock services (helper, change monitor, alert service): the log.
    /// </summary>
    public class WirelessBase : CoreBase
    {
        public WirelessBase(ILog log)
            : base(log)
        {
        }
    }
}
