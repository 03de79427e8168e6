/*
 * Runs gateway and wireless-lock add, remove and replace operations. Each device call runs on a
 * background task, and a continuation on the captured synchronization context finishes it. Fields
 * carry state between steps. ReplaceSelectedGateway stores the target workstation, port, password,
 * time zone and MAC that AddToDiscoverGateways and AddGatewayToSystem later read.
 * AddToDiscoverGateways keeps only the gateway whose MAC matches, and once no checks remain and
 * isBusy is clear it hands that gateway to AddGatewayToSystem or ReplaceGateway according to
 * GatewayOperationType. Lock requests enter through WirelessLockOperation, which resolves the
 * gateway row, discovers locks, keeps the requested lock id, and then adds it or passes it to
 * DoReplaceLock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Telratix.Common;
using Telratix.NetworkUtils;
using VelriRex.KnownObjects;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.WirelessLocks.Core;
using System.Globalization;
using VelriRex.BL.ClientDataHandler;
using System.Linq;

namespace VelriRex.API
{
    public partial class ca4Knet
    {

        /// <summary>
        /// Queues one gateway's availability check in tasklist. The continuation decides whether
        /// this gateway is the one being sought and, when the last queued check finishes, starts
        /// the add or the replace.
        /// </summary>
        private void AddToDiscoverGateways(ThreadSafeGateway g)
        {
            // The task stored in tasklist is the continuation returned by ContinueWith, not the
            // availability check itself. FromCurrentSynchronizationContext throws
            // InvalidOperationException when the calling thread has no synchronization context, so
            // this must be called from a thread that has one.
            Task tDiscoveredDevice =
           Task.Factory.StartNew((obj) =>
                                     {
                                         return g.CheckGatewayAvailability();
                                     }, 0
                                ).ContinueWith((result) =>
                                               {


                                                   // Only Success and AlreadyEqualVersion can put the
                                                   // gateway into _discoveredgateways; every other
                                                   // response leaves it out with no further action.
                                                   switch (result.Result)
                                                   {
                                                       case GatewayResponse.Success:
                                                           g.BackgroundUpdateGatewayStatus();

                                                           string discoverMac = g.MACAddress.ToString();
                                                           // Filters on the MACAddress field. Clearing before
                                                           // adding keeps at most one entry, so if several
                                                           // checks match, the last continuation to run wins.
                                                           if (MACAddress == discoverMac)
                                                           {
                                                               _discoveredgateways.Clear();
                                                               _discoveredgateways.Add(g);
                                                           }
                                                           break;
                                                       case GatewayResponse.None:
                                                           break;
                                                       case GatewayResponse.Timeout:
                                                           //needs confirmation.
                                                           break;
                                                       case GatewayResponse.WarningWirelessProblem:
                                                       case GatewayResponse.IDsDontMatch:
                                                           //already part of the system but at wrong place. 
                                                           //let admin fix the problem as that thype wiell be rrar        
                                                           break;
                                                       case GatewayResponse.AlreadyEqualVersion:
                                                           g.BackgroundUpdateGatewayStatus();

                                                           string discoverMac1 = g.MACAddress.ToString();
                                                           if (MACAddress == discoverMac1)
                                                           {
                                                               _discoveredgateways.Clear();
                                                               _discoveredgateways.Add(g);
                                                           }

                                                           break;
                                                       case GatewayResponse.WarningFirmwareOld:
                                                       case GatewayResponse.WarningRadioFirmwareOld:
                                                           //firmware not updated. it needs the firmware downloaded asap, but its was able to add
                                                           //the operation didnt fail becasue this gateway was missing its firmware. not due to a
                                                           //ruse. so return success. the UI needs to watch out for this
                                                           break;
                                                   }

                                                   // This removes the oldest entry rather than this
                                                   // task, so tasklist works as a countdown of
                                                   // outstanding checks. With three gateways queued,
                                                   // the third continuation to run brings the count to
                                                   // zero and is the one that dispatches.
                                                   tasklist.RemoveAt(0);
                                                   // Dispatch needs both no remaining checks and isBusy
                                                   // clear; if isBusy is still set at that moment,
                                                   // nothing here tries again.
                                                   if (tasklist.Count <= 0 && !isBusy)
                                                   {
                                                       if (_discoveredgateways.Count > 0)
                                                       {

                                                           foreach (ThreadSafeGateway tG in _discoveredgateways)
                                                           {
                                                               // GatewayOperationType 0 adds and 2 replaces; any
                                                               // other value leaves the discovered gateway unused.
                                                               if (GatewayOperationType == 0) //Add
                                                                   AddGatewayToSystem(tG, true, true);

                                                               if (GatewayOperationType == 2) //Replace
                                                                   ReplaceGateway(tG);
                                                           }
                                                       }
                                                   }
                                               }, TaskScheduler.FromCurrentSynchronizationContext());

            tasklist.Add(tDiscoveredDevice);
        }

        /// <summary>
        /// Drops the finder reference and clears isBusy, which is one of the two conditions the
        /// discovery continuation checks before dispatching.
        /// </summary>
        private void _deviceFinder_SearchComplete(object sender, EventArgs e)
        {
            _deviceFinder = null;
            isBusy = false;
        }



        /// <summary>
        /// Registers the gateway on a background task using the password, time zone, workstation
        /// and port held in fields, then runs the automatic firmware download and a status refresh.
        /// The method returns as soon as the task is started, and resp is assigned only inside that
        /// task.
        /// </summary>
        private bool AddGatewayToSystem(ThreadSafeGateway pG, bool pass1, bool prompt)
        {
            bool resp = false;

            ThreadSafeGateway g = pG;
            GatewayResponse gr = GatewayResponse.None;
            g.Password = Password;
            g.TimeZoneId = TimeZone;

            // Comport is read on the calling thread before the task starts, so AddGatewayToSystem2
            // receives the value the field held at call time.
            int selectedcomport = Comport;

            try
            {
                Task.Factory.StartNew<bool>((obj) =>
                    {
                        isBusy = true;

                        g.Cluster = (short)Workstaion;
                        g.ComName = ClientData.GetMComName(g.Cluster);
                        // A false result ends the task with false, skipping the firmware download
                        // and refresh, so the continuation keeps g in _discoveredgateways.
                        if (g.AddGatewayToSystem2(_assignedgateways.ToArray(),
                                                  selectedcomport,
                                                  true, //this may not be needed anymore
                                                  null,
                                                  null) == false)
                        {
                            return false;
                        }
                        else
                        {

                            gr = g.AutomaticGatewayFirmwareDownload();
                            // The download outcome is not acted on because both branches are
                            // empty, so the gateway counts as added whatever the download returns.
                            if (gr == GatewayResponse.Success || gr == GatewayResponse.AlreadyEqualVersion)
                            {
                                
                            }
                            else
                            {
                                
                            }
                            g.RefreshGatewayStatus(false);
                            resp = true;
                            return true;
                        }
                    }, 0).ContinueWith((results) =>
                    {
                        // A successfully added gateway leaves the discovered list; isBusy is
                        // cleared in either case.
                        if (results.Result == true)
                        {
                            _discoveredgateways.Remove(g);
                        }

                        isBusy = false;
                    }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception)
            {
            }
            return resp;
        }


        /// <summary>
        /// Looks up the gateway row for the server and port, then removes that gateway on a
        /// background task. Returns "Gateway not available" when no row is found, and otherwise
        /// returns "" as soon as the task is started, whatever the removal's outcome.
        /// </summary>
        private String RemoveSelectedGateway(UInt16 pComServer, UInt16 pComPort)
        {
            QueryParamList qParams = new QueryParamList();
            qParams.AddParam("ComPort", DbType.String, pComPort);
            qParams.AddParam("ZENMEZONo", DbType.String, pComServer);
            DataSet resultSet = ClientData.GetResultSet("GetComPortByCom", qParams);

            // Each row overwrites the shared _selectedgateway field, so when the query returns
            // several rows the last one is used.
            if (MiscUtils.GotData(resultSet))
            {
                foreach (DataRow dr in resultSet.Tables[0].Rows)
                {
                    _selectedgateway = new ThreadSafeGateway(dr);
                }
            }
            else
            {
                return "Gateway not available";
            }

            // The lambdas capture this local, so a later change to _selectedgateway by another
            // operation doesn't change which gateway is removed.
            ThreadSafeGateway gatewayToDelete = _selectedgateway;

            try
            {
                Task.Factory.StartNew<bool>((obj) =>
                {
                    // Make removing of gateway modelless , so the close operation can be used for minimizing at during the operation. 
                    isBusy = true;

                    bool result = gatewayToDelete.RemoveGatewayFromSystem(true);

                    return result;
                }, 0).ContinueWith((results) =>
                {
                    // The gateway status record is deleted by MAC only after the device removal
                    // reports true.
                    if (results.Result == true)
                    {
                        ThreadSafeGateways gateways = new ThreadSafeGateways();
                        gateways.Remove(gatewayToDelete);

                        ClientData.DeleteGatewayStatus(gatewayToDelete.MACAddress);
                    }

                    isBusy = false;
                }, TaskScheduler.FromCurrentSynchronizationContext());

            }
            catch (Exception)
            {
            }

            return "";
        }

        /// <summary>
        /// Looks up the old gateway, records the replacement parameters in fields and starts
        /// discovery at the host IP. Returns null when the lookup succeeds and "Gateway not
        /// available" when it finds no row.
        /// </summary>
        private String ReplaceSelectedGateway(String pHostIPAddress, UInt16 pComServer, UInt16 pComPort, String pGatewayPassword, UInt16 pTimeZone, String pMACAddress)
        {
            string sml = null;

            QueryParamList qParams = new QueryParamList();
            qParams.AddParam("ComPort", DbType.String, pComPort);
            qParams.AddParam("ZENMEZONo", DbType.String, pComServer);
            DataSet resultSet = ClientData.GetResultSet("GetComPortByCom", qParams);
            if (MiscUtils.GotData(resultSet))
            {

                foreach (DataRow dr in resultSet.Tables[0].Rows)
                {
                    _selectedgateway = new ThreadSafeGateway(dr);
                }
            }
            else
                return "Gateway not available";


            // These fields are set before DiscoverGateway is called, so they hold this request's
            // values for the MAC filter and the add step when discovery results are handled.
            Workstaion = pComServer;
            Comport = pComPort;
            Password = pGatewayPassword;
            TimeZone = pTimeZone;
            MACAddress = pMACAddress;
            DiscoverGateway(pHostIPAddress);
            return sml;
        }

        /// <summary>
        /// Replaces the gateway. mean take the locks off the old gteway and assign them to the new gateway
        /// basically a search for the locks on the new gateway then a transfer of the locks to the new
        /// gateway
        /// </summary>
        /// <param name="newDiscoverGateway">The new discover gateway.</param>
        public void ReplaceGateway(ThreadSafeGateway newDiscoverGateway)
        {
            try
            {
                if (_selectedgateway != null)
                {
                    ThreadSafeGateway g = newDiscoverGateway;
                    if (g == null)
                        return;

                    // The scheduler is captured on the calling thread so that the continuation
                    // runs back on that thread; this needs a current synchronization context.
                    TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    Task.Factory.StartNew<GatewayResponse>((obj) =>
                    {
                        // isBusy is set at the start of the work, so the flag reads busy while
                        // the replace runs.
                        isBusy = true;

                        GatewayResponse gr = GatewayResponse.None;
                        // The new gateway takes the old gateway's password before it receives the
                        // old gateway's configuration.
                        g.Password = _selectedgateway.Password;
                        // The configuration is read from the old gateway, and each lock entry is
                        // rewritten from database data before the configuration is sent to the new
                        // gateway.
                        GatewayConfig config = _selectedgateway.GetGatewayConfig(true);

                        if (config.LockConfig != null)
                        {
                            foreach (LockConfig lc in config.LockConfig)
                            {
                                // The lock id bytes are turned into a hex string for the database
                                // lookup. A row comes back only if the lock is registered on the
                                // old gateway's cluster and port.
                                DataRow panelRow = GetPanelData(_selectedgateway, ProtocolHelper.BytesToHexStr(lc.LockId));
                                if (panelRow != null)
                                {
                                    int lA = Convert.ToInt32(panelRow["LockAssigned"]);
                                    // Formatting as hex and parsing as hex gives back the same
                                    // number, for example 10 becomes "A" and parses to 10.
                                    // Convert.ToByte then throws OverflowException for any value
                                    // outside 0 to 255, including negatives.
                                    byte lockAssigned = Convert.ToByte(int.Parse(lA.ToString("X"), NumberStyles.HexNumber));
                                    lc.LockStatus = 0;
                                    lc.LockAssigned = lockAssigned;
                                    lc.LockType = Convert.ToByte(panelRow["LockType"]);
                                }
                                else
                                {
                                    // A lock with no matching record is sent as unassigned, with
                                    // type Lock.
                                    lc.LockStatus = 0;
                                    lc.LockAssigned = 0;
                                    lc.LockType = (byte)(LockType.Lock);
                                }

                            }
                        }

                        // The old gateway is reset first. The result of this send is not checked,
                        // so the new gateway is configured even if the reset does not succeed.
                        _selectedgateway.SendConfigToGateway(_selectedgateway.GetResetGatewayConfig());

                        gr = g.SendConfigToGateway(config);

                        // The database and field updates run only when the new gateway accepts the
                        // configuration.
                        if (gr == GatewayResponse.Success || gr == GatewayResponse.AlreadyEqualVersion)
                        {
                            QueryParamList qParams = new QueryParamList();
                            qParams.AddParam("ZENMEZONo", System.Data.DbType.Int32, _selectedgateway.Cluster);
                            qParams.AddParam("ComPort", System.Data.DbType.Int32, _selectedgateway.ComPortNum);
                            qParams.AddParam("MACAddress", System.Data.DbType.String, g.MACAddress);
                            qParams.AddParam("IPAddress", System.Data.DbType.String, g.IPAddress);
                            ClientData.UpdateComPort(qParams);
                            // The old status record is deleted using the old gateway's MAC, which
                            // has to happen before that MAC field is overwritten with the new one
                            // below.
                            ClientData.DeleteGatewayStatus(_selectedgateway.MACAddress);

                            // This is a substring test, so a version such as "13.0" also matches.
                            // gr then holds the download's response, and that value decides
                            // whether the continuation removes g from the discovered list.
                            if (g.FirmwareVersion.Contains("3."))
                            {
                                gr = g.AutomaticGatewayFirmwareDownload();
                            }

                            //update the new gateway to point at the old gateways port
                            _selectedgateway.MACAddress = g.MACAddress;
                            _selectedgateway.IPAddress = g.IPAddress;

                            // The new gateway takes the old gateway's port number, so its status
                            // update reports against the port the old gateway held.
                            g.ComPortNum = _selectedgateway.ComPortNum;
                            g.BackgroundUpdateGatewayStatus();
                        }


                        return gr;
                    }, 0)
                    .ContinueWith((results) =>
                    {
                        if (results.Result == GatewayResponse.Success || results.Result == GatewayResponse.AlreadyEqualVersion)
                        {
                            _discoveredgateways.Remove(g);
                            // The one-second sleep runs in the continuation on the scheduler's
                            // thread and blocks that thread for that time.
                            Thread.Sleep(1000);
                        }

                        isBusy = false;
                    }, uiScheduler);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions thrown while the task is being set up reach this handler; their
                // message is kept in lastError.
                lastError = ex.Message;
            }
        }

        /// <summary>
        /// The parameter named _selectedgateway hides the field of the same name, so the comparison
        /// uses the gateway passed in.
        /// </summary>
        private DataRow GetPanelData(ThreadSafeGateway _selectedgateway, string lockid)
        {
            DataSet dataSet = ClientData.GetLockFromLockId(lockid);
            if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
            {
                // Only the first row is read; a missing record or a lock found on a
                // different cluster or port yields null.
                DataRow lockDataRow = dataSet.Tables[0].Rows[0];
                // The (int) casts unbox the column values, so the columns must hold Int32; any
                // other numeric type raises InvalidCastException.
                if (_selectedgateway.Cluster == (int)lockDataRow["ZENMEZONo"])
                    if (_selectedgateway.ComPortNum == (int)lockDataRow["ComPort"])
                        return lockDataRow;
            }
            return null;
        }


        /// <summary>
        /// Dispatches on pOperation: 0 adds, 1 removes and 2 replaces, and any other value does
        /// nothing. The returned string goes into lastError and the method always returns 0, so the
        /// outcome is seen only through lastError. pLockID is trimmed and must not be null, and a
        /// replace also needs a non-null pReplaceWithLockID despite its null default.
        /// </summary>
        public int WirelessLockOperation(UInt16 pZENMEZONo, UInt16 pComport, String pLockID, UInt16 pLockSearchNo, UInt16 pOperation, String pReplaceWithLockID = null)
        {
            switch (pOperation)
            {
                case 0: //Add
                    lastError = AddLock(pZENMEZONo, pComport, pLockSearchNo, pLockID.Trim(), pOperation);
                    break;

                case 1: //Remove
                    lastError = RemoveLock(pZENMEZONo, pComport, pLockID.Trim());
                    break;

                case 2: //Replace
                    lastError = ReplaceLock(pZENMEZONo, pComport, pLockSearchNo, pLockID.Trim(), pReplaceWithLockID.Trim(), pOperation);
                    break;
            }

            return (0);
        }

        /// <summary>
        /// Resets the discovered locks, resolves the gateway row and starts discovery. Returns ""
        /// whether or not the row exists; when it doesn't, no discovery starts.
        /// </summary>
        private string AddLock(UInt16 pZENMEZONo, UInt16 pComport, UInt16 pLockSearchNo, String pLockID, UInt16 pOperation)
        {
            //find and add a wireless lock to the system
            //assuming the gateway is already added.
            _discoveredlocks = new ThreadSafeLocks();
            QueryParamList qParams = new QueryParamList();
            qParams.AddParam("ComPort", DbType.String, pComport);
            qParams.AddParam("ZENMEZONo", DbType.String, pZENMEZONo);
            DataSet resultSet = ClientData.GetResultSet("GetComPortByCom", qParams);
            if (MiscUtils.GotData(resultSet))
            {
                foreach (DataRow dr in resultSet.Tables[0].Rows)
                {
                    _selectedgateway = new ThreadSafeGateway(dr);
                }

                DoDiscovery(pLockID, pLockSearchNo, pOperation);
            }

            return "";
        }

        /// <summary>
        /// Discovery runs in the background. The continuation narrows the results to the lock
        /// matching pLockID and routes it to the add or the replace.
        /// </summary>
        private void DoDiscovery(string pLockID, ushort pLockSearchNo, ushort pOperation)
        {
            _discoveredlocks.Clear();
            Task.Factory.StartNew<ThreadSafeLocks>((obj) =>
            {
                isBusy = true;
                isLockDiscovering = true;
                ThreadSafeLocks locks = new ThreadSafeLocks();


                // DiscoverLocks fills the collection passed in, and pLockSearchNo is forwarded
                // unchanged.
                _selectedgateway.DiscoverLocks(pLockSearchNo, locks);
                return locks;
            }, 0).ContinueWith((result) =>
            {
                isLockDiscovering = false;
                // Clearing before each add keeps at most one lock. The match is an exact,
                // case-sensitive string comparison against the id the caller already trimmed.
                foreach (ThreadSafeLock l in result.Result.OrderBy(l => l.LockId))
                {
                    if (l.LockId == pLockID)
                    {
                        _discoveredlocks.Clear();
                        _discoveredlocks.Add(l);
                    }
                }

                // Nothing follows if the lock wasn't found. isBusy is cleared at the end of this
                // continuation even though the follow-up operation has only been started.
                if (_discoveredlocks.Count > 0 && pOperation == 0) //Add
                {
                    AddLocksToGateway(true);
                }

                if (_discoveredlocks.Count > 0 && pOperation == 2) //Replace
                {
                    ThreadSafeLock tLock = null;
                    // The loop leaves tLock set to the single remaining entry.
                    foreach (ThreadSafeLock tL in _discoveredlocks)
                    {
                        tLock = tL;
                    }

                    DoReplaceLock(tLock);
                }
                isBusy = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Adds the locks in _discoveredlocks to the selected gateway in the background. It assigns
        /// panel numbers and addresses, calls AssignLock and retries failures once, then requests
        /// status updates. The continuation removes the handled locks from _discoveredlocks.
        /// </summary>
        private void AddLocksToGateway(bool isSingleLocks)
        {
            List<string> addedLocks = new List<string>();
            List<string> existsLocks = new List<string>();
            List<string> failedLocks = new List<string>();


            try
            {
                Task.Factory.StartNew<bool>((obj) =>
                {
                    // Make adding of locks modelless , so the close operation can be used for minimizing at during the operation. 
                    isBusy = true;

                    // Free addresses and the next panel number are read once before the loop and
                    // used up in order. For example, starting at panel 40 with free addresses 3, 4
                    // and 6, three locks get panels 40, 41 and 42 at addresses 3, 4 and 6.
                    List<int> availableAddresses = GetAvailableAddresses();
                    int panelNumber = ClientData.GetNextPrimary("Panel", "PnlNo");
                    List<AddLockMetadata> metadataForSelectedLocks = new List<AddLockMetadata>();

                    foreach (ThreadSafeLock tL in _discoveredlocks)
                    {
                        // The shared _selectedlock field is set to each lock in turn and ends up
                        // holding the last one.
                        _selectedlock = tL;
                        AddLockMetadata locksToAssignMetadata = new AddLockMetadata();
                        locksToAssignMetadata.DiscoveredLock = _selectedlock;
                        ThreadSafeLock existingLock = _selectedgateway.Locks.FirstOrDefault(x => x.LockId == _selectedlock.LockId);

                        //Default values are applicable for new locks to add. 
                        locksToAssignMetadata.IsNewLock = true;
                        // Every lock is marked new with an empty Guid, so the split below sends
                        // each one to newDiscoveredLocks.
                        locksToAssignMetadata.LockGuid = Guid.Empty;

                        _selectedlock.PanelNumber = panelNumber;
                        panelNumber++;
                        if (availableAddresses != null && availableAddresses.Count > 0)
                        {
                            _selectedlock.LockAddress = (short)availableAddresses[0];
                            availableAddresses.RemoveAt(0);
                        }
                        else
                        {
                            // When no free address remains, address 1 is used even though the
                            // database lists it as taken.
                            _selectedlock.LockAddress = 1;
                        }

                        LockTypeMapping mapping = AlarmLockToTallatraMapping.Instance.GetLockTypeMapping(_selectedlock.LockType);
                        string lockName = "Lock";
                        if (mapping != null && mapping.Tallatra != null)
                        {
                            lockName = mapping.Tallatra.LockTypeString;
                        }
                        // With no mapping, panel 40 gives the name "Lock PnlNo[40] " followed by
                        // the lock id.
                        _selectedlock.LockName = string.Format("{0} PnlNo[{1}] {2}", lockName, _selectedlock.PanelNumber, _selectedlock.LockId);

                        metadataForSelectedLocks.Add(locksToAssignMetadata);
                    }

                    bool result = false;
                    if (metadataForSelectedLocks != null)
                    {

                        List<ThreadSafeLock> newDiscoveredLocks = new List<ThreadSafeLock>();
                        foreach (AddLockMetadata md in metadataForSelectedLocks)
                        {
                            if (md.IsNewLock)
                            {
                                newDiscoveredLocks.Add(md.DiscoveredLock);
                            }
                            else
                            {
                                existsLocks.Add(md.DiscoveredLock.LockId);
                            }
                        }

                        // AssignLock fills addedLocks and failedLocks and sets result through the
                        // ref parameter.
                        AssignLock(isSingleLocks, metadataForSelectedLocks, newDiscoveredLocks, addedLocks, failedLocks, ref result);

                        // If the number of addresses available is less than new locks being assigned, 
                        // attempt to re-add locks to gateway
                        if (failedLocks.Count > 0)
                        {
                            List<AddLockMetadata> failedMetadata = new List<AddLockMetadata>();
                            foreach (var lockId in failedLocks)
                            {
                                // Each failed id is matched back to its metadata and marked
                                // unassigned before it is passed to AssignLock a second time.
                                AddLockMetadata md = metadataForSelectedLocks.FirstOrDefault(x => x.DiscoveredLock.LockId == lockId);
                                if (md != null)
                                {
                                    md.DiscoveredLock.LockAssigned = false;
                                    failedMetadata.Add(md);
                                }
                            }

                            if (AssignLock(isSingleLocks, failedMetadata, newDiscoveredLocks, addedLocks, failedLocks, ref result))
                            {

                            }
                        }
                    }

                    // Any lock still listed as failed is taken off the gateway's Locks and out of
                    // existsLocks, and a status request is forced.
                    if (failedLocks.Count > 0)
                    {
                        foreach (string lck in failedLocks)
                        {
                            ThreadSafeLock failedLock = _selectedgateway.Locks.FirstOrDefault(x => x.LockId == lck);
                            if (failedLock != null)
                            {
                                _selectedgateway.Locks.Remove(failedLock);
                            }

                            if (existsLocks.Contains(lck))
                            {
                                existsLocks.Remove(lck);
                            }
                        }

                        addLockRequireLockStatusRequest = true;
                    }

                    if (addLockRequireLockStatusRequest)
                    {
                        // With exactly one added lock and at least one repeater, only that lock is
                        // queried. Otherwise the code waits five seconds and then sends a general
                        // status request.
                        if (addedLocks.Count == 1 && _selectedgateway.RepeaterCount > 0)
                        {
                            ThreadSafeLock newLock = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == addedLocks[0]);
                            _selectedgateway.SendSingleLockStatusUpdateRequest(true, newLock);
                        }
                        else
                        {
                            Thread.Sleep(5000);
                            //request update
                            _selectedgateway.SendLockStatusUpdateRequest(false, null);
                        }
                        addLockRequireLockStatusRequest = false;
                    }

                    // The task returns true whenever no exception escapes, so the continuation's
                    // cleanup runs in every such case.
                    return true;
                }, 0).ContinueWith((results) =>
                {
                    string msg = string.Empty;

                    if (results.Result == true)
                    {
                        ThreadSafeLock lck = null;
                        int count = 0;
                        foreach (string addedlockid in addedLocks)
                        {
                            // A lock leaves _discoveredlocks only if it is also in the gateway's
                            // Locks, so locks that AssignLock did not place there remain listed.
                            lck = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == addedlockid);
                            if (lck != null)
                            {
                                ThreadSafeLock discoveredLock = _discoveredlocks.FirstOrDefault(x => x.LockId == lck.LockId);
                                if (discoveredLock != null)
                                {
                                    _discoveredlocks.Remove(discoveredLock);
                                }
                            }
                        }

                        foreach (string addedlockid in existsLocks)
                        {
                            lck = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == addedlockid);
                            if (lck != null)
                            {
                                ThreadSafeLock discoveredLock = _discoveredlocks.FirstOrDefault(x => x.LockId == lck.LockId);
                                if (discoveredLock != null)
                                {
                                    _discoveredlocks.Remove(discoveredLock);
                                }
                            }
                        }
                    }

                    // isBusy is cleared only after the cleanup of _discoveredlocks.
                    isBusy = false;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Generates a list of available list addresses for a hatway to use 
        /// when a new lcok is discovered.
        /// </summary>
        /// <returns></returns>
        private List<int> GetAvailableAddresses()
        {
            // Range(1, 63) gives addresses 1 to 63 inclusive, so all 63 are returned when the
            // database reports no used addresses.
            List<int> availableAddresses = Enumerable.Range(1, 63).ToList();

            DataSet usedAddressesds = ClientData.LockAddressForGateway(_selectedgateway.ComPortNum, _selectedgateway.Cluster);
            if (MiscUtils.GotData(usedAddressesds))
            {
                int[] allPossibleAddresses = Enumerable.Range(1, 63).ToArray();
                int[] usedAddresses = usedAddressesds.Tables[0].AsEnumerable().Select(r => r.Field<int>("Address")).ToArray();
                // Except keeps the ascending order while dropping used values and duplicates. For
                // example, used addresses 1, 2 and 5 leave 3, 4 and 6 to 63, which is 60
                // addresses. When all 63 are used, the list is empty.
                availableAddresses = allPossibleAddresses.Except(usedAddresses).ToList();
            }

            return availableAddresses;
        }
    }
}
