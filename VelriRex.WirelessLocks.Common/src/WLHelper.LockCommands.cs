/*
 * Runs single wireless-lock commands taken from a command queue. Each handler gets a
 * CommandToProcess holding a target lock or gateway and a WirelessChangeEventArgs whose Val1 to
 * Val4 carry the command's parameters. Most per-lock handlers share one shape: with bSend true
 * they call a Do* method on the lock and record the command through LogCommun when it returns
 * false, and with bSend false they only record it through LogCommun. Gateway-wide loops sit
 * between a StayRx request and a StayRx of zero seconds. Group lockdown and threat-level sends
 * retry up to five times, checking lock status through CheckFailedLocksStatus after each try.
 */
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VelriRex.WirelessLocks.Common
{
    public partial class WLHelper : CardAccess.Wireless.Common.WirelessBase
    {
        /// <summary>
        /// Event identifiers passed to LogCommun (arm/disarm, relay edit, time schedule edit, badge
        /// format edit) or to AlertService.LocalEvent (reader update). Other handlers use EventIds
        /// enum values instead.
        /// </summary>
        private const int ArmDisarmEventId = 25;
        private const int RelayEditEventId = 9;
        private const int TimeScheduleEditEventId = 15;
        private const int BadgeFormatEditEventId = 14;
        private const int ReaderUpdateEventId = 253;

        #region Private Methods

        /// <summary>
        /// Val1, Val2 and Val3 are read with .Value, so a null one throws
        /// InvalidOperationException, which the empty catch swallows, and nothing is logged. The
        /// final LogCommun argument is true when a send failed and false when the entry only
        /// records a queued command.
        /// </summary>
        void TELRATIXArmDisarm(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            ThreadSafeLock lck = tpdata.lck;

            if (lck != null)
            {
                try
                {
                    if (bSend)
                    {
                        // The lock call takes Val2, Val3 and Val1 in that order. The log call
                        // passes Val3 and Val4, then Val2 as the last numeric value.
                        if (!lck.TelratixArmDisarm((byte)ea.Val2.Value, (byte)ea.Val3.Value, (byte)ea.Val1.Value))
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber, ArmDisarmEventId, 0, ea.Val3.Value, ea.Val4.Value, ea.Val2.GetValueOrDefault(), lck, true);
                    }
                    else // Entry is from Command Queue. Log Failure / Success event here.
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, ArmDisarmEventId, 0, ea.Val3.Value, ea.Val4.Value, (int)ea.Val2.Value, lck, false);
                }
                catch { }
            }
        }

        /// <summary>
        /// Ignores bSend and never calls LogCommun, so a failed preset download leaves no record
        /// here.
        /// </summary>
        void CategoryCounterPreset(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            ThreadSafeLock lck = tpdata.lck;

            if (lck != null)
            {
                try
                {
                    // Converts Val3 to a zero-based category only when it is non-zero. For
                    // example, 5 becomes 4, 1 becomes 0 and 0 stays 0, so inputs 0 and 1 both
                    // select category 0.
                    int CounterCategory = ea.Val3.Value != 0 ? ea.Val3.Value - 1 : ea.Val3.Value;
                    lck.DownloadCategoryCounterPreset((byte)ea.Val1.Value, (ushort)ea.Val2.Value, (byte)CounterCategory);
                }
                catch(Exception) { }
            }
        }

        /// <summary>
        /// Asks the gateway for a status update of its locks and then calls TurnOnEvents, always in
        /// that order. bSend is not used.
        /// </summary>
        void RefreshAllLockStatus(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeGateway gateway = tpdata.gateway;
            if (gateway != null)
            {
                try
                {
                    gateway.SendLockStatusUpdateRequest(true, null);
                    gateway.TurnOnEvents();
                }
                catch { }
            }
        }

        /// <summary>
        /// Passes Val3 straight to DoLocateLock. The result and bSend are ignored.
        /// </summary>
        void LocateLock(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;

            if (lck != null)
            {
                try
                {
                    lck.DoLocateLock(ea.Val3.Value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Walks every lock on the gateway and runs a full download for each one whose changed-data
        /// query returns rows. StayRx is requested once, before the first download, and released
        /// with zero seconds after the loop. Each lock has its own try, so an exception for one
        /// lock moves on to the next lock.
        /// </summary>
        void CheckForLockUpdates(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeGateway gateway = tpdata.gateway;
            if (gateway != null)
            {
                bool bStayRx = false;
                try
                {
                    // bClear is true only when the current UTC day is Sunday. The same value goes
                    // to every GetLocksChanged call in this pass.
                    bool bClear = System.DateTime.UtcNow.DayOfWeek == System.DayOfWeek.Sunday;
                    foreach (ThreadSafeLock lck in gateway.Locks)
                    {
                        try
                        {
                            if (MiscUtils.GotData(BL.ClientDataHandler.ClientData.GetLocksChanged(lck.PanelNumber, bClear) ) )
                            {                                                           
                                // bStayRx limits the pass to a single StayRx request, however many
                                // locks have changes. SendStayRxLocal itself sends nothing when
                                // the gateway has repeaters.
                                if (!bStayRx)
                                {
                                    SendStayRxLocal(gateway, 60);
                                    bStayRx = true;
                                }
                                // A pending-updates local event is raised before DoFullDownload
                                // starts.
                                AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, (int)LockEvents.EVENT_LOCK_UPDATES_PENDING, 0, 0);
                                // After the download, each listed response raises
                                // EVENT_LOCK_UPDATES_PENDING again. Any other GatewayResponse
                                // takes the default branch and raises nothing.
                                switch (lck.DoFullDownload())
                                {
                                    case VelriRex.WirelessLocks.Core.GatewayResponse.SUCCESS:
                                    case VelriRex.WirelessLocks.Core.GatewayResponse.WAITING_INFORM:
                                        AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, (int)LockEvents.EVENT_LOCK_UPDATES_PENDING, 0, 0);
                                        break;
                                    case VelriRex.WirelessLocks.Core.GatewayResponse.TIMED_OUT:
                                    case VelriRex.WirelessLocks.Core.GatewayResponse.ACK_FAILURE:
                                    case VelriRex.WirelessLocks.Core.GatewayResponse.NAK_RECIEVED:
                                    case VelriRex.WirelessLocks.Core.GatewayResponse.BAD_CHECKSUM:
                                    case VelriRex.WirelessLocks.Core.GatewayResponse.BAD_LOCK:
                                        AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, (int)LockEvents.EVENT_LOCK_UPDATES_PENDING, 0, 0);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        catch(Exception) { }
                    }
                }
                catch(Exception) { }
                // Runs outside the try, so the zero-second StayRx is still sent if enumerating the
                // locks threw after the hold was sent.
                if (bStayRx)
                    SendStayRxLocal(gateway, 0);
            }
        }

        /// <summary>
        /// Takes WirelessChangeEventArgs rather than a CommandToProcess. Neither argument is used;
        /// it only calls RefreshGateways and swallows any exception.
        /// </summary>
        void NewGateWayAddedd(WirelessChangeEventArgs e, bool bSend = true)
        {
            try
            {
                RefreshGateways();
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Val1 is the reader number, Val2 selects the path (sendWhere), Val3 is the keypad value
        /// and Val4 is compared with it. With bSend false, bGotError stays false, so sendWhere 0
        /// logs the command and sendWhere 1 still updates the database and raises UPDATE_OK. Other
        /// sendWhere values do nothing after the download.
        /// </summary>
        void ReaderEdit(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            try
            {
                if (lck != null)
                {
                    int rdrNo = MiscUtils.NullableIntToInt(tpdata.ChangeEventArgs.Val1), sendWhere = MiscUtils.NullableIntToInt(tpdata.ChangeEventArgs.Val2);                    
                    int keyPadValue = MiscUtils.NullableIntToInt(tpdata.ChangeEventArgs.Val3);
                    long PinlessAcc = MiscUtils.NullableLongToLong(tpdata.ChangeEventArgs.Val4);

                    bool bGotError = false;
                    // A false result from the download counts as an error here, as with the
                    // other Do* calls in this class.
                    if (bSend)
                        bGotError = !lck.DoReaderDownload();

                    // sendWhere 0 logs the communication for a retry when the download failed or
                    // was not sent, while sendWhere 1 stores the keypad value and raises the
                    // update-ok alert directly.
                    if ((bGotError || !bSend) && sendWhere == 0)
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_READER_DOWNLOAD, rdrNo, sendWhere, keyPadValue, PinlessAcc, lck, bSend);
                    // Runs after a successful download or when nothing was sent.
                    if (!bGotError && sendWhere == 1)
                    {
                        // The Reader row for this panel and reader is written only when
                        // keyPadValue differs from Val4. For example, keypad 2 with Val4 5 writes
                        // KeyPad = 2, while 5 and 5 skip the write. The UPDATE_OK alert follows
                        // either way.
                        if (keyPadValue != PinlessAcc)
                            BL.ClientDataHandler.ClientData.SqlQuery("Update Reader SET KeyPad = " + keyPadValue + " WHERE PnlRef = " +
                                                                    lck.PanelNumber + " AND RdrNo = " + rdrNo);
                        AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ReaderUpdateEventId, rdrNo, (int)LockUpdateEvents.UPDATE_OK);
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch reads lck.LockName. Errors are logged only when Log is set.
                if (Log != null)
                    Log.ErrorFormat("ReaderEdit(): Lock {0} Error : {1}", lck.LockName, ex);
            }
        }

        /// <summary>
        /// Val1 and Val3 are passed as they are, and Val2 and Val4 are cast to int. Failure and
        /// queued entries are both logged under EVENT_READER_DOWNLOAD, with all four numeric
        /// arguments zero.
        /// </summary>
        void TimeScheduleChange(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            try
            {
                if (lck != null)
                {
                    if (bSend)
                    {
                        if(!lck.DoScheduleChange(tpdata.ChangeEventArgs.Val1.Value, (int)tpdata.ChangeEventArgs.Val2.Value, tpdata.ChangeEventArgs.Val3.Value, (int)tpdata.ChangeEventArgs.Val4.Value))
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_READER_DOWNLOAD, 0, 0, 0, 0, lck, bSend);
                    }
                    else
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_READER_DOWNLOAD, 0, 0, 0, 0, lck, bSend);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("TimeScheduleChange(): Lock {0} Error : {1}", lck.LockName, ex);
            }
        }

        /// <summary>
        /// Sends a full reader download through DoReaderDownload, the same call ReaderEdit uses,
        /// but logs under RelayEditEventId with zero arguments.
        /// </summary>
        void RelayEdit(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            try
            {
                if (lck != null)
                {                                        
                    if (bSend)
                    {
                        if(!lck.DoReaderDownload())
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber, RelayEditEventId, 0, 0, 0, 0, lck, bSend);
                    }
                    else // Log Failure event here!!
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, RelayEditEventId, 0, 0, 0, 0, lck, bSend);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("RelayEdit(): Lock {0} Error : {1}", lck.LockName, ex);
            }
        }

        /// <summary>
        /// Does nothing when LockHasScheduledUpdates returns true. lck is not null-checked.
        /// LockHasScheduledUpdates reads lck.PanelNumber, so a null lock throws into the catch,
        /// which passes lck and lck?.Gateway to LogError. Val1 is the schedule number: it is cast
        /// to byte for the download and passed unchanged to LogCommun.
        /// </summary>
        void TimeScheduleEdit(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            try
            {
                if (!LockHasScheduledUpdates(lck))
                {
                    if (bSend)
                    {                        
                        if (!lck.DoSingleTimeScheduleDownload((byte)ea.Val1.Value))
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber, TimeScheduleEditEventId, ea.Val1.Value, 0, 0, 0, lck, bSend);
                    }
                    else // Log Failure event here!!
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, TimeScheduleEditEventId, ea.Val1.Value, 0, 0, 0, lck, bSend);
                }
            }
            catch (Exception ex)
            {
                LogError("TimeScheduleEdit()", ex, lck, lck?.Gateway);
            }
        }

        /// <summary>
        /// Refreshes badge formats on every lock of the gateway. A 60-second StayRx brackets the
        /// loop only when bSend is true; with bSend false, each eligible lock is only logged. The
        /// release after the loop is outside the try, so it still runs after an exception.
        /// </summary>
        void BadgeFormatEditByHost(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeGateway gateway = tpdata.gateway;
            if (gateway != null)
            {
                try
                {
                    if (bSend)
                        SendStayRxLocal(gateway, 60);
                    
                    foreach (ThreadSafeLock lck in gateway.Locks)
                    {
                        try
                        {
                            // Locks with scheduled updates are skipped completely: nothing is sent
                            // and nothing is logged for them.
                            if(!LockHasScheduledUpdates(lck))
                            {
                                if (bSend)
                                {
                                    if (!lck.DoRefreshBadgeFormats())
                                        LogCommun(gateway.Cluster, lck.PanelNumber, BadgeFormatEditEventId, 0, 0, 0, 0, lck, bSend);
                                }
                                else
                                    LogCommun(gateway.Cluster, lck.PanelNumber, BadgeFormatEditEventId, 0, 0, 0, 0, lck, bSend);
                            }
                        }
                        catch(Exception) { }
                    }
                }
                catch(Exception) { }
                if (bSend)
                    SendStayRxLocal(gateway, 0);
            }
        }

        /// <summary>
        /// Same send-or-log shape as RelayEdit, using DoRefreshFacilityCodes and
        /// EVENT_FACICLITY_CODE_EDIT.
        /// </summary>
        void FacilityCodeEdit(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            if(lck != null)
            {
                try
                {
                    if (bSend)
                    {                        
                        if(!lck.DoRefreshFacilityCodes())
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_FACICLITY_CODE_EDIT, 0, 0, 0, 0, lck, bSend);
                    }
                    else // Log Failure event here!!
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_FACICLITY_CODE_EDIT, 0, 0, 0, 0, lck, bSend);
                }
                catch { }
            }
        }

        /// <summary>
        /// Passes the lock's own PanelNumber to DoCategoryCounterDownload and logs under
        /// EVENT_UPDATE_CATEGORY_COUNTER.
        /// </summary>
        void CategoryCounterEdit(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            if (lck != null)
            {
                try
                {
                    if (bSend)
                    {
                        if(!lck.DoCategoryCounterDownload(lck.PanelNumber))
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_UPDATE_CATEGORY_COUNTER, 0, 0, 0, 0, lck, bSend);
                    }
                    else // Log Failure event here!!
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_UPDATE_CATEGORY_COUNTER, 0, 0, 0, 0, lck, bSend);
                }
                catch { }
            }
        }

        /// <summary>
        /// Maps Val2 to an action byte: 2 or 7 gives 1, 3 or 6 gives 2, and any other value gives
        /// 0. For example, Val2 = 6 sends action 2. ReceivedLockTransaction uses the same mapping.
        /// </summary>
        void APBSend(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            ThreadSafeLock lck = tpdata.lck;
            if (lck != null)
            {
                try
                {
                    byte action = 0;
                    switch (ea.Val2.Value)
                    {
                        case 2:
                        case 7:
                            action = 0x1;
                            break;
                        case 3:
                        case 6:
                            action = 0x2;
                            break;
                        default:
                            action = 0x0;
                            break;
                    }
                    // Val4 is cast from a nullable to ulong, so a null Val4 throws
                    // InvalidOperationException, and the catch swallows it.
                    lck.DoUpdateAPB((byte)(ea.Val1.Value),(ulong) ea.Val4, action, (byte)ea.Val3.Value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Hands the whole clock update to the gateway. Exceptions are swallowed and bSend is not
        /// used.
        /// </summary>
        void SetClockOnAllLocks(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeGateway gateway = tpdata.gateway;
            if (gateway != null)
            {
                try
                {
                    gateway.SetClockOnLocks();
                }
                catch (Exception ) { }
            }
        }

        /// <summary>
        /// Calls DoSetClock on the one lock. The result is not checked.
        /// </summary>
        void SetClockToSelectedLock(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            if (lck != null)
            {
                try
                {
                    lck.DoSetClock();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Turns on the shared AlertService.Instance.LogDataRetrievalMode flag before the
        /// retrieval. This method never turns it off, even when DoRetrieveLogData throws.
        /// </summary>
        void RetireveLogData(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            if (lck != null)
            {
                try
                {
                    AlertService.Instance.LogDataRetrievalMode = true;
                    lck.DoRetrieveLogData();
                }
                catch(Exception) { }
            }
        }

        /// <summary>
        /// Sends StayRx to the main gateway only when the gateway has no repeaters. Callers pass 60
        /// to hold and 0 to release.
        /// </summary>
        void SendStayRxLocal(ThreadSafeGateway gateway, int secs)
        {
            if (gateway != null && gateway.RepeaterCount == 0)
                gateway.SendStayRx(secs, (int)ProtocolHelper.StayRx.FOR_MAIN_GW);
        }

        /// <summary>
        /// Unlike SendStayRxLocal, this has no repeater check and addresses whatever device number
        /// the caller passes.
        /// </summary>
        void SendStayRxNew(ThreadSafeGateway gateway, int secs, int device)        
        {
            if (gateway != null)
                gateway.SendStayRx(secs, device);
        }

        /// <summary>
        /// With any repeaters assigned, LoadAssignedRepeaters(false) decides gateway health;
        /// otherwise SupervisoryGatewayCheck decides it. The NoResponseRecorded flags on the
        /// gateway and on each repeater give edge behaviour for the restored event only.
        /// </summary>
        void SupervisoryCheck(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeGateway gateway = tpdata.gateway;
            if (gateway != null)
            {
                try
                {
                    bool bLoadSuccess = false;
                    if(gateway.Repeaters.Count > 0)
                        bLoadSuccess = gateway.LoadAssignedRepeaters(false);
                    else
                        bLoadSuccess = gateway.SupervisoryGatewayCheck();

                    // The failure event is raised on every failing check. The restored event is
                    // raised once, when a check succeeds after a recorded failure.
                    if (!bLoadSuccess)
                    {
                        gateway.NoResponseRecorded = true;
                        // The message text is the localized WL_String_Gateway string followed by
                        // the gateway MAC address.
                        AlertService.Instance.LocalEvent(0, string.Format("{0} MAC : {1}", LanguageLoader.GetText("WL_String_Gateway"), gateway.MACAddress), (int)EventIds.SUPERVISION_COMM_FAILURE_GW, 0, 0);
                    }
                    else if (gateway.NoResponseRecorded)
                    {
                        gateway.NoResponseRecorded = false;
                        AlertService.Instance.LocalEvent(0, string.Format("{0} MAC : {1}", LanguageLoader.GetText("WL_String_Gateway"), gateway.MACAddress), (int)EventIds.SUPERVISION_COMM_RESTORED_GW, 0, 0);
                    }

                    // The repeater loop runs whatever the gateway result was, using each
                    // repeater's current Status.
                    foreach (ThreadSafeRepeater rep in gateway.Repeaters)
                    {
                        // Only the lowest bit of Status is tested. For example, Status 3 counts as
                        // a failure and Status 2 does not.
                        if (((int)rep.Status & 1) != 0)
                        {
                            rep.NoResponseRecorded = true;
                            AlertService.Instance.LocalEvent(0, string.Format("{0} : {1} {2} MAC : {3}", LanguageLoader.GetText("WL_Expander"), rep.RepeaterId, LanguageLoader.GetText("WL_String_Gateway"), gateway.MACAddress), (int)EventIds.SUPERVISION_COMM_FAILURE_RPTR, 0, 0);
                        }
                        else if (rep.NoResponseRecorded)
                        {
                            rep.NoResponseRecorded = false;
                            AlertService.Instance.LocalEvent(0, string.Format("{0} : {1} {2} MAC : {3}", LanguageLoader.GetText("WL_Expander"), rep.RepeaterId, LanguageLoader.GetText("WL_String_Gateway"), gateway.MACAddress), (int)EventIds.SUPERVISION_COMM_RESTORED_RPTR, 0, 0);
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Works only when bSend is true. Val3 is the lockdown id and Val2 is passed as a byte to
        /// SendGroupLockdown. Devices are filtered to this gateway's ComPort and reduced to
        /// distinct LockId values. When no row matches the ComPort, CopyToDataTable throws
        /// InvalidOperationException, which the outer catch logs.
        /// </summary>
        void LockDownDoors(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            try
            {
                ThreadSafeGateway gateway = tpdata.gateway;
                if (gateway != null)
                {
                    if (bSend)
                    {
                        int lockdownID = ea.Val3.Value;
                        DataSet dsLockdownAreaDevices = BL.ClientDataHandler.ClientData.GetLockdownAreaDevices(lockdownID, _cluster, false);

                        if (MiscUtils.GotData(dsLockdownAreaDevices))
                        {
                            DataTable dtGW = dsLockdownAreaDevices.Tables[0].Select("ComPort =" + gateway.ComPortNum.ToString()).CopyToDataTable().DefaultView.ToTable(true, "LockId");
                            List<string> lckList = new List<string>();
                            foreach (DataRow dr in dtGW.Rows)
                            {
                                lckList.Add(dr["LockId"].ToString());
                            }
                            // Writes the lock ids to the event stream before any send.
                            Instance_OnEventReceived(0, "SEND LockDown # " + lockdownID + " : " + gateway.IPAddress + " :  count = " + lckList.Count + ", Locks : " + string.Join(", ", lckList.ToArray()));

                            if (lckList.Count > 0)
                            {
                                // Up to five tries, each sending to whatever locks remain.
                                // SendGroupLockdown runs only when SendLockGroup returns true, but
                                // the status check runs either way. For example, 3 locks with one
                                // still busy after try 0 leave a single lock for try 1.
                                for (int i = 0; i < 5; i++)
                                {
                                    if (gateway.SendLockGroup(lckList, lockdownID))
                                        gateway.SendGroupLockdown((byte)lockdownID, VelriRex.WirelessLocks.Core.ProtocolHelper.CmdReaders.ACTIVATE_LD, (byte)ea.Val2.Value, (ushort)0);

                                    // The list shrinks to the locks whose config still shows the
                                    // busy bit. A lock missing from the gateway config drops
                                    // from the retry list, while a failed config read keeps all.
                                    lckList = CheckFailedLocksStatus(gateway, lckList, "LockDown - Try " + i.ToString());
                                    // Stops as soon as no lock is left to retry.
                                    if (lckList.Count <= 0)
                                        break;
                                    // Also sleeps after the fifth try, so a lockdown that never
                                    // clears spends 25 seconds sleeping.
                                    System.Threading.Thread.Sleep(5000);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { if (Log != null) Log.ErrorFormat("LockDownDoors(): Error : {0}", ex); }
        }

        /// <summary>
        /// Val3 is the lockdown id. dtGW, the locks filtered to this gateway's ComPort, serves only
        /// as a non-empty check. The lock and category rows come from the ThreadLevelLockCategory
        /// result set for the same id and ComPort. Each distinct CatNumber gets its own loop of up
        /// to five tries. Each try resends the whole group, because only the count returned by
        /// CheckFailedLocksStatus is used.
        /// </summary>
        void ThreatLevel(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            try
            {
                ThreadSafeGateway gateway = tpdata.gateway;
                if (gateway != null)
                {
                    int lockdownID = ea.Val3.Value;
                    DataSet ds = BL.ClientDataHandler.ClientData.GetLocksAndThreatCats(_cluster, lockdownID);

                    if (MiscUtils.GotData(ds))
                    {
                        DataTable dtGW = ds.Tables[0].Select("ComPort =" + gateway.ComPortNum.ToString()).CopyToDataTable().DefaultView.ToTable(true, "PnlNo");
                        QueryParamList qpl = new QueryParamList();
                        qpl.AddParam("LockdownID", System.Data.DbType.Int32, lockdownID);
                        qpl.AddParam("ComPort", System.Data.DbType.Int32, gateway.ComPortNum);
                        DataSet dsLock = BL.ClientDataHandler.ClientData.GetResultSet("ThreadLevelLockCategory", qpl);
                        Dictionary<string, List<string>> dctThreatCatLock = new Dictionary<string, List<string>>();
                        if (dtGW.Rows.Count > 0 && MiscUtils.GotData(dsLock))
                        {
                            // Groups LockId values by CatNumber. Distinct keys mean Add cannot
                            // meet a duplicate key.
                            List<string> categories = dsLock.Tables[0].AsEnumerable().Select(r => r.Field<string>("CatNumber")).Distinct().ToList();
                            foreach (string cat in categories)
                            {
                                List<string> catLocks = dsLock.Tables[0].AsEnumerable().Where(w => w.Field<string>("CatNumber") == cat).Select(r => r.Field<string>("LockId")).Distinct().ToList();
                                if (catLocks != null)
                                    dctThreatCatLock.Add(cat, catLocks);
                            }

                            // This list is only for the event-stream message; the sends use the
                            // per-category lists.
                            List<string> lckList = dsLock.Tables[0].AsEnumerable().Select(r => r.Field<string>("LockId")).Distinct().ToList();
                            Instance_OnEventReceived(0, "SEND ThreatLevel # " + lockdownID + " : " + gateway.IPAddress + " :  count = " + lckList.Count + ", Locks : " + string.Join(", ", lckList.ToArray()));

                            if (dctThreatCatLock.Count > 0)
                            {
                                foreach (KeyValuePair<string, List<string>> dctCat in dctThreatCatLock)
                                {
                                    for (int i = 0; i < 5; i++)
                                    {
                                        if (gateway.SendLockGroup(dctCat.Value, lockdownID))
                                        {
                                            // DenyAccess always comes from the first row of the
                                            // threat-category DataSet, whichever category is being
                                            // sent.
                                            DataRow drLockdown = ds.Tables[0].Rows[0];
                                            byte[] pkt = new byte[6];
                                            pkt[0] = (byte)ProtocolHelper.ThreadLevelCmd.THREAT_LEVEL_WITH_PREV;
                                            pkt[1] = ((bool)drLockdown["DenyAccess"]) ? (byte)0x01 : (byte)0x00;
                                            int[] iCategoryBits = new int[2] { 0, 0 };
                                            // A CatNumber such as "1,3" sets bit n-1 for each
                                            // positive number, giving 0b101 = 5, so pkt[2] = 5 and
                                            // pkt[3] = 0. Only bits 0 to 15 of iCategoryBits[0]
                                            // reach the packet, so numbers 1 to 16 count.
                                            // iCategoryBits[1] stays 0, which leaves pkt[4] and
                                            // pkt[5] zero.
                                            string[] arrCat = dctCat.Key.Split(',');
                                            if (arrCat != null && arrCat.Length > 0)
                                            {
                                                foreach (string cat in arrCat)
                                                {
                                                    if (MiscUtils.NullableIntToInt(cat) > 0)
                                                        iCategoryBits[0] = iCategoryBits[0] | (1 << (MiscUtils.NullableIntToInt(cat) - 1));
                                                }
                                            }
                                            CopyCategories(ref pkt, ref iCategoryBits);
                                            gateway.SendGroupThreatLevel((byte)lockdownID, pkt);
                                        }
                                        if (CheckFailedLocksStatus(gateway, dctCat.Value, "ThreatLevel- Try " + i.ToString()).Count <= 0)
                                            break;
                                        System.Threading.Thread.Sleep(5000);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { if (Log != null) Log.ErrorFormat("ThreatLevel(): Error : {0}", ex); }
        }

        /// <summary>
        /// Reads the gateway config and returns the ids from lckList whose config entry has
        /// LOCK_BUSY_BIT set. It writes one status line to the event stream per id that is found.
        /// An id counts as found only when it exactly equals the BytesToHexStr form of a config
        /// LockId. An exception returns a copy of every id passed in.
        /// </summary>
        List<string> CheckFailedLocksStatus(ThreadSafeGateway g, List<string> lckList, string tag)
        {
            List<string> lstCurrFailedLocks = new List<string>();
            try
            {
                VelriRex.WirelessLocks.Core.GatewayConfig gwResult;
                // A failed config read returns every lock passed in, so callers retry them; a
                // config without locks returns none.
                if(g.GetConfigFromGateway(out gwResult) == VelriRex.WirelessLocks.Core.GatewayResponse.SUCCESS && gwResult != null)
                {
                    if (gwResult.LockConfig != null)
                    {
                        foreach (string lockId in lckList)
                        {
                            var result = gwResult.LockConfig.FirstOrDefault(p => VelriRex.WirelessLocks.Core.ProtocolHelper.BytesToHexStr(p.LockId) == lockId);
                            if (result != null)
                            {
                                string strStatus = "Success";
                                if ((result.LockStatus & (byte)VelriRex.WirelessLocks.Core.ProtocolHelper.LockBitMask.LOCK_BUSY_BIT) == (byte)VelriRex.WirelessLocks.Core.ProtocolHelper.LockBitMask.LOCK_BUSY_BIT)
                                {
                                    lstCurrFailedLocks.Add(lockId);
                                    strStatus = "Failed !!!";
                                }
                                string strMsg = string.Format("{0} : {1} : {2} : {3}  Status: {4} {5}", DateTime.Now.ToString(), tag, g.IPAddress, lockId, result.LockStatus, strStatus);
                                Instance_OnEventReceived(0, strMsg);
                            }
                            else
                                Instance_OnEventReceived(0, g.IPAddress + "  -  " + lockId + " Lock not found in Gateway config !");
                        }
                    }
                    else
                        Instance_OnEventReceived(0, g.MACAddress + " Gateway config null");
                }
                else
                    lstCurrFailedLocks = new List<string>(lckList);
                
            }
            catch (Exception ex) { if (Log != null) Log.ErrorFormat("CheckFailedLocksStatus(): Error : {0}", ex); lstCurrFailedLocks = new List<string>(lckList); }
            return lstCurrFailedLocks;
        }

        /// <summary>
        /// lastExpander holds the repeater address currently kept awake. When the lock is on that
        /// repeater, it returns true without sending. Otherwise it holds the new repeater for 240
        /// seconds only when there is no queue or more than one queued command uses that address;
        /// it first releases the previous repeater when that address is non-zero. For example,
        /// lastExpander 0 and a lock on repeater 3 with four queued commands holds 3, sets
        /// lastExpander to 3 and returns true. A lock on repeater 5 with one queued command returns
        /// false and leaves 3 held.
        /// </summary>
        bool SendWakeUp(ThreadSafeLock lck, ref int lastExpander, GatewayToProcess gwcmds = null)
        {
            try
            {
                if (lastExpander != lck.RepeaterAddress)
                {
                    int iLocksWithAddress = 0;
                    if (gwcmds != null)
                        iLocksWithAddress = gwcmds.commandQueue.FindAll(x => x.lck.RepeaterAddress == lck.RepeaterAddress).Count;
                    if (gwcmds == null || iLocksWithAddress > 1) // Send and hold
                    {
                        if (lastExpander != 0)
                            SendStayRxNew(lck.Gateway, 0, lastExpander); // Release Previous
                        lastExpander = lck.RepeaterAddress;
                        SendStayRxNew(lck.Gateway, 240, lastExpander);
                        return true;
                    }
                }
                else
                    return true;                
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Writes the low 16 bits of each int, low byte first, into pkt[2..5]. For example, bits[0]
        /// = 0x0105 gives pkt[2] = 0x05 and pkt[3] = 0x01. pkt must have at least six bytes.
        /// </summary>
        void CopyCategories(ref byte[] pkt, ref int[] bits)
        {
            pkt[2] = (byte)bits[0];
            pkt[3] = (byte)(bits[0] >> 8);
            pkt[4] = (byte)bits[1];
            pkt[5] = (byte)(bits[1] >> 8);
        }

        /// <summary>
        /// Sends DoLockdown with mode 2 and Val2 as a byte. LogCommun records 2 and Val2 under
        /// EVENT_SEND_LOCKDOWN, using the lock's gateway cluster.
        /// </summary>
        void LockDownAPBArea(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            ThreadSafeLock lck = tpdata.lck;
            if (lck != null)
            {
                try
                {
                    if (bSend)
                    {
                        if(!lck.DoLockdown(2, (byte)ea.Val2.Value, 0))
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_SEND_LOCKDOWN, 2, (int)ea.Val2.Value, 0, 0, lck, true);
                    }
                    else // Log Failure event here!!
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, (int)EventIds.EVENT_SEND_LOCKDOWN, 2, (int)ea.Val2.Value, 0, 0, lck, false);
                }
                catch { }
            }
        }

        /// <summary>
        /// Sends the same DoLockdown(2, Val2, 0) call as LockDownAPBArea. It logs under
        /// EVENT_LOCKDOWN_APB_WITH_LASTKEEPOUT with 3 as the first numeric argument, and takes the
        /// cluster from ea.Cluster. A null ea.Cluster throws inside the try and is swallowed.
        /// </summary>
        void LockDownAPBAreaLastOut(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            ThreadSafeLock lck = tpdata.lck;
            if (lck != null)
            {
                try
                {
                    if (bSend)
                    {
                        if(!lck.DoLockdown(2, (byte)ea.Val2.Value, 0))
                            LogCommun(ea.Cluster.Value, lck.PanelNumber, (int)EventIds.EVENT_LOCKDOWN_APB_WITH_LASTKEEPOUT, 3, (int)ea.Val2.Value, 0, 0, lck, true);
                    }
                    else // Log Failure event here!!
                        LogCommun(ea.Cluster.Value, lck.PanelNumber, (int)EventIds.EVENT_LOCKDOWN_APB_WITH_LASTKEEPOUT, 3, (int)ea.Val2.Value, 0, 0, lck, false);
                }
                catch { }
            }
        }

        void ReceivedLockTransaction(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs ea = tpdata.ChangeEventArgs;
            ThreadSafeLock lck = tpdata.lck;            
            byte action = 0;
            // This mapping runs before the null check and outside the try. A null Val2 therefore
            // throws InvalidOperationException to the caller, unlike in APBSend.
            switch (ea.Val2.Value)
            {
                case 2:
                case 7:
                    action = 0x1;
                    break;
                case 3:
                case 6:
                    action = 0x2;
                    break;
                default:
                    action = 0x0;
                    break;
            }

            if (lck != null)
            {
                try
                {
                    // Val4 is cast to uint here, where APBSend casts it to ulong.
                    lck.DoUpdateAPB((byte)(ea.Val1.Value), (uint)ea.Val4, action, (byte)ea.Val3.Value);
                }
                catch { }
            }
        }
                
        /// <summary>
        /// Returns true when the first row's LockUpdateSchedule is any value other than 1, and
        /// false when the query returns no data. For example, 1 gives false and the edit proceeds,
        /// while 0 gives true and TimeScheduleEdit or BadgeFormatEditByHost skip the lock.
        /// </summary>
        bool LockHasScheduledUpdates(ThreadSafeLock lck)
        {
            bool bSchedUpdates = false;
            DataSet ds = BL.ClientDataHandler.ClientData.CheckSchedUpdates(lck.PanelNumber);
            if (MiscUtils.GotData(ds))
            {
                bSchedUpdates = ((int)ds.Tables[0].Rows[0]["LockUpdateSchedule"] != 1);
                return bSchedUpdates;
            }
            return bSchedUpdates;
        }

        /// <summary>
        /// Looks up the badge as an employee badge on this lock's panel, with badge cast to int.
        /// Returns true only when the first returned row has a BadgeType greater than 0; no data
        /// gives false.
        /// </summary>
        bool IsPIVBadge(ThreadSafeLock lck, long badge, int fac)
        {
            var ds = BL.ClientDataHandler.ClientData.DownloadBadges(MiscUtils.BadgeType.EMPLOYEE, lck.PanelNumber, (int)badge, fac);
            if (MiscUtils.GotData(ds) && Convert.ToInt32(ds.Tables[0].Rows[0]["BadgeType"]) > 0)
                return true;
            return false;
        }

        #endregion Private Methods
    }
}
