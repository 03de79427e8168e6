/*
 * Holds a protected Log for subclasses, using Logger's CoreBase logger when the constructor
 * receives null.
 */
using VelriRex.Logging;

namespace VelriRex.WirelessLocks.Core
{
    public class CoreBase
    {
        protected ILog Log;

        public CoreBase(ILog log)
        {
            if (log == null)
            {
                Log = Logger.GetLogger<CoreBase>();
            }
            else
            {
                Log = log;
            }
        }
    }
}
