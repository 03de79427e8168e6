/*
 * Bridges the client application and a remote business-logic service reached through the `_mbl`
 * proxy over .NET Remoting. `RegisterChannel` chooses a local IPv4 address through `GetIPAddress`
 * and registers one TCP channel bound to it, so the remote side can call back into this process;
 * `WriteLocalLog` records that choice in a text file. Most of the remaining static methods are
 * thin wrappers with the same flow: `EnsureConnectionSetup(false, false)` must succeed or an
 * `MBLConnectionException` is thrown, then the matching `_mbl` method runs, usually scoped by
 * `CompanyNumber`. When the remote call throws, the shared `bConnectionSetup` flag is cleared and
 * the wrapper either rethrows as `MBLConnectionException` or returns a default such as false, 0,
 * null or an empty string. The `Handle*` methods carry incoming broadcasts on to static events.
 */
using VelriRex.KnownObjects;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using VelriRex.Reports.LargeDataHelper;
using CardAccess.Settings;
using VelriRex.Logging;
using VelriRex.Languages;



namespace VelriRex.BL.ClientDataHandler
{
    public partial class ClientData
    {
        /// <summary>
        /// Returns true both when a channel is registered and when nothing is done: for application
        /// types other than the two tested below, when no address is found after the retries, or
        /// when a "tcp" channel already exists. It returns false only when an exception is caught,
        /// for example a `FormatException` from `IPAddress.Parse` in `GetIPAddress` when the
        /// user-set address is malformed, or a failure to open the listening port.
        /// </summary>
        private static bool RegisterChannel()
        {
            bool returnFlag = true;

            // Only these two client types get a callback channel. Every other type falls straight
            // through to the final return with the flag still true.
            if (clientAppType == ClientAppType.CardAccess || clientAppType == ClientAppType.LivunaConfigTool)
            {
                try
                {
                    IPAddress ipa = null;
                    //initally, when windows serive starts the IP is not ready, so CA4K services keeps trying to get IP.
                    //For unkown  reason, the IP is not avaialbe in the script scheduler files, another forcing thread sleep ensures IP is there.
                    for (int intNoIpTry = 0; intNoIpTry < 6; intNoIpTry++)
                    {
                        ipa = GetIPAddress(); //IP Address has not been set by the user so pick the local IP Address
                        if (ipa == null)
                        {
                            if (Log != null)
                                Log.ErrorFormat("RegisterChannel: No valid IP Address detected = " + ipa);
                            // The sleep follows every failed attempt, the sixth included. With no
                            // usable address at all, the method waits about 60 seconds (6 × 10 s)
                            // before giving up.
                            Thread.Sleep(10000);
                        }
                        else
                        {
                            break;
                        }
                    }
                    
                    // A null address after all attempts skips registration without an error, so
                    // the caller still receives true.
                    if (ipa != null)
                    {
                        // "tcp" is the default name of a `TcpChannel` created without a "name"
                        // property. A channel already registered under that name is left as it is,
                        // and `_registered` is not changed on that path.
                        IChannel channel = ChannelServices.GetChannel("tcp");
                        if (channel == null)
                        {
                            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                            // `TypeFilterLevel.Low` limits which types the server-side binary
                            // formatter will deserialize from incoming calls.
                            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;

                            BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
                            IDictionary props = new Hashtable();
                            // Binding to one address makes the channel listen only on that
                            // interface, which is the address `GetIPAddress` picked for callbacks.
                            props["bindTo"] = ipa.ToString();

                            if (clientAppType == ClientAppType.CardAccess)
                                props["port"] = Settings.BusinessServerPort + 1; // incrementing to facilitate when CA4K MBL and ZENMEZO both are on same server

                            else if (clientAppType == ClientAppType.LivunaConfigTool)
                                props["port"] = Settings.BusinessServerPort + 2;
                            // incrementing to facilitate when CA4K MBL and ZENMEZO both are on same server but not same port as CA4k tool, else error while listing

                            var channelNew = new TcpChannel(props, clientProvider, serverProvider);

                            var data = channelNew.ChannelData as ChannelDataStore;

                            // Once this succeeds the channel is process-wide. A later call finds
                            // it through `GetChannel("tcp")` and does not register a second one.
                            ChannelServices.RegisterChannel(channelNew, false);
                            _registered = true;
                            return returnFlag;
                        }

                    }

                }
                catch (Exception exception1)
                {
                    // Logging and the short pause happen only when a logger exists. The false
                    // result is set either way.
                    if (Log != null)
                    {
                        Log.ErrorFormat("RegisterChannel() - ex.Message: " + exception1.Message);
                        Thread.Sleep(100);
                        
                    }

                    returnFlag = false;
                }
            }
            return returnFlag;

        }

