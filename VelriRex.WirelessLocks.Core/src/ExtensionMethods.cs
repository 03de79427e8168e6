using System;
using System.Net.Sockets;

namespace VelriRex.WirelessLocks.Core
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Invokes an asynchronous method on a socket.
        /// </summary>
        /// <param name="socket">A <see cref="T:System.Net.Sockets.Socket"/> instance.</param>
        /// <param name="method">A delegate to the method that starts an asynchronous socket operation.</param>
        /// <param name="callback">A delegate to the method to run when the operation has completed synchronously.</param>
        /// <param name="args">A <see cref="T:System.Net.Sockets.SocketAsyncEventArgs"/> instance containing all parameters needed to perform the socket operation.</param>
        public static void InvokeAsyncMethod(this Socket socket, SocketAsyncMethod method, EventHandler<SocketAsyncEventArgs> callback, SocketAsyncEventArgs args)
        {
            if (!method(args))
                callback(socket, args);
        }
    }
}
