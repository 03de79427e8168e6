/*
 * Runs a socket server on a fixed port and republishes incoming gateway packets through a static
 * PacketReceived event, keyed by gateway MAC address. The IPAddress overload of
 * RaisePacketReceived filters packets and maps the sender's IP to a MAC address. It uses a cached
 * dictionary built from the cluster's wireless COM port rows, then forwards to the string
 * overload, which raises the event with a null sender. When an IP is not in the cache, the lock id
 * in the packet is used to find that lock's COM port. That port's MAC address is then saved with
 * the new IP, and the cache is rebuilt. StartMonitoring creates the server once, and the two
 * monitoring methods start or stop it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.WirelessLocks.Core
{
    public class PacketReceivedEventArgs : EventArgs
    {
        public string MACAddress { get; private set; }
        public byte[] Packet { get; private set; }

        public PacketReceivedEventArgs(String macAddress, byte[] pkt)
        {
            MACAddress = macAddress;
            Packet = pkt;
        }
    }

    public static class GatewayMonitorService
    {
        public static event EventHandler<PacketReceivedEventArgs> PacketReceived;
        /// <summary>
        /// Passed to SocketServer as its pool size when the server is first created.
        /// </summary>
        public static int MAX_ARGPOOL_SIZE = 250; //In My Case 250 Clients Concurrently - Change the Pool Size as per the requirement
        private static int _cluster;
        public const int SOCKET_SERVER_PORT = 10050;
        public static bool EnableLog = false;
        /// <summary>
        /// Serializes log file access only; the IP cache is not guarded by it.
        /// </summary>
        private static object thisLock = new object();
        /// <summary>
        /// Selects which COM port rows are loaded and searched. Changing it does not clear
        /// _ipAddrLookup, so entries from the previous cluster stay until the next refresh.
        /// </summary>
        public static int cluster
        {
            get { return _cluster; }
            set { _cluster = value; }
        }

        private static SocketServer _socketServer = null;
        /// <summary>
        /// Maps an IP address string to a MAC address string; it is null until the first lookup.
        /// </summary>
        private static Dictionary<String, String> _ipAddrLookup = null;

        /// <summary>
        /// Builds a complete new dictionary, then swaps the reference, so readers see either the
        /// old table or the new one, never a half-filled one. When two rows share an IP, the later
        /// row wins; a null DataSet gives an empty table.
        /// </summary>
        private static void RefreshIPAddrLookup()
        {
            var lookup = new Dictionary<String, String>();
            DataSet dsComPorts = ClientData.GetWirelessComPorts(cluster);
            if (dsComPorts != null)
            {
                foreach (DataRow row in dsComPorts.Tables[0].Rows)
                {
                    lookup[row["IPAddress"].ToString()] = row["MACAddress"].ToString();
                }
            }
            _ipAddrLookup = lookup;
        }

        /// <summary>
        /// Returns true only when both the lock row and its COM port row exist and the update has
        /// been issued. The parameter list is borrowed from QueryParamListStack and handed back
        /// after use.
        /// </summary>
        private static bool UpdateIPAddress(String strIPAddr, String lockId)
        {
            bool result = false;
            // Tables[0] of the result must exist; when several rows match, the first one is used.
            DataRow lockRow = ClientData.GetLockFromLockId(lockId).Tables[0].Select().FirstOrDefault();
            if (lockRow != null)
            {
                DataRow comPortRow = ClientData.GetComFromComPort(Convert.ToInt32(lockRow["ComPort"]), cluster).Tables[0].Select().FirstOrDefault();
                if (comPortRow != null)
                {
                    var queryParams = QueryParamListStack.DequeueQueryParamList();
                    queryParams.AddParam("MACAddress", DbType.String, comPortRow["MACAddress"].ToString());
                    queryParams.AddParam("IPAddress", DbType.String, strIPAddr);
                    ClientData.UpdateIPAddress(queryParams);
                    QueryParamListStack.EnqueueQueryParamList(queryParams);
                    result = true;
                }
            }
            return result;
        }

        private static String TranslateIPAddressToMacAddress(IPAddress ipAddr, byte[] pkt)
        {
            String strIPAddr = ipAddr.ToString();
            // The cache is loaded lazily on first use.
            if (_ipAddrLookup == null) RefreshIPAddrLookup();
            // Every packet from an IP that is still missing repeats the database lookups, because
            // a failed update leaves the cache unchanged.
            if (!_ipAddrLookup.ContainsKey(strIPAddr))
            {
                // Packet bytes 10 to 13 hold the lock id, read as hex in the same form as
                // DiscoveredNetworkLock.LockIdString.
                String lockId = ProtocolHelper.BytesToHexStr(ProtocolHelper.GetPacketSubString(pkt, 10, 4));
                if (UpdateIPAddress(strIPAddr, lockId)) RefreshIPAddrLookup();
            }
            // A local copy of the reference keeps the lookup on one table even if a refresh swaps
            // _ipAddrLookup meanwhile.
            var currentLookup = _ipAddrLookup;
            String macAddress;
            if (currentLookup.TryGetValue(strIPAddr, out macAddress)) return macAddress;
            // An unresolved IP gives an empty string, and the event is still raised with it.
            return String.Empty;
        }

        internal static void RaisePacketReceived(IPAddress ipAddr, byte[] pkt)
        {
            try
            {
                // Only packets of at least 11 bytes whose first byte is 25 are forwarded; any
                // other packet is dropped without notice.
                if ((pkt == null) || (pkt.Length < 11) || (pkt[0] != 25)) return;
                String macAddress = TranslateIPAddressToMacAddress(ipAddr, pkt);
                RaisePacketReceived(macAddress, pkt);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal static void RaisePacketReceived(string macAddress, byte[] pkt)
        {
            try
            {
                if (pkt == null) return;

                if (PacketReceived != null)
                    PacketReceived(null, new PacketReceivedEventArgs(macAddress, pkt));
            }
            catch (Exception)
            {
                throw;
            }

        }

        public static void WriteToLogFile(string msg)
        {
            string filepath = "";
            // When logging is off, the method returns before any file or lock work.
            if (!EnableLog) return;
            try
            {
                lock (thisLock)
                {
                    try
                    {
                        String assemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        filepath = assemblyPath + "\\WLConnectionsLog.txt";

                        //Roll the log file over when it grows past the size limit
                        FileInfo f = new FileInfo(filepath);
                        // FileInfo.Length throws for a missing file. The empty catch swallows
                        // that, but filepath is already set, so the StreamWriter below creates the
                        // file.
                        long bytes = f.Length;

                        // The log rolls over past 1,000,000 bytes by renaming it with a
                        // minute-level timestamp. If that name already exists, File.Move throws,
                        // the error is swallowed and writing continues to the large file.
                        if (bytes > 1000000)
                        {
                            String strTime = DateTime.Now.ToString("MMddyyyy-HHmm");
                            String sFileName2 = assemblyPath + "\\WLConnectionsLog_" + strTime + ".txt";
                            File.Move(filepath, sFileName2);
                        }
                    }
                    catch { }

                    // filepath stays empty only when building the path itself failed, and then
                    // nothing is written.
                    if (!string.IsNullOrEmpty(filepath))
                    {
                        using (var writer = new StreamWriter(filepath, true))
                        {
                            writer.WriteLine(DateTime.Now.ToString() + " : " + msg);
                            writer.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from writing the log go to the Windows event log under the source name
                // "SocketServer".
                System.Diagnostics.EventLog.WriteEntry("SocketServer", "WriteToLogFile : " + ex.Message);
            }
        }


        public static void StartMonitoring()
        {
            if (_socketServer == null)
            {
                // The server is built only once; later calls reuse the same instance and its
                // settings.
                _socketServer = new SocketServer(GatewayMonitorService.SOCKET_SERVER_PORT, MAX_ARGPOOL_SIZE, 32800, 64);
            }
            if (!_socketServer.IsRunning) _socketServer.Start();
        }

        public static void StopMonitoring()
        {
            // Stopping keeps the instance, so a later StartMonitoring restarts that same server.
            if ((_socketServer != null) && _socketServer.IsRunning) _socketServer.Stop();
        }
    }

}
