using System.ComponentModel;

namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    /// <summary>
    /// The locks of a gateway, or those a discovery found; adding and removing are serialised.
    /// </summary>
    public class ThreadSafeLocks : BindingList<ThreadSafeLock>
    {
        private readonly object _sync = new object();

        protected override void InsertItem(int index, ThreadSafeLock item)
        {
            lock (_sync)
                base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            lock (_sync)
                base.RemoveItem(index);
        }
    }
}
