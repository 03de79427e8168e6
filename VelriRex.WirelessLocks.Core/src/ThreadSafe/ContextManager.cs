using System;

namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    /// <summary>
    /// The subscriber (a window) on whose thread the thread-safe objects raise their events; with
    /// none subscribed they are raised on the calling thread.
    /// </summary>
    public static class ContextManager
    {
        private static ISubscriber _subscriber;

        public static void Subscribe(ISubscriber subscriber)
        {
            _subscriber = subscriber;
        }

        public static void UnSubscribe()
        {
            _subscriber = null;
        }

        public static void Execute(Action code)
        {
            ISubscriber subscriber = _subscriber;
            if (subscriber != null)
                subscriber.Execute(code);
            else
                code();
        }
    }
}
