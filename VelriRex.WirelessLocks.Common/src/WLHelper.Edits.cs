/*
 * Turns change notifications into work on wireless locks: each handler takes a CommandToProcess
 * carrying the change arguments plus a target lock and/or gateway, and calls the matching
 * download, refresh, reset or unlock method on the lock. When bSend is true the operation is
 * attempted, and a failure is passed to LogCommun with a numeric code and the change values. When
 * bSend is false nothing is sent and LogCommun is called with the same values plus a trailing
 * false. Several gateway-wide handlers wrap their per-lock loop between SendStayRxLocal(gtw, 60)
 * and SendStayRxLocal(gtw, 0), and catch each lock's exceptions so that one failing lock does not
 * stop the rest. Many per-lock updates run only when LockHasScheduledUpdates returns false.
 */
using VelriRex.BL.ClientDataHandler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using VelriRex.KnownObjects;
using CardAccess.Wireless.Common;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;

namespace VelriRex.WirelessLocks.Common
{
    public partial class WLHelper : WirelessBase
    {
        private void CreateLock(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;

            // Both values are required; if either is null the command is dropped without any event
            // or log.
            if (e.Val1 != null && e.Val2 != null)
            {
                // Convert.ToString with base 16 gives lowercase hex with no leading zeros, so the
                // id is padded here. For example, Val2 = 16777216 (0x1000000) gives "1000000",
                // which has 7 characters and becomes "01000000". Only the 7-character case is
                // padded, so shorter results keep their length.
                string lockID = Convert.ToString((long)e.Val2, 16);
                if (lockID.Length == 7)
                    lockID = "0" + lockID;

                AddNewLock((int)e.Val1, lockID);
            }
        }
        /// <summary>
        /// Val2 picks the mode: 16384 runs a firmware download followed by a full data download,
        /// 65535 runs a full data download, and any other value is read as bit flags that each
        /// start one partial download. Every lock on the command's gateway is processed in turn.
        /// </summary>
        private void DownloadAllLocks(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;

            ThreadSafeGateway gtw = tpdata.gateway;
            if (gtw != null)
            {

                // A gateway that reports NetworkFail is skipped entirely, with one local event
                // naming its IP address, so no lock on it is touched.
                if (gtw.CheckGatewayConnection() == GatewayResponse.NetworkFail)
                {
                    AlertService.Instance.LocalEvent(0, "Gateway - NetworkFail (Download) : " + gtw.IPAddress, 205, 0, 0);
                    return;
                }

                foreach (ThreadSafeLock l in gtw.Locks)
                {
                    try
                    {
                        // Outside firmware mode the stay-rx value of 60 is sent again before each
                        // lock, not just once. The reset to 0 happens after the loop.
                        if (e.Val2 != 16384)
                        {
                            SendStayRxLocal(gtw, 60);
                        }

                        if (e.Val2 == 16384)
                        {
                            // The lock type is copied from the lock found by panel number before
                            // the firmware download, so DownloadLockFirmware works with that type.
                            ThreadSafeLock tmpLock = GetLockFromPanelNum(l.PanelNumber);
                            l.LockType = tmpLock.LockType;
                            AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 32, 0, 0);

                            GatewayResponse wrs = l.DownloadLockFirmware(false, null);
                            switch (wrs)
                            {
                                case GatewayResponse.Error:
                                case GatewayResponse.NotSupported:
                                case GatewayResponse.InvalidResponse:
                                case GatewayResponse.NetworkFail:
                                case GatewayResponse.DownloadFail:
                                    AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 34, 0, 0);
                                    break;

                                // Success and Ignored both go on to the data download. The
                                // 7-second sleep comes before DoFullDownload and holds up this
                                // handler for every lock that reaches this case.
                                case GatewayResponse.Success:
                                case GatewayResponse.Ignored:
                                    AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 33, 0, 0);
                                    Thread.Sleep(7000);
                                    AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 23, 0, 0);
                                    GatewayResponse resp = l.DoFullDownload();
                                    GenerateDataDownloadEvent(resp, l);
                                    break;

                                case GatewayResponse.CriticalBatteryVoltage:
                                    AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 38, 0, 0);
                                    break;
                            }

