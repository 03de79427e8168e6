/*
 * Finds SQL Server instances on the local IPv4 networks by sending a one-byte UDP broadcast to
 * port 1434 from every interface address and parsing the text replies. For each address that has a
 * subnet mask, CalculateNetwork and GetBroadcastAddress derive the broadcast target. Replies are
 * then read until a receive times out, and ParseResponse turns each reply into
 * SQLServerInstanceInfo objects. Their DisplayName values become the sorted, de-duplicated names
 * that SQLHelper.GetNetworkSQLServers merges with its other sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace VelriRex.Database
{
    public class SQLServerInstanceInfo
    {
        public string ServerName { get; set; }
        public string InstanceName { get; set; }
        public bool IsClustered { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Returns the server name alone when InstanceName is empty or equals "mssqlserver" in any
        /// case, and server\instance otherwise. For example, ServerName PC1 with InstanceName
        /// SQLEXPRESS gives PC1\SQLEXPRESS.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string result = "";
                result += ServerName;
                if (!string.IsNullOrEmpty(InstanceName) && InstanceName.ToLower() != "mssqlserver")
                {
                    result += @"\" + InstanceName;
                }
                return result;
            }
        }
    }
    public class SqlServerUtil
    {
        /// <summary>
        /// Probes only IPv4 unicast addresses, with one socket per address. A SocketException with
        /// error code 10060 or 10065 ends the probe of that address quietly. Any other socket error
        /// propagates and aborts the whole scan.
        /// </summary>
        public static string[] GetAllNetworkInstances()
        {
            List<SQLServerInstanceInfo> result = new List<SQLServerInstanceInfo>();
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation address in networkInterface.GetIPProperties().UnicastAddresses.Where(addr => addr.Address.AddressFamily == AddressFamily.InterNetwork))
                {
                    IPAddress network = CalculateNetwork(address);
                    if (network == null)
                    {
                        continue; // Can't calculate without subnet mask
                    }
                    using (Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                    {
                        // The first reply is awaited for up to 3 seconds. After each reply the
                        // timeout drops to 300 ms, so the wait after the last responder is short.
                        client.ReceiveTimeout = 3000;
                        client.SendTimeout = 3000;
                        client.EnableBroadcast = true;

                        try
                        {
                            byte[] request = new byte[] { 0x02 };
                            IPEndPoint endPoint = new IPEndPoint(GetBroadcastAddress(network, address.IPv4Mask), 1434);
                            client.SendTo(request, endPoint);

                            int count = 0;
                            // The buffer holds a 3-byte header plus the largest length a 16-bit
                            // length field can state.
                            byte[] buffer = new byte[3 + ushort.MaxValue];
                            do
                            {
                                count = client.Receive(buffer);
                                byte[] received = new byte[count];
                                Array.Copy(buffer, received, count);
                                result.AddRange(ParseResponse(received));
                                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 300);
                            } while (count != 0);
                        }
                        catch (SocketException ex)
                        {
                            if (ex.ErrorCode != 10060 && ex.ErrorCode != 10065)
                            {
                                throw;
                            }
                        }
                        finally
                        {
                            client.Close();
                        }
                    }
                }
            }
            // Sorting happens before Distinct, and Distinct keeps the first occurrence of each
            // name. An instance that answers on several interfaces therefore appears once, in
            // sorted order.
            result = result.OrderBy(obj => obj.DisplayName).ToList();
            List<string> temp = new List<string>();
            foreach (var item in result)
            {
                temp.Add(item.DisplayName);
            }
            return temp.Distinct().ToArray();
        }
        private static IPAddress CalculateNetwork(UnicastIPAddressInformation addr)
        {
            if (addr.IPv4Mask == null)
            {
                return null;
            }

            // Bitwise AND the IP address and the subnet mask to get the network
            byte[] address = addr.Address.GetAddressBytes();
            byte[] subnet = addr.IPv4Mask.GetAddressBytes();
            byte[] network = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                network[i] = (byte)(address[i] & subnet[i]);
            }
            return new IPAddress(network);
        }

        /// <summary>
        /// Expects one leading byte, then a 16-bit payload length read with BitConverter at offset
        /// 1 in machine byte order, then that many ASCII bytes. A reply shorter than 3 bytes, or
        /// one claiming more payload than was received, yields an empty list.
        /// </summary>
        private static List<SQLServerInstanceInfo> ParseResponse(byte[] responseData)
        {
            List<SQLServerInstanceInfo> result = new List<SQLServerInstanceInfo>();

            if (responseData == null || responseData.Length < 3)
            {
                return result;
            }

            int length = BitConverter.ToUInt16(responseData, 1);
            if (length > responseData.Length - 3)
            {
                return result;
            }

            string response = Encoding.ASCII.GetString(responseData, 3, length);

            // Each piece after the split is one instance. Prefixing "ServerName" back restores the
            // key, and the fields then alternate key;value. For example,
            // ServerName;PC1;InstanceName;SQLEXPRESS;IsClustered;No;Version;1.0 gives PC1,
            // SQLEXPRESS, false and 1.0. Keys match case-insensitively, unknown keys are ignored,
            // and a trailing key with no value is skipped.
            string[] instances = response.Split(new string[] { "ServerName" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < instances.Length; i++)
            {
                SQLServerInstanceInfo instanceInfo = new SQLServerInstanceInfo();

                string[] keyValue = ("ServerName" + instances[i]).Split(';');
                for (int j = 0; j + 1 < keyValue.Length; j += 2)
                {
                    switch (keyValue[j].ToLower())
                    {
                        case "servername":
                            instanceInfo.ServerName = keyValue[j + 1];
                            break;
                        case "instancename":
                            instanceInfo.InstanceName = keyValue[j + 1];
                            break;
                        case "isclustered":
                            instanceInfo.IsClustered = keyValue[j + 1].ToLower() == "yes";
                            break;
                        case "version":
                            instanceInfo.Version = keyValue[j + 1];
                            break;
                    }
                }

                result.Add(instanceInfo);
            }

            return result;
        }

        private static IPAddress GetBroadcastAddress(IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAddressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAddressBytes.Length != subnetMaskBytes.Length)
                throw new System.ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipAddressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAddressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }
            return new IPAddress(broadcastAddress);
        }
    }
}
