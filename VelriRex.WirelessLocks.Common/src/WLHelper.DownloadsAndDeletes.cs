/*
 * Part of the wireless helper that reacts to change-monitor events and carries out download,
 * firmware, manual-door and delete commands against wireless locks and their gateways. Commun
 * events name only a panel number: they are resolved to a lock, queued once on the gateway command
 * queue, and the commun timer is stepped between its short and long intervals. Command handlers
 * take a CommandToProcess carrying the lock, gateway and event arguments. With bSend true they
 * talk to the lock; on a failed send, or with bSend false, they record the pending work through
 * LogCommun, whose final flag tells whether a send was made. Gateway-wide handlers bracket their
 * per-lock loop with SendStayRxLocal, set to the downloading time and then back to 0, and catch
 * errors per lock so one failing lock does not end the loop.
 */
using System;
using System.Runtime.Remoting;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using VelriRex.KnownObjects;
using VelriRex.Cbl;
using ClientDataHandler = VelriRex.BL.ClientDataHandler;
using CardAccess.Wireless.Common;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.WirelessLocks.Common;
using Telratix.Common;
using VelriRex.Languages;
using System.Security.Principal;

namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// Base Wireless Helper Object
    /// </summary>
    public partial class WLHelper : WirelessBase
    {
        /// <summary>
        /// Handles the ChangeDetected event of the changeMonitor object
        /// </summary>
        private void _changeMonitor_ChangeDetected(object sender, WirelessChangeEventArgs e)
        {
            // Exceptions are written to the log with the handler name prefixed and are never
            // rethrown to the change monitor that raised the event.
            try
            {
                // The culture field is applied first so any localized text produced while
                // processing the change follows it.
                LanguageHelper.SetCultureInfoWithFlash(culture);
                ProcessChangeDetectedMultiThread(e);
            }
            catch (Exception ex)
            {
                WriteToLog("_changeMonitor_ChangeDetected:" + ex.Message);
            }
        }

        /// <summary>
        /// The event arguments are ignored; an IP change makes every known gateway run its own IP
        /// check.
        /// </summary>
        private void _changeMonitor_IPChangeDetected(object sender, WirelessChangeEventArgs e)
        {
            CheckIPChangeDetected();
        }

        /// <summary>
        /// A wireless command (true) forces the short interval and resets the counter to 1. Other
        /// calls stay on the short interval while the counter is below 3, then fall back to the
        /// long one. Trace after a reset: call 1 raises the counter to 2 (short), call 2 raises it
        /// to 3 (short), call 3 resets it to 1 and sets the long interval. If the interval is
        /// already long, a non-wireless call keeps it long and resets the counter.
        /// </summary>
        private void ChangeCommunTimer(bool iswirelessCmd = true)
        {
            if (iswirelessCmd)
            {
                communExecuteCounter = 1; //reset the execute counter.
                _changeMonitor.ChangeCommunTimerInterval(shortCommunInterval);
            }
            else
            {
                //only executed short interval 3 times before changing back to long interval timer.
                if (_changeMonitor.CommunTimerInterval == shortCommunInterval && communExecuteCounter < 3)
                {
                    communExecuteCounter++;
                    _changeMonitor.ChangeCommunTimerInterval(shortCommunInterval);
                }
                else
                {
                    communExecuteCounter = 1; //reset the execute counter.
                    _changeMonitor.ChangeCommunTimerInterval(communeTmrInterval);
                }
            }
        }

        /// <summary>
        /// IOserver2000 change detection handle.
        /// </summary>
        /// <param name="e"></param>
        private void ProcessCommunChangeDetectedMultiThread(WirelessCommunEventArgs e)
        {
            // A zero command returns before any timer change or lock lookup, and Completed is left
            // as the caller set it.
            if (e.Cmd == 0)
            {
                return;
            }

            // Every nonzero commun command counts as a non-wireless call, so a stream of them
            // keeps the timer short for only two further ticks.
            this.ChangeCommunTimer(false);

            // Completed stays false for commands that belong to a wireless lock. It is set true
            // only when the panel has no lock, so the caller can treat that command as done.
            e.Completed = false;
            /// IOserver2000 only knows panel number but doesn't know if it is wirleess lock.
            /// need to find out first.
            lastFailedLockId = "";
            // A null lock means the panel number does not belong to any wireless lock this helper
            // knows.
            ThreadSafeLock lck = GetLockFromPanelNum(e.PnlNo);
            if (lck == null)
            {
                e.Completed = true;
                return;
            }

            // Only the first delivery (Counter 1) enqueues the command and sets its commun status
            // from PktNum. Later deliveries of the same command do neither, so it is never queued
            // twice.
            if (e.Counter == 1)//first time recevied, add to list
            {
                gwCommandQueue.AddCmdToGatewayQueue(e, lck);
                csbl.SetWLCommunStatus(e.PktNum);
            }
        }

        /// <summary>
        /// Handles the ChangeDetected event of the changeMonitor object
        /// </summary>
        private void _changeMonitor_CommunDetected(object sender, WirelessCommunEventArgs e)
        {
            ProcessCommunChangeDetectedMultiThread(e);
        }


        public void CheckIPChangeDetected()
        {
            foreach (ThreadSafeGateway gw in Gateways)
            {
                gw.CheckIPChange();
            }
        }

        /// <summary>
        /// Generates a local event based on the result of a data download to a lock
        /// </summary>
        /// <param name="gr">Result of Download</param>
        /// <param name="lck">Lock the download was sent to</param>
        /// <returns>True for result types where the download has to be queued for later, false otherwise</returns>
        private bool GenerateDataDownloadEvent(GatewayResponse gr, ThreadSafeLock lck)
        {
            // Only the queue-later group returns true. Success and InvalidResponse raise alert 28,
            // and DownloadWarning raises 29; all three return false. Any other response, such as
            // BadResponse, raises no event and also returns false. Callers use a true result to
            // call LogCommun with its final flag true, so the download is recorded for another
            // attempt.
            bool doPostDownloadThreadLevelCheck = false;
            switch (gr)
            {
                case GatewayResponse.Success:
                case GatewayResponse.InvalidResponse:
                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, 28, 0, 0);
                    break;
                case GatewayResponse.DownloadInProgressDownloadNotStarted:
                case GatewayResponse.BatterLowDownlaodNotStarted:
                case GatewayResponse.GeneralFailure:
                case GatewayResponse.Timeout:
                case GatewayResponse.LostPackets:
                    //Network unavailable, queue download for later
                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_DownloadQueued, 0, 0);
                    doPostDownloadThreadLevelCheck = true;
                    break;
                case GatewayResponse.DownloadWarning:
                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, 29, 0, 0);
                    break;
            }
            return doPostDownloadThreadLevelCheck;
        }

        /// <summary>
        /// Active schedules for the panel as of now are each marked inactive. After a 5-second
        /// sleep on this thread, ScheduleChangeIsActive is run to switch them on again. If the data
        /// set has rows but none match the panel, there is no sleep, but ScheduleChangeIsActive
        /// still runs. With no data at all, nothing is done.
        /// </summary>
        private void ReactivateScheduleChanges(int panelNo)
        {
            DataSet ds = ClientDataHandler.ClientData.GetAllActiveSchedulesForPanel(DateTime.Now, panelNo);
            if (ds.GotData())
            {
                // The filter compares the PnlNo column with the quoted panel number; for panel 12
                // the expression is PnlNo = '12'.
                DataRow[] dr = ds.Tables[0].Select("PnlNo = '" + panelNo.ToString() + "'");
                if (dr.Length > 0)
                {
                    //there are some schedules found.
                    foreach (DataRow row in dr)
                    {
                        //set to non-active then deactivate will not executed.
                        ClientDataHandler.ClientData.UpdateActivationOnScheduledChange((Guid)row["caObjectId"], false);
                    }
                    //wait 5 seconds to execute deactivateschedule. 
                    Thread.Sleep(5000);
                }
                //run it again to re-active the schedule.
                ClientDataHandler.ClientData.ScheduleChangeIsActive(DateTime.Now, panelNo);
            }
        }
        #region Full and Data Downloads
        /// <summary>
        /// This function handles the downloading of data from the Databse into the Selected WL Lock
        /// </summary>
        private void DownloadItems(CommandToProcess tpdata, bool bSend = true)
        {
            // The download kind comes from Val1 cast to PanelDownloadType, and each case calls one
            // operation on the lock. bSend is honored only by the UpdateFirmware, FullDownload and
            // BadgeDownload cases; the remaining cases send to the lock whatever bSend is. NotSet,
            // and any Val1 without a case, does nothing.
            ThreadSafeLock lck = tpdata.lck;
            WriteToLog(lck?.ToString());
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            try
            {

                if (lck != null)
                {
                    //Targetted special downloads are in Val1, define in WirelessCommandType
                    switch ((PanelDownloadType)e.Val1.Value)
                    {
                        case PanelDownloadType.NotSet://0: //This should not be used - Initial Database
                            break;
                        case PanelDownloadType.UpdateFirmware:
                            {
                                // The executed count and the Completed flag are copied out of the
                                // command. They are passed by ref, together with
                                // firmWareInProgress, so CanDownloadFirmWare can update all three.
                                int executedCount = 0;
                                var completed = false;
                                bool firmWareInProgress = false;
                                if (tpdata != null)
                                {
                                    executedCount = tpdata.Executed;
                                    if (tpdata.ChangeCommunEventArgs != null)
                                    {
                                        completed = tpdata.ChangeCommunEventArgs.Completed;
                                    }
                                }
                                bool canDownloadFirmWare = false;
                                // Without a gateway, canDownloadFirmWare stays false and no
                                // firmware download starts.
                                if (lck != null && lck.Gateway != null)
                                {
                                    canDownloadFirmWare = lck.Gateway.CanDownloadFirmWare(bSend, lck, ref firmWareInProgress, ref executedCount, ref completed);
                                }
                                // Updated counts are written back only on a non-send pass while
                                // firmware is in progress. On a send pass, or when no update is in
                                // progress, the values returned by CanDownloadFirmWare are
                                // discarded.
                                if (!bSend & firmWareInProgress)
                                {
                                    if (tpdata != null)
                                    {
                                        tpdata.Executed = executedCount;
                                        if (tpdata.ChangeCommunEventArgs != null) tpdata.ChangeCommunEventArgs.Completed = completed;
                                    }
                                }
                                if (canDownloadFirmWare)
                                {
                                    FirmwareDownload(tpdata);
                                }
                            }
                            break;
                        case PanelDownloadType.FullDownload://15: //PanelFullDownload
                            {
                                if (bSend)
                                {
                                    // A Val3 of 1 suppresses the alerts for this download: no
                                    // DownloadStarted event is raised and
                                    // GenerateDataDownloadEvent is not called.
                                    if (MiscUtils.NullableIntToInt(e.Val3) != 1)
                                    {
                                        AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_DownloadStarted, 0, 0);
                                    }
                                    try
                                    {
                                        // Failures while updating the communication database are
                                        // ignored so the full download still runs.
                                        csbl.UpdateComDB(_cluster, lck.PanelNumber);
                                    }
                                    catch { }
                                    GatewayResponse gr = lck.DoFullDownload();
                                    bool doPostDownloadThreadLevelCheck = false;
                                    if (MiscUtils.NullableIntToInt(e.Val3) != 1)
                                    {
                                        doPostDownloadThreadLevelCheck = GenerateDataDownloadEvent(gr, lck);
                                    }
                                    else
                                    {
                                        // When alerts are suppressed, the same five responses that
                                        // GenerateDataDownloadEvent treats as queue-later are
                                        // tested here. A failed download is therefore re-recorded
                                        // whether or not alerts were raised.
                                        doPostDownloadThreadLevelCheck = gr == GatewayResponse.DownloadInProgressDownloadNotStarted || gr == GatewayResponse.BatterLowDownlaodNotStarted || gr == GatewayResponse.GeneralFailure || gr == GatewayResponse.Timeout || gr == GatewayResponse.LostPackets;
                                    }

                                    // Both cleanups run for every response, and they run before a
                                    // failed download is recorded again through LogCommun. SvrId
                                    // and ChangeType must be non-null here, or Value throws into
                                    // the outer catch.
                                    CleanupWireless(e.SvrId.Value, lck.PanelNumber, e.ChangeType.Value);
                                    CleanupWirelessCommun(lck.PanelNumber);
                                    if (doPostDownloadThreadLevelCheck)
                                    {
                                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber, 1, 0, 0, 0, 0, lck, true);
                                    }

                                    // This runs after every sent full download, whatever its
                                    // result, and can block this thread for 5 seconds.
                                    ReactivateScheduleChanges(lck.PanelNumber);
                                }
                                else
                                {
                                    // Nothing is sent on a non-send pass; the full download is
                                    // only recorded, with the final flag false. The fourth
                                    // argument is 0 here, whereas FirmwareDownload passes
                                    // (int)PanelDownloadType.FullDownload.
                                    LogCommun(lck.Gateway.Cluster, lck.PanelNumber, 1, 0, 0, 0, 0, lck, false);
                                }
                            }
                            break;
                        case PanelDownloadType.BadgeDownload://3: // Download Badge Data
                            // A successful badge download raises its alert unless Val2 is 1. A
                            // failed one is recorded with the BadgeDownload type so the badge
                            // download can be attempted again.
                            if (bSend)
                            {
                                if (lck.DoBadgeDownload())
                                {
                                    if (Convert.ToInt32(e.Val2.Value) != 1)
                                    {
                                        AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_DownloadBadgeData,
                                            0, 0);
                                    }
                                }
                                else
                                {
                                    LogCommun(lck.Gateway.Cluster, lck.PanelNumber, 1, (int)PanelDownloadType.BadgeDownload,
                                        0, 0, 0, lck, true);
                                }
                            }
                            else
                            {
                                LogCommun(lck.Gateway.Cluster, lck.PanelNumber, 1, (int)PanelDownloadType.BadgeDownload,
                                    0, 0, 0, lck, false);
                            }
                            break;
                        // ReaderDownload and PanelConfig both call DoReaderDownload and differ
                        // only in the alert raised. A failure raises nothing and is not recorded
                        // through LogCommun.
                        case PanelDownloadType.ReaderDownload://4: // Download Reader Configuration
                            if (lck.DoReaderDownload())
                            {
                                AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_DownloadReader,
                                            0, 0);
                            }
                            break;
                        case PanelDownloadType.PanelConfig://6: //Download Panel Configuration Datset (Currently same as Reader)
                            if (lck.DoReaderDownload())
                            {
                                AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_DownloadPanel,
                                            0, 0);
                            }
                            break;
                        // AccessPrivileges refreshes badge formats, while AccessPrivilegesDT below
                        // performs a badge download. In these cases a false result is silently
                        // dropped.
                        case PanelDownloadType.AccessPrivileges://8: //Download Reader Access
                            if (lck.DoRefreshBadgeFormats())
                            {
                                AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_DownloadReaderAccess,
                                            0, 0);
                            }
                            break;
                        case PanelDownloadType.AccessPrivilegesDT://9: //Acess Privileges Dont't Overwrite
                            if (lck.DoBadgeDownload())
                            {
                                AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName,
                                        ConstantUtil.Alert_Wireless_DownloadAccessPrivDT,
                                        0, 0);
                            }
                            break;
                        case PanelDownloadType.TimeSchedules://10: // Time Schedules
                            if (lck.DoTimeScheduleDownload())
                            {
                                AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName,
                                        ConstantUtil.Alert_Wireless_DownloadTimeSchedule,
                                        0, 0);
                            }
                            break;
                        case PanelDownloadType.FacilityCodes://11: // Facility Codes
                            if (lck.DoRefreshFacilityCodes())
                            {
                                AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName,
                                        ConstantUtil.Alert_Wireless_DownloadFacilityCodes,
                                        0, 0);
                            }
                            break;
                        case PanelDownloadType.Holidays://12: // Holidays
                            if (lck.DoRefreshHolidays())
                            {
                                AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName,
                                        ConstantUtil.Alert_Wireless_DownloadHolidays,
                                        0, 0);
                            }
                            break;
                        case PanelDownloadType.Category://13: // Time Category
                            {
                                // The panel number comes from the event's PnlNo rather than from
                                // the lock, and a null PnlNo throws into the outer catch.
                                if (lck.DoCategoryCounterDownload(e.PnlNo.Value))
                                {
                                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName,
                                            ConstantUtil.Alert_Wireless_DownloadTimeCategory,
                                            0, 0);
                                }
                            }
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are logged only when both the lock and the logger exist; otherwise they
                // are swallowed.
                if (lck != null && Log != null)
                {
                    Log.ErrorFormat("DownloadItems(): Download Error on lock {0}: {1}", 
                        lck.LockName, ex);
                }
            }
        }
        #endregion
        #region Threat Level Update
        /// <summary>
        /// Sends Threat Level Data to a LCDR-WM-1
        /// </summary>
        /// <param name="tpdata">The command to process</param>
        /// <param name="bSend">Whether the data is sent to the lock</param>
        /// <returns></returns>
        public bool DoThreatLevelUpdate(CommandToProcess tpdata, bool bSend = true)
        {
            // The returned value is false on every path.
            bool value = false;
            DataSet ds = new DataSet();
            // The query covers all active threat-level rows across every panel, not only the
            // command's lock. Its rows serve only as a gate: any data at all triggers ThreatLevel.
            string sql = @"
select la.PnlRef, la.RdrNo, mat.DenyAccess,at.CatNumber,mat.Active, p.ZENMEZONo,p.ComPort, p.PanelType, mat.LockdownID,p.LockExpAddress,p.LockId
from MActiveThreatLevel mat join ActiveThreatLevel at
on mat.LockdownID=at.LockdownID join LockdownAreas la
on mat.LockoutArea= la.AreaNo join Panel p
on la.PnlRef=p.PnlNo
where mat.Active=1
";
            string errorMessage = string.Empty;
            // The error message filled by SqlQuery is not examined; a failed query simply yields
            // no data, so ThreatLevel is not called.
            ds = ClientDataHandler.ClientData.SqlQuery(sql, ref errorMessage);
            if (ds.GotData())
            {
                ThreatLevel(tpdata, bSend);
            }
            return value;
        }
        #endregion

        #region Lockdown Update
        /// <summary>
        /// The returned value is false on every path; the work is delegated to LockDownDoors, and
        /// bSend is passed through to it.
        /// </summary>
        public bool DoLockdownUpdate(CommandToProcess tpdata, bool bSend = true)
        {
            bool value = false;
            // Lockdown
            LockDownDoors(tpdata, bSend);
            return value;
        }
        #endregion

        #region Firmware Update
        private void FirmwareDownload(CommandToProcess tpdata)
        {
            // No lock null check is made here, so the caller must supply a command with a lock.
            ThreadSafeLock lck = tpdata.lck;
            // Generate the potential wireless communication events
            AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_UpdateFirmware, 0, 0);
            // The response defaults to GeneralFailure. A command without change event arguments
            // therefore raises the firmware-failed alert and nothing is sent.
            GatewayResponse gr = GatewayResponse.GeneralFailure;
            bool doPostDownloadThreadLevelCheck = false;
            if (tpdata.ChangeEventArgs != null)
            {
                // Val4 selects full (>0) or patch firmware. A null Val4 compares false, so it
                // selects the patch path.
                if (tpdata.ChangeEventArgs.Val4 > 0)
                {
                    gr = lck.DownloadLockFirmware(true);//download full firmware.
                }
                else
                {
                    gr = lck.DownloadLockFirmware(false);//download patch firmware.
                }
            }

            switch (gr)
            {
                case GatewayResponse.Success:
                case GatewayResponse.InvalidResponse:
                    {
                        try
                        {
                            // The lock type is captured before the status request so a type
                            // reported differently after the firmware load can be detected. The
                            // 5-second sleep comes before the request.
                            byte lockType = lck.LockType;
                            Thread.Sleep(5000);
                            // Full firmware requests status from all locks on the gateway, while a
                            // patch requests status for this lock only.
                            if (tpdata.ChangeEventArgs.Val4 > 0)
                            {
                                lck.Gateway.SendLockStatusUpdateRequest(true);
                            }
                            else
                            {
                                lck.Gateway.SendSingleLockStatusUpdateRequest(false, lck);
                            }

                            // A changed lock type is stored through ReplaceLockPanelRecord with
                            // the panel, the new type and a UTC timestamp. The returned result set
                            // is not used.
                            if (lockType != lck.LockType)
                            {
                                QueryParamList queryParamList = new QueryParamList();

                                queryParamList.AddParam("PnlNo", DbType.Int32, lck.PanelNumber);
                                queryParamList.AddParam("LockType", DbType.Int32, lck.LockType);
                                queryParamList.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);

                                ClientDataHandler.ClientData.GetResultSet("ReplaceLockPanelRecord", queryParamList);
                            }

                            csbl.UpdateComDB(_cluster, lck.PanelNumber);
                        }
                        catch { }
                        
                        AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_UpdateFirmwareFinished, 0, 0);
                        AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_DownloadStarted, 0, 0);
                        // A successful firmware load is always followed by a full download and a
                        // call that turns gateway events back on. This is the only path that can
                        // set doPostDownloadThreadLevelCheck.
                        GatewayResponse responseFullDownload = lck.DoFullDownload();
                        lck.Gateway.TurnOnEvents();

                        doPostDownloadThreadLevelCheck = GenerateDataDownloadEvent(responseFullDownload, lck);
                    }
                    break;
                // Each failure response raises its own alert. BatterLowDownlaodNotStarted,
                // DownloadWarning and any unlisted response raise nothing here.
                case GatewayResponse.DownloadInProgressDownloadNotStarted:
                    //Send Event: Network unavailable
                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_DownloadInProgress, 0, 0);
                    break;
                case GatewayResponse.GeneralFailure:
                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_UpdateFirmwareFailed, 0, 0);
                    break;
                case GatewayResponse.Timeout:
                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, ConstantUtil.Alert_Wireless_UpdateFirmwareTimedOut, 0, 0);
                    break;
                case GatewayResponse.LostPackets:
                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, 37, 0, 0);
                    break;
                case GatewayResponse.BadResponse:
                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, 31, 0, 0);
                    break;
            }
            

            // Commun cleanup and DeleteWirelessLock run for every outcome, including a failed or
            // timed-out firmware update.
            CleanupWirelessCommun(lck.PanelNumber);
            csbl.DeleteWirelessLock(lck.PanelNumber);

            // Only a full download that failed after the firmware loaded is recorded for retry; a
            // failed firmware update itself is not recorded here.
            if (doPostDownloadThreadLevelCheck)
            {
                //Send Event: The Lock has unprocessed updates on the Panel
                LogCommun(lck.Gateway.Cluster, lck.PanelNumber, 1, (int)PanelDownloadType.FullDownload, 0, 0, 0, lck, true);
            }

        }

        #endregion

        #region Door Manual Control
        /// <summary>
        /// Sends a manual door command to a wireless lock
        /// </summary>
        /// <param name="tpdata">The command to process</param>
        /// <param name="bSend">Whether the command is sent to the lock</param>
        private void ManualDoorControl(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            // The lock is looked up again from the event's panel number rather than taken from the
            // command, so a null PnlNo throws into the catch below.
            ThreadSafeLock lck = GetLockFromPanelNum(e.PnlNo.Value);
            try
            {
                if (lck != null)
                {
                    int alert = 0;
                    // The low 7 bits of Val2 select one of codes 1 to 11, which rewrites Val2 to
                    // the lock command and picks the alert. Example: Val2 = 131 (0x83) gives 131 &
                    // 0x7f = 3, so Val2 becomes 1 and the alert is 249. Any other code leaves Val2
                    // unchanged and the alert at 0, so DoorStatus returns an empty string.
                    switch (e.Val2.Value & 0x7f)
                    {
                        case 1:
                            e.Val2 = 16;
                            alert = 243;
                            break;
                        case 2:
                            e.Val2 = 32;
                            alert = 242;
                            break;
                        case 3:
                            e.Val2 = 1;
                            alert = 249;
                            break;
                        case 4:
                            e.Val2 = 17;
                            alert = 244;
                            break;
                        case 5:
                            e.Val2 = 33;
                            alert = 246;
                            break;
                        case 6:
                            e.Val2 = 2;
                            alert = 248;
                            break;
                        case 7:
                            e.Val2 = 18;
                            alert = 245;
                            break;
                        case 8:
                            e.Val2 = 34;
                            alert = 247;
                            break;
                        case 9:
                            e.Val2 = 3;
                            alert = 250;
                            break;
                        case 10:
                            e.Val2 = 19;
                            alert = 251;
                            break;
                        case 11:
                            e.Val2 = 35;
                            alert = 252;
                            break;
                    }

                    // The reader row is found from the lock's panel and Val1. If no row exists, dr
                    // is null, and indexing RdrNo below throws into the catch, so no command is
                    // sent.
                    DataRow dr = csbl.GetReader(lck.PanelNumber, Convert.ToInt32(e.Val1)).Tables[0].Select().FirstOrDefault();
                    var ManPrior = 0;
                    if (dr != null && !dr.IsNull("ManPrior"))
                        ManPrior = (int)dr["ManPrior"];

                    AlertService.Instance.LocalEvent(lck.PanelNumber, lck.LockName, alert, Convert.ToInt32(dr["RdrNo"]), 0);

                    // Val2 is cut to its low byte and Val4 to a ushort. A null Val4 throws here
                    // after the alert has already been raised.
                    DoManualDoorControl(e.PnlNo.Value, (byte)(e.Val2.Value & 0xff), (ushort)e.Val4.Value, e.Val1.Value, DoorStatus(alert));
                }

            }
            catch (Exception ex)
            {
                if (lck != null)
                {
                    Log.ErrorFormat("ManualDoorControl(): Error on lock {0}: {1}", lck.LockName, ex);
                }
            }
        }



        /// <summary>
        /// Alert codes map to localized status text: secure, disabled plus secure, unlocked, or
        /// disabled plus unlocked. An unlisted code, including 0, gives an empty string.
        /// </summary>
        private string DoorStatus(int alertType)
        {
            var status = "";
            switch (alertType)
            {
                case 243:
                case 244:
                case 245:
                case 248:
                case 249:
                    status = LanguageLoader.GetText("String_Door_Secure.");
                    break;
                case 242:
                case 246:
                case 247:
                    status = LanguageLoader.GetText("OperatorView_Disable") + ", " + LanguageLoader.GetText("String_Door_Secure.");
                    break;
                case 250:
                case 251:
                    status = LanguageLoader.GetText("StatusDefs_DOOR_Unlocked");
                    break;
                case 252:
                    status = LanguageLoader.GetText("OperatorView_Disable") + ", " + LanguageLoader.GetText("StatusDefs_DOOR_Unlocked");
                    break;
            }

            return status;
        }


        /// <summary>
        /// Val2 packs two values. Because + binds tighter than &amp;, the command byte is (Val2 +
        /// 7) &amp; 0x0f, and the second value is Val2 &gt;&gt; 4. Example: Val2 = 33 gives (33 +
        /// 7) &amp; 15 = 8 and 33 &gt;&gt; 4 = 2. bSend is ignored, and no status text is passed.
        /// </summary>
        private void ManualRelayCommand(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            ThreadSafeLock lck = GetLockFromPanelNum(e.PnlNo.Value);
            try
            {
                if (lck != null)
                {
                    DoManualDoorControl(e.PnlNo.Value, (byte)(e.Val2.Value + 7 & 0x0f), (ushort)(e.Val2.Value >> 4), e.Val1.Value, "");
                }
            }
            catch (Exception ex)
            {
                if (lck != null)
                {
                    Log.ErrorFormat("ManualRelayCommand(): Error on lock {0}: {1}", lck.LockName, ex);
                }
            }
        }

        #endregion
        #region Delete Operations
        /// <summary>
        /// Nothing is done, or recorded, while the lock has scheduled updates pending.
        /// </summary>
        private void DeleteBadge(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            ThreadSafeLock lck = tpdata.lck;
            if (lck != null)
            {
                try
                {
                    if (!LockHasScheduledUpdates(lck))
                    {
                        HolidayMetadata holidayMetadata = null;
                        // Holiday metadata in Extra2 with RequireDownload set means the lock's
                        // holidays are refreshed before the card is deleted.
                        if (e.Metadata != null && e.Metadata.Extra2 is HolidayMetadata)
                        {
                            holidayMetadata = e.Metadata.Extra2 as HolidayMetadata;
                        }

                        if (bSend)
                        {
                            if (holidayMetadata != null && holidayMetadata.RequireDownload)
                            {
                                if (!lck.DoRefreshHolidays())
                                {
                                    LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
            2577, 0, 0, 0, 0, lck, true);
                                }
                            }
                            // The card is deleted using the low byte of Val2 and Val4. On failure
                            // it is recorded as entry 50, with Val4 and Val2, so the delete can be
                            // attempted again.
                            if (!lck.DoDeleteCard((byte)(e.Val2.Value & 0xff), e.Val4.Value))
                            {
                                LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                                  50, e.Val4.Value, (int)e.Val2.Value, 0, 0, lck, true);
                            }
                        }
                        else
                        {
                            // On a non-send pass, the holiday entry is recorded with the final
                            // flag true, and the card entry with false.
                            if (holidayMetadata != null && holidayMetadata.RequireDownload)
                            {
                                LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
        2577, 0, 0, 0, 0, lck, true);
                            }
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                              50, e.Val4.Value, (int)e.Val2.Value, 0, 0, lck, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogError("DeleteBadge()", ex, lck, lck?.Gateway);
                }
            }
        }

        /// <summary>
        /// The lock and gateway are optional; the ?. operators leave the lock name or MAC blank
        /// when either is null.
        /// </summary>
        private void LogError(string message, Exception err, 
            ThreadSafeLock lck=null, ThreadSafeGateway gateway=null)
        {
            try
            {
                var messageToLog = $"{message} : Lock: {lck?.LockName} MAC: {gateway?.MACAddress}";
                // The message and the exception are passed as format arguments; the outer catch
                // keeps logging from ever raising.
                if (Log != null) Log.ErrorFormat("{0} {1}", messageToLog, err);
            }catch
            {

            }
        }

        /// <summary>
        /// bSend is ignored, so the lock is always removed from its gateway. The wasPaired result
        /// is discarded, and the gateway status is updated afterwards.
        /// </summary>
        private void DeletePanelReader(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            try
            {
                if (lck != null)
                {
                    Boolean wasPaired;
                    lck.Gateway.RemoveLock(lck, out wasPaired, true);
                    UpdateGatewayStatus(lck.Gateway);
                }
            }
            catch (Exception ex)
            {
                LogError("DeletePanelReader()", ex, lck, lck?.Gateway);
            }
        }
        /// <summary>
        /// A command with a lock updates that lock only; otherwise, a command with a gateway
        /// updates every lock on it. Val1 cut to a byte names the schedule to download.
        /// </summary>
        private void DeleteSchedule(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            ThreadSafeGateway gw = tpdata.gateway;
            ThreadSafeLock lck = tpdata.lck;
            try
            {
                if (lck != null)
                {
                    if (!LockHasScheduledUpdates(lck))
                    {
                        if (bSend)
                        {
                            // Download single schedule
                            if (!lck.DoSingleTimeScheduleDownload((byte)e.Val1.Value))
                            {
                                LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                                  ConstantUtil.Alert_Wireless_ScheduleNotSent, (byte)e.Val1.Value, 0, 0, 0, lck, true);
                            }
                        }
                        else
                        {
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                              ConstantUtil.Alert_Wireless_ScheduleNotSent, (byte)e.Val1.Value, 0, 0, 0, lck, false);
                        }
                    }
                }
                else if (gw != null)
                {
                    #region Download Schedule to all gateway
                    try
                    {
                        if (bSend)
                        {
                            // The gateway's stay-receive timer is set for downloading before the
                            // loop. It is reset to 0 after the try, so the reset still happens if
                            // the loop throws.
                            SendStayRxLocal(gw, ConstantUtil.WlTimerDownloadingTime);
                        }
                        foreach (ThreadSafeLock l in gw.Locks)
                        {
                            try
                            {
                                // Locks with scheduled updates pending are skipped and nothing is
                                // recorded for them.
                                if (!LockHasScheduledUpdates(l))
                                {
                                    if (bSend)
                                    {
                                        // Download single schedule
                                        if (!l.DoSingleTimeScheduleDownload((byte)e.Val1.Value))
                                        {
                                            LogCommun(l.Gateway.Cluster, l.PanelNumber,
                                              ConstantUtil.Alert_Wireless_ScheduleNotSent, (byte)e.Val1.Value, 0, 0, 0, l, true);
                                        }
                                    }
                                    else
                                    {
                                        LogCommun(l.Gateway.Cluster, l.PanelNumber,
                                          ConstantUtil.Alert_Wireless_ScheduleNotSent, (byte)e.Val1.Value, 0, 0, 0, l, false);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogError("DeleteSchedule()", ex, l, l?.Gateway);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogError("DeleteSchedule()", ex, null, gw);
                    }
                    if (bSend)
                    {
                        SendStayRxLocal(gw, 0);
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogError("DeleteSchedule()", ex, lck, gw);
            }
        }

        /// <summary>
        /// This works only at gateway level; a command without a gateway does nothing. Each lock
        /// gets a full badge download.
        /// </summary>
        private void DeleteAccGrp(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeGateway gw = tpdata.gateway;
            if (gw != null)
            {
                try
                {
                    if (bSend)
                    {
                        SendStayRxLocal(gw, ConstantUtil.WlTimerDownloadingTime);
                    }

                    foreach (ThreadSafeLock l in gw.Locks)
                    {
                        try
                        {
                            
                            // A failed badge download, or an exception on a send pass, records
                            // entry 1799 with the final flag true so the lock is retried later.
                            if (!LockHasScheduledUpdates(l))
                            {
                                if (bSend)
                                {
                                    if (!l.DoBadgeDownload())
            {
                                        LogCommun(l.Gateway.Cluster, l.PanelNumber,
                                 1799, 0, 0, 0, 0, l, true);
            }
        }
                                else
                                {
                                    LogCommun(l.Gateway.Cluster, l.PanelNumber,
                                     1799, 0, 0, 0, 0, l, false);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            LogError("DeleteAccGrp()", ex, l, l?.Gateway);
                            if (bSend)
                            {
                                LogCommun(l.Gateway.Cluster, l.PanelNumber,
                                 1799, 0, 0, 0, 0, l, true);
                            }
                        }

                    }
                }
                catch (Exception)
                { }
                if (bSend)
                {
                    SendStayRxLocal(gw, 0);
                }
            }
        }

        /// <summary>
        /// Each lock on the gateway has its badge formats refreshed. A failure is recorded as entry
        /// 2118, and exceptions are swallowed without logging.
        /// </summary>
        private void DeleteBadgeFormats(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeGateway gw = tpdata.gateway;
            if (gw != null)
            {
                try
                {
                    if (bSend)
                    {
                        SendStayRxLocal(gw, ConstantUtil.WlTimerDownloadingTime);
                    }
                    // The gateway's cluster is used for every lock in this loop, rather than each
                    // lock's own gateway.
                    foreach (ThreadSafeLock l in gw.Locks)
                    {
                        try
                        {
                            if (!LockHasScheduledUpdates(l))
                            {
                                if (bSend)
                                {
                                    if (!l.DoRefreshBadgeFormats())
                                    {
                                        LogCommun(gw.Cluster, l.PanelNumber,
                                          2118, 0, 0, 0, 0, l, true);
                                    }
                                }
                                else
                                {
                                    LogCommun(gw.Cluster, l.PanelNumber,
                                      2118, 0, 0, 0, 0, l, false);
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception)
                { }
                if (bSend)
                {
                    SendStayRxLocal(gw, 0);
                }
            }
        }

        /// <summary>
        /// Unlike the other single-lock deletes, this does not check for pending scheduled updates
        /// before refreshing facility codes.
        /// </summary>
        private void DeleteFacilityCodes(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock lck = tpdata.lck;
            if (lck != null)
            {
                try
                {
                    if (bSend)
                    {
                        if (!lck.DoRefreshFacilityCodes())
                        {
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                              2311, 0, 0, 0, 0, lck, true);
                        }

                    }
                    else
                    {
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                         2311, 0, 0, 0, 0, lck, false);
                    }
                }
                catch (Exception ex)
                {
                    LogError("DeleteFacilityCodes()", ex, lck, lck?.Gateway);
                    // An exception on a send pass is recorded as entry 2311 as well as logged, so
                    // the refresh is retried.
                    if (bSend)
                    {
                        LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                          2311, 0, 0, 0, 0, lck, true);
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same lock-or-gateway pattern as DeleteSchedule, but refreshes holidays
        /// and records entry 2567 on failure or on a non-send pass.
        /// </summary>
        private void DeleteHolidays(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            ThreadSafeGateway gw = tpdata.gateway;
            ThreadSafeLock lck = tpdata.lck;
            try
            {
                if (lck != null)
                {
                    if (!LockHasScheduledUpdates(lck))
                    {
                        if (bSend)
                        {
                            if (!lck.DoRefreshHolidays())
                            {
                                LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                                  2567, 0, 0, 0, 0, lck, true);
                            }
                        }
                        else
                        {
                            LogCommun(lck.Gateway.Cluster, lck.PanelNumber,
                              2567, 0, 0, 0, 0, lck, false);
                        }
                    }
                }
                else if (gw != null)
                {
                    #region Download Holidays to all gateway
                    try
                    {
                        if (bSend)
                        {
                            SendStayRxLocal(gw, ConstantUtil.WlTimerDownloadingTime);
                        }
                        // The stay-receive window opened above covers the whole loop, and an error
                        // on one lock is logged while the remaining locks continue.
                        foreach (ThreadSafeLock l in gw.Locks)
                        {
                            try
                            {
                                if (!LockHasScheduledUpdates(l))
                                {
                                    if (bSend)
                                    {
                                        if (!l.DoRefreshHolidays())
                                        {
                                            LogCommun(gw.Cluster, l.PanelNumber,
                                              2567, 0, 0, 0, 0, l, true);
                                        }
                                    }
                                    else
                                    {
                                        LogCommun(gw.Cluster, l.PanelNumber,
                                          2567, 0, 0, 0, 0, l, false);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogError("DeleteHolidays()", ex, l, l.Gateway);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogError("DeleteHolidays()", ex, null, gw);
                    }
                    if (bSend)
                    {
                        SendStayRxLocal(gw, 0);
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogError("DeleteHolidays()", ex, lck, gw);
            }
        }
    }
}
#endregion
