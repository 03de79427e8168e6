/*
 * Connects the wireless lock screens to the data layer. On construction it loads this
 * workstation's wireless com ports. It looks up lock, panel and gateway records through
 * ClientData, and it writes panel, reader and reader-priority records when a lock is added,
 * replaced or bound to an existing panel. Most lookups are keyed by the workstation number that
 * GetWorkstationNumber reads for this machine's name. The three gateway properties share one
 * cached _gateways field, so reading one can replace or refresh what the others return. The record
 * setup methods show business-layer error messages in message boxes and return null.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;

namespace VelriRex.WirelessLocks.Gui
{
    /// <summary>
    /// Holds the operator and selection state (partition, cluster) that the gateway properties
    /// read, together with the DataSets most recently loaded by the lookup methods.
    /// </summary>
    public class GuiHelper
    {
        /// <summary>
        /// Filled by GetData, which the constructor calls.
        /// </summary>
        public DataSet comdata { get; set; }
        /// <summary>
        /// Overwritten on every GetLocks call, so it holds the locks of the last com port queried.
        /// </summary>
        public DataSet locksdata { get; set; }
        /// <summary>
        /// Overwritten by GetGatewayStatus with the status rows for all gateways.
        /// </summary>
        public DataSet gatewaystatus { get; set; }
        public DataSet Availableports { get; set; }

        public ArrayList ControlNames;
        public event DelegateGatewayStatus OnGatewayStatus;
        /// <summary>
        /// Backing field for Gateways, GatewaysWithPartitionId and GatewaysWithZenmezoNo. All three
        /// read and write this one field, so the instance returned depends on which property was
        /// read or set last.
        /// </summary>
        private ThreadSafeGateways _gateways;
        /// <summary>
        /// The currently logged in operator
        /// </summary>
        public Int32 Operator { get; set; }
        // Operator's Partition Privileges
        public bool PartitionedUser { get; set; }
        /// <summary>
        /// The Privilege ID of the current Operator.
        /// </summary>
        public Int32 OperatorPrivilegeID { get; set; }
        /// <summary>
        /// This variable stores the currently selected Partition Id.
        /// </summary>
        public Guid SelectedPartitionID { get; set; }
        /// <summary>
        /// The cluster number that is currently selected.
        /// </summary>
        public Int32 SelectedCluster { get; set; }

        /// <summary>
        /// ControlNames must exist before anything else uses it. GetData runs immediately, so
        /// constructing a GuiHelper queries the database and may show a message box if the com port
        /// load fails.
        /// </summary>
        public GuiHelper()
        {
            ControlNames = new ArrayList();
            GetData();
        }

        public void MakeItemsViewOnly()
        {
        }

        public void MakeItemsInvisible()
        {
        }

        /// <summary>
        /// Static and uncached: each call queries by machine name again. GetLocks, GetData and
        /// GetGatewayMacAddress each call it, so each makes its own lookup. When data comes back,
        /// only the first row's workstation number is used.
        /// </summary>
        public static int GetWorkstationNumber()
        {
            DataSet zenmezoDataSet = ClientData.GetZenmezoDataSetFromUNC(Constants.MachineName);
            // Returns -1 when this machine has no ZENMEZO record.
            return MiscUtils.GotData(zenmezoDataSet) ? (int)zenmezoDataSet.Tables[0].Rows[0]["ZENMEZONo"] : -1;
        }

        /// <summary>
        /// comport must have a value, because .Value on an empty nullable throws
        /// InvalidOperationException. The locks are read for that com port on this workstation,
        /// cached in locksdata and also returned.
        /// </summary>
        public DataSet GetLocks(int? comport)
        {
            locksdata = ClientData.GetLocksforCom(comport.Value, GetWorkstationNumber());
            return locksdata;
        }

        public void GetData()
        {
            // If loading fails, the error is shown and comdata keeps its previous value,
            // which is null on first construction.
            try
            {
                comdata = ClientData.GetWirelessComPorts(GetWorkstationNumber());
            }
            catch (Exception exception)
            {
                MessageBox.Show("Error loading wireless com ports: " + exception.Message);
            }
        }

        /// <summary>
        /// Replaces gatewaystatus with a fresh status query for all gateways.
        /// </summary>
        public void GetGatewayStatus(int cluster)
        {
            gatewaystatus = ClientData.StatusForAllGateways();
        }

        /// <summary>
        /// Creates a default ThreadSafeGateways on the first read and returns the cached instance
        /// after that. It stays cached until a setter or GatewaysWithZenmezoNo replaces it.
        /// </summary>
        public ThreadSafeGateways Gateways
        {
            get
            {
                if (_gateways == null)
                {
                    _gateways = new ThreadSafeGateways();
                }
                return _gateways;
            }
            set { _gateways = value; }
        }

        /// <summary>
        /// Reads SelectedPartitionID at access time, so set the partition before reading. Nothing
        /// cached means a new collection is built for that partition. Otherwise the cached instance
        /// is asked to load that partition's gateways and the same instance is returned.
        /// </summary>
        public ThreadSafeGateways GatewaysWithPartitionId
        {
            get
            {
                if (_gateways == null)
                {
                    _gateways = new ThreadSafeGateways(SelectedPartitionID);
                }
                else
                {
                    _gateways.GetAllThreadSafeGatewaysWithParitition(SelectedPartitionID);
                }
                return _gateways;
            }
            set { _gateways = value; }
        }

        /// <summary>
        /// Unlike the other two properties, this builds a new collection for SelectedCluster on
        /// every read and stores it in _gateways. That discards whatever Gateways or
        /// GatewaysWithPartitionId had cached.
        /// </summary>
        public ThreadSafeGateways GatewaysWithZenmezoNo
        {
            get
            {
                _gateways = new ThreadSafeGateways(SelectedCluster);

                return _gateways;
            }
            set { _gateways = value; }
        }

        /// <summary>
        /// True while the gateway's com port has fewer than 63 locks, so at least one more fits.
        /// Example: a count of 62 gives true and 63 gives false. The count is taken by com port
        /// number only; the gateway's cluster is not passed. The 63 matches the upper bound on
        /// LockAddress in SetupNewLockRecord.
        /// </summary>
        public bool CheckMaxLockCount(ThreadSafeGateway _curGateway)
        {
            return (ClientData.LockCountForGateway(_curGateway.ComPortNum) < 63);
        }

        public bool CheckLockAddressPanelNo(int address, int pnlno, int comport, int hcsno)
        {
            // An address already assigned on this com port and hcsno fails at once, and
            // PanelExists is not queried. Otherwise the check passes only if the panel number is
            // not yet in use.
            if (ClientData.LockAddressAssigned(address, comport, hcsno))
            {
                return false;
            }

            return !ClientData.PanelExists(pnlno);
        }

        /// <summary>
        /// Reads the old lock's row first, then asks ClientData to rewrite the record with the new
        /// lock's id, type, panel type and repeater address, setting LockAssigned to 0. The
        /// returned row is the one read before the replacement, so it holds the old values. No
        /// record gives null. A failed replacement is shown to the operator and the pre-replacement
        /// row is still returned.
        /// </summary>
        public DataRow ReplaceLockRecord(string LockId, ThreadSafeLock newLock)
        {
            DataSet ds = ClientData.GetLockFromLockId(LockId);

            if (ds != null)
            {
                // A non-null DataSet is taken to have at least one row; only the first row is
                // used.
                DataRow dr = ds.Tables[0].Rows[0];

                try
                {
                    // Parameter lists come from a shared pool and go back to it after the call.
                    // LockId1 carries the old id and LockId2 the new one.
                    QueryParamList _queryParamList = QueryParamListStack.DequeueQueryParamList();
                    _queryParamList.AddParam("LockId1", DbType.String, LockId);
                    _queryParamList.AddParam("LockId2", DbType.String, newLock.LockId);
                    _queryParamList.AddParam("PanelType", DbType.Int32, LockTypeFinder.GetLockPanelType((Int32)newLock.LockType));
                    _queryParamList.AddParam("LockType", DbType.Int32, Convert.ToInt32(newLock.LockType));
                    _queryParamList.AddParam("LockAssigned", DbType.Int32, 0);
                    _queryParamList.AddParam("LockExpAddress", DbType.Int32, newLock.RepeaterAddress);
                    _queryParamList.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                    _queryParamList.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    ClientData.ReplaceLockRecord(_queryParamList);
                    QueryParamListStack.EnqueueQueryParamList(_queryParamList);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Error replacing Lock DB record: " + exception.Message);
                }

                return dr;
            }

            return null;
        }

        /// <summary>
        /// Creates or refreshes the panel record for a lock on the given gateway, then adds its
        /// reader rows. If no panel object exists for the lock id, a new panel row is filled with
        /// defaults and added to a partition after saving. If one exists, its row is loaded, only
        /// the lock-specific columns are overwritten, and PanelNum is replaced by the stored panel
        /// number. After the panel is saved, reader 1 and, for two-reader types, reader 2 are
        /// created if missing.
        /// </summary>
        public DataRow SetupNewLockRecord(string LockId, Int32 PanelNum, string PanelName, ThreadSafeGateway _curGateway, ThreadSafeLock _curLock)
        {
            // Rejects panel numbers below 1 and lock addresses outside 1 to 63 before any database
            // work. Example: address 64 returns null at once, while address 63 continues.
            if (PanelNum < 1 || _curLock.LockAddress < 1 || _curLock.LockAddress > 63)
            {
                return null;
            }

            DataRow newRow = null;

            try
            {
                // Set to true only on the create branch. It decides whether the saved panel is
                // added to a partition after SetData.
                Boolean lockexistsanywhere = false;
                // select com
                DataSet ds = ClientData.GetComFromComPort(_curGateway.ComPortNum,_curGateway.Cluster);
                
                // No com record for this port and cluster means there is no zone to copy, so
                // nothing is written.
                if (ds == null)
                {
                    return null;
                }

                string errMsg = string.Empty;
                // The panel takes the com port's zone; a DBNull zone becomes 0 through
                // NullableIntToInt.
                Int32 zoneId = NullableIntToInt(ds.Tables[0].Rows[0]["ZoneId"]);

                BusinessLayerClass blc=null;

                // Comparing this id with Guid.Empty picks the branch below. Any other value is the
                // existing panel's object id and is used to reload that panel.
                Guid caObjectId = ClientData.LockGuidExistsByLockId(_curLock.LockId);

                int lockType = Convert.ToInt32(_curLock.LockType);
                // Computed once and used for both the Node and LockUpdateSchedule defaults of a
                // new panel row.
                bool architekLock = LockTypeFinder.IsArchitekLock(lockType);

                if(caObjectId==Guid.Empty)   // create new panel entry
                {
                    // AddNewPanel returns a business-layer object whose write data holds the row
                    // to fill. Problems come back in errMsg, which is checked before the row is
                    // touched.
                    blc = ClientData.AddNewPanel(_curGateway.Cluster,_curGateway.ComPortNum, ref errMsg, false);

                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        MessageBox.Show(errMsg, LanguageLoader.GetText(("String_Add_Lock")),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.ServiceNotification);
                        return null;
                    }

                    // The first row of the main table is the panel being created. The columns set
                    // below are the starting values for a newly added wireless lock panel.
                    newRow = blc.WriteData.Data.Tables[blc.WriteData.MainTable].Rows[0];
                    // A fresh object id is generated here and written into the row. The partition
                    // step after saving refers to the same id.
                    caObjectId = Guid.NewGuid();

                    newRow["PnlNo"] = PanelNum;
                    newRow["ZENMEZONo"] = _curGateway.Cluster;
                    newRow["ComPort"] = _curGateway.ComPortNum;
                    newRow["Address"] = _curLock.LockAddress;
                    newRow["LockType"] = lockType;
                    newRow["Enabled"] = true;
                    newRow["PanelType"] = LockTypeFinder.GetLockPanelType(lockType);
                    newRow["LockId"] = LockId;
                    newRow["PanelName"] = PanelName;
                    newRow["Interactive"] = false;
                    newRow["NoFail"] = false;
                    newRow["Elevators"] = false;
                    newRow["Passwrd"] = false;
                    newRow["DegradeMode"] = false;
                    newRow["XactSize"] = 1000;
                    // Node is 3 when architekLock is true and 0 otherwise; LockUpdateSchedule
                    // below uses the opposite pairing, 0 and 1.
                    newRow["Node"] = architekLock ? 3 : 0;
                    newRow["Schedules"] = 150;
                    newRow["CommPrior"] = 50;
                    newRow["DwnLoadPrior"] = 40;
                    newRow["PwrPrior"] = 40;
                    newRow["ModemPrior"] = 40;
                    newRow["LowBatPrior"] = 40;
                    newRow["RespOffOnLine"] = false;
                    newRow["RespDownloads"] = false;
                    newRow["RespACPowerFail"] = false;
                    newRow["RespmodemActivity"] = false;
                    newRow["RespLowBattery"] = false;
                    newRow["MaxAlp"] = 227;
                    newRow["MaxEvt"] = 227;
                    newRow["ZoneId"] = zoneId;
                    // LockAssigned is stored as the integer 170 when the lock is assigned and 0
                    // otherwise. SetupExistingLockRecord uses the same encoding.
                    newRow["LockAssigned"] = _curLock.LockAssigned ? 170 : 0;
                    newRow["LockChanged"] = false;
                    newRow["RemoteDevice"] = 0;
                    newRow["LockUpdateSchedule"] = architekLock ? 0 : 1;
                    newRow["DefaultCalendar"] = 0;
                    newRow["UTCOffset"] = MiscUtils.GetUTCOffset;
                    newRow["caObjectId"] = caObjectId;
                    newRow["LastUpdated"] = DateTime.UtcNow;
                    newRow["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    newRow["AperioType"] = false;
                    // Example: a RepeaterAddress of 0 is written here first and then replaced by
                    // 231 in the check below; any nonzero value is kept.
                    newRow["LockExpAddress"] = _curLock.RepeaterAddress;

                    if (NullableIntToInt(newRow["LockExpAddress"]) == 0) // prevent an existing record being set to zero
                    {
                        newRow["LockExpAddress"] = 231;
                    }
                
                    // Marks the panel as new so it is added to a partition once SetData succeeds.
                    lockexistsanywhere = true;
                }

                else // fetch panel sans user 1  (Since Lock DLL work, panel won't create a lock record)
                { 
                    // Loads the existing panel by object id using a pooled parameter list, which
                    // is returned to the pool before errMsg is checked.
                    QueryParamList pl = QueryParamListStack.DequeueQueryParamList();
                    pl.AddParam("caObjectId", DbType.Guid, caObjectId);
                    blc = ClientData.GetData("Panel", pl, ref errMsg);
                    QueryParamListStack.EnqueueQueryParamList(pl);

                    if(!string.IsNullOrEmpty(errMsg))
                    {
                        MessageBox.Show(errMsg, LanguageLoader.GetText(("String_Add_Lock")),
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                MessageBoxOptions.ServiceNotification);
                        return null;
                    }

                    newRow = blc.WriteData.Data.Tables[blc.WriteData.MainTable].Rows[0];
                    // From here on PanelNum is the stored panel number, not the caller's argument.
                    // The readers below therefore attach to the panel that actually holds this
                    // lock.
                    PanelNum = Convert.ToInt32(newRow["PnlNo"]);

                    // some infor may change

                    newRow["ComPort"] = _curGateway.ComPortNum;
                    newRow["Address"] = _curLock.LockAddress;
                    newRow["LockId"] = LockId;
                    newRow["LockType"] = lockType;
                    newRow["PanelName"] = PanelName;
                    newRow["Enabled"] = true;
                    newRow["PanelType"] = LockTypeFinder.GetLockPanelType(lockType);
                    newRow["LockAssigned"] = _curLock.LockAssigned ? 170 : 0;
                    newRow["LockExpAddress"] = _curLock.RepeaterAddress;

                    if (NullableIntToInt(newRow["LockExpAddress"]) == 0) // prevent an existing record being set to zero
                    {
                        newRow["LockExpAddress"] = 231;
                    }

                    newRow["LastUpdated"] = DateTime.UtcNow;
                    newRow["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                }
                    
                // Saves the panel row from either branch. Reader creation starts only if this save
                // reports no error.
                errMsg = ClientData.SetData(blc.WriteData, false);

                if (!string.IsNullOrEmpty(errMsg))
                {
                    MessageBox.Show(errMsg, LanguageLoader.GetText(("String_Add_Lock")),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.ServiceNotification);
                    return null;
                }

                // Only a newly created panel goes to AddToPartition, keyed by the caObjectId
                // generated on the create branch.
                if (lockexistsanywhere)
                {
                    Guid toReplaceGuid = Guid.Empty;
                    QueryParamList pl = new QueryParamList();
                    pl.AddParam("caObjectId", DbType.Guid, caObjectId);
                    ClientData.AddToPartition(toReplaceGuid, pl, ClientData.CurrentOperator.OperatorId);
                }

                // ctr is the reader number. Single-reader types break after reader 1. Two-reader
                // types handle readers 1 and 2, and the loop condition stops at 3. Readers that
                // already exist are skipped, not rewritten.
                Int32 ctr = 1;

                do
                {
                    if(!ClientData.ReaderExists(PanelNum,ctr))
                    {
                        // blc and newRow are reused for each reader. That is why the method's
                        // return value depends on whether any reader was actually written.
                        blc = ClientData.AddNewReader(PanelNum, ref errMsg, false, false);

                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            MessageBox.Show(errMsg, LanguageLoader.GetText(("String_Add_Lock_Reader")),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.ServiceNotification);
                            return null;
                        }

                        // caObjectId now holds the reader's id, used for the partition step once
                        // this reader is saved.
                        caObjectId = Guid.NewGuid();

                        newRow = blc.WriteData.Data.Tables[blc.WriteData.MainTable].Rows[0];
                        newRow["PnlRef"] = PanelNum;
                        newRow["RdrNo"] = ctr;

                        // For a lock id of 12, two-reader types give "Lock 12 Reader 1" and "Lock
                        // 12 Reader 2", while other types give "Lock 12 Reader".
                        if(LockTypeFinder.IsTwoReaderType((int)_curLock.LockType))
                        {
                            newRow["ReaderName"] = string.Format("Lock {0} Reader {1}", _curLock.LockId, ctr);
                        }
                        else
                        {
                            newRow["ReaderName"] = string.Format("Lock {0} Reader", _curLock.LockId);
                        }

                        newRow["DegrSchedule"] = 0;
                        newRow["APBType"] = 2;
                        newRow["TAType"] = 0;
                        newRow["CROtl"] = false;
                        newRow["CRDuress"] = false;
                        newRow["CRTrack"] = false;
                        newRow["CRVoid"] = false;
                        newRow["CRApb"] = false;
                        newRow["CRDenied"] = false;
                        newRow["Ctz"] = 0;
                        newRow["Fatz"] = 0;
                        newRow["Keypad"] = false;
                        newRow["NoDuress"] = false;
                        newRow["Cyph"] = 0;
                        newRow["Cctz"] = 0;
                        newRow["Cytz"] = 0;
                        newRow["CatSchedule"] = 0;
                        newRow["Shunt"] = 0;
                        newRow["Dst"] = 5;
                        newRow["Fdd"] = 0;
                        newRow["Otl"] = 30;
                        newRow["APBOvr"] = false;
                        newRow["DurUse"] = 0;
                        // Bypass and Sensor depend on LockTypeFinder checks of the lock type.
                        // Strike is set to 1 for every reader this method creates.
                        newRow["Bypass"] = LockTypeFinder.IsNetPanel((int)_curLock.LockType) ? 2 : 0;
                        newRow["Sensor"] = LockTypeFinder.IsLockHasSensor((int)_curLock.LockType) ? (short)1 : (short)0;
                        newRow["Strike"]=(short)1;
                        newRow["ManualPriv"] = 0;
                        // RptByp and BypUnlock are true only for reader 1; reader 2 gets false.
                        newRow["RptByp"] = ctr == 1;
                        newRow["BypUnlock"] = ctr == 1;
                        newRow["OpnWait"] = false;
                        newRow["Escort"] = false;
                        newRow["ManRule"] = 0;
                        newRow["NoXact"] = false;
                        newRow["NoOTL"] = 0;
                        newRow["TZOvr"] = false;
                        newRow["ExtShunt"] =false;
                        // LockCtl is 2 for lock type values of 148 and above and 0 below. Example:
                        // 148 gives 2 and 147 gives 0.
                        newRow["LockCtl"] =_curLock.LockType>=148? (short)2 : (short)0;
                        newRow["CRForced"] = false;
                        newRow["VideoStartTime"] =50;
                        newRow["VideoEndTime"] =50;
                        newRow["VideoPriorityFrom"] = 1;
                        newRow["VideoPriorityTo"] = 70;
                        newRow["EnableRecording"] =false;
                        newRow["NoofSecsToRecord"] = 0;
                        newRow["CatCode"] = 0;
                        newRow["CatFilter"] = 1;
                        newRow["RepeatOTL"] = 3;
                        newRow["OTLSchedule"] = 0;
                        newRow["TELRATIXAreas"] = 0;
                        newRow["TagTimeout"] = 10;
                        newRow["APBEntry"] = 0;
                        newRow["APBExit"] = 0;
                        newRow["ShuntTime"] = 0;
                        newRow["Type"] =3;
                        newRow["DoubleReadFA"] = false;
                        newRow["BypassLocks"] = false;
                        newRow["Enabled"] = true;
                        newRow["UTCOffset"] = MiscUtils.GetUTCOffset;
                        newRow["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                        newRow["LastUpdated"] = DateTime.UtcNow;
                        newRow["caObjectId"] = caObjectId;
                        newRow["RespForcedDoor"] = false;
                        newRow["RespOTL"] = false;
                        newRow["RespDuress"] = false;
                        newRow["RespTrackedBadge"] = false;
                        newRow["RespVoidBadge"] = false;
                        newRow["RespAPBViolate"] = false;
                        newRow["RespOtherDenied"] = false;
                        newRow["RespBypass"] = false;
                        newRow["RespFreeAccess"] = false;
                        newRow["RespManualDoorCtrl"] = false;
                        newRow["RespCommonCode"] = false;
                        newRow["RespValidAccess"] = false;
                        newRow["AckBypass"] = false;
                        newRow["AckFreeAccess"] = false;
                        newRow["AckManualDoorCtrl"] = false;
                        newRow["AckCommonCode"] = false;
                        newRow["AckValidAccess"] = false;
                        newRow["TAAPBType"] = false;
                        newRow["BadgeUseRegister"] = true;
                        newRow["NoSound"] = false;
                        newRow["AperioAddr"] = false;
                        newRow["RexOption"]=false;
                        newRow["UseLedBar"] = false;

                        // The same business-layer object carries a ReaderPriority table. Its first
                        // row is filled here so the SetData below writes the reader and its
                        // priorities from one WriteData.
                        newRow = blc.WriteData.Data.Tables["ReaderPriority"].Rows[0];
                        newRow["PnlRef"] = PanelNum;
                        newRow["RdrNo"] = ctr;
                        newRow["FDPrior"] = 10;
                        newRow["OTLPrior"] = 30;
                        newRow["DuPrior"] = 5;
                        newRow["TrkPrior"] = 20;
                        newRow["VPrior"] = 40;
                        newRow["APBPrior"] = 40;
                        newRow["OTHPrior"] = 50;
                        newRow["BypPrior"] = 60;
                        newRow["FreePrior"] = 60;
                        newRow["ManPrior"] = 60;
                        newRow["PINPrior"] = 70;
                        newRow["ValidPrior"] = 70;
                        // The priority row gets its own fresh id. Only the reader row's id is
                        // passed to AddToPartition afterwards.
                        newRow["caObjectId"] = Guid.NewGuid();
                        newRow["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                        newRow["LastUpdated"] = DateTime.UtcNow;

                        errMsg = ClientData.SetData(blc.WriteData, false);

                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            MessageBox.Show(errMsg, LanguageLoader.GetText(("String_Add_Lock_Reader")),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.ServiceNotification);
                            return null;
                        }

                        // Adds the newly saved reader to a partition under the id generated for
                        // its reader row.
                        Guid toReplaceGuid = Guid.Empty;
                        QueryParamList pl = new QueryParamList();
                        pl.AddParam("caObjectId", DbType.Guid, caObjectId);
                        ClientData.AddToPartition(toReplaceGuid, pl, ClientData.CurrentOperator.OperatorId);
                    }

                    // Single-reader types leave after reader 1, whether or not that reader already
                    // existed.
                    if (!LockTypeFinder.IsTwoReaderType((int)_curLock.LockType))
                    {
                        break;
                    }

                    ctr++;

                } while (ctr < 3);
            }

            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, LanguageLoader.GetText(("String_Add_Lock")),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.ServiceNotification);
                return null;
            }

            // Returns the last row assigned to newRow. If a reader was added, that is the
            // ReaderPriority row. If every reader already existed, it is the panel row. When an
            // exception is thrown, it is shown to the operator and null is returned.
            return newRow;
        }

        /// <summary>
        /// Binds a lock to a panel that already exists by number. It first updates the panel's lock
        /// columns through UpdateNewLock, then creates reader 1 and, for types that
        /// IsContiTwoReaderType accepts, reader 2 if missing. Unlike SetupNewLockRecord, it keeps
        /// the panel's stored name. It returns the panel row as read before the update.
        /// </summary>
        public DataRow SetupExistingLockRecord(int pnlNum, ThreadSafeGateway _curGateway, ThreadSafeLock _curLock)
        {
            // select desired panel
            DataSet ds = ClientData.GetPanelFromNumber(pnlNum);
   
          // No panel with this number means nothing is updated and null is returned.
          if (!MiscUtils.GotData(ds))
          {
            return null;
          }

            QueryParamList _queryParamList = QueryParamListStack.DequeueQueryParamList();
            _queryParamList.AddParam("PnlNo", DbType.Int32,pnlNum);
            _queryParamList.AddParam("LockId", DbType.String, _curLock.LockId);
            _queryParamList.AddParam("Enabled", DbType.Boolean, true);
            _queryParamList.AddParam("LockType", DbType.Int32, Convert.ToInt32(_curLock.LockType));
            // The panel keeps its current name, which CheckNull reads from the fetched row.
            _queryParamList.AddParam("PanelName", DbType.String, MiscUtils.CheckNull("PanelName", ds.Tables[0].Rows[0]));
            _queryParamList.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
            // PanelType is chosen directly here: 102 for lock types 134 and 86, and 101 for all
            // others. SetupNewLockRecord uses LockTypeFinder.GetLockPanelType instead.
            _queryParamList.AddParam("PanelType", DbType.Int32, _curLock.LockType!=134 && _curLock.LockType!=86 ? 101 : 102);
            _queryParamList.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            _queryParamList.AddParam("LockAssigned", DbType.Int32, _curLock.LockAssigned ? 170 : 0);
            _queryParamList.AddParam("UTCOffset", DbType.Int32, MiscUtils.GetUTCOffset);
            _queryParamList.AddParam("LockExpAddress", DbType.Int32, _curLock.RepeaterAddress);
            // This update runs before any reader is created, so a later reader error returns null
            // with the panel already changed.
            ClientData.UpdateNewLock(_queryParamList);
            QueryParamListStack.EnqueueQueryParamList(_queryParamList);

            // Same reader loop as SetupNewLockRecord, but the second reader depends on
            // IsContiTwoReaderType.
            Int32 ctr = 1;

            do
            {
                if (!ClientData.ReaderExists(pnlNum, ctr))
                {
                    string errMsg = string.Empty;
                    BusinessLayerClass blc = ClientData.AddNewReader(pnlNum, ref errMsg, false, false);

                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        MessageBox.Show(errMsg, LanguageLoader.GetText(("String_Add_Lock_Reader")),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.ServiceNotification);
                        return null;
                    }

                    Guid caObjectId = Guid.NewGuid();

                    DataRow newRow = blc.WriteData.Data.Tables[blc.WriteData.MainTable].Rows[0];
                    newRow["PnlRef"] = pnlNum;
                    newRow["RdrNo"] = ctr;
                    // The name always carries the reader number here, even for single-reader
                    // types; lock id 12 gives "Lock 12 Reader 1".
                    newRow["ReaderName"] = string.Format("Lock {0} Reader {1}", _curLock.LockId, ctr);
                    newRow["DegrSchedule"] = 0;
                    newRow["APBType"] = 2;
                    newRow["TAType"] = 0;
                    newRow["CROtl"] = false;
                    newRow["CRDuress"] = false;
                    newRow["CRTrack"] = false;
                    newRow["CRVoid"] = false;
                    newRow["CRApb"] = false;
                    newRow["CRDenied"] = false;
                    newRow["Ctz"] = 0;
                    newRow["Fatz"] = 0;
                    newRow["Keypad"] = false;
                    newRow["NoDuress"] = false;
                    newRow["Cyph"] = 0;
                    newRow["Cctz"] = 0;
                    newRow["Cytz"] = 0;
                    newRow["CatSchedule"] = 0;
                    newRow["Shunt"] = 0;
                    newRow["Dst"] = 5;
                    newRow["Fdd"] = 0;
                    newRow["Otl"] = 30;
                    newRow["APBOvr"] = false;
                    newRow["DurUse"] = 0;
                    // This path differs from the new-lock path: Bypass is fixed at 0, and Strike
                    // is 1 only for reader 1 and 0 for reader 2.
                    newRow["Bypass"] = 0;
                    newRow["Sensor"] = LockTypeFinder.IsLockHasSensor((int)_curLock.LockType) ? (short)1 : (short)0;
                    newRow["Strike"] = (ctr == 1) ? (short)1 : (short)0;
                    newRow["ManualPriv"] = 0;
                    newRow["RptByp"] = ctr == 1;
                    newRow["BypUnlock"] = ctr == 1;
                    newRow["OpnWait"] = false;
                    newRow["Escort"] = false;
                    newRow["ManRule"] = 0;
                    newRow["NoXact"] = false;
                    newRow["NoOTL"] = 0;
                    newRow["TZOvr"] = false;
                    newRow["ExtShunt"] = false;
                    // Same rule as the new-lock path: lock types of 148 and above get 2, lower
                    // types get 0.
                    newRow["LockCtl"] = _curLock.LockType >= 148 ? (short)2 : (short)0;
                    newRow["CRForced"] = false;
                    newRow["VideoStartTime"] = 50;
                    newRow["VideoEndTime"] = 50;
                    newRow["VideoPriorityFrom"] = 1;
                    newRow["VideoPriorityTo"] = 70;
                    newRow["EnableRecording"] = false;
                    newRow["NoofSecsToRecord"] = 0;
                    newRow["CatCode"] = 0;
                    newRow["CatFilter"] = 1;
                    newRow["RepeatOTL"] = 3;
                    newRow["OTLSchedule"] = 0;
                    newRow["TELRATIXAreas"] = 0;
                    newRow["TagTimeout"] = 10;
                    newRow["APBEntry"] = 0;
                    newRow["APBExit"] = 0;
                    newRow["ShuntTime"] = 0;
                    newRow["Type"] = 3;
                    newRow["Enabled"] = true;
                    newRow["UTCOffset"] = MiscUtils.GetUTCOffset;
                    newRow["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    newRow["LastUpdated"] = DateTime.UtcNow;
                    newRow["caObjectId"] = caObjectId;
                    newRow["RespForcedDoor"] = false;
                    newRow["RespOTL"] = false;
                    newRow["RespDuress"] = false;
                    newRow["RespTrackedBadge"] = false;
                    newRow["RespVoidBadge"] = false;
                    newRow["RespAPBViolate"] = false;
                    newRow["RespOtherDenied"] = false;
                    newRow["RespBypass"] = false;
                    newRow["RespFreeAccess"] = false;
                    newRow["RespManualDoorCtrl"] = false;
                    newRow["RespCommonCode"] = false;
                    newRow["RespValidAccess"] = false;
                    newRow["AckBypass"] = false;
                    newRow["AckFreeAccess"] = false;
                    newRow["AckManualDoorCtrl"] = false;
                    newRow["AckCommonCode"] = false;
                    newRow["AckValidAccess"] = false;
                    newRow["TAAPBType"] = false;
                    newRow["BadgeUseRegister"] = true;
                    newRow["NoSound"] = false;
                    newRow["AperioAddr"] = false;
                    newRow["RexOption"] = false;
                    newRow["UseLedBar"] = false;

                    // The reader's priority row is written by the same SetData call as the reader
                    // row.
                    newRow = blc.WriteData.Data.Tables["ReaderPriority"].Rows[0];
                    newRow["PnlRef"] = pnlNum;
                    newRow["RdrNo"] = ctr;
                    newRow["FDPrior"] = 10;
                    newRow["OTLPrior"] = 30;
                    newRow["DuPrior"] = 5;
                    newRow["TrkPrior"] = 20;
                    newRow["VPrior"] = 40;
                    newRow["APBPrior"] = 40;
                    newRow["OTHPrior"] = 50;
                    newRow["BypPrior"] = 60;
                    newRow["FreePrior"] = 60;
                    newRow["ManPrior"] = 60;
                    newRow["PINPrior"] = 70;
                    newRow["ValidPrior"] = 70;
                    newRow["caObjectId"] = Guid.NewGuid();
                    newRow["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    newRow["LastUpdated"] = DateTime.UtcNow;

                    errMsg = ClientData.SetData(blc.WriteData, false);

                    if(!string.IsNullOrEmpty(errMsg))
                    {
                        MessageBox.Show(errMsg, LanguageLoader.GetText(("String_Add_Lock_Reader")),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.ServiceNotification);
                        return null;
                    }

                    // Adds the new reader to a partition under the id generated for its reader
                    // row.
                    Guid toReplaceGuid = Guid.Empty;

                    QueryParamList _queryList = new QueryParamList();
                    _queryList.AddParam("id", DbType.Guid, caObjectId);
                    ClientData.AddToPartition(toReplaceGuid, _queryList, ClientData.CurrentOperator.OperatorId);
                }

                // Types that IsContiTwoReaderType rejects stop after reader 1.
                if(!LockTypeFinder.IsContiTwoReaderType((int)_curLock.LockType))
                {
                    break;
                }

                ctr++;

            } while (ctr < 3);

            // Returns the row fetched at the start, so its columns show the panel as it was before
            // UpdateNewLock ran.
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Returns the lock's row only when it belongs to the selected gateway, meaning both its
        /// cluster and its com port match. A lock on another gateway gives null, as does an unknown
        /// lock id.
        /// </summary>
        public DataRow GetPanelData(ThreadSafeGateway _selectedgateway, string lockid)
        {
            DataSet ds = ClientData.GetLockFromLockId(lockid);

            if (ds != null)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                // The (int) casts unbox the column values, so both columns must hold non-null
                // integers or an exception is thrown.
                if (_selectedgateway.Cluster == (int)dr["ZENMEZONo"] && _selectedgateway.ComPortNum == (int)dr["ComPort"])
                {
                    return dr;
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetPanelData without the gateway check; only the first row is returned.
        /// </summary>
        public DataRow GetPanelAnyGateway(string lockid)
        {
            DataSet ds = ClientData.GetLockFromLockId(lockid);

            return ds != null ? ds.Tables[0].Rows[0] : null;
        }

        /// <summary>
        /// port must have a value. The com record is looked up for that port on this workstation,
        /// and an empty string is returned when none exists.
        /// </summary>
        public string GetGatewayMacAddress(short? port)
        {
            DataSet dsGW = ClientData.GetComFromComPort((int)port.Value, GetWorkstationNumber());

            if (dsGW != null)
            {
                // The MacAddress column must hold a string; a DBNull value makes this cast throw.
                return (string)dsGW.Tables[0].Rows[0]["MacAddress"];
            }

            return "";
        }

        /// <summary>
        /// DBNull counts as false. Any other value goes through Convert.ToBoolean, so 0 gives false
        /// and 1 gives true.
        /// </summary>
        public bool NullableBitToBit(object val)
        {
            return val == DBNull.Value ? false : Convert.ToBoolean(val);
        }

        /// <summary>
        /// Parameterless signature used by OnGatewayStatus.
        /// </summary>
        public delegate void DelegateGatewayStatus();

			/// <summary>
			/// Masks to the low 8 bits, so out-of-range values wrap instead of throwing. Example:
			/// 300 becomes 44, -1 becomes 255, and DBNull becomes 0.
			/// </summary>
			public byte NullableShortToByte(object val)
			{
				return val != DBNull.Value ? (Byte)((Convert.ToInt32(val)) & 255) : (byte)0;
			}

			/// <summary>
			/// Masks to the low 16 bits. Example: 70000 becomes 4464 and -1 becomes 65535. Values
			/// outside the Int32 range still throw in Convert.ToInt32.
			/// </summary>
			public UInt16 NullableIntToShort(object val)
			{
				return val != DBNull.Value ? (UInt16)((Convert.ToInt32(val)) & 65535) : (UInt16)0;
			}

			/// <summary>
			/// Same masking as NullableShortToByte: 300 becomes 44 and DBNull becomes 0.
			/// </summary>
			public byte NullableIntToByte(object val)
			{
				return val != DBNull.Value ? (Byte)((Convert.ToInt32(val)) & 255) : (byte)0;
			}

			/// <summary>
			/// DBNull becomes 0. SetupNewLockRecord uses this for ZoneId and for the repeater
			/// address check, so a missing value there counts as 0.
			/// </summary>
			public int NullableIntToInt(object val)
			{
				return val != DBNull.Value ? Convert.ToInt32(val) : 0;
			}
	}
}