        /// <summary>
        ///  Get servers IPV4 address
        /// </summary>
        /// <returns></returns>
        public static IPAddress GetIPAddress()
        {
            //local logging file to aid in debugging.
            WriteLocalLog("-------GetIPAddress()-----------");
            // LINQ `OrderBy` is stable, so the last key is the primary one and false sorts before
            // true. For example, interfaces "Ethernet", "Wi-Fi", a "Virtual" adapter and
            // "Bluetooth Network Connection" come out in that order: non-Bluetooth first, then
            // non-virtual, then non-Wi-Fi. The query is deferred and sorts again each time a loop
            // below enumerates it.
            var sortedNetworkInterfaceList =
                NetworkInterface.GetAllNetworkInterfaces().OrderBy(p => p.Name.Contains("Wi-Fi"))
                    .OrderBy(p => p.Description.Contains("Virtual"))
                    .OrderBy(p => p.Name.Contains("Bluetooth"));
            IPAddress ipa = null;
            // A user-configured address takes priority and is returned before any interface is
            // examined. `IPAddress.Parse` throws on a malformed value.
            if (!string.IsNullOrEmpty(Settings.IPAddress))
            {
                //local IP address has been set by the user
                ipa = IPAddress.Parse(Settings.IPAddress);
                WriteLocalLog("Local IPAddress defined by user in settings used for Zenmezo call back: " + ipa);
                return ipa;
            }
            // The first pass logs every non-loopback IPv4 interface and address but keeps only the
            // first acceptable address found in sorted order.
            foreach (NetworkInterface netInterface in sortedNetworkInterfaceList)
            {
                if (netInterface.Supports(NetworkInterfaceComponent.IPv4))
                {
                    if (netInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    WriteLocalLog(string.Format("{0}\t ( {1} ) \t {2}", netInterface.Name, netInterface.Description,
    netInterface.NetworkInterfaceType));

                    foreach (UnicastIPAddressInformation ip in netInterface.GetIPProperties().UnicastAddresses)
                    {
                        // 169.254.x.x addresses are IPv4 link-local (automatic private) addresses,
                        // which usually mean no DHCP lease has been obtained yet. The first pass
                        // rejects them.
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork && !ip.Address.ToString().StartsWith("169.254."))
                        {
                            WriteLocalLog(ip.Address.ToString());
                            // The loops continue after a match only to log the rest. The earliest
                            // match in sorted order is the one returned.
                            if (ipa == null)
                            {
                                ipa = ip.Address;
                                WriteLocalLog("Local IP used for Zenmezo call back: " + ipa);
                            }
                        }

                    }
                }
            }
            if (ipa != null)
            {
                return ipa;
            }

            // The second pass is reached only when the first found nothing. It repeats the scan
            // but accepts link-local addresses, so a machine with only a 169.254.x.x address still
            // gets one.
            foreach (NetworkInterface netInterface in sortedNetworkInterfaceList)
            {
                if (netInterface.Supports(NetworkInterfaceComponent.IPv4))
                {
                    if (netInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    WriteLocalLog(string.Format("{0}\t ( {1} ) \t {2}", netInterface.Name, netInterface.Description,
    netInterface.NetworkInterfaceType));

                    foreach (UnicastIPAddressInformation ip in netInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            WriteLocalLog(ip.Address.ToString());
                            if (ipa == null)
                            {
                                ipa = ip.Address;
                                WriteLocalLog("Local IP used for Zenmezo call back: " + ipa);
                            }
                        }

                    }
                }


            }
            // Null here means no non-loopback interface has any IPv4 unicast address.
            // `RegisterChannel` treats that as a reason to retry.
            return ipa;
        }