                            // Cleanup runs after every firmware outcome, including the error cases
                            // and any response not listed in the switch.
                            CleanupWirelessCommun(l.PanelNumber);
                        }
                        else if (e.Val2 == 65535)
                        {
                            // Full download mode skips the firmware step and the type copy and
                            // downloads the lock's data directly.
                            ThreadSafeLock tmpLock = l;
                            AlertService.Instance.LocalEvent(tmpLock.PanelNumber, tmpLock.LockName, 23, 0, 0);
                            GatewayResponse resp = tmpLock.DoFullDownload();
                            GenerateDataDownloadEvent(resp, l);
                            CleanupWirelessCommun(l.PanelNumber);
                        }
                        else
                        {
                            // Each tested bit runs on its own, so several can be set together. For
                            // example, Val2 = 5 (bits 1 and 4) runs a badge download and then a
                            // reader download. Bits 4 and 16 both call DoReaderDownload but raise
                            // different events. Bits not tested here have no effect.
                            if ((e.Val2 & 1) != 0)
                            {
                                l.DoBadgeDownload();
                                AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 41, 0, 0);
                            }
                            if ((e.Val2 & 2) != 0)
                            {
                                l.DoTimeScheduleDownload();
                                AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 42, 0, 0);
                            }
                            if ((e.Val2 & 4) != 0)
                            {
                                l.DoReaderDownload();
                                AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 43, 0, 0);
                            }
                            if ((e.Val2 & 16) != 0)
                            {
                                l.DoReaderDownload();
                                AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 44, 0, 0);
                            }
                            if ((e.Val2 & 64) != 0)
                            {
                                l.DoRefreshBadgeFormats();
                                AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 45, 0, 0);
                            }
                            if ((e.Val2 & 128) != 0)
                            {
                                // The category counter download uses this lock's own panel
                                // number.
                                l.DoCategoryCounterDownload(l.PanelNumber);
                                // The event is raised whatever DoCategoryCounterDownload returns,
                                // as with the other bit downloads in this branch, whose results
                                // are not checked.
                                AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 46, 0, 0);
                            }
                            if ((e.Val2 & 256) != 0)
                            {
                                l.DoRefreshFacilityCodes();
                                AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 47, 0, 0);
                            }
                            if ((e.Val2 & 512) != 0)
                            {
                                l.DoRefreshHolidays();
                                // Both conditions must hold, so the holiday event is not raised
                                // during hour 0 of any day or at any time on the first day of a
                                // month, although the refresh itself still runs.
                                if (DateTime.Now.Hour != 0 && DateTime.Now.Day != 1)
                                    AlertService.Instance.LocalEvent(l.PanelNumber, l.LockName, 48, 0, 0);
                            }
                        }

                    }
                    catch { }
                }

                // Matches the per-lock SendStayRxLocal(gtw, 60) calls above. It is skipped in
                // firmware mode, where none of those calls were made.
                if (e.Val2 != 16384)
                {
                    SendStayRxLocal(gtw, 0);
                }
            }
        }

        /// <summary>
        /// Acts only on the command's lock. A failed badge download, or bSend being false, is
        /// passed to LogCommun with code 13. Exceptions are swallowed with nothing logged.
        /// </summary>
        private void NewAccessGroupForPanel(CommandToProcess tpdata, bool bSend = true)
        {
            try
            {
                ThreadSafeLock l = tpdata.lck;
                if (l != null)
                {
                    if (bSend)
                    {
                        if (!l.DoBadgeDownload())
                            LogCommun(l.Gateway.Cluster, l.PanelNumber, 13, 0, 0, 0, 0, l);
                    }
                    else
                        LogCommun(l.Gateway.Cluster, l.PanelNumber, 13, 0, 0, 0, 0, l, false);
                }
            }
            catch (Exception) { }
        }

        private void SystemSettingsChanged(WirelessChangeEventArgs e)
        {
        }

        /// <summary>
        /// Change values reach DoUnlockDoorByBadge in the order Val1, Val4, Val2, Val3, Val5. On
        /// failure LogCommun gets code 37 with Val4, Val1, Val2, Val3, so Val5 is not recorded.
        /// </summary>
        private void DoorUnlockbyBage(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            ThreadSafeLock l = tpdata.lck;
            if (l != null)
            {
                try
                {
                    // Runs only when debug logging is on, but writes through ErrorFormat, so the
                    // dump shows at error level.
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        //DEBUG
                        Log.ErrorFormat("PanelChangedBadge(): lock {0}=> ChangeType: {1}, Cluster: {2}, Completed: {3}, PnlNo: {4}, SvrId: {5}, Val1: {6}, Val2: {7}, Val3: {8}, Val4: {9}, Val5: {10}",
                                    l.LockName,
                                    e.ChangeType, e.Cluster, e.Completed, e.PnlNo, e.SvrId, e.Val1, e.Val2, e.Val3, e.Val4, e.Val5);
                        //End DEBUG
                    }
                    // The casts need Val1 to Val5 to hold values. A missing one throws, and the
                    // catch below logs it against the lock name.
                    if (!l.DoUnlockDoorByBadge((int)e.Val1, (long)e.Val4, (int)e.Val2, (int)e.Val3, (int)e.Val5))
                        LogCommun(l.Gateway.Cluster, l.PanelNumber, 37, (long)e.Val4, (int)e.Val1, (long)e.Val2, (int)e.Val3, l);
                }
                catch (Exception exc)
                {
                    if (Log != null)
                    {
                        Log.ErrorFormat("PanelChangedBadge(): Lock {0} Error : {1}",
                                    l.LockName, ExceptionHelper.GetFullErrorMessage(exc));
                    }
                }
            }
        }

        /// <summary>
        /// Two argument layouts are handled. When Val5 is 9, the badge is in Val2 and the lock's
        /// scheduled-update state is not checked. Otherwise the badge is in Val4, and the refresh
        /// runs only if LockHasScheduledUpdates is false. In both layouts Val1 is passed first to
        /// DoRefreshBadge.
        /// </summary>
        private void PanelChangedBadge(CommandToProcess tpdata, bool bSend = true)
        {
            // Set to 1 only when the metadata asks for a holiday download and DoRefreshHolidays
            // fails. It is then passed to LogCommun, but only if the badge refresh also fails or
            // bSend is false.
            int bDownloadHolidays = 0;
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            ThreadSafeLock l = tpdata.lck;
            if (l != null)
            {
                try
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        //DEBUG
                        Log.ErrorFormat("PanelChangedBadge(): lock {0}=> ChangeType: {1}, Cluster: {2}, Completed: {3}, PnlNo: {4}, SvrId: {5}, Val1: {6}, Val2: {7}, Val3: {8}, Val4: {9}, Val5: {10}",
                                    l.LockName,
                                    e.ChangeType, e.Cluster, e.Completed, e.PnlNo, e.SvrId, e.Val1, e.Val2, e.Val3, e.Val4, e.Val5);
                        //End DEBUG
                    }
                    if (e.Val5.HasValue && e.Val5 == 9)
                    {
                        // A badge that IsPIVBadge reports returns at once, with no refresh and no
                        // LogCommun entry.
                        if (IsPIVBadge(l, (long)e.Val2, (int)e.Val1))
                            return;

                        if (bSend)
                        {
                            // The holiday refresh comes before the badge refresh, so a lock that
                            // needs new holidays gets them first.
                            if (e.Metadata != null && e.Metadata.Extra2 is HolidayMetadata)
                            {
                                HolidayMetadata hm = (e.Metadata.Extra2) as HolidayMetadata;
                                if (hm != null)
                                {
                                    if (hm != null && hm.RequireDownload && !l.DoRefreshHolidays())
                                        bDownloadHolidays= 1;
                                }
                            }

                            // DoRefreshBadge signals failure with a negative return value, not
                            // with false.
                            if (l.DoRefreshBadge((int)e.Val1, (long)e.Val2) < 0)
                                LogCommun(l.Gateway.Cluster, l.PanelNumber, 5, (long)e.Val2, (int)e.Val1, bDownloadHolidays, 0, l);
                        }
                        else
                            LogCommun(l.Gateway.Cluster, l.PanelNumber, 5, (long)e.Val2, (int)e.Val1, bDownloadHolidays, 0, l, false);
                    }
                    else
                    {
                        // Same PIV check as above, but on the badge number from Val4.
                        if (IsPIVBadge(l, (long)e.Val4, (int)e.Val1))
                            return;

                        // If the lock already has scheduled updates, nothing is sent or logged for
                        // this change.
                        if (!LockHasScheduledUpdates(l))
                        {
                            if (bSend)
                            {
                                if (e.Metadata != null && e.Metadata.Extra2 is HolidayMetadata)
                                {
                                    HolidayMetadata hm = (e.Metadata.Extra2) as HolidayMetadata;
                                    if (hm != null)
                                    {
                                        if (hm != null && hm.RequireDownload && !l.DoRefreshHolidays())
                                            bDownloadHolidays = 1;
                                    }
                                }

                                // The extra argument is true only when Val3 is 2.
                                if (l.DoRefreshBadge((int)e.Val1, (long)e.Val4, e.Val3.Value == 2) < 0)
                                    LogCommun(l.Gateway.Cluster, l.PanelNumber, 5, (long)e.Val4, (int)e.Val1, bDownloadHolidays, 0, l);
                            }
                            else
                                LogCommun(l.Gateway.Cluster, l.PanelNumber, 5, (long)e.Val4, (int)e.Val1, bDownloadHolidays, 0, l, false);
                        }
                    }
                }
                catch (Exception exc)
                {
                    if (Log != null)
                    {
                        Log.ErrorFormat("PanelChangedBadge(): Lock {0} Error : {1}",
                                    l.LockName, ExceptionHelper.GetFullErrorMessage(exc));
                    }
                }
            }

        }
        

        /// <summary>
        /// When Val5 is 9 only the command's lock is refreshed. Otherwise every lock on the
        /// command's gateway whose panel passes PanelDownloadEnabledBadgeFac is refreshed. Code 16
        /// is logged on failure or when bSend is false.
        /// </summary>
        private void NewChangedBadge(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
            if (e.Val5.HasValue && e.Val5 == 9)
            {
                ThreadSafeLock l = tpdata.lck;
                if (l != null)
                {
                    try
                    {
                        if (bSend)
                        {
                            // Unlike PanelChangedBadge, Val2 is cast to int before being passed as
                            // the badge argument.
                            if (l.DoRefreshBadge((int)e.Val1, (int)e.Val2) < 0)
                                LogCommun(l.Gateway.Cluster, l.PanelNumber, 16, (long)e.Val2, (int)e.Val1, 0, 0, l);
                        }
                        else
                            LogCommun(l.Gateway.Cluster, l.PanelNumber, 16, (long)e.Val2, (int)e.Val1, 0, 0, l, false);
                    }
                    catch (Exception ex)
                    {
                        LogError("NewChangedBadge()", ex, l, l.Gateway);
                    }
                }
            }
            else
            {
                ThreadSafeGateway gtw = tpdata.gateway;
                if (gtw != null)
                {
                    try
                    {
                        // Makes the stay-rx value of 60 go out at most once, just before the first
                        // lock that passes the filter. A gateway with no matching lock gets
                        // neither stay-rx call.
                        bool bFirst = false;

                        foreach (ThreadSafeLock l in gtw.Locks)
                        {
                            try
                            {
                                // A null result from ClientData skips the lock, including its
                                // scheduled-update check and any log entry.
                                if(ClientData.PanelDownloadEnabledBadgeFac(l.PanelNumber, (int)e.Val2, (int)e.Val1) != null)
                                {
                                    if (!bFirst)
                                    {
                                        bFirst = true;
                                        if (bSend)
                                            SendStayRxLocal(gtw, 60);
                                    }
                                    if (!LockHasScheduledUpdates(l))
                                    {
                                        if (bSend)
                                        {
                                            if (l.DoRefreshBadge((int)e.Val1, (int)e.Val2) < 0)
                                                LogCommun(gtw.Cluster, l.PanelNumber, 16, (long)e.Val2, (int)e.Val1, 0, 0, l);

                                        }
                                        else
                                            LogCommun(gtw.Cluster, l.PanelNumber, 16, (long)e.Val2, (int)e.Val1, 0, 0, l, false);
                                    }
                                }
                                
                            }
                            catch (Exception)
                            { }
                        }

                        // The reset to 0 is sent only if a lock passed the filter and bSend is
                        // true, the same conditions under which 60 was sent.
                        if (bFirst)
                            if (bSend)
                                SendStayRxLocal(gtw, 0);
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        /// <summary>
        /// Deleting removes the lock from its gateway and deletes its stored status. Otherwise the
        /// panel must be Enabled in its config and must have a row from
        /// GetPanelFromNumberWithPanelHoliday. Then the gateway list is updated from the
        /// workstation, the lock is created if missing, and a reader download is run.
        /// </summary>
        private void PanelEdit(CommandToProcess tpdata, bool bSend = true)
        {
            try
            {
                bool bExists = false;
                WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
                if (e.IsDelete)
                {
                    ThreadSafeLock l = tpdata.lck;
                    if (l != null)
                    {
                        bool bExisted; ;
                        l.Gateway.RemoveLock(l, out bExisted);
                        // PnlNo is read from the change arguments, not from the lock, so the
                        // status row deleted is the one the change names.
                        ClientData.DeleteLockStatus(e.PnlNo.Value);
                    }
                }
                else
                {
                    QueryParamList qpl = new QueryParamList();
                    qpl.AddParam("PnlNo", DbType.Int32, e.PnlNo.Value);

                    DataRow drPnl = null;
                    var ds = ClientData.GetResultSet("GetPanelFromNumberWithPanelHoliday", qpl);
                    if (MiscUtils.GotData(ds))
                    {
                        // Only the first row of the first table is used, and drPnl stays null when
                        // no data comes back.
                        drPnl = ds.Tables[0].Select().FirstOrDefault();
                    }

                    var panels = csbl.GetPanelConfigWithPanelHoliday(e.PnlNo.Value);

                    if(MiscUtils.GotData(panels))
                    {
                        // bExists is true only when the panel config has rows and CheckBooleanNull
                        // reports the first row's Enabled column as true.
                        bExists = MiscUtils.CheckBooleanNull("Enabled", panels.Tables[0].Rows[0]);
                    }

                    if (bExists)
                    {
                        // The list of gateways is built fresh from the workstation and merged into
                        // _gateways, keyed on ComPortNum.
                        ThreadSafeGateways localSafeGateways = new ThreadSafeGateways(Workstation);

                        if (drPnl != null)
                        {
                            foreach (ThreadSafeGateway tg in localSafeGateways)
                            {
                                if (_gateways.Count > 0)
                                {
                                    // A known gateway on the same COM port with the same MAC and
                                    // IP is kept as it is, along with its locks. If the MAC or IP
                                    // differs, it is swapped for the newly built one. Ports not
                                    // yet known are added.
                                    ThreadSafeGateway tgtmp = _gateways.FirstOrDefault(g => g.ComPortNum == tg.ComPortNum);
                                    if (tgtmp != null)
                                    {
                                        if (tgtmp.MACAddress == tg.MACAddress && tgtmp.IPAddress == tg.IPAddress)
                                            continue;

                                        _gateways.Remove(tgtmp);
                                    }
                                }
                                _gateways.Add(tg);
                            }


                            //create your lock
                            ThreadSafeGateway selectedTG = _gateways.First(p => p.ComPortNum == Convert.ToInt32(drPnl["comport"]));

                            // An existing lock with this panel number is reused, so repeated edits
                            // do not add duplicates.
                            ThreadSafeLock l = selectedTG.Locks.FirstOrDefault(p => p.PanelNumber == e.PnlNo.Value);
                            if (l == null)
                            {
                                l = new ThreadSafeLock(selectedTG, drPnl);
                                selectedTG.Locks.Add(l);
                                UpdateGatewayStatus(selectedTG);
                                // Config entries whose LockId, as a hex string, equals the panel
                                // row's LockId are marked as assigned, and the whole config is
                                // sent back to the gateway. The match compares strings, so it
                                // depends on BytesToHexStr producing the same letter case and
                                // padding as the stored value.
                                GatewayConfig gatewayconfig = selectedTG.GetGatewayConfig(false);

                                foreach (LockConfig lc in gatewayconfig.LockConfig)
                                {
                                    if (ProtocolHelper.BytesToHexStr(lc.LockId) == drPnl["LockId"].ToString())
                                        lc.LockAssigned = 1;
                                }
                                selectedTG.SendConfigToGateway2(gatewayconfig);
                            }

                            // This uses the lock that was found or created above.
                            l.DoReaderDownload();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("PanelEdit(): Error : {0}", ex);
                }
            }
        }

        /// <summary>
        /// Refreshes badge formats on every lock of the command's gateway that has no scheduled
        /// updates. A failure, or bSend being false, is logged with code 2321.
        /// </summary>
        private void BadgeFormatEdit(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeGateway gtw = tpdata.gateway;
            if (gtw != null)
            {
                try
                {
                    if (bSend)
                        SendStayRxLocal(gtw, 60);
                    foreach (ThreadSafeLock l in gtw.Locks)
                    {
                        try
                        {
                            if (!LockHasScheduledUpdates(l))
                            {
                                if (bSend)
                                {
                                    if (!l.DoRefreshBadgeFormats())
                                        LogCommun(gtw.Cluster, l.PanelNumber, 2321, 0, 0, 0, 0, l);
                                }
                                else
                                    LogCommun(gtw.Cluster, l.PanelNumber, 2321, 0, 0, 0, 0, l, false);
                            }
                        }
                        catch (Exception)
                        { }
                    }
                    if (bSend)
                        SendStayRxLocal(gtw, 0);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// With a lock in the command, only that lock is refreshed. Without one, every lock on the
        /// command's gateway is refreshed between the stay-rx calls. Each failure, or bSend being
        /// false, is logged with code 2577.
        /// </summary>
        private void HolidayEdit(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock l = tpdata.lck;
            try
            {
                if (l != null)
                {
                    if (!LockHasScheduledUpdates(l))
                    {
                        if (bSend)
                        {
                            if (!l.DoRefreshHolidays())
                                LogCommun(l.Gateway.Cluster, l.PanelNumber, 2577, 0, 0, 0, 0, l);
                        }
                        else
                            LogCommun(l.Gateway.Cluster, l.PanelNumber, 2577, 0, 0, 0, 0, l,
                                false);
                    }
                }
                else
                {
                    ThreadSafeGateway gtw = tpdata.gateway;
                    if (gtw != null)
                    {
                        if (bSend)
                            SendStayRxLocal(gtw, 60);
                        try
                        {
                            foreach (ThreadSafeLock l2 in gtw.Locks)
                            {
                                try
                                {
                                    if (!LockHasScheduledUpdates(l2))
                                    {
                                        if (bSend)
                                        {
                                            if (!l2.DoRefreshHolidays())
                                                LogCommun(gtw.Cluster, l2.PanelNumber, 2577, 0, 0, 0, 0, l2

                                                    );
                                        }
                                        else
                                            LogCommun(gtw.Cluster, l2.PanelNumber, 2577, 0, 0, 0, 0, l2
                                                , false);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A per-lock exception is logged and the loop moves on to the
                                    // next lock.
                                    LogError("HolidayEdit()", ex, l2, gtw);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogError("HolidayEdit()", ex, null, gtw);
                        }
                        // Sent even when the loop above threw, because that exception is caught
                        // inside this block.
                        if (bSend)
                            SendStayRxLocal(gtw, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // The null-conditional covers the gateway-wide path, where l is null.
                LogError("HolidayEdit()", ex, l, l?.Gateway);
            }
        }
        /// <summary>
        /// Calls LockHasScheduledUpdates on every lock of every gateway and discards the result.
        /// The change arguments are not read.
        /// </summary>
        private void BatchModifyComplete(WirelessChangeEventArgs e)
        {
            foreach (ThreadSafeGateway g in Gateways)
            {
                try
                {
                    foreach (ThreadSafeLock l in g.Locks)
                    {
                        try
                        {
                            LockHasScheduledUpdates(l);
                        }
                        catch (Exception)
                        { }
                    }
                }
                catch (Exception)
                { }
            }
        }

        private void APBReset(CommandToProcess tpdata, bool bSend = true)
        {
            WirelessChangeEventArgs e = tpdata.ChangeEventArgs;

            ThreadSafeLock l = tpdata.lck;
            if (l != null)
            {
                try
                {
                    if (bSend)
                    {
                        // The cast to byte keeps only the low 8 bits in an unchecked context, so
                        // Val2 = 300 would be sent as 44. The full value of Val2 is what gets
                        // logged.
                        if (!l.DoAPBReset((byte)e.Val2))
                            LogCommun(l.Gateway.Cluster, l.PanelNumber, 23, 0, (int)e.Val2, 0, 0, l);
                    }
                    else
                        LogCommun(l.Gateway.Cluster, l.PanelNumber, 23, 0, (int)e.Val2, 0, 0, l, false);
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs a badge download for the command's lock. When the metadata is ScheduleMetadata that
        /// asks for it, a time schedule download runs first. Failure, or bSend being false, is
        /// logged with code 16 and Val1 to Val3.
        /// </summary>
        private void AccessGroupChange(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock l = tpdata.lck;
            if (l != null)
            {
                try
                {
                    WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
                    int bDownloadTimeSchedule = 0;
                    if (bSend)
                    {
                        // If e is null, the else branch below still reads e.Val1 when logging a
                        // failed download. That throws, and the empty catch swallows it.
                        if (e != null && e.Metadata != null && e.Metadata.Extra2 is ScheduleMetadata)
                        {
                            ScheduleMetadata wm = (e.Metadata.Extra2) as ScheduleMetadata;
                            if (wm != null)
                            {
                                // The flag records a schedule download that failed. It is
                                // stored with the retry entry and is logged only if the badge
                                // download fails.
                                if (wm.RequireDownload && !l.DoTimeScheduleDownload())
                                    bDownloadTimeSchedule = 1;
                                // Reached only when the as-cast succeeds, which the is-check above
                                // guarantees. The badge download runs whether or not the schedule
                                // download succeeded.
                                if (!l.DoBadgeDownload())
                                    LogCommun(l.Gateway.Cluster, l.PanelNumber, 16, (long)e.Val1, (long)e.Val2,
                                        (int)e.Val3, bDownloadTimeSchedule, l);
                            }
                        }
                        else
                        {
                            if (!l.DoBadgeDownload())
                                LogCommun(l.Gateway.Cluster, l.PanelNumber, 16, (long)e.Val1, (long)e.Val2,
                                    (int)e.Val3, bDownloadTimeSchedule, l);
                        }
                    }
                    else
                    {
                        LogCommun(l.Gateway.Cluster, l.PanelNumber, 16, (long)e.Val1, (long)e.Val2,
                                (int)e.Val3, bDownloadTimeSchedule, l, false);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Downloads category counters for the command's lock using the lock's own panel number.
        /// Val1 to Val4 are not sent to the lock and only go to LogCommun with code 12.
        /// </summary>
        private void CategoryCounterChanger(CommandToProcess tpdata, bool bSend = true)
        {
            ThreadSafeLock l = tpdata.lck;
            if (l != null)
            {
                try
                {
                    WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
                    if (bSend)
                    {
                        if (!l.DoCategoryCounterDownload(l.PanelNumber))
                            LogCommun(l.Gateway.Cluster, l.PanelNumber, 12, (long)e.Val1, (long)e.Val2,
                                (int)e.Val3, (long)e.Val4, l);
                    }
                    else
                        LogCommun(l.Gateway.Cluster, l.PanelNumber, 12, (long)e.Val1, (long)e.Val2,
                            (int)e.Val3, (long)e.Val4, l, false);
                }
                catch { }
            }
        }

    }
}
