using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;

namespace VelriRex.WirelessLocks.Common
{
    public partial class WLHelper : CardAccess.Wireless.Common.WirelessBase
    {
        #region Public Enum

        /// <summary>
        /// These numbers are the coded message ids exchanged through AlertService, so a value must
        /// not be renumbered without changing the senders and receivers too.
        /// </summary>
        public enum CodedMsg
        {
            cMsgSystemSettingsChanged = 6,
            cMsgShutdownWorkstation = 99,
            cMsgPanelChanged = 111,
            cMsgDownloadChanged = 112,
            cMsgSocketServerShutdown = 107
        }

        #endregion

        #region Public Delegates


        #endregion

        #region Private Members

        #region Data Members

        /// <summary>
        /// Language Culture setting for the running application.
        /// </summary>
        private static int culture = ClientData.GetRegGlobalCultureValue();
       
        /// <summary>
        /// This is the Notification Thread
        /// </summary>
        private static int threadIndex = 0;

        /// <summary>
        /// The maximum number of commands to allow in memory
        /// All exceeding commands will be stored in the database 
        /// and retrieved when the commands cleared below the 
        /// below this value.
        /// </summary>
        private static int maxCommandsInMem = 1000;

        /// <summary>
        /// This is for showing log time to verify that the thread watching 
        /// the log database is still alive.
        /// </summary>
        private static bool tempLogFlag = false;

        /// <summary>
        /// This is to be used for displaying tab charactors
        /// in the log.
        /// </summary>
        private static string sp = ",\t";

        /// <summary>
        /// This class is used in comparing rows for the 
        /// get distinct command.
        /// </summary>
        private class DistinctCommandComparer : IEqualityComparer<DataRow>
        {
            private int cmd;
            private int Val4;

            public DistinctCommandComparer(int Val4, int cmd)
            {
                this.Val4 = Val4;
                this.cmd = cmd;
            }

            #region IEqualityComparer<DataRow> Members

            public bool Equals(DataRow x, DataRow y)
            {
                // Two rows count as equal only when they share Val1 and the first row also has the
                // Val4 and Operation values given to the constructor, so one comparer instance
                // filters for a single command and Val4 pair.
                return ((object.Equals(x["Val1"], y["Val1"]) &&
                        Convert.ToInt32(x["Val4"]) == Val4 &&
                        Convert.ToInt32(x["Operation"]) == cmd));
            }

            public int GetHashCode(DataRow obj)
            {
                // The hash combines all three columns with XOR, so rows that are equal under
                // Equals also get the same hash and land in the same bucket for Distinct.
                return obj["Val1"].GetHashCode() ^
                        obj["Val4"].GetHashCode() ^
                        obj["Operation"].GetHashCode();
            }

            #endregion
        }

        /// <summary>
        /// This class is used to compile necessary information for
        /// Information needed to update a PIN/Access card on a lock.
        /// </summary>
        private class BadgeEditData
        {
            public DataRow card;
            public DataRow cmd;
            public DataRow panel;
            public DataRow com;

            public BadgeEditData(DataRow card, DataRow cmd)
            {
                this.card = card;
                this.cmd = cmd;
            }

        }

        #endregion

        #endregion
       

        #region Public Properties