        /// <summary>
        /// Writes local log (help with debuggin)
        /// </summary>
        /// <param name="msg">The MSG.</param>
        private static void WriteLocalLog(string msg)
        {
            try
            {
                // The file is opened in append mode next to the executing assembly and closed
                // again for every message, so the log keeps growing across runs.
                using (StreamWriter sw = new StreamWriter(
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Ca4kZenmezoHost.txt", true))
                {
                    // Any I/O failure, such as a read-only folder, is swallowed by the empty
                    // catch, so this debug logging can never make `GetIPAddress` fail.
                    sw.WriteLine(DateTime.Now.ToString() + " : " + msg);
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Determines whether any of the database settings are missing from the system settings
        /// </summary>
        /// <returns></returns>
        private static bool CheckDatabaseConfig()
        {
            string server = string.Empty;
            string userName = string.Empty;
            string eventServer = string.Empty;
            string eventUserName = string.Empty;
           
            try
            {
                // Both calls fill their `ref` arguments from the remote service. Each starts as an
                // empty string, so any value the service leaves unset counts as missing.
                _mbl.LiveConfigDBSettings(ref server, ref userName);
                _mbl.LiveEventDBSettings(ref eventServer, ref eventUserName);
                // True means at least one of the four values is null, empty or whitespace, so
                // configuration is incomplete.
                if (string.IsNullOrWhiteSpace(server) || string.IsNullOrWhiteSpace(userName)
                    || string.IsNullOrWhiteSpace(eventServer) || string.IsNullOrWhiteSpace(eventUserName))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                
            }
            // Reached both when all four values are present and when a remote call throws. A
            // failed call is therefore reported the same way as complete configuration.
            return false;
        }

        public static void DetachClient()
        {
        }

        public static void DetachComServer()
        {
            try
            {

                // Nothing is detached unless a COM server object exists and the connection can be
                // set up. The shutdown status 1 is written only after the remote detach returns
                // without throwing.
                if ((_comServerImpl != null) && EnsureConnectionSetup(false, false))
                {
                    _mbl.DetachComServer(_comServerImpl);
                    RegReader.WriteShutdownStatus(_comServerImpl.ClientAppType.ToString(),1);
                }
            }
            catch (Exception) // MBL not running?
            {

                // Every failure is swallowed here, so shutdown code calling this never sees an
                // exception. It only leaves `bConnectionSetup` false.
                bConnectionSetup = false;
               
            }
        }

        internal static void HandleApbBroadcast(int facilityNumber, long badgeNumber, int newArea)
        {
            // The null check skips raising the event when no handler is subscribed.
            if (ApbBroadcastEvent != null)
                ApbBroadcastEvent(facilityNumber, badgeNumber, newArea);
        }

        internal static void HandleMblBroadcast(MblBroadcast pMblBoradcast)
        {
        }

        internal static void HandleZenmezoApbBroadcast(ApbBroadcast pApbBroadcast)
        {
            if (Log != null && Log.IsInfoEnabled == true)
            {
                // Logs the badge, area and in/out direction of each incoming broadcast before
                // handing it on, so the log shows what arrived even when no handler is subscribed.
                Log.Info($"MBL's remoteAsyncDelegate.BeginInvoke(pApbBroadcast hit this ZENMEZO({WorkStationName}) endpoint - ZenmezoApbBroadcast(pApbBroadcast) - pBadge: {pApbBroadcast.Badge} pApbArea: {pApbBroadcast.ApbArea} ApbInOut: {pApbBroadcast.ApbInOut}");

            }

            // The "---" line is written only after subscribers have run, which separates one
            // broadcast's log entries from the next.
            if (HCSAPBBroadcastEvent != null)
            {
                HCSAPBBroadcastEvent(pApbBroadcast);
                if (Log != null && Log.IsInfoEnabled == true)
                {
                    Log.Info($"---");
                }
            }
        }
        internal static void HandleWirelessToZenmezoApbBroadcast(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo)
        {
            // Passes the `isWirelessToZenmezo` flag through unchanged, so subscribers can tell the
            // two broadcast sources apart.
            if (WirelessToHCSAPBBroadcastEvent != null)
                WirelessToHCSAPBBroadcastEvent(pApbBroadcast, isWirelessToZenmezo);
        }

        /// <summary>
        /// The three Send methods throw only when the connection cannot be set up. A failure of the
        /// remote call itself is swallowed, so the caller gets no sign that the broadcast was lost.
        /// </summary>
        public static void SendApbBroadcast(int pFacilityNumber, long pBadgeNumber, int pNewArea)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.BroadcastApb(pFacilityNumber, pBadgeNumber, pNewArea);
            }
            catch (Exception)
            {

                // Clearing `bConnectionSetup` is the only trace of the failed call.
                // `GetWhereResultSet` and `GetResultSet` read this flag when choosing their error
                // text.
                bConnectionSetup = false;
                
            }
        }

        /// <summary>
        /// Same flow as `SendApbBroadcast`, forwarding the whole broadcast object.
        /// </summary>
        public static void SendZenmezoApbBroadcast(ApbBroadcast pApbBroadcast)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.ZenmezoApbBroadcast(pApbBroadcast);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

            }
        }

        /// <summary>
        /// Overload that also forwards the wireless flag to the matching remote overload.
        /// </summary>
        public static void SendZenmezoApbBroadcast(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.ZenmezoApbBroadcast(pApbBroadcast, isWirelessToZenmezo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

            }
        }
        /// <summary>
        /// A false result can mean either that the server rejected the credentials or that the
        /// remote call itself threw, because the exception is swallowed and the initial false is
        /// returned.
        /// </summary>
        public static bool TryConnection(string dbServer, string userName, string password)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.TryConnection(dbServer, userName, password);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }
            
