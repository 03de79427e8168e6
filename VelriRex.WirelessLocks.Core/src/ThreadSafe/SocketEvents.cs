using System;

namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    /// <summary>
    /// The debug text of the gateway connections, handed to whoever listens (the socket server
    /// window shows it).
    /// </summary>
    public class SocketEventProcessArgs : EventArgs
    {
        public string StatusInfo { get; set; }
    }

    public static class SocketEvents
    {
        /// <summary>
        /// True while a connection to a gateway is being made or has just failed.
        /// </summary>
        public static bool GError;

        public static event EventHandler<SocketEventProcessArgs> OnSocketEvents;

        public static void ProcessMessage(string message)
        {
            EventHandler<SocketEventProcessArgs> handler = OnSocketEvents;
            if (handler != null)
                handler(null, new SocketEventProcessArgs { StatusInfo = message });
        }
    }
}
