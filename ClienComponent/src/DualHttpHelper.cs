/*
 * Prepares a WSDualHttpBinding duplex proxy so the server can call the client back. It finds a
 * free local TCP port, sets the client base address to that port on the host's first address, then
 * opens the proxy.
 */
using System;
using System.ServiceModel;
using System.Net;
using System.Net.Sockets;


namespace ClienComponent
{
    public static class DualHttpHelper
    {
        public static void SetClientBaseAddress<T>(DuplexClientBase<T> proxy) where T : class
        {
            // The lock makes port search and opening run one caller at a time across all threads.
            lock (typeof(DualHttpHelper))
            {
                int port = FindPort();
                SetClientBaseAddress(proxy, port);
                // Errors while opening abort the proxy and are passed on to the caller.
                try
                {
                    proxy.Open();
                }
                catch
                {
                    // Abort moves a half-opened proxy to a closed state before the original
                    // exception is rethrown to the caller.
                    proxy.Abort();
                    throw;
                }
            }
        }

        public static void SetClientBaseAddress<T>(DuplexClientBase<T> proxy, int port) where T : class
        {
            WSDualHttpBinding binding = proxy.Endpoint.Binding as WSDualHttpBinding;

            IPAddress[] iparr = Dns.GetHostByName(Dns.GetHostName()).AddressList;
            
            binding.ClientBaseAddress = new Uri("http://"+ iparr[0].ToString()+ ":" + port + "/");
        }

        // Finds a free port and return the port that is being allocated
        internal static int FindPort()
        {
            // Port 0 lets the OS choose a free port. The socket is disposed on return, so the port
            // is free at that moment but not reserved.
            IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, 0);
            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                s.Bind(endPoint);
                return ((IPEndPoint)s.LocalEndPoint).Port;
            }
        }
    }
}