            return returnFlag;
        }

        /// <summary>
        /// Same as the three-argument overload, with an explicit database name. False is likewise
        /// ambiguous between rejection and a failed remote call.
        /// </summary>
        public static bool TryConnection(string dbServer, string database, string userName, string password)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.TryConnection(dbServer, database, userName, password);
            }
            catch (Exception)
            {
                bConnectionSetup = false;


            }

            return returnFlag;
        }
        /// <summary>
        /// Unlike the Send and TryConnection wrappers, this method and the other existence checks
        /// below rethrow a failed remote call as `MBLConnectionException`. A false result therefore
        /// always comes from the server.
        /// </summary>
        public static bool ReaderExists(int pPnlNo, int pRdrNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                // `CompanyNumber` is appended to the caller's arguments, so the lookup is limited
                // to the current company.
                returnFlag = _mbl.ReaderExists(pPnlNo, pRdrNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        /// <summary>
        /// `caObjectId` and `addingNew` are passed through unchanged. What they exclude on the
        /// server is decided remotely.
        /// </summary>
        public static bool FlowNumberExists(int pFloorNo, int elevatorFacility, Guid caObjectId, bool addingNew)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.FlowNumberExists(pFloorNo, elevatorFacility, caObjectId, addingNew, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool ElevatorServerExists(string pServerIp, string pWorkStationName, int pServerType)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.ElevatorServerExists(pServerIp, pWorkStationName, pServerType, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        /// <summary>
        /// Same rethrowing pattern as the other existence checks. A true result comes from the
        /// server's own duplicate test on the five given values.
        /// </summary>
        public static bool CheckForDuplicateALP(int pPanel, int pEventName, int pDevice, int pCategory, int pProgNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.CheckForDuplicateALP(pPanel, pEventName, pDevice, pCategory, pProgNo, CompanyNumber); 
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);
                
            }

            return returnFlag;
        }

        public static bool ALPExists(int pPnlNo, int pProgNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.ALPExists(pPnlNo, pProgNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

               
            }

            return returnFlag;
        }

        public static bool InputExists(int pPnlNo, int pInpNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.InputExists(pPnlNo, pInpNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool NodeExists(int pNodeId)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.NodeExists(pNodeId, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool ThreatLevelExists(int pThreatLevel)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.ThreatLevelExists(pThreatLevel, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool RelayExists(int pPnlNo, int pRelNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.RelayExists(pPnlNo, pRelNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

               
            }

            return returnFlag;
        }

        public static bool PanelExists(int pPnlNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.PanelExists(pPnlNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool LockExistsByLockId(string pLockId)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.LockExistsByLockId(pLockId, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        /// <summary>
        /// Returns the data set after `ValidDataSet` has processed it, or null. A failed remote
        /// call is swallowed here, so null can mean either no match or a lost connection.
        /// </summary>
        public static DataSet ExistsLockByLockId(string pLockId)
        {
            Guid returnCaObjectID = Guid.Empty;
            DataSet ds = null;
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                ds = ValidDataSet(_mbl.LockGuidExistsByLockId(pLockId, CompanyNumber));
                
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }

            return ds;
        }

        /// <summary>
        /// Returns `Guid.Empty` when `ValidDataSet` yields null. Any failure, whether remote or
        /// from reading the result, surfaces as `MBLConnectionException`.
        /// </summary>
        public static Guid LockGuidExistsByLockId(string pLockId)
        {
            Guid returnCaObjectID = Guid.Empty;
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;
            
            try
            {
                DataSet ds = ValidDataSet(_mbl.LockGuidExistsByLockId(pLockId, CompanyNumber));
                if (ds != null)
                {
                    // Only the first row of the first table is read. An exception while reading
                    // it, for example a missing column or a failed cast, is caught below and
                    // reported as a connection failure.
                    returnCaObjectID = (Guid)ds.Tables[0].Rows[0]["caObjectId"];
                }
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnCaObjectID;
        }

        public static bool MComExists(int pStation)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.MComExists(pStation, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool ComUNCNameExists(string pUNCName)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.ComUNCNameExists(pUNCName, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        /// <summary>
        /// A failed remote call returns 0 instead of throwing, so callers cannot tell it from a
        /// real count of zero.
        /// </summary>
        public static int MComUNCNameCount(string pUNCName)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            int retVal;

            try
            {
                retVal = _mbl.MComUNCNameCount(pUNCName, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                retVal = 0;
            }

            return retVal;
        }

        public static string GetMComName(int pZENMEZONo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            string retVal;

            try
            {
                retVal = _mbl.GetMComName(pZENMEZONo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                // A failed remote call yields an empty string instead of an exception.
                retVal = string.Empty;
            }

            return retVal;
        }

        public static bool FacilityCodeExists(int pPnlNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.FacilityCodeExists(pPnlNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool LinkExist(int pPnlNo, int pProgNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.LinkExists(pPnlNo, pProgNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        /// <summary>
        /// `pZoneStandardName` is used only in the audit text and is not sent to the server.
        /// `pPanels` is passed through, and its default is an empty string.
        /// </summary>
        public static void DoResetApb(int apbArea, Guid pSelectedPartition, string pZoneStandardName="", string pPanels = "")
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                // Despite its name, this value is the current operator's ID, or `Guid.Empty` when
                // no operator is logged in, for example when the reset is run from a schedule.
                Guid partitionId = ((CurrentOperator != null) ? CurrentOperator.OperatorId : Guid.Empty);
                // The audit entry below is written only when this call returns without throwing. A
                // failed reset leaves no audit record.
                _mbl.DoResetApb(apbArea, partitionId, Settings.LocalMachineUNCName, pSelectedPartition, pPanels);
                ///Log Audit for Reset APB
                string userName = partitionId == Guid.Empty ?  LanguageLoader.GetText("ScriptSchedule_View_lblScheduleTask") : null;
                // With no operator, the user name is the localized text for
                // "ScriptSchedule_View_lblScheduleTask"; otherwise null is passed. The zone name
                // is joined straight onto the machine UNC name with no separator. An exception
                // from auditing is also reported as `MBLConnectionException`.
                LogAudit(userName, LanguageLoader.GetText("SystemSettings_APBResetOne") + " " + Settings.LocalMachineUNCName + pZoneStandardName);
                ///End of Log Audit
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);
            
            }
        }

        /// <summary>
        /// `caObjectID` is forwarded with the description, so the server decides whether a match on
        /// that object counts as existing.
        /// </summary>
        public static bool APBAreaExists(string sDescription, Guid caObjectID)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.APBAreaExists(sDescription, caObjectID, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool TimeScheduleExists(int pSchedNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.TimeScheduleExists(pSchedNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        public static bool AccessGroupExists(int pAgNo)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            bool returnFlag = false;

            try
            {
                returnFlag = _mbl.AccessGroupExists(pAgNo, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);

                
            }

            return returnFlag;
        }

        /// <summary>
        /// This method and the other Remove methods throw only when the connection cannot be set
        /// up. A failed remote delete is swallowed, so callers cannot know whether anything was
        /// removed.
        /// </summary>
        public static void RemoveBadgeCategories(long badge, int facility)
        {
            String lAlpIds = String.Empty;
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.RemoveBadgeCategories(CompanyNumber, badge, facility);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }
        }

        public static void RemoveBadgeAccess(long badge, int facility)
        {
            String lAlpIds = String.Empty;
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.RemoveBadgeAccess(CompanyNumber, badge, facility);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }
        }

        public static void RemoveStations( String netStationIds)
        {
            String lAlpIds = String.Empty;
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.RemoveStations(CompanyNumber, netStationIds);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }
        }

        public static void RemoveInList(int PnlNo, int RdrNo)
        {
            String lAlpIds = String.Empty;
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.RemoveInList(CompanyNumber, PnlNo, RdrNo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }
        }

        public static void RemoveUserFields(long badge, int facility)
        {
            String lAlpIds = String.Empty;
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.RemoveUserFields(CompanyNumber, badge, facility);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }
        }

        public static void RemoveAG0FromBadgeAccess()
        {
            String lAlpIds = String.Empty;
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            try
            {
                _mbl.RemoveAG0FromBadgeAccess(CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }
        }

        /// <summary>
        /// Null is returned both when the remote call fails and when the server itself returns
        /// null.
        /// </summary>
        public static DataSet GetAllOperatorNames()
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;


            try
            {
                ds = _mbl.GetAllOperatorNames(CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                ds = null;
                
            }

            return ds;
        }

        /// <summary>
        /// Executes a Sql Query
        /// </summary>
        /// <param name="pQuery"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static DataSet SqlQuery(string pQuery, QueryParamList paramList)
        {
            // Unlike the overload that takes a `ref` error string, this one does not pass
            // `CompanyNumber`, and failures are swallowed into a null result.
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;

            try
            {
                ds = _mbl.SqlQuery(pQuery, paramList);

            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }

            return ds;
        }

        /// <summary>
        /// Compressed data in binary to save network bandwidth
        /// </summary>
        /// <param name="pQuery"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static DataSet SqlQueryOptimized(string pQuery, QueryParamList paramList)
        {
            // The server returns the result as a serialized byte array instead of a `DataSet`, to
            // reduce what crosses the network. It is rebuilt locally by
            // `AdoNetHelper.DeserializeDataSet`.
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            byte[] bytes = null;              
            try
                {
                    bytes = _mbl.SqlQueryOptimized(pQuery, paramList);
                }
                catch (Exception)
                {
                    bConnectionSetup = false;
                    throw new MBLConnectionException(ConnectionToServerMessage);
                }
            // Deserialization runs outside the try block. Its exceptions reach the caller
            // unchanged and do not clear `bConnectionSetup`.
            return AdoNetHelper.DeserializeDataSet(bytes);
        }

        /// <summary>
        /// Compressed data in binary to save network bandwidth
        /// chunk wise transmission
        /// </summary>
        /// <param name="pQuery"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static DataSet SqlQueryChunkWise(string pQuery, QueryParamList paramList)
        {
            // For results too large for one remote call: the server prepares the serialized result
            // under a fresh ID, and the client then pulls it packet by packet and reassembles it
            // into one buffer.
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            byte[] bytes = null;
            long actualSizeInBytes;

            
            DataSet ds;

            // The copy below places packet i at offset i times this constant. That is correct only
            // if every packet except the last carries exactly this many bytes.
            const Int64 numberOfBytesToTransmitInOneChunk = 73984052;

            try
            {
                // The new GUID identifies this query on the server, so
                // `SqlQueryChunkGetNextPacket` returns packets of this result and not of another
                // caller's.
                Guid guid = Guid.NewGuid();
                // One call returns two values: the packet count, and through the out parameter the
                // total byte length used to size the buffer.
                long maxPacket = _mbl.SqlQueryChunkReturnNumberOfPacket(pQuery, paramList, guid, out actualSizeInBytes);
                bytes = new byte[actualSizeInBytes];
                for (int i = 0; i < maxPacket; i++)
                {
                    byte[] receiveByte = _mbl.SqlQueryChunkGetNextPacket(guid);
                    // `Math.Min` stops the last packet from running past the end of the buffer.
                    // For 80,000,000 bytes in two packets, packet 0 copies up to 80,000,000 bytes
                    // at offset 0, and packet 1 lands at offset 73,984,052 and copies at most
                    // 6,015,948 bytes. The multiplication is done in long because the constant is
                    // `Int64`.
                    Array.Copy(receiveByte, 0, bytes, (i * numberOfBytesToTransmitInOneChunk), Math.Min(receiveByte.Length, actualSizeInBytes - i * numberOfBytesToTransmitInOneChunk));
                }
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                throw new MBLConnectionException(ConnectionToServerMessage);
            }
            // As in `SqlQueryOptimized`, deserialization errors are not caught here. A packet
            // count of 0 leaves an empty buffer for the deserializer.
            ds = AdoNetHelper.DeserializeDataSet(bytes);
            return ds;
        }
        
        /// <summary>
        /// Executes a Sql Query agaisnt event db
        /// </summary>
        /// <param name="pQuery"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static DataSet ExecuteSqlQueryToEventDB(string pQuery, QueryParamList paramList)
        {
            string errString = string.Empty;
            // Convenience overload that throws away the server's error text.
            return ExecuteSqlQueryToEventDB(pQuery, paramList, ref errString);
        }
        public static DataSet ExecuteSqlQueryToEventDB(string pQuery, QueryParamList paramList, ref string errString)    
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;

            try
            {
                // The server fills `errString` through the `ref` parameter. If the call throws,
                // the caller gets a null data set and `errString` keeps whatever it held before.
                ds = _mbl.ExecuteSqlQueryToEventDB(pQuery, paramList, ref errString);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static string UpdateEventDBBulkData(DataTable pTable, string pTableName, string pDelQuery, QueryParamList pDelParamLst)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            string errString = null;

            try
            {
                // Returns whatever string the server sends back, or null when the remote call
                // throws, so null does not prove the update succeeded.
                errString = _mbl.UpdateEventDBBulkData(pTable, pTableName, pDelQuery, pDelParamLst);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return errString;
        }

        /// <summary>
        /// Overload without parameters or `CompanyNumber`. Failures are swallowed into a null
        /// result with no error text.
        /// </summary>
        public static DataSet SqlQuery(string pQuery)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;

            try
            {
                ds = _mbl.SqlQuery(pQuery);

            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }

            return ds;
        }

        public static DataSet SqlQuery(string pQuery, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;

            try
            {
                ds = _mbl.SqlQuery(pQuery, ref pErrString);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                // On a failed remote call the exception message replaces any error text, so
                // callers can tell it apart from an empty result.
                pErrString = ex.Message;
            }

            return ds;
        }

        public static DataSet SqlQuery(string pQuery, QueryParamList paramList, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;

            try
            {
                // This overload, unlike the two-argument `SqlQuery` with a parameter list, sends
                // `CompanyNumber` to the server.
                ds = _mbl.SqlQuery(pQuery, paramList, CompanyNumber, ref pErrString);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return ds;
        }

        public static int GetPrivilegeCount()
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            int retVal = 0;

            try
            {
                // Uses `currentOperator` without a null check. If it is null, the resulting
                // `NullReferenceException` is caught like a remote failure: 0 is returned and
                // `bConnectionSetup` is cleared.
                retVal = _mbl.GetPrivilegeCount(currentOperator.RoleId, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }

            return retVal;
        }

        public static DataSet GetWhereResultSet(string queryName, string pWhere, ref string pErrString, bool pIsLiveEvents)
        {
            

            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }



            DataSet ds = null;

            try
            {
                // A missing operator is sent as `Guid.Empty`. `pIsLiveEvents` is passed through to
                // choose which data the server queries.
                ds = _mbl.GetWhereResultSet(queryName, pWhere, CompanyNumber, currentOperator == null ? Guid.Empty : currentOperator.OperatorId, ref pErrString, pIsLiveEvents);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
                 
            }
            // Replaces the error text with "DB-CONNERROR" only when both `dBReady` and
            // `bConnectionSetup` are false. For example, after a remote exception with `dBReady`
            // false, the caller sees "DB-CONNERROR" instead of the exception message. With
            // `dBReady` true, the message is kept.
            pErrString = dBReady || bConnectionSetup ? pErrString : "DB-CONNERROR"; //DB-Connection Error
         

            return ds;
        }

        public static DataSet GetResultSet(string queryName, QueryParamList paramList)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;

            try
            {
                // Failures are swallowed into a null data set. This overload reports no error
                // text.
                ds = _mbl.GetResultSet(queryName, paramList, CompanyNumber, CurrentOperator == null ? Guid.Empty : CurrentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }

            return ds;
        }

        public static DataSet GetResultSet(string queryName, QueryParamList paramList, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;

            try
            {
                // Unlike `GetWhereResultSet`, a caught exception does not overwrite `pErrString`.
                // Only the server-filled text or the "DB-CONNERROR" substitution below can reach
                // the caller.
                ds = _mbl.GetResultSet(queryName, paramList, CompanyNumber, ref pErrString, currentOperator == null ? Guid.Empty : currentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }
            // Same substitution rule as in `GetWhereResultSet`: "DB-CONNERROR" only when both
            // `dBReady` and `bConnectionSetup` are false.
            pErrString = dBReady || bConnectionSetup ? pErrString : "DB-CONNERROR"; //DB-Connection Error

            return ds;
        }

        public static DataSet GetResultSet(string queryName)
        {
            if (!EnsureConnectionSetup(false, false))
            {
                throw new MBLConnectionException(ConnectionToServerMessage);
            }

            DataSet ds = null;

            try
            {
                // A missing operator is sent as `Guid.Empty`, as in the other `GetResultSet`
                // overloads.
                ds = _mbl.GetResultSet(queryName, CompanyNumber, currentOperator != null ? currentOperator.OperatorId : Guid.Empty);
            }
            catch (Exception)
            {
                bConnectionSetup = false;

                
            }

            return ds;
        }

        /// <summary>
        /// Gets the delayed lookup result set.
        /// </summary>
        /// <param name="queryName">Name of the query.</param>
        /// <returns></returns>
        public static DataSet GetDelayedLookupResultSet(string queryName)
        {
            // Defaults custom partitioning to false.
            return GetDelayedLookupResultSet(queryName, false);
        }
        
        public static DataSet GetDelayedLookupResultSet(string queryName, bool pCustomPartitioning)
        {
            // Forwards with null as the third argument, so both short overloads end in the same
            // three-argument method.
            return GetDelayedLookupResultSet(queryName, pCustomPartitioning, null);
        }
    }
}
