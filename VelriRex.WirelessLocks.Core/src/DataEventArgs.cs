using System;
using System.Net;

namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// Event arguments carrying data exchanged over the network.
    /// </summary>
    public class DataEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the endpoint of remote device.
        /// </summary>
        public IPEndPoint RemoteEndPoint { get; set; }
        /// <summary>
        /// Gets or sets the data received from network.
        /// </summary>
        public byte[] Data { get; set; }
        /// <summary>
        /// Gets or sets where the actual data stream begins.
        /// </summary>
        public int Offset { get; set; }
        /// <summary>
        /// Gets or sets the length of the data stream.
        /// </summary>
        public int Length { get; set; }
    }
}
