/*
 * Adds discovered wireless locks to the selected gateway and records them in the client database.
 * The list-based AssignLock first assigns all discovered locks in one gateway call through the
 * single-argument AssignLock. It then waits for the gateway to report its full configuration and
 * applies that configuration to the gateway's lock objects. Next it handles each lock in turn: it
 * checks assignment, may push firmware through SendFirmwareIfNeeded, and writes the Panel record
 * through SetupNewLockRecord or SetupExistingLockRecord. The methods share the _selectedgateway
 * and _selectedlock fields, and _selectedlock must point at the current lock before
 * SendFirmwareIfNeeded or the record setup runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;
using VelriRex.WirelessLocks.Core;

namespace VelriRex.API
{

    public partial class ca4Knet
    {
        /// <summary>
        /// Returns true only when failedLocks ends up empty, so entries already in a caller's list
        /// make the result false. isLockAssigned is set to true if at least one lock in
        /// lockDataCollection reports LockAssigned after the gateway round trip. In single-lock
        /// mode the first exception ends the method with false. In batch mode an exception marks
        /// that lock as failed and the loop moves on to the next one.
        /// </summary>
        private bool AssignLock(bool isSingleLocks,
            List<AddLockMetadata> lockDataCollection,
            List<ThreadSafeLock> locksToAdd,
            List<string> addedLocks,
            List<string> failedLocks,
            ref bool isLockAssigned)
        {
            // Reset first so the ref value only reflects locks handled in this call.
            isLockAssigned = false;
            if (addedLocks == null)
                addedLocks = new List<string>();

            if (failedLocks == null)
                failedLocks = new List<string>();

            // Every discovered lock goes to the gateway in one call. If that call fails after its
            // retries, the else branch only marks as failed the unassigned entries of locksToAdd
            // that also appear in lockDataCollection, and no records are written.
            if (AssignLock(lockDataCollection.Select(x => x.DiscoveredLock)))
            {
                // Since the un-assigned locks will run upgraded sensor config, wait until gateway turn back to available, so we can run second GetConfigFromGateway
                GatewayConfig gc = null;
                // Starting at ComError guarantees at least one read. The loop treats
                // CommandNotAccepted as the sign that the configuration is ready, and it stops
                // after three reads. The worst case is three reads spaced five seconds apart,
                // about fifteen seconds.
                GatewayResponse gr = GatewayResponse.ComError;
                var retries = 0;
                while (gr != GatewayResponse.CommandNotAccepted)
                {
                    Thread.Sleep(5000); // give it 5 more seconds
                    gr = _selectedgateway.GetConfigFromGateway(out gc);
                    retries++;
                    if (retries == 3)
                        break; // Give it a pass and not ready to pollute the log
                }

                // now we have all lock in full configuration, 
                if (gr == GatewayResponse.CommandNotAccepted && gc != null)
                {
                    // Runs only on CommandNotAccepted with a non-null configuration. If the
                    // retries ran out, the lock objects keep the state they had before this read.
                    foreach (var lc in gc.LockConfig)
                    {
                        // Configuration entries carry the lock id as bytes, so it is converted to
                        // a hex string to match ThreadSafeLock.LockId. Entries with no matching
                        // lock object are skipped.
                        var update = _selectedgateway.Locks.Where(tl => tl.LockId == lc.LockId.BytesToHexStr()).FirstOrDefault();
                        if (update != null)
                            update.Apply(lc);
                    }
                }

                foreach (var discoveredLockData in lockDataCollection)
                {
                    // A discovered lock that the gateway's list does not contain is skipped
                    // silently and lands in neither addedLocks nor failedLocks.
                    var newLock = _selectedgateway.Locks.FirstOrDefault(x => x.LockId == discoveredLockData.DiscoveredLock.LockId);
                    if (newLock != null)
                    {
                        try
                        {
                            // A panel number is fetched for every lock found on the gateway,
                            // including ones rejected below. It is used only to build the display
                            // name.
                            var curPnlNo = ClientData.GetNextPrimary("Panel", "PnlNo");

                            // The assignment flag is copied from the gateway object, which the
                            // configuration read above may have just refreshed.
                            discoveredLockData.IsLockAssigned = newLock.LockAssigned;
                            if (discoveredLockData.IsLockAssigned)
                                isLockAssigned = true;

                            // Skip settings again if we are update
                            if (discoveredLockData.IsNewLock)
                            {
                                // For new locks, the panel number and name chosen at discovery are
                                // carried onto the gateway's lock object before the discovered
                                // object is replaced by it.
                                newLock.PanelNumber = discoveredLockData.DiscoveredLock.PanelNumber; // for new panel number
                                newLock.LockName = discoveredLockData.DiscoveredLock.LockName; // for default Alarm Lock name
                            }
                            // From here on, the metadata and _selectedlock refer to the gateway's
                            // own lock object.
                            discoveredLockData.DiscoveredLock = newLock;
                            _selectedlock = newLock;
                            // The composite name replaces any name set above, including the one
                            // copied at discovery for new locks. For example, panel number 12 and
                            // lock id 0A1B give "Lock 12 [<type string>-0A1B]".
                            _selectedlock.LockName = $"Lock {curPnlNo} [{_selectedlock.LockTypeString}-{_selectedlock.LockId}]";

                            // An unassigned lock is recorded as failed and gets no firmware and no
                            // database record. Its name has still been changed above.
                            if (!newLock.LockAssigned)
                            {
                                failedLocks.Add(newLock.LockId);
                                continue;
                            }

                            // map the assigned lock type to its Tallatra definition
                            var mapped = AlarmLockToTallatraMapping.Instance.GetLockTypeMapping(_selectedlock.LockType);
                            // No mapping counts as tallatra input. isInputTallatra is not
                            // read further in this method.
                            var isInputTallatra = mapped == null || mapped.IsInputTallatra;


                            // update firmware if needed
                            if (SendFirmwareIfNeeded())
                            {
                                // The type is switched to the mapped one only when
                                // SendFirmwareIfNeeded reports success and a mapping exists. It is
                                // narrowed to byte to fit LockType.
                                if (mapped != null)
                                    _selectedlock.LockType = (byte)mapped.Tallatra.LockType;
                            }

                            // Add the lock
                            if (discoveredLockData.IsNewLock)
                            {
                                // The return value is not used here, and SetupNewLockRecord
                                // signals setup errors by returning null. Exceptions it throws
                                // reach the catch below.
                                SetupNewLockRecord(_selectedlock.LockId, _selectedlock.PanelNumber, _selectedlock.LockName, _selectedgateway, _selectedlock);
                            }
                            else
                            {
                                var errorStr = string.Empty;
                                BusinessLayerClass oBusinessLayer = null;
                                // The parameter list borrowed from QueryParamListStack is handed
                                // back right after the query, so it can be reused.
                                var param = QueryParamListStack.DequeueQueryParamList();
                                param.AddParam("caObjectId", DbType.Guid, discoveredLockData.LockGuid);
                                oBusinessLayer = ClientData.GetData("Panel", param, ref errorStr);
                                QueryParamListStack.EnqueueQueryParamList(param);

                                if (oBusinessLayer != null)
                                {
                                    // This assumes the query returned at least one Panel row. Its
                                    // stored PnlNo is passed on, so the existing record keeps its
                                    // panel number.
                                    var dr = oBusinessLayer.WriteData.Data.Tables[oBusinessLayer.WriteData.MainTable].Rows[0];
                                    SetupExistingLockRecord(Convert.ToInt32(dr["PnlNo"]), _selectedgateway, _selectedlock);
                                }
                            }

                            // Set for every lock that reaches this point, whether it was new or
                            // updated.
                            addLockRequireLockStatusRequest = true;
                            // The checks keep each id at most once in addedLocks.
                            if (!addedLocks.Contains(_selectedlock.LockId))
                                addedLocks.Add(_selectedlock.LockId);

                            // An id left in failedLocks by an earlier pass is removed, so the
                            // final count reflects this success.
                            if (failedLocks.Contains(_selectedlock.LockId))
                                failedLocks.Remove(_selectedlock.LockId);

                            // add wait here, it seems we need a little more time
                            if (!isSingleLocks) Thread.Sleep(1000);
                        }
                        catch (Exception)
                        {
                            // DiscoveredLock may already point at the gateway object here, but it
                            // carries the same LockId as the discovered one.
                            if (!failedLocks.Contains(discoveredLockData.DiscoveredLock.LockId))
                                failedLocks.Add(discoveredLockData.DiscoveredLock.LockId);

                            if (isSingleLocks)
                                return false;
                        }
                    }
                }
            }
            else
            {
                // Only locks still reporting unassigned are recorded as failed. An assigned lock
                // from locksToAdd counts as neither failed nor added.
                foreach (var lck in locksToAdd)
                {
                    if (!lck.LockAssigned)
                    {
                        AddLockMetadata newLock = lockDataCollection.FirstOrDefault(x => x.DiscoveredLock.LockId == lck.LockId);

                        if (newLock != null)
                        {
                            if (!failedLocks.Contains(newLock.DiscoveredLock.LockId))
                                failedLocks.Add(newLock.DiscoveredLock.LockId);
                        }
                    }
                }
            }

            return failedLocks.Count == 0;
        }

        /// <summary>
        /// Only lock types below 128 get a firmware download, and that counts as success only when
        /// the gateway answers Success. Types 128 and above return true without any download. Any
        /// exception from the download ends in false.
        /// </summary>
        private bool SendFirmwareIfNeeded()
        {
            bool success = false;
            var response = GatewayResponse.ComError;
            try
            {
                // Reads _selectedlock, so the caller must set it to the current lock first.
                if (_selectedlock.LockType < 128)
                {
                    try
                    {
                        while (true)
                        {
                            // The loop body runs once: it breaks on Success and also on any other
                            // response.
                            response = _selectedlock.DownloadLockFirmwareONLY();
                            if (response == GatewayResponse.Success)
                            {
                                success = true;
                                break;
                            }
                            break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                    success = true;
            }
            catch (Exception)
            {
                return false;
            }

            return success;
        }

        /// <summary>
        /// Makes up to three AssignLocksToGateway calls with a one-second pause between them. Both
        /// Success and CommandNotAccepted count as success. The worst case is three calls and two
        /// pauses, about two seconds of waiting. An exception ends the retries and returns false.
        /// </summary>
        private bool AssignLock(IEnumerable<ThreadSafeLock> locksToAdd)
        {
            int retries = 0;
            var success = false;
            try
            {
                while (retries < 3)
                {
                    var status = _selectedgateway.AssignLocksToGateway(locksToAdd);
                    if (status == GatewayResponse.Success || status == GatewayResponse.CommandNotAccepted)
                    {
                        success = true;
                        break;
                    }

                    // continue
                    retries++;
                    // No pause follows the third failed attempt, so the caller is not delayed
                    // after the final try.
                    if (retries < 3)
                        Thread.Sleep(1000);
                    else
                        break;

                }
            }
            catch (Exception)
            {
                success = false;
            }


            return success;
        }

        /// <summary>
        /// A database null becomes 0. Any other value goes through Convert.ToInt32, which also maps
        /// a plain null to 0.
        /// </summary>
        private int NullableIntToInt(object val)
        {
            if (!DBNull.Value.Equals(val))
                return Convert.ToInt32(val);
            else
                return 0;
        }

        /// <summary>
        /// The ranges are inclusive: 164 to 169, 182 to 185 and 192 to 201. For example, 169 and
        /// 183 return true, while 170 and 186 return false.
        /// </summary>
        private bool IsArchitekLock(int type)
        {
            if ((type >= 164 &&
                    type <= 169) ||
                (type >= 182 &&
                    type <= 185) ||
                (type >= 192 &&
                    type <= 201))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // return reader data
        private DataRow SetupNewLockRecord(string LockId, int PanelNum, string PanelName, ThreadSafeGateway _curGateway, ThreadSafeLock _curLock)
        {
            // Panel numbers below 1 and lock addresses outside 1 to 63 are rejected before any
            // database work.
            if (PanelNum < 1 ||
                _curLock.LockAddress < 1 ||
                _curLock.LockAddress > 63)
                return null; // setup error!


            DataRow drp = null;
            try
            {
                bool isnewlock = false;

                // Only the first row of the first table is read, for its ZoneId. A database null
                // there gives zone 0.
                var dsCom = ClientData.GetComFromComPort(_curGateway.ComPortNum, _curGateway.Cluster);
                if (dsCom == null)
                    return null; // setup error!

                var strError = string.Empty;
                var zoneId = NullableIntToInt(dsCom.Tables[0].Rows[0]["ZoneId"]);

                BusinessLayerClass curData = null;
                // new lock
                Guid oSystemObjectId = ClientData.LockGuidExistsByLockId(_curLock.LockId);
                var lockType = (int)_curLock.LockType; // important to leave this as int
                var isArchitekLock = IsArchitekLock(lockType);
                // A lock id with no stored object gets a brand-new Panel row with defaults.
                // Otherwise the stored row is loaded and only its identity, type, assignment and
                // audit fields are overwritten.
                if (oSystemObjectId == Guid.Empty)
                {
                    curData = ClientData.AddNewPanel(_curGateway.Cluster, _curGateway.ComPortNum, ref strError, false);
                    if (!string.IsNullOrEmpty(strError))
                    {
                        return null; // setup error!
                    }
                    drp = curData.WriteData.Data.Tables[curData.WriteData.MainTable].Rows[0];
                    // The new object id is written into the row and is also used below to add the
                    // panel to a partition.
                    oSystemObjectId = Guid.NewGuid();
                    drp["PnlNo"] = PanelNum;
                    drp["ZENMEZONo"] = _curGateway.Cluster;
                    drp["ComPort"] = _curGateway.ComPortNum;
                    drp["Address"] = _curLock.LockAddress;
                    drp["LockType"] = lockType;
                    drp["Enabled"] = true;
                    drp["PanelType"] = LockTypeFinder.GetLockPanelType(lockType);
                    drp["LockId"] = LockId;
                    drp["PanelName"] = PanelName;
                    drp["Interactive"] = false;
                    drp["NoFail"] = false;
                    drp["Elevators"] = false;
                    drp["Passwrd"] = false;
                    drp["DegradeMode"] = false;
                    drp["XactSize"] = 1000;
                    drp["Node"] = isArchitekLock ? 3 : 0; // if architek then 3 else 0
                    drp["Schedules"] = 150;
                    drp["CommPrior"] = 50;
                    drp["DwnLoadPrior"] = 40;
                    drp["PwrPrior"] = 40;
                    drp["ModemPrior"] = 40;
                    drp["LowBatPrior"] = 40;

                    drp["RespOffOnLine"] = false;
                    drp["RespDownloads"] = false;
                    drp["RespACPowerFail"] = false;
                    drp["RespmodemActivity"] = false;
                    drp["RespLowBattery"] = false;

                    drp["MaxAlp"] = 227;
                    drp["MaxEvt"] = 227;
                    drp["ZoneId"] = zoneId;
                    // Assignment is stored as 0xAA for assigned and 0x00 for unassigned, not as a
                    // boolean.
                    drp["LockAssigned"] = _curLock.LockAssigned ? 0xAA : 0x00;
                    drp["LockChanged"] = false;
                    drp["RemoteDevice"] = 0;
                    drp["LockUpdateSchedule"] = isArchitekLock ? 0 : 1; // Weekly if not architek, else daily
                    drp["DefaultCalendar"] = 0;
                    drp["UTCOffset"] = MiscUtils.GetUTCOffset;
                    drp["caObjectId"] = oSystemObjectId;
                    drp["LastUpdated"] = DateTime.UtcNow;
                    drp["LastOperator"] = ClientData.CurrentOperator.OperatorId;

                    drp["AperioType"] = false;
                    drp["LockExpAddress"] = _curLock.RepeaterAddress;
                    // A repeater address of 0, or a database null, is replaced with 231.
                    if (NullableIntToInt(drp["LockExpAddress"]) == 0)
                        drp["LockExpAddress"] = 231;

                    isnewlock = true;
                }
                else
                {
                    var param = QueryParamListStack.DequeueQueryParamList();
                    param.AddParam("caObjectId", DbType.Guid, oSystemObjectId);
                    curData = ClientData.GetData("Panel", param, ref strError);
                    QueryParamListStack.EnqueueQueryParamList(param);

                    if (!string.IsNullOrEmpty(strError))
                    {
                        return null; // setup error!
                    }
                    drp = curData.WriteData.Data.Tables[curData.WriteData.MainTable].Rows[0];

                    // The stored panel number overrides the argument, so the readers below attach
                    // to the panel that already exists.
                    PanelNum = Convert.ToInt32(drp["PnlNo"]);
                    drp["LockId"] = LockId;
                    drp["LockType"] = lockType;
                    drp["PanelName"] = PanelName;
                    drp["Enabled"] = true;
                    drp["PanelType"] = LockTypeFinder.GetLockPanelType(lockType);
                    drp["LockAssigned"] = _curLock.LockAssigned ? 0xAA : 0x00;

                    drp["LockExpAddress"] = _curLock.RepeaterAddress;
                    if (NullableIntToInt(drp["LockExpAddress"]) == 0)
                        drp["LockExpAddress"] = 231;

                    drp["LastUpdated"] = DateTime.UtcNow;
                    drp["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                }


                // The new or updated Panel row is saved before any reader is created. A save error
                // returns null and stops the setup.
                strError = ClientData.SetData(curData.WriteData, false);
                if (!string.IsNullOrEmpty(strError))
                {
                    return null; // setup error!
                }

                // Only a newly created panel is added to a partition, using its object id.
                if (isnewlock)
                {
                    var guid = new Guid();
                    var paramX = new QueryParamList();
                    paramX.AddParam("caObjectId", DbType.Guid, oSystemObjectId);
                    ClientData.AddToPartition(guid, paramX, ClientData.CurrentOperator.OperatorId);
                }

                // Reader 1 is handled first, and reader 2 is added only for two-reader lock types.
                // A reader that already exists is skipped, so repeated calls do not duplicate
                // readers.
                for (int rdrnum = 1; rdrnum < 3; rdrnum++)
                {
                    if (!ClientData.ReaderExists(PanelNum, rdrnum))
                    {
                        curData = ClientData.AddNewReader(PanelNum, ref strError, false, false);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            return null; // setup error!
                        }
                        // Each new reader gets its own object id, which the partition call below
                        // uses.
                        oSystemObjectId = Guid.NewGuid();
                        drp = curData.WriteData.Data.Tables[curData.WriteData.MainTable].Rows[0];
                        drp["PnlRef"] = PanelNum;
                        drp["RdrNo"] = rdrnum;
                        if (LockTypeFinder.IsTwoReaderType((int)_curLock.LockType))
                            drp["ReaderName"] = $"Lock {_curLock.LockId} Reader {rdrnum}"; // So you can see two reader clearly
                        else
                            drp["ReaderName"] = $"Lock {_curLock.LockId} Reader";
                        drp["DegrSchedule"] = 0;
                        drp["APBType"] = 2;
                        drp["TAType"] = 0;
                        drp["CROtl"] = false;
                        drp["CRDuress"] = false;
                        drp["CRTrack"] = false;
                        drp["CRVoid"] = false;
                        drp["CRApb"] = false;
                        drp["CRDenied"] = false;
                        drp["Ctz"] = 0;
                        drp["Fatz"] = 0;
                        drp["Keypad"] = false;
                        drp["NoDuress"] = false;
                        drp["Cyph"] = 0;
                        drp["Cctz"] = 0;
                        drp["Cytz"] = 0;
                        drp["CatSchedule"] = 0;
                        drp["Shunt"] = 0;
                        drp["Dst"] = 5;
                        drp["Fdd"] = 0;
                        drp["Otl"] = 30;
                        drp["APBOvr"] = false;
                        drp["DurUse"] = 0;
                        // The bypass, sensor and lock-control values are derived from the lock
                        // type. Bypass is 2 for net panels, Sensor is 1 for types with a sensor,
                        // and LockCtl is 2 for types 148 and above.
                        drp["Bypass"] = LockTypeFinder.IsNetPanel((int)_curLock.LockType) ? 2 : 0;
                        drp["Sensor"] = LockTypeFinder.IsLockHasSensor((int)_curLock.LockType) ? (short)1 : (short)0;
                        drp["Strike"] = (short)1;
                        drp["ManualPriv"] = 0;
                        // Report-bypass and bypass-unlock are enabled only on reader 1.
                        drp["RptByp"] = rdrnum == 1 ? true : false;
                        drp["BypUnlock"] = rdrnum == 1 ? true : false;
                        drp["OpnWait"] = false;
                        drp["Escort"] = false;
                        drp["ManRule"] = 0;
                        drp["NoXact"] = false;
                        drp["NoOTL"] = 0;
                        drp["TZOvr"] = false;
                        drp["ExtShunt"] = false;
                        drp["LockCtl"] = _curLock.LockType >= 148 ? (short)2 : (short)0;
                        drp["CRForced"] = false;
                        drp["VideoStartTime"] = 50;
                        drp["VideoEndTime"] = 50;
                        drp["VideoPriorityFrom"] = 1;
                        drp["VideoPriorityTo"] = 70;
                        drp["EnableRecording"] = false;
                        drp["NoofSecsToRecord"] = 0;

                        drp["CatCode"] = 0;
                        drp["CatFilter"] = 1;
                        drp["RepeatOTL"] = 3;
                        drp["OTLSchedule"] = 0;
                        drp["TELRATIXAreas"] = 0;
                        drp["TagTimeout"] = 10;
                        drp["APBEntry"] = 0;
                        drp["APBExit"] = 0;
                        drp["ShuntTime"] = 0;
                        drp["Type"] = 3; // Two State
                        drp["DoubleReadFA"] = false;
                        drp["BypassLocks"] = false;

                        drp["Enabled"] = true;
                        drp["UTCOffset"] = MiscUtils.GetUTCOffset;
                        drp["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                        drp["LastUpdated"] = DateTime.UtcNow;
                        drp["caObjectId"] = oSystemObjectId;
                        drp["RespForcedDoor"] = false;
                        drp["RespOTL"] = false;
                        drp["RespDuress"] = false;
                        drp["RespTrackedBadge"] = false;
                        drp["RespVoidBadge"] = false;
                        drp["RespAPBViolate"] = false;
                        drp["RespOtherDenied"] = false;
                        drp["RespBypass"] = false;
                        drp["RespFreeAccess"] = false;
                        drp["RespManualDoorCtrl"] = false;
                        drp["RespCommonCode"] = false;
                        drp["RespValidAccess"] = false;
                        drp["AckBypass"] = false;
                        drp["AckFreeAccess"] = false;
                        drp["AckManualDoorCtrl"] = false;
                        drp["AckCommonCode"] = false;
                        drp["AckValidAccess"] = false;
                        drp["TAAPBType"] = false;
                        drp["BadgeUseRegister"] = true; // register... not just use
                        drp["NoSound"] = false;
                        drp["AperioAddr"] = false;
                        drp["RexOption"] = false;
                        drp["UseLedBar"] = false;


                        // Hard code this ReaderPriority setting
                        drp = curData.WriteData.Data.Tables["ReaderPriority"].Rows[0];
                        drp["PnlRef"] = PanelNum;
                        drp["RdrNo"] = rdrnum;
                        drp["FDPrior"] = 10;
                        drp["OTLPrior"] = 30;
                        drp["DuPrior"] = 5;
                        drp["TrkPrior"] = 20;
                        drp["VPrior"] = 40;
                        drp["APBPrior"] = 40;
                        drp["OTHPrior"] = 50;
                        drp["BypPrior"] = 60;
                        drp["FreePrior"] = 60;
                        drp["ManPrior"] = 60;
                        drp["PINPrior"] = 70;
                        drp["ValidPrior"] = 70;
                        drp["caObjectId"] = Guid.NewGuid();
                        drp["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                        drp["LastUpdated"] = DateTime.UtcNow;

                        strError = ClientData.SetData(curData.WriteData, false);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            return null; // setup error!
                        }

                        var guid = new Guid();
                        var paramX = new QueryParamList();
                        paramX.AddParam("caObjectId", DbType.Guid, oSystemObjectId);
                        // The partition entry uses the reader's object id and is added only after
                        // the reader was saved.
                        ClientData.AddToPartition(guid, paramX, ClientData.CurrentOperator.OperatorId);
                    }

                    // only insert reader 2 if the lock type support two reader type
                    if (!LockTypeFinder.IsTwoReaderType((int)_curLock.LockType))
                        break;
                }

            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, so callers such as AssignLock see the
                // original error.
                throw;
            }

            // Returns the row last assigned to drp: the ReaderPriority row of the last reader
            // created, or the Panel row when no reader was added. Null means a setup error.
            return drp;
        }
    }
}
