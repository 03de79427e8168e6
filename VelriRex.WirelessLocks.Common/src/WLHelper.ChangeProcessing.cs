/*
 * Takes one wireless change event and either drops it or turns it into commands on the gateway
 * command queue. An event whose server id is already queued is dropped at once. Otherwise it is
 * reported to subscribers, and any running commune thread is told to stop and its queued commands
 * are cleared. If the event needs a download, its ChangeType picks a target: one lock, one
 * gateway, every gateway, or a set of locks read from the database, and some branches rewrite the
 * event's fields first. Unless the event is already completed, its stored command is then deleted
 * by SvrId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Cbl;
using Constants = VelriRex.KnownObjects.Constants;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Messaging.Common;
using CardAccess.Wireless.Common;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.WirelessLocks.Core.ThreadSafe;

namespace VelriRex.WirelessLocks.Common
{
    public partial class WLHelper : WirelessBase
    {
        #region Process Threads

        /// <summary>
        /// Callers must supply an event with a non-null SvrId and Metadata, since both are read
        /// before any branch is chosen. Most branches also read PnlNo through .Value, which throws
        /// when it is null. The event object is changed in place by several branches before it is
        /// queued, so any other holder of the same instance sees the new field values.
        /// </summary>
        private void ProcessChangeDetectedMultiThread(WirelessChangeEventArgs e)
        {
            // Returning here also skips the DeleteWirelessCommand call at the end, so the stored
            // command for a duplicate event is left in place.
            if (gwCommandQueue.IsCommandInQueue(e.SvrId.Value))
                return;

            // The null check keeps the call from throwing when no handler is attached; the handler
            // gets the code 6 and one line listing every event field.
            if (OnEventMessageReceived != null)
            {
                var message = $@"Id:{e.SvrId}  cluster:{e.Cluster}  pnlno:{e.PnlNo}  changetype:{e.ChangeType}  isdelete:{e.IsDelete}  val1:{e.Val1}  val2:{e.Val2}  val3:{e.Val3}  val4:{e.Val4}  val5:{e.Val5}  completed:{e.Completed} requireDownload:{e.Metadata.RequireDownload}";
                OnEventMessageReceived(6, message);
            }

            // The stop flag is set before the commune commands are removed and their statuses
            // reset, and the new event is always processed after this block.
            if (gwCommandQueue.IsCommuneThreadExsist())
            {
                terminateCommuneThread = true;
                gwCommandQueue.RemoveAllCommuneCommands();
                ResetAllCommuneCmdStatus();
            }

            // Events that do not require a download skip every branch and go straight to the
            // completion check at the end.
            if (e.Metadata.RequireDownload)
            {
                // This runs before the switch, so it happens for every download event, including
                // ones that no case ends up queueing.
                ChangeCommunTimer(true);

                // Most cases follow one pattern: look up the lock by PnlNo and stop if there is
                // none. Some also stop when LockHasScheduledUpdates is true, and the rest queue
                // the event for that lock. The literal case labels are matched directly against
                // the short ChangeType.
                switch (e.ChangeType)
                {
                    // These three change types share one branch, and unlike the config branch
                    // below they queue without checking for scheduled updates.
                    case (short)Constants.WirelessChangeType.LockInfoChanged:
                    case (short)Constants.WirelessChangeType.LockEmergencyInfoChanged:
                    case (short)Constants.WirelessChangeType.LockAreaInfoChanged:
                        var lock1 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (lock1 != null)
                            gwCommandQueue.AddCmdToGatewayQueue(e, lock1);
                        break;
                    case (short)Constants.WirelessChangeType.LockConfigChanged:
                        if (!e.Metadata.RequireDownload) break;

                        var lock2 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (lock2 == null) break;
                        // haveApb starts true, so only a Val5 of 2 or 4 can drop the event here;
                        // any other Val5 skips the reader lookup.
                        var haveApb = true;
                        if (e.Val5 == 2 ||
                            e.Val5 == 4)
                        {
                            var ds = ClientData.DownloadReaders(e.PnlNo.Value, 1);
                            // Only the first reader row is checked. For example, APBType 2 with
                            // APBEntry 0 and APBExit 0 sets haveApb to false and the event is not
                            // queued, while APBExit 3 keeps it true. If no reader data comes back,
                            // haveApb stays true.
                            if (MiscUtils.GotData(ds))
                            {
                                var dr = ds.Tables[0].Select().FirstOrDefault();
                                int apbType = MiscUtils.CheckIntNull("APBType", dr);
                                int apbEntry = MiscUtils.CheckIntNull("APBEntry", dr);
                                int apbExit = MiscUtils.CheckIntNull("APBExit", dr);

                                if (apbType == 2 && apbEntry == 0 && apbExit == 0)
                                    haveApb = false;
                            }
                        }


                        if (!haveApb || LockHasScheduledUpdates(lock2)) break;


                        // A delete is queued under type 50. When Val4 is positive, Val1 moves into
                        // Val2 and Val1 becomes 0: Val1 5 with Val4 1 becomes Val1 0, Val2 5. A
                        // null or non-positive Val4 leaves Val1 and Val2 as they were.
                        if (e.IsDelete)
                        {
                            e.ChangeType = 50;
                            if ((e.Val4 ?? 0) > 0)
                            {
                                e.Val2 = e.Val1;
                                e.Val1 = 0;
                            }

                            gwCommandQueue.AddCmdToGatewayQueue(e, lock2);
                        }
                        else
                        {
                            gwCommandQueue.AddCmdToGatewayQueue(e, lock2);
                        }

                        break;
                    // For deletes, GetLockFromPanelNum may find nothing, so each gateway's own
                    // Locks list is searched for the panel. The loop stops at the first gateway
                    // that has it.
                    case 6:
                        var changedLock = GetLockFromPanelNum(e.PnlNo.Value);
                        if (e.IsDelete && changedLock == null)
                        {
                            foreach (var gateway in _gateways)
                            {
                                changedLock = gateway.Locks.FirstOrDefault(l => l.PanelNumber == e.PnlNo);
                                if (changedLock != null)
                                    break;
                            }
                        }

                        if (changedLock != null)
                        {
                            gwCommandQueue.AddCmdToGatewayQueue(e, changedLock);
                            break;
                        }
                        // The event is still queued when no lock was found, whether or not it is a
                        // delete. The cast picks the gateway overload and passes a null gateway.
                        gwCommandQueue.AddCmdToGatewayQueue(e, (ThreadSafeGateway)null);
                        break;
                    // Cases 7, 9, 12 and 13 are identical. Each needs a known lock without
                    // scheduled updates.
                    case 7:
                        var lock4 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (lock4 == null || LockHasScheduledUpdates(lock4)) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, lock4);

                        break;
                    case 9:
                        var lock5 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (lock5 == null || LockHasScheduledUpdates(lock5)) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, lock5);

                        break;
                    case 12:
                        var lock10 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (lock10 == null || LockHasScheduledUpdates(lock10)) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, lock10);

                        break;
                    case 13:
                        var lock11 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (lock11 == null || LockHasScheduledUpdates(lock11)) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, lock11);

                        break;
                    // The event goes to every gateway, with true as the second argument.
                    case (short)Constants.WirelessChangeType.WirelessGatewayChanged:
                        if (!e.Metadata.RequireDownload) break;
                        AddCmdToQueueAllGateways(e, true);
                        break;
                    // A null Val1 drops the event before any lock lookup.
                    case (short)Constants.WirelessChangeType.WirelessNetworkChanged:
                        if (e.Val1 == null) break;
                        var lock6 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (lock6 == null || LockHasScheduledUpdates(lock6)) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, lock6);

                        break;
                    // The lock lookup runs before the broadcast test, so a null PnlNo throws here
                    // even though PnlNo 0 and Val1 0 would have sent the event to all gateways.
                    case (short)Constants.WirelessChangeType.WirelessNetworkDelete:
                        if (e.Val1 == null) break;
                        var lock7 = GetLockFromPanelNum(e.PnlNo.Value);

                        if (e.PnlNo == 0 && e.Val1 == 0)
                        {
                            AddCmdToQueueAllGateways(e, true);
                            break;
                        }
                        if (lock7 == null || LockHasScheduledUpdates(lock7)) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, lock7);

                        break;
                    // Cluster and Val1 must both be positive. Val1 is used as the com port number
                    // both in the database lookup and when matching Gateways.
                    case (short)Constants.WirelessChangeType.APBAreaRefreshRequired:
                        if (MiscUtils.NullableIntToInt(e.Cluster) > 0 && MiscUtils.NullableIntToInt(e.Val1) > 0)
                        {
                            var data = ClientData.GetComByZenmezoPort((int)e.Cluster, (int)e.Val1);
                            // Only the first returned row is read, and its Type must equal 10 for
                            // any of the three gateway branches below to run.
                            if (!MiscUtils.GotData(data) || MiscUtils.NullableIntToInt(data.Tables[0].Rows[0]["Type"]) != 10) break;



                            // The Enabled flag from the database is compared with the in-memory
                            // gateway for com port Val1. A known, still-enabled gateway with any
                            // Val2 other than 1 falls through all three branches and nothing is
                            // done.
                            var enabledVal = MiscUtils.CheckBooleanNull("Enabled", data.Tables[0].Rows[0]);
                            var tsGateway = Gateways.FirstOrDefault(p => p.ComPortNum == e.Val1);
                            if (tsGateway == null && enabledVal)
                            {
                                // This is the case of insertion of a new gateway
                                var attachedComPorts = ClientData.GetWirelessComPorts((int)e.Cluster);
                                if (!MiscUtils.GotData(attachedComPorts))
                                    break;

                                // Only the first row whose ComPort equals Val1 adds a gateway, so
                                // repeated rows for the same port add it once.
                                foreach (DataRow dr in attachedComPorts.Tables[0].Rows)
                                {
                                    var dbVal = MiscUtils.NullableIntToInt(dr["ComPort"]);
                                    if (dbVal != e.Val1) continue;
                                    if (Gateways == null) break;

                                    Gateways.Add(new ThreadSafeGateway(dr));
                                    break;
                                }
                            }
                            else if (tsGateway != null && tsGateway.Enabled && !enabledVal)
                            {
                                // This is the case of Enabled(True -> False) and delete a gateway
                                if (Gateways != null)
                                    Gateways.Remove(tsGateway);

                                var panelsWithGateway = ClientData.GetPanelByComNo((int)e.Cluster, (int)e.Val1);
                                if (!MiscUtils.GotData(panelsWithGateway))
                                    break;
                                foreach (DataRow dr in panelsWithGateway.Tables[0].Rows)
                                {
                                    csbl.DeleteWirelessLock(MiscUtils.NullableIntToInt(dr["PnlNo"]));

                                }
                                break;
                            }
                            else if (tsGateway != null && tsGateway.Enabled && e.Val2 == 1)
                            {
                                e.ChangeType = Convert.ToInt16(32);
                                e.Val5 = 0;
                                gwCommandQueue.AddCmdToGatewayQueue(e, tsGateway);
                            }
                        }
                        break;
                    // Nothing is queued; only the system settings for _cluster are reloaded.
                    case (short)Constants.WirelessChangeType.TimeZoneChanged:
                        GetSystemSettings(_cluster);
                        break;
                    // A PnlNo of 0 sends the command to every gateway with false as the flag.
                    // Unlike most lock branches, a single lock is queued without a
                    // scheduled-update check.
                    case (short)Constants.WirelessChangeType.PanelFirmwareCommand:

                        if (e.PnlNo == 0)
                        {
                            AddCmdToQueueAllGateways(e, false);
                            break;
                        }
                        var theLock = GetLockFromPanelNum(e.PnlNo.Value);
                        if (theLock == null) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, theLock);

                        break;
                    case (short)Constants.WirelessChangeType.WirelessAPBDailyUpdate:
                        // Only Val1 0 is handled. A null PnlNo does not satisfy the <= 0 test and
                        // goes on to the single-lock path.
                        if (e.Val1 != 0) break;
                        if (e.PnlNo <= 0)
                        {
                            int comPortNo = 0;
                            var allLocks = ClientData.GetAllApbLocks(_cluster);
                            if (!MiscUtils.GotData(allLocks))
                                break;
                            // comPortNo holds the last port seen, so only the first row of each
                            // run of equal ComPort values sends a command. For example, rows on
                            // ports 3, 3, 5 give commands for the first port-3 panel and the
                            // port-5 panel. A ComPort of 0 never matches because comPortNo starts
                            // at 0, and if the rows are not grouped by port a port can be hit more
                            // than once.
                            foreach (DataRow dr in allLocks.Tables[0].Rows)
                            {
                                // A row that fails a cast or conversion throws inside the try; the
                                // exception is caught and the loop moves on to the next row.
                                try
                                {
                                    if ((int)dr["ComPort"] != comPortNo)
                                    {
                                        comPortNo = Convert.ToInt32(dr["ComPort"].ToString());
                                        var comLock = GetLockFromPanelNum((int)dr["PnlNo"]);
                                        if (comLock != null)
                                        {
                                            // Val3 of 0 or null, or a null Val2, queues the command
                                            // straight away. Any other Val3 inserts a type-23
                                            // command with a UTC offset in seconds for that panel
                                            // instead.
                                            if (e.Val3 == null || e.Val3 == 0 || e.Val2 == null)
                                            {
                                                gwCommandQueue.AddCmdToGatewayQueue(e, comLock);
                                            }
                                            else
                                            {
                                                int secondsOffset = ClientData.GetUTCHourForPanel(comLock.PanelNumber, (int)e.Val3); 
                                                InsertWirelessCommand(0, 23, comLock.PanelNumber, (long)e.Val2, 0, 0, 0, 0, secondsOffset);                                                
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            break;
                        }

                        var theLock1 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (theLock1 == null) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, theLock1);

                        break;

                    // ResetToJustInstalled needs both Val2 and Val3, a known lock and no scheduled
                    // updates.
                    case (short)Constants.WirelessChangeType.ResetToJustInstalled:
                        if (e.Val2 == null || e.Val3 == null)
                            break;


                        var lock8 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (lock8 == null || LockHasScheduledUpdates(lock8)) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, lock8);

                        break;
                    // Unlike the reset branch above, this one does not check for scheduled
                    // updates.
                    case (short)Constants.WirelessChangeType.WirelessTimeZoneChanged:
                        if (e.Val2 == null || e.Val3 == null)
                            break;

                        var theLock2 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (theLock2 == null) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, theLock2);

                        break;
                    // The lock is found before the type is rewritten, so a missing lock leaves the
                    // event unchanged. A positive Val4 requeues it as a config change, which then
                    // takes the shape the LockConfigChanged branch queues.
                    case (short)Constants.WirelessChangeType.UpgradeLockSoftware:
                        var theLock3 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (theLock3 == null) break;
                        if ((e.Val4 ?? 0) > 0)
                        {
                            e.ChangeType = Convert.ToInt16(Constants.WirelessChangeType.LockConfigChanged);
                            gwCommandQueue.AddCmdToGatewayQueue(e, theLock3);

                        }
                        else
                        {
                            // Otherwise it becomes a configuration resend with Val1 set to the
                            // Force download type and Val2 set to 1. UpdateComBadge(-1, -1) is
                            // called after it is queued.
                            e.ChangeType = Convert.ToInt16(Constants.WirelessChangeType.ResendConfiguration);
                            e.Val1 = (int)Convert.ToInt16(VelriRex.KnownObjects.PanelDownloadType.Force);
                            e.Val2 = 1;
                            gwCommandQueue.AddCmdToGatewayQueue(e, theLock3);
                            csbl.UpdateComBadge(-1, -1);
                        }
                        break;
                    case (short)Constants.WirelessChangeType.ReadLockEvents:
                        // A positive Val2 picks one gateway by com port. If no gateway matches,
                        // null is passed to the queue. A null or non-positive Val2 sends the event
                        // to every gateway.
                        if ((e.Val2 ?? 0) > 0)
                        {
                            var por = Gateways.FirstOrDefault(p => p.ComPortNum == e.Val2);
                            gwCommandQueue.AddCmdToGatewayQueue(e, por);
                        }
                        else
                            AddCmdToQueueAllGateways(e, true);
                        break;

                    case (short)Constants.WirelessChangeType.EnrollListChanged:
                        #region .. enrollment changed ..
                        // Val1 chooses among the four enrollment sub-branches, and Val3 is the key
                        // passed to each database lookup.
                        if (e.Val1 == null)
                            break;

                        switch (e.Val1)
                        {
                            case 0: // enrollment fobs added or modified
                                if (e.Val3 == 0)
                                    break;

                                var dashbrd1 = ClientData.GetLockdownAreaDevices(e.Val3.Value, _cluster, false);
                                if (!MiscUtils.GotData(dashbrd1))
                                    break;

                                // The alert's panel reference comes from the first returned row
                                // only. The event is queued once for each distinct ComPort that
                                // has a matching gateway.
                                int pnlRef1 = Convert.ToInt32(dashbrd1.Tables[0].Rows[0]["PnlRef"]);

                                var gatewayList1 = dashbrd1.Tables[0].AsEnumerable().Select(p => p["ComPort"]).ToList().Distinct();

                                ThreadSafeGateway comGateway = null;
                                foreach (var comPortNo in gatewayList1)
                                {
                                    comGateway = Gateways.FirstOrDefault(p => p.ComPortNum == (int)comPortNo);
                                    if (comGateway != null)
                                        gwCommandQueue.AddCmdToGatewayQueue(e, comGateway);
                                }

                                // comGateway keeps only the last port's lookup result. The alert
                                // is raised only when the last distinct port has a gateway, even
                                // if earlier ports were queued.
                                if (comGateway == null)
                                    break;

                                // Put a event message on dashboard according to user action
                                int eventMessage1 = e.Val2 == 1 ? 203 : 204;
                                AlertService.Instance.LocalEvent(pnlRef1, "", eventMessage1, e.Val3.Value);
                                break;
                            case 1:// enrollment fobs deleted
                                var pnlNo = 0;
                                var dashbrd = ClientData.GetLocksAndThreatCats(_cluster, e.Val3.Value);
                                if (!MiscUtils.GotData(dashbrd))
                                    break;

                                // This follows the same pattern as the Val1 0 branch: the first
                                // row gives the panel number for the alert, and the alert depends
                                // on the last distinct port resolving.
                                pnlNo = Convert.ToInt32(dashbrd.Tables[0].Rows[0]["PnlNo"]);
                                var gatewayList = dashbrd.Tables[0].AsEnumerable().Select(p => p["ComPort"]).ToList().Distinct();
                                ThreadSafeGateway comGateway2 = null;
                                foreach (var comPortNo in gatewayList)
                                {
                                    comGateway2 = Gateways.FirstOrDefault(p => p.ComPortNum == (int)comPortNo);
                                    if (comGateway2 != null)
                                        gwCommandQueue.AddCmdToGatewayQueue(e, comGateway2);
                                }

                                if (comGateway2 == null)
                                    break;

                                var eventMessage = e.Val2 == 1 ? 206 : 207;
                                AlertService.Instance.LocalEvent(pnlNo, "", eventMessage, e.Val3.Value);
                                break;
                            case 2:
                                #region .. first in area ..
                                var dataSet3 = ClientData.GetFirstInAreaReaders(e.Val3.Value, _cluster, false);
                                if (!MiscUtils.GotData(dataSet3))
                                    break;

                                ThreadSafeLock lock9 = null;

                                // Each row's PnlRef is looked up and, when a lock is found, the
                                // event is queued for it. A row that fails the cast is skipped.
                                foreach (DataRow row in dataSet3.Tables[0].Rows)
                                {
                                    try
                                    {
                                        lock9 = GetLockFromPanelNum((int)row["PnlRef"]);

                                        if (lock9 != null)
                                            gwCommandQueue.AddCmdToGatewayQueue(e, lock9);
                                    }
                                    catch
                                    {

                                    }
                                }

                                // lock9 holds the last row's lookup result. The alert is sent only
                                // if that row resolved to a lock and Val4 is exactly 0.
                                if (lock9 == null) break;
                                if (e.Val4 == null) break;
                                if (e.Val4 != 0) break;

                                // This reuses the eventMessage declared in the Val1 1 section.
                                // Switch sections share one scope, and the variable is assigned
                                // here before use.
                                eventMessage = e.Val2 == 1 ? 211 : 212;
                                AlertService.Instance.LocalEvent(lock9.PanelNumber, "", eventMessage, e.Val3.Value);
                                break;
                            #endregion
                            case 3:
                                #region .. lockdown ..
                                var dataSetLockdownArea3 = ClientData.GetLockdownAreaDevices(e.Val3.Value, _cluster, false);
                                if (!MiscUtils.GotData(dataSetLockdownArea3))
                                    break;

                                // Every resolving lock in the returned rows gets the event, with
                                // no scheduled-update check; rows that throw are skipped.
                                foreach (DataRow row in dataSetLockdownArea3.Tables[0].Rows)
                                {
                                    try
                                    {
                                        var lock33 = GetLockFromPanelNum((int)row["PnlNo"]);

                                        if (lock33 != null)
                                            gwCommandQueue.AddCmdToGatewayQueue(e, lock33);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                break;
                                #endregion
                        }
                        break;
                    #endregion
                    // This walks the APB lock rows with the same one-lock-per-com-port run logic
                    // as the daily update, and it does not check any Val fields first.
                    case 34:
                        int lastComPort = 0;
                        var apbLockData = ClientData.GetAllApbLocks(_cluster);
                        if (!MiscUtils.GotData(apbLockData))
                            break;
                        foreach (DataRow row in apbLockData.Tables[0].Rows)
                        {
                            try
                            {
                                if ((int)row["ComPort"] != lastComPort)
                                {
                                    lastComPort = Convert.ToInt32(row["ComPort"].ToString());
                                    var apbComLock = GetLockFromPanelNum((int)row["PnlNo"]);
                                    if (apbComLock != null)
                                        gwCommandQueue.AddCmdToGatewayQueue(e, apbComLock);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        break;
                    case 35:
                        var theLock5 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (theLock5 == null) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, theLock5);
                        break;
                    // Both Val1 and Val2 must be present. Val1 is compared with each gateway's com
                    // port only to confirm such a gateway exists.
                    case 36:
                        if (e.Val1 == null)
                            break;
                        if (e.Val2 == null)
                            break;
                        foreach (var gtway in Gateways)
                        {
                            try
                            {
                                // On the first gateway matching Val1, the lock for PnlNo is
                                // queued. That lock is not checked to belong to this gateway, and
                                // the loop ends after the match. A null PnlNo throws on the cast
                                // and is caught.
                                if (gtway.ComPortNum == e.Val1)
                                {
                                    var theLock4 = GetLockFromPanelNum((int)e.PnlNo);

                                    if (theLock4 != null)
                                    gwCommandQueue.AddCmdToGatewayQueue(e, theLock4);
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        break;

                    case 40:
                        #region .. Update Lock Configs ..

                        // With Val5 9, the event is queued only if PnlNo appears among the
                        // cluster's APB locks, tested with a DataTable filter such as "PnlNo =
                        // 12".
                        if (e.Val5 == 9)
                        {
                            var dataset = ClientData.GetAllApbLocks(_cluster);
                            if (!MiscUtils.GotData(dataset))
                                break;

                            if (dataset.Tables[0].Select("PnlNo = " + e.PnlNo).Count() <= 0) break;
                            try
                            {
                                var apbLock = GetLockFromPanelNum((int)e.PnlNo);

                                if (apbLock != null)
                                    gwCommandQueue.AddCmdToGatewayQueue(e, apbLock);
                            }
                            catch (Exception)
                            {
                            }

                            break;
                        }

                        // For every other Val5, Val3 must be present and the panel's lock must
                        // exist, and there is no scheduled-update check.
                        if (e.Val3 == null)
                            break;

                        var configLock = GetLockFromPanelNum((int)e.PnlNo);

                        if (configLock == null)
                            break;

                        gwCommandQueue.AddCmdToGatewayQueue(e, configLock);
                        #endregion
                        break;
                    case 50:
                        // This is a return, not a break, so a null Val1 also skips the
                        // DeleteWirelessCommand call at the end.
                        if (e.Val1 == null)
                            return;

                        switch (e.Val1)
                        {
                            case 0:
                                #region Off line mode ..
                                if (e.Val2 == null)
                                    break;

                                if (e.Val3 == null)
                                    break;

                                if (e.PnlNo == null)
                                    break;

                                var offlineLock = GetLockFromPanelNum((int)e.PnlNo);

                                if (offlineLock == null) break;
                                if (LockHasScheduledUpdates(offlineLock)) break;
                                gwCommandQueue.AddCmdToGatewayQueue(e, offlineLock);
                                break;
                            #endregion
                            case 1:
                            case 2:
                                #region .. enable/Disable Card Holders in Area ..

                                // Val1 1 takes Val2 and Val1 2 takes Val3 as the value passed to
                                // GetLockFromPanelNum. For example, Val1 2, Val2 4, Val3 9 targets
                                // panel 9. A null or non-positive choice drops the event.
                                var areaId = e.Val1 == 1 ? e.Val2 : e.Val3;

                                if (areaId == null || areaId <= 0)
                                    break;

                                var areaLock = GetLockFromPanelNum((int)areaId);
                                if (areaLock == null) break;
                                gwCommandQueue.AddCmdToGatewayQueue(e, areaLock);
                                break;
                            #endregion
                            case 6:
                                #region .. Global Lockdown ..
                                // A positive PnlNo limits the event to that panel's lock. A null
                                // or non-positive PnlNo sends it to every gateway with true.
                                if (e.PnlNo != null && e.PnlNo > 0)
                                {
                                    var lock33 = GetLockFromPanelNum(e.PnlNo.Value);

                                    if (lock33 == null) break;
                                    gwCommandQueue.AddCmdToGatewayQueue(e, lock33);
                                    break;
                                }
                                AddCmdToQueueAllGateways(e, true);
                                break;
                                #endregion
                            case 7: // AreaInputControl
                            case 8: // AreaOutputControl
                            case 10: // AreaStrobeOutputControl
                                #region .. Area Input Control, Area Output Control, Area Strobe Output Control..
                                // Val2 and Val3 must both be present and PnlNo must be positive
                                // before the lock is looked up.
                                if (e.Val2 == null) break;
                                if (e.Val3 == null) break;
                                if (e.PnlNo == null) break;
                                if (e.PnlNo <= 0) break;

                                var outputLock =  GetLockFromPanelNum((int)e.PnlNo);
                                if (outputLock == null) break;
                                gwCommandQueue.AddCmdToGatewayQueue(e, outputLock);
                                break;
                                #endregion
                            case 9: // Panic Button Pressed
                                #region .. Panic Button Pressed ..
                                // This applies the same scheduled-update skip as the Val1 0
                                // branch, but it reads PnlNo through .Value with no null check
                                // first.
                                var lock9 = GetLockFromPanelNum(e.PnlNo.Value);
                                if (lock9 == null || LockHasScheduledUpdates(lock9))
                                    break;

                                gwCommandQueue.AddCmdToGatewayQueue(e, lock9);
                                break;
                                #endregion
                        }
                        break;
                    // Cases 69 and 76 both send the event to every gateway with false as the flag.
                    case 69:
                        AddCmdToQueueAllGateways(e, false);
                        break;
                    case 70:
                        if (e.Val5 == null)
                            break;

                        // Val5 0 hands the event to NewGateWayAddedd, and Val5 10 sends it to
                        // every gateway. Any other Val5 does nothing.
                        switch (e.Val5.Value)
                        {
                            case 0:
                                NewGateWayAddedd(e, true);
                                break;
                            case 9:
                                int apbComPort = 0;
                                // Val2 and Val3 are read through .Value outside the row try block,
                                // so Val5 9 needs both to be non-null.
                                long apbFlag = e.Val2.Value;
                                int entryFlag = e.Val3.Value;
                                var apbDataSet = ClientData.GetAllApbLocks(_cluster);
                                if (!MiscUtils.GotData(apbDataSet))
                                    break;

                                foreach (DataRow apbRow in apbDataSet.Tables[0].Rows)
                                {
                                    try
                                    {
                                        // A row passes when apbFlag is non-zero and APBType is
                                        // below 2, or when entryFlag is non-zero and APBEntry is
                                        // non-zero. For example, apbFlag 1 with APBType 1 passes,
                                        // and APBType 2 with APBEntry 0 does not. Only passing
                                        // rows update apbComPort, so the one-per-port run check
                                        // applies among those rows only.
                                        if ((apbFlag != 0 && (int)apbRow["APBType"] < 2) || (entryFlag != 0 && (int)apbRow["APBEntry"] != 0))
                                        {
                                            if ((int)apbRow["ComPort"] != apbComPort)
                                            {
                                                apbComPort = Convert.ToInt32(apbRow["ComPort"].ToString());
                                                var apbPortLock = GetLockFromPanelNum((int)apbRow["PnlNo"]);
                                                if (apbPortLock != null)
                                                    gwCommandQueue.AddCmdToGatewayQueue(e, apbPortLock);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                break;
                            case 10:
                                AddCmdToQueueAllGateways(e, true);
                                break;
                        }
                        break;
                    case 75:
                        var theLock6 = GetLockFromPanelNum(e.PnlNo.Value);
                        if (theLock6 == null) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, theLock6);
                        break;
                    case 76:
                        AddCmdToQueueAllGateways(e, false);
                        break;
                    // Cases 107 and 108 queue nothing. They only call Instance_OnEventReceived
                    // with 4 or 7 and an empty string.
                    case 107:
                        Instance_OnEventReceived(4, "");
                        break;
                    case 108:
                        Instance_OnEventReceived(7, "");
                        break;
                    case 32:
                        if (e.Val5 == null)
                            break;

                        // Val5 1 targets the lock for PnlNo. Any other non-null Val5, including
                        // the 0 written by the APB refresh branch, targets the gateway whose com
                        // port equals Val1.
                        if (e.Val5 == 1)
                        {
                            var firmwareLock = GetLockFromPanelNum(e.PnlNo.Value);
                            if (firmwareLock == null) break;
                            gwCommandQueue.AddCmdToGatewayQueue(e, firmwareLock);
                            break;
                        }

                        var firmwareGateway = Gateways.FirstOrDefault(p => p.ComPortNum == e.Val1.Value);
                        if (firmwareGateway == null) break;
                        gwCommandQueue.AddCmdToGatewayQueue(e, firmwareGateway);
                        break;
                    case 37:
                        #region .. Lock Events ..
                        // Only a positive Val4 queues lock events. A null or non-positive Val4
                        // drops the event.
                        if ((e.Val4 ?? 0) > 0)
                        {
                            var eventLock = GetLockFromPanelNum(e.PnlNo.Value);

                            if (eventLock != null)
                                gwCommandQueue.AddCmdToGatewayQueue(e, eventLock);
                        }
                        break;
                        #endregion
                }
            }
            // Every path that reaches here deletes the stored command unless Completed is set.
            // This includes events that skipped the switch and branches that queued nothing.
            if (!e.Completed)
                DeleteWirelessCommand((int)e.SvrId);
        }
        #endregion Process Threads
    }
}
