/*
 * Static network helpers for discovery. They list usable interfaces, open a broadcast-enabled UDP
 * socket bound to an interface's first IPv4 address, read this host's IPv4 addresses from DNS, and
 * append a hex-dump line to a file. CreateSocket repeats the loopback, tunnel and unicast-address
 * checks of GetAvailableInterfaces and adds an IPv4 requirement. It returns null rather than
 * throwing when a check or the bind fails.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;


namespace VelriRex.Utility.Common
{
    public class NetworkUtils
    {
        /// <summary>
        /// Keeps interfaces that are not loopback or tunnel, have at least one unicast address and
        /// are up. The result is never null but may be empty.
        /// </summary>
        public static NetworkInterface[] GetAvailableInterfaces()
        {
            var AllInterface = NetworkInterface.GetAllNetworkInterfaces();
            List<NetworkInterface> m_interfaces = new List<NetworkInterface>();
            foreach (NetworkInterface adapter in AllInterface)
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                { continue; }
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                { continue; }

                //Otherwise we will need a Try catch here for when NetworkInterfaceType = Unknown and IPProperties is not allowed to be None
                if (adapter.GetIPProperties() == null) { continue; }
                if (adapter.GetIPProperties().UnicastAddresses.Count == 0) { continue; }
                if (adapter.OperationalStatus != OperationalStatus.Up) { continue; }

                m_interfaces.Add(adapter);
            }
            return m_interfaces.ToArray();
        }


        /// <summary>
        /// Returns null for a null, non-IPv4, loopback, tunnel or address-less interface. Otherwise
        /// it binds to the first IPv4 unicast address found.
        /// </summary>
        public static Socket CreateSocket(int localPort, NetworkInterface netInterface)
        {
            if (netInterface == null || !netInterface.Supports(NetworkInterfaceComponent.IPv4))
                return null;

            if (netInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback || netInterface.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                return null;

            IPInterfaceProperties ipProperties = netInterface.GetIPProperties();
            if (ipProperties == null || ipProperties.UnicastAddresses.Count == 0)
                return null;

            foreach (UnicastIPAddressInformation ip in ipProperties.UnicastAddresses)
            {
                if (ip.Address != null && ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    return CreateSocket(localPort, ip.Address);
            }
            return null;
        }

        /// <summary>
        /// A bind failure, such as the port already being in use, closes the socket and returns
        /// null. The broadcast option lets SendTo target the broadcast address.
        /// </summary>
        public static Socket CreateSocket(int localPort, IPAddress ipAddress)
        {
            if (ipAddress == null) 
                return null;

            Socket client = null;
            try
            {
                client = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                IPEndPoint localEndPoint = new IPEndPoint(ipAddress, localPort);
                client.Bind(localEndPoint);
                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);

                return client;
            }
            catch (Exception)
            {
                if (client != null)
                    client.Close();
                return null;
            }
        }


        /// <summary>
        /// Returns null when no network is available; otherwise it returns the IPv4 entries of this
        /// host's DNS record. DNS failures propagate to the caller.
        /// </summary>
        public static IPAddress[] LocalIPAddressList()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return null;
            }

            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            return host.AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork).ToArray();
        }

        /// <summary>
        /// Same lookup, returning only the first IPv4 entry, or null if there is none.
        /// </summary>
        public static IPAddress LocalFirstIPAddress()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return null;
            }
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            return host.AddressList.FirstOrDefault(ip=>ip.AddressFamily == AddressFamily.InterNetwork);
        }


        /// <summary>
        /// Appends a line such as "Index 3, Len=2 : 0A-FF" to the file. It returns true whenever it
        /// completes; file errors propagate as exceptions.
        /// </summary>
        public static bool DumpBytes2Disk(string fileName, byte[] bytes, int idx)
        {
            bool bRet = false;

            using (StreamWriter w = new StreamWriter(fileName, true))
            {
                string str = string.Format("Index {0}, Len={1} : {2}", idx.ToString(), bytes.Length, BitConverter.ToString(bytes));
                w.WriteLine(str, 0, str.Length);
            }
            bRet = true;

            return bRet;
        }
    }
}
