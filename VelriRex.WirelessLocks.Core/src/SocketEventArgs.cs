using System;
using System.Net.Sockets;

namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// Event arguments carrying a socket.
    /// </summary>
    public class SocketEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the socket.
        /// </summary>
        public Socket Socket { get; set; }
    }
}