        public int Workstation
        {
            get
            {
                // A _cluster value of 1000 marks the workstation number as not yet loaded, so the
                // first read looks it up by machine name and later reads reuse the stored value.
                if (_cluster == 1000)
                {
                    _cluster = ClientData.GetZENMEZONo(Constants.MachineName);
                }
                return _cluster;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method will return a lock from the lock pool
        /// that the gateways have created at this point in time.
        /// </summary>
        /// <param name="pnlNum">The PNLREF of the panel</param>
        /// <returns>A copy of the ThreadSafeLock that needs to be updated.</returns>
        private ThreadSafeLock GetLockFromPanelNum(int pnlNum)
        {
            //
            //  Get the panel that needs to have the panels settings updated 
            //  within the pools that have already been allocated
            //
            DataSet dsPanel = ClientData.GetLockForGatewayWithPanelHoliday(pnlNum);

            // Returns null when the panel has no lock row, so callers must treat null as meaning
            // the lock is unknown.
            if (!MiscUtils.GotData(dsPanel))
            {
              return null; //  no qualified records to work with, abort!
            }
            // Only the first returned row is used, even if the query returns more than one.
            DataRow dr = dsPanel.Tables[0].Select().FirstOrDefault();

            ThreadSafeGateway gateway = null;
            //
            //  Search the panel pools for this panel
            foreach (ThreadSafeGateway g in _gateways)
            {
                if (g.Locks.Count > 0)
                {
                    //
                    //  For each Lock in the ThreadSafeGateway Pool
                    foreach (ThreadSafeLock l in g.Locks)
                    {
                        // Locks are matched by comparing LockId as a string, so the database value
                        // must be formatted exactly as the in-memory lock id.
                        if(l.LockId == dr["LockId"].ToString())
                        {
                            try
                            {
                                // LockType and name are refreshed from the database on the pooled
                                // lock itself, so every holder of this lock object sees the new
                                // values.
                                l.LockType = Convert.ToByte(dr["LockType"]);
                                l.LockName = dr["panelName"].ToString();
                                gateway = g;
                                // This break leaves only the lock loop, and the gateway loop keeps
                                // going, so a later gateway holding the same LockId would replace
                                // the gateway found here.
                                break;
                            }
                            catch(Exception)
                            {
                                //
                                //  There have been two exceptions in testing
                                //  where the locktype and/or lockname have been right aligned and 
                                //  unreadable.  Notify that this is a startup issue, better 
                                //  to restart and ignore this particular lock with the error.
                                AlertService.Instance.LocalEvent(pnlNum, dr["panelName"].ToString(),
                                                                 (int)WirelessEventsSingleton.E.E_LOCK_LOCALERROR, 0, 0);
                            }
                        }
                    }
                }
            }
            //
            //  When no locks exist, return null.
            if (gateway == null) return null;
            //
            //  Return the matching record on hand with the values that
            //  just got updated in the database.
            return gateway.Locks.Where(l=>l.LockId == dr["LockId"].ToString()).FirstOrDefault();
        }
        /// <summary>
        /// Method handles the filter for the door control events that utilize
        /// the Door control pulse, bypass, and momentary access.
        /// </summary>
        /// <param name="pnlno">The PNLREF for the lock to be controlled</param>
        /// <param name="cmd">Pulse, Bypass, Momentary Access</param>
        /// <param name="timevalue">Time value for Commands</param>
        /// <param name="rdr">Reader Number</param>
        private void DoManualDoorControl(int pnlno, byte cmd, ushort timevalue, int rdr, string status = "")
        {
            //
            //  Get the thread safe lock from the panel number and add it to the system 
            //  if not already present and downloaded to the system.
            ThreadSafeLock l = GetLockFromPanelNum(pnlno);
            // A panel with no pooled lock is ignored here, with no failure event raised.
            if (l != null)
            {
	            // The manual status is written only after the lock accepts the command, so a
	            // failed command leaves the stored status unchanged.
	            if (!l.DoManualControl(cmd, timevalue, rdr))
    	        {
                    AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName,
        	                      (int)WirelessEventsSingleton.E.E_SET_COMMANDFAILURE, rdr, 0);
                }
                else
                {   // The command has already been sent successfully via DoManualControl above, now set the status here ...
                    // An empty status means the caller does not want the stored manual status
                    // changed.
                    if (!string.IsNullOrEmpty(status))
                    {
                        QueryParamList qpl = new QueryParamList();
                        qpl.AddParam("Status", System.Data.DbType.String, status);
                        qpl.AddParam("LockId", System.Data.DbType.String, l.LockId);

                        ClientData.GetResultSet("UpdateLockManualStatus", qpl);
                    }
                }
            }
        }


        /// <summary>
        /// Setup the Lock Record in the panels table, create 
        /// the one reader necessary for a one reader wireless 
        /// lock.
        /// </summary>
        /// <param name="panelNum"></param>
        private DataRow SetupLockRecord(int panelNum, string lockId)
        {
            //  Get the Panel Holiday information
            DataSet ds = ClientData.GetLockForGatewayWithPanelHoliday(panelNum);
            // Returns null when there is no lock row, and no readers are created in that case.
            if (!MiscUtils.GotTable(ds)) return null;

            DataRow r = ds.Tables[0].Rows[0];

            //
            //  Update the Schedule information
            r["LockId"] = lockId;
            // These defaults are set on the returned row, so the caller receives a fully filled
            // lock record built from the holiday query.
            r["Interactive"] = false;
            r["NoFail"] = false;
            r["Elevators"] = false;
            r["Passwrd"] = false;
            r["DegradeMode"] = false;
            r["XactSize"] = 1000;
            r["Schedules"] = 150;
            r["CommPrior"] = 50;
            //  Create the panel panel from the holiday record
            r["DefaultCalendar"] = 0;
            // Borrow mode locks, of either generation, get LockUpdateSchedule 1 and Node 0; every
            // other lock type gets LockUpdateSchedule 0 and Node 3.
            r["LockUpdateSchedule"] =
                (Convert.ToInt32(r["LockType"]) == (byte)LockType.ContiAdvGen1_BorrowMode ||
                 Convert.ToInt32(r["LockType"]) == (byte)LockType.ContiAdvGen2_BorrowMode) ? 1 : 0;
            r["Node"] = (Convert.ToInt32(r["LockType"]) == (byte)LockType.ContiAdvGen1_BorrowMode ||
                Convert.ToInt32(r["LockType"]) == (byte)LockType.ContiAdvGen2_BorrowMode) ? 0 : 3;
            r["Enabled"] = true;
            // ContiGardVer1 and EscutcheonVer1 locks get PanelType 102, and all other lock types
            // get 101.
            r["PanelType"] = (Convert.ToInt32(r["LockType"]) == (byte)LockType.ContiGardVer1 ||
                        Convert.ToInt32(r["LockType"]) == (byte)LockType.EscutcheonVer1) ? 102 : 101;
            r["LastUpdated"] = DateTime.UtcNow;

            
            // The loop has no end condition of its own and stops only at one of the two breaks at
            // its bottom. A lock that is not a Conti two-reader type gets only reader 1. A
            // two-reader type gets readers 1, 2 and 3.
            for (short readerNum = 1; ; readerNum++)
            {
            //
            //  Create a reader for each reader that is already created on the lock.
            if (!ClientData.ReaderExists(panelNum, readerNum))
            {
                // The parameter list is taken from a shared pool and must go back with
                // EnqueueQueryParamList once the insert is done, or the pool is drained.
                QueryParamList qpn = QueryParamListStack.DequeueQueryParamList();
                qpn.AddParam("PnlRef", DbType.Int32, panelNum);
                qpn.AddParam("RdrNo", DbType.Int32, readerNum);
                qpn.AddParam("ReaderName", DbType.String, string.Format("Lock {0} Reader", lockId));
                qpn.AddParam("DegrSchedule", DbType.Int32, 0);
                qpn.AddParam("APBType", DbType.Int32, (int)DoorRelayType.Momentary);
                qpn.AddParam("CROtl", DbType.Boolean, false);
                qpn.AddParam("CRDuress", DbType.Boolean, false);
                qpn.AddParam("CRTrack", DbType.Boolean, false);
                qpn.AddParam("CRVoid", DbType.Boolean, false);
                qpn.AddParam("CRApb", DbType.Boolean, false);
                qpn.AddParam("CRDenied", DbType.Boolean, false);
                qpn.AddParam("Ctz", DbType.Int32, 0);
                qpn.AddParam("Fatz", DbType.Int32, 0);
                qpn.AddParam("Keypad", DbType.Boolean, false);
                qpn.AddParam("NoDuress", DbType.Boolean, false);
                qpn.AddParam("Cyph", DbType.Int32, 0);
                qpn.AddParam("Cctz", DbType.Int32, 0);
                qpn.AddParam("Cytz", DbType.Int32, 0);
                qpn.AddParam("CatSchedule", DbType.Int32, 0);
                qpn.AddParam("Shunt", DbType.Int32, 0);
                qpn.AddParam("Dst", DbType.Int32, 5);
                qpn.AddParam("Fdd", DbType.Int32, 0);
                qpn.AddParam("Otl", DbType.Int32, 30);
                qpn.AddParam("APBOvr", DbType.Boolean, false);
                qpn.AddParam("DurUse", DbType.Int32, 0);
                qpn.AddParam("Bypass", DbType.Int32, (int)DoorRelayType.Bypass);
                // Sensor is 1 only for the two borrow mode lock types, matching the Node and
                // LockUpdateSchedule choice made on the panel row.
                qpn.AddParam("Sensor", DbType.Int32, (Convert.ToInt32(r["LockType"]) ==
                                    (byte)LockType.ContiAdvGen1_BorrowMode ||
                                    Convert.ToInt32(r["LockType"]) ==
                                    (byte)LockType.ContiAdvGen2_BorrowMode) ? 1 : 0);
                qpn.AddParam("Strike", DbType.Int32, (short)DoorRelayType.Maintained);
                qpn.AddParam("ManualPriv", DbType.Int32, 0);
                qpn.AddParam("RptByp", DbType.Boolean, true);
                qpn.AddParam("BypUnlock", DbType.Boolean, true);
                qpn.AddParam("OpnWait", DbType.Boolean, false);
                qpn.AddParam("Escort", DbType.Boolean, false);
                qpn.AddParam("NoXact", DbType.Boolean, false);
                qpn.AddParam("NoOTL", DbType.Int32, 0);
                qpn.AddParam("TZOvr", DbType.Boolean, false);
                qpn.AddParam("ExtShunt", DbType.Boolean, false);
                qpn.AddParam("FDPrior", DbType.Int32, 10);
                qpn.AddParam("OTLPrior", DbType.Int32, 30);
                qpn.AddParam("DuPrior", DbType.Int32, 5);
                qpn.AddParam("TrkPrior", DbType.Int32, 20);
                qpn.AddParam("VPrior", DbType.Int32, 40);
                qpn.AddParam("APBPrior", DbType.Int32, 40);
                qpn.AddParam("OTHPrior", DbType.Int32, 50);
                qpn.AddParam("BypPrior", DbType.Int32, 60);
                qpn.AddParam("FreePrior", DbType.Int32, 60);
                qpn.AddParam("ManPrior", DbType.Int32, 60);
                qpn.AddParam("PINPrior", DbType.Int32, 70);
                qpn.AddParam("ValidPrior", DbType.Int32, 70);
                qpn.AddParam("CRForced", DbType.Boolean, false);
                qpn.AddParam("VideoStartTime", DbType.Int32, 50);
                qpn.AddParam("VideoEndTime", DbType.Int32, 50);
                qpn.AddParam("VideoPriorityFrom", DbType.Int32, 1);
                qpn.AddParam("VideoPriorityTo", DbType.Int32, 70);
                qpn.AddParam("EnableRecording", DbType.Boolean, false);
                qpn.AddParam("NoofSecsToRecord", DbType.Int32, 0);
                qpn.AddParam("CatCode", DbType.Int32, 4);
                qpn.AddParam("RepeatOTL", DbType.Int32, 3);
                qpn.AddParam("OTLSchedule", DbType.Int32, 0);
                qpn.AddParam("TagTimeout", DbType.Int32, 10);
                qpn.AddParam("APBEntry", DbType.Int32, 0);
                qpn.AddParam("APBExit", DbType.Int32, 0);
                qpn.AddParam("ShuntTime", DbType.Int32, 0);
                qpn.AddParam("Type", DbType.Int32, (int)DoorRelayType.Maglock);
                qpn.AddParam("TAType", DbType.Int32, 0);
                qpn.AddParam("DoubleReadFA", DbType.Boolean, false);
                qpn.AddParam("BypassLocks", DbType.Boolean, false);
                qpn.AddParam("Enabled", DbType.Boolean, true);
                qpn.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                ClientData.AddNewLockReader(qpn);
                                        
                            QueryParamListStack.EnqueueQueryParamList(qpn);
                        }
                        else
                        {
                            // For an existing reader the pooled list is filled but not passed to
                            // any call, since EnableReader takes the panel and reader numbers
                            // directly. It is still returned to the pool.
                            QueryParamList qpn = QueryParamListStack.DequeueQueryParamList();
                            qpn.AddParam("PnlRef", DbType.Int32, panelNum);
                            qpn.AddParam("RdrNo", DbType.Int32, readerNum);
                            ClientData.EnableReader(panelNum, readerNum);

                            QueryParamListStack.EnqueueQueryParamList(qpn);
                        }
                //
                //  For each contigard / escutcheon add a second reader, until three readers have
                //  been created.
                if (!LockTypeFinder.IsContiTwoReaderType(Convert.ToInt32(r["LockType"]))) break;
                // This caps two-reader locks at three readers. For example, after reader 3 is
                // handled the loop ends, even if the lock type check would allow more.
                if (readerNum >= 3) break; //  Never allow more than 3 readers to be added.
            }

            return r;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Every exception in this method is caught and dropped, so a failed enrollment raises no
        /// error to the caller.
        /// </summary>
        public void AddNewLock(int pnlno, string lockid)
        {
            try
            {
                //
                //  Set the Lock Record in the database.
                DataRow r = SetupLockRecord(pnlno, lockid);
                // A null row means the panel has no lock record, and nothing is added to any
                // gateway.
                if (r != null)
                {
                    //
                    //  Add this new lock to the system.
                    //  1) Find the gateway with the correct ComPort Number
                    //  2) Add the lock to the system
                    //  3) Perform lock enrollment
                    ThreadSafeGateway gateway = null;
                    ThreadSafeLock threadLock = null;

                    foreach (ThreadSafeGateway g in Gateways)
                    {
                        // The new lock is attached to the first gateway whose ComPortNum equals
                        // the lock row's ComPort. With no match, threadLock stays null and nothing
                        // is enrolled.
                        if (g.ComPortNum == MiscUtils.CheckIntNull("ComPort", r))
                        {
                            gateway = g;
                            threadLock = new ThreadSafeLock(gateway, r);
                            break;
                        }
                    }

                    if (threadLock != null)
                    {
                        //
                        //  Force the type to CAMPUS (new type since it is not hard yet)
                        threadLock.LockType = (byte)LockType.CampusV108;
                        GatewayResponse res = threadLock.AddLockToSystem();
                        // A NAK from the gateway is handled the same as PASS, so both finish
                        // setup. Any other response removes the lock again.
                        if (res == GatewayResponse.PASS ||
                            res == GatewayResponse.NAK)
                        {
                            AlertService.Instance.LocalEvent(pnlno, threadLock.LockName,
                                 (int)WirelessEventsSingleton.E.E_LOCK_SETUPCOMPLETE, 0, 0);
                            // A status update is requested before the firmware check, so the
                            // gateway reports the new lock even when a firmware download follows.
                            gateway.SendLockStatusUpdateRequest(true, null);

                            if (threadLock.LockFirmwareFileFound())
                            {
                                AlertService.Instance.LocalEvent(pnlno, threadLock.LockName,
                                     (int)WirelessEventsSingleton.E.E_LOCK_UPDATE_REQUIRED, 0, 0);
                                threadLock.AutomaticFirmwareDownload(false);
                            }
                            //
                            //  Allow events from this gateway to be retrieved
                            //
                            gateway.TurnOnEvents();
                        }
                        else
                        {
                            // Removing by LockId undoes the add, so a failed enrollment does not
                            // leave a half-enrolled lock in the pool.
                            ThreadSafeGateway.DoRemoveLock(threadLock.LockId);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        

        #region Clear Status

        /// <summary>
        /// This method handles clearing all the locks attatched to this 
        /// system.
        /// </summary>
        public void ClearStatus()
        {
            // Failures while emptying the status table are caught and dropped, so the caller
            // cannot tell whether the table was cleared.
            try
            {
                //
                //  Empty the all the gateway status sent to the web client
                //  by this gateway service system.
                ClientData.EmptyGatewayStatusTable();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region RefreshGateways / Modify

        private void RefreshGateways()
        {
            // This uses the stored _cluster field and not the Workstation property, so it does not
            // load the workstation number if that is not loaded yet.
            DataSet dsGateways = ClientData.GetWirelessComPorts(_cluster);
            //
            //  Check all active Gateways to database present gateways.
            if (MiscUtils.GotData(dsGateways))
            {
                foreach (DataRow dr in dsGateways.Tables[0].Rows)
                {
                    bool fnd = false;
                    foreach (ThreadSafeGateway tsg in _gateways)
                    {
                        // Gateways are matched only by ComPort number, so two database rows with
                        // the same ComPort count as one gateway.
                        if ((int)dr["ComPort"] == tsg.ComPortNum)
                        {
                            fnd = true;
                            break;
                        }
                    }
                    // Message 2 is raised once for each database gateway that has no
                    // ThreadSafeGateway, so several missing gateways raise it several times.
                    if (!fnd)
                    {
                        //  in the case an unregistered gateway is present: Add it to the list!
                        Instance_OnEventReceived(2, "");
                    }
                }
            }
        }


        /// <summary>
        /// This method refreshes the list of gateways if the gateways have been added / removed.
        /// </summary>
        /// <param name="cluster">The Cluster Number</param>
        public void ModifyGateways(int cluster)
        {
            //
            //  Load the list of active Gateways for the system should those not present
            //  need to be added.
            DataSet dsGateways = ClientData.GetWirelessComPorts(cluster);
            //
            //  Check all active Gateways to database present gateways.
            for (int i = 0; i < _gateways.Count; i++)
            {
                // The pass over existing gateways runs first, so gateways whose ComPort has been
                // removed from the database are dropped before new ones are added.
                ThreadSafeGateway g = _gateways[i];
                //
                //  -- check if the gateway to show a removed gateway - delete the gateway!
                if (dsGateways.Tables[0].Select(" ComPort = " + g.ComPortNum).Count() <= 0)
                {
                    _gateways.Remove(_gateways[i]);
                    // Stepping the index back after Remove keeps the element that moved into slot
                    // i from being skipped.
                    i--;
                }
            }
            // New ThreadSafeGateway objects are built from their database rows, and an existing
            // gateway with the same ComPort is kept as it is, not rebuilt.
            if (MiscUtils.GotData(dsGateways))
            {
                foreach (DataRow dr in dsGateways.Tables[0].Rows)
                {
                    bool fnd = false;
                    for (int i = 0; i < _gateways.Count; i++)
                    {
                        if (_gateways[i].ComPortNum == (int)dr["ComPort"])
                        {
                            fnd = true;
                            break;
                        }
                    }
                    //
                    //  -- check if the gateway is not found - add the gateway!
                    if (!fnd)
                        _gateways.Add(new ThreadSafeGateway(dr));
                }
            }
        }

        #endregion

        #region Helper Shutdown

        /// <summary>
        /// Method handles shutting down this gateway added for wireless locks support.
        /// </summary>
        public void HelperShutdown()
        {
            // The saved culture is restored first, so the log and alert text written during
            // shutdown uses the application's language.
            LanguageHelper.SetCultureInfoWithFlash(culture);

                //
                //  Terminate the worker thread
                //
                ThreadTerminate = true;
                // The terminate flag is set before the timer is disabled, so a timer tick already
                // running sees the flag and stops its work.
                ThreadTimer.Enabled = false;

                //
                //  Terminate the Logging thread.
                //
                LogTimer.Enabled = false;

                // The handlers are removed before AlertService is stopped, so no coded message or
                // event reaches this helper while it is shutting down.
                AlertService.Instance.OnCodedMessageReceived -= new 
                    AlertService.CodedMessageReceived(this.Instance_OnCodedMessageReceived);
                AlertService.Instance.OnEventReceived -= new
                    AlertService.EventReceived(this.Instance_OnEventReceived);
                AlertService.Instance.Stop();

            //
            //  Remove all event listeners within the system otherwise
            //  thread deadlock will occur with WCF callbacks.
            StopEventsFromGateways();
            //
            //  Stop checking the database for actions on the Log.
            StopDatabaseMonitor();
            //
            //  Announce that a singleWorkstation is stopped and no-longer will proceed.
            AlertService.Instance.LocalEvent(0, Constants.MachineName, 
                (int)WirelessEventsSingleton.E.E_STARTUP_WIRELESS_SINGLE_STOPPED, 0, 0);

            //
            //  Shutdown the thread that is listening to the database for commands that 
            //  need to be acted on by the listener service.
            ClientData.DetachComServer();
            //
            //  Update the workstation status to show that it has shutdown.
            ClientData.UpdateServerStatus(110, WorkstationStatus.Offline, _cluster, "System");         
        }

        #endregion

        #endregion

    }
}
