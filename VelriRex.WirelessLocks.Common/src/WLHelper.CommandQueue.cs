/*
 * Runs each gateway's queue of host commands on a pool thread and periodically flushes buffered
 * log text to files. ThreadPoolCallback is the entry point: it sets the culture, logs the thread
 * start, runs ProcessGatewayQueue, asks the shared gwCommandQueue to remove executed commands, and
 * logs the end. ProcessGatewayQueue checks the gateway connection once, wakes each command's lock,
 * and re-checks that the command's database row still exists. It then hands the command to
 * ProcessWirelessCommand (switch on change type) or ProcessCommunCommand (switch on the low byte
 * of Cmd, setting Completed), and afterwards deletes or updates the row. State shared across
 * threads includes gwCommandQueue, the log buffers guarded by locks, terminateCommuneThread and
 * lastFailedLockId.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.Cbl;
using VelriRex.Languages;
using CardAccess.Wireless.Common;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.KnownObjects;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Timers;

namespace VelriRex.WirelessLocks.Common
{
    public partial class WLHelper : WirelessBase
    {

        /// <summary>
        /// Timer handler that appends buffered log lines to WLLog.txt and buffered command-status
        /// lines to WLLogCommands.txt. The timer is switched off while writing and switched back on
        /// in the finally block, so a slow flush cannot overlap the next tick.
        /// </summary>
        private void LogTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // This return comes before the try, so the finally block does not run: the timer keeps
            // its current state and buffered messages stay in memory.
            if (!enableLog) { return; }
            try
            {
                LogTimer.Enabled = false;
                // Both log files are placed in the folder of the executing assembly, not in the
                // process working directory.
                string fullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // thisLock covers the writes, the size check and the rename together, so two
                // flushes never append to or move the same file at the same time.
                lock (thisLock)
                {
                    string logPath = fullPath + @"\WLLog.txt";
                    using (StreamWriter sw = new StreamWriter(logPath, true)) {
                        // logMessages is locked while it is enumerated and cleared, so producers
                        // cannot change the list mid-loop; lines added after Clear are written on
                        // a later tick.
                        lock(logMessages) {
                            foreach (String sLine in logMessages) { sw.WriteLine(sLine); }
                            logMessages.Clear();
                            sw.Close();
                        }
                    }
                    //-----------------check the file size of the log ------------------
                    FileInfo fi = new FileInfo(logPath);
                    long size = fi.Length;
                    // Once WLLog.txt grows past 1,000,000 bytes it is renamed with a MMddyyyy-HHmm
                    // time stamp. Because the writer above opens in append mode, the next flush
                    // starts a new WLLog.txt. The size check applies only to WLLog.txt.
                    if (size > 1000000)
                    {
                        //------ save the log and start again ---------------
                        String FileDtStr = DateTime.Now.ToString("MMddyyyy-HHmm");
                        File.Move(logPath, fullPath + @"\WLLog_" + FileDtStr + ".txt");
                    }
                    //-----------------------command status-----------------------------
                    using (StreamWriter sw = new StreamWriter(fullPath + @"\WLLogCommands.txt", true))
                    {
                        lock (lstCommandStatus) {
                            // Blank or whitespace-only status lines are dropped; every buffered
                            // line is cleared either way.
                            foreach (String sLine in lstCommandStatus) { if (sLine.Trim().Length > 0) { sw.WriteLine(sLine); }; }
                            lstCommandStatus.Clear();
                            sw.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error goes back into the in-memory log buffer, so it reaches the file on a
                // later tick.
                WriteToLog("LogTimer_Elapsed : " + ex.Message);
            }
            finally
            {
                LogTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Reports whether gwCommandQueue already has work running on this gateway's RF channel. It
        /// returns false when there is no gateway, and also when anything throws, for example
        /// reading RFChannel.Value while the nullable channel is empty.
        /// </summary>
        private bool InProcessChCheck(GatewayToProcess gwcommand)
        {
            try
            {
                if (gwcommand.gateway != null)
                {
                    return gwCommandQueue.IsChannelInProcess(gwcommand.gateway.RFChannel.Value);
                }
            }
            catch(Exception ex)
            {
                WriteToLog("InProcessChCheck : " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Pool entry point for one gateway run. threadContext must be a GatewayToProcess; any
        /// other object makes the cast throw, and that is only logged. Executed commands are
        /// removed only after ProcessGatewayQueue returns, which also covers its early returns on
        /// termination.
        /// </summary>
        public void ThreadPoolCallback(Object threadContext)
        {
            try
            {
                // Pool threads do not take the caller's culture, so it is set at the start of
                // every callback, before any text is produced.
                LanguageHelper.SetCultureInfoWithFlash(culture);
                GatewayToProcess gwtpdata = (GatewayToProcess)threadContext;
                this.LogThredMessage(gwtpdata, true);
                ProcessGatewayQueue(gwtpdata);
                gwCommandQueue.RemoveExecutedCommands(gwtpdata);
                this.LogThredMessage(gwtpdata, false);
            }
            catch (Exception ex)
            {
                WriteToLog("ThreadPoolCallback : " + ex.Message);
            }
        }

        /// <summary>
        /// Builds one indented log line from whichever event-args object the command carries;
        /// wireless args win when both are set. Example: a commun command with PktNum 7 and Cmd
        /// 0x0312 gives "Commun : Id = 7", then "Command = 18" and "18" (0x0312 &amp; 0xFF = 18),
        /// then the lock id and "\t[PnlNo,Val1,Val2,Val3,Val4]".
        /// </summary>
        private string FormatLogMessage(CommandToProcess tpdata)
        {
            string sMessage = "";
            string wType = "";
            string sGroup = "";
            string inf = "";
            string sCmdDesc = "";
            string sLockId = "";
            string stringVal = "";
            string sPktNo = "";
            string sCmd = "";
            string c = ",";
            try
            {
                // Commands without a lock leave sLockId empty, so the lock part is left out of the
                // line.
                if (tpdata.lck != null) { sLockId = "Lock = " + tpdata.lck.LockId; }
                //------------------------------------------------
                if (tpdata.ChangeEventArgs != null)
                {
                    WirelessChangeEventArgs e = tpdata.ChangeEventArgs;
                    wType = "Wireless : ";
                    inf = "Id = " + e.SvrId.ToString() + sp;
                    // GetTaskDesc turns the change type and the Val1 subtype into a readable
                    // label. Reading .Value on an empty nullable throws; the message is still
                    // returned, built after the catch from the parts set so far.
                    sCmdDesc = GetTaskDesc(e.ChangeType.Value, e.Val1.Value) + sp;
                    sCmd = "Command = " + e.ChangeType.Value.ToString() + sp;
                    stringVal = "\t[" + e.Val1.ToString() + c + e.Val2.ToString() + c + e.Val3.ToString() + c + e.Val4.ToString() + c + e.Val5.ToString() + "]";
                }
                else if (tpdata.ChangeCommunEventArgs != null)
                {
                    WirelessCommunEventArgs e = tpdata.ChangeCommunEventArgs;
                    wType = "Commun : ";
                    inf = "Id = " + e.PktNum.ToString() + sp;
                    // Commun commands have no label table, so the description is the same numeric
                    // low byte as the command field.
                    sCmdDesc = ((e.Cmd & 0x00FF)).ToString() + sp;
                    sCmd = "Command = " + ((e.Cmd & 0x00FF)).ToString() + sp;
                    stringVal = "\t[" + e.PnlNo.ToString() + c + e.Val1.ToString() + c + e.Val2.ToString() + c + e.Val3.ToString() + c + e.Val4.ToString() + "]";
                }
                //----------------------------------------------
            }
            catch (Exception ex)
            {
                WriteToLog("FormatLogMessage:" + ex.Message);
            }
            // sGroup is never filled in this method, so it adds nothing to the line.
            sMessage = wType + inf + sGroup + sCmd + sCmdDesc + sLockId + stringVal;
            return "      " + sMessage;
        }

        /// <summary>
        /// Writes a thread start or end marker with the gateway IP and gwCommandQueue's current
        /// in-thread count. A missing gateway makes the IPAddress access throw, and only that error
        /// is logged.
        /// </summary>
        private void LogThredMessage(GatewayToProcess gwtpdata, bool started)
        {
            try
            {
                string sStartEnd = started ? " started for : " : " completed for : ";
                string sStatus = "--- Thread " + gwtpdata.ThreadIndex.ToString() + sStartEnd + "Gateway : " + gwtpdata.gateway.IPAddress;
                string sThreadCnt = " (Thread count = " + gwCommandQueue.GetInThreadCount().ToString() + " ) ";
                WriteToLog(sStatus + sThreadCnt);
            }
            catch (Exception ex) { WriteToLog("LogThredMessage:" + ex.Message); }
        }

        /// <summary>
        /// Confirms the wireless row for this packet still exists for this workstation's cluster. A
        /// command removed from the database after it was queued is then skipped instead of sent.
        /// </summary>
        private bool IsCommandStillInWirelessDb(int pktNo)
        {
            QueryParamList parms = new QueryParamList();
            parms.AddParam("Cluster", DbType.Int32, Workstation);
            parms.AddParam("PktNum", DbType.Int32, pktNo);
            if (Telratix.Common.MiscUtils.GotData(csbl.GetWirelessByPktNum(parms)))
            { return true; }
            return false;
        }

        /// <summary>
        /// Commun counterpart of the check above, keyed only by packet number with no cluster
        /// filter.
        /// </summary>
        private bool IsCommandStillInWirelessCommuneDb(int pktNo)
        {
            if (Telratix.Common.MiscUtils.GotData(csbl.GetWirelessCommunByPkt2(pktNo)))
            { return true; }
            return false;
        }

        /// <summary>
        /// Runs one gateway's command list in order. The connection is checked once up front; that
        /// single result decides, for every command, whether to send or only pause briefly before
        /// the row is cleaned up. The try/catch encloses the whole loop, so an exception from any
        /// command ends the run for the remaining commands.
        /// </summary>
        private void ProcessGatewayQueue(GatewayToProcess gwtpdata)
        {
            try
            {
                WriteToLog(sp + "--- Thread " + gwtpdata.ThreadIndex + " executing");

                //------------------try to connect ------------------------------
                gwtpdata.ConnectionStaus = "Trying to connect ... ";
                GatewayResponse iGwStatus = gwtpdata.gateway.CheckGatewayConnection();
                // ConnectionStaus is display text only. Any response other than ConnectFailed,
                // including error codes, is shown as "Connected.".
                gwtpdata.ConnectionStaus = iGwStatus == GatewayResponse.ConnectFailed ? "Connect Failed !!! " : "Connected.";
                //---------------------------------------------------------------

                if (gwtpdata.IsCommuneThread) { terminateCommuneThread = false; }
                //---------- go thru commands ---------------------
                bool StayRx = false;
                int WakeUpRetries = 0;

                // Count is read again on every pass because the list can change after the priority
                // check below, which also resets the index.
                for (int iCmdIndex = 0; iCmdIndex < gwtpdata.commandQueue.Count; iCmdIndex++)
                {
                    CommandToProcess tpdata = gwtpdata.commandQueue[iCmdIndex];

                    // ThreadTerminate is checked before each command. Returning here leaves the
                    // remaining commands with Executed unchanged.
                    if (ThreadTerminate)
                    {
                        if (StayRx) { this.SendStayRxNew(tpdata.gateway, 0, WakeUpRetries); }
                        return;
                    }
                    //---------------------------------------------------
                    tpdata.Executed = 1;
                    tpdata.ExeStartTime = DateTime.Now;
                    WriteToLog(FormatLogMessage(tpdata) + sp + "executing");
                    //-------------------- chg req for Reader for clocking then Wake up -----------
                    if (tpdata.ChangeEventArgs != null && tpdata.lck != null)
                    {
                        // Only firmware downloads skip the wake-up. Lifted comparisons on the
                        // nullable fields treat a null ChangeType or Val1 as unequal, so those
                        // commands also wake the lock.
                        if (tpdata.ChangeEventArgs.ChangeType != (int)ChangeType.DOWNLOAD || tpdata.ChangeEventArgs.Val1 != (int)DownloadType.FIRMWARE)
                        { StayRx = SendWakeUp(tpdata.lck, ref WakeUpRetries, gwtpdata); }//2013-may-7
                    }
                    // Commun commands with a lock always wake it. If a command carried both kinds
                    // of args, both wake-ups would run and StayRx would keep the second result.
                    if (tpdata.ChangeCommunEventArgs != null && tpdata.lck != null)
                    {
                        StayRx = SendWakeUp(tpdata.lck, ref WakeUpRetries, gwtpdata);
                    }
                    //-----------------------------------------------------------
                    //----------- send changes to locks -----------------------------------
                    if (tpdata.ChangeEventArgs != null && IsCommandStillInWirelessDb(tpdata.ChangeEventArgs.SvrId.Value))
                    {
                        // When connected, the code waits wirelessCmdDelay milliseconds and then
                        // dispatches with bSend true. After a failed connect it waits 50 ms and
                        // still dispatches, with bSend false. In both cases a delete of the row
                        // follows, subject to CanDeleteCommand.
                        if (iGwStatus != GatewayResponse.ConnectFailed)
                        {
                            Thread.Sleep(wirelessCmdDelay);
                            ProcessWirelessCommand(tpdata, true);
                        }
                        else
                        {
                            Thread.Sleep(50);
                            ProcessWirelessCommand(tpdata, false);
                        }
                        DeleteWirelessCommand(tpdata.ChangeEventArgs.SvrId.Value);
                    }
                    else if (tpdata.ChangeCommunEventArgs != null && IsCommandStillInWirelessCommuneDb(tpdata.ChangeCommunEventArgs.PktNum))
                    {
                        // After a failed connect the commun command is not attempted.
                        // DeleteCommuneCommand then deletes or updates the row depending on the
                        // command's Completed flag.
                        if (iGwStatus != GatewayResponse.ConnectFailed)
                        {
                            Thread.Sleep(communeCmdDelay);
                            ProcessCommunCommand(ref tpdata);
                        }
                        else
                        {
                            Thread.Sleep(50);
                        }
                        DeleteCommuneCommand(tpdata);
                    }
                    else if (tpdata.gateway != null)
                    {
                        // The line is logged without "executing" to show that the command had no
                        // matching database row.
                        WriteToLog(FormatLogMessage(tpdata));
                    }
                    //---------------------------------send changes to locks ----------


                    tpdata.ExeEndTime = DateTime.Now;
                    tpdata.Executed = 2;
                    //--------- now look for more priority commands from host ---------
                    if (gwCommandQueue.CheckForPriorityDownload(gwtpdata))
                    {
                        gwCommandQueue.RemoveExecutedCommands(gwtpdata);
                        iCmdIndex = -1;
                    }
                    // Another thread can set terminateCommuneThread to stop a commun run between
                    // commands. The lock is still sent its StayRxNew first when StayRx is set.
                    if (gwtpdata.IsCommuneThread && terminateCommuneThread)
                    {
                        if (StayRx) { this.SendStayRxNew(tpdata.gateway, 0, WakeUpRetries); }
                        return;
                    }
                    //-------------------semd sytax for last one ----------------
                    if (StayRx && iCmdIndex == gwtpdata.commandQueue.Count - 1)
                    { this.SendStayRxNew(tpdata.gateway, 0, WakeUpRetries); }
                    //---------------------------------------------------------
                }//for iCmdIndex
            }
            catch (Exception ex) { WriteToLog("ProcessGatewayQueue:" + ex.Message); }
        }

        /// <summary>
        /// The row is deleted only when gwCommandQueue allows it; otherwise it stays in the
        /// database.
        /// </summary>
        private void DeleteWirelessCommand(int commandId)
        {
            if (!gwCommandQueue.CanDeleteCommand(commandId)) { return; }
            csbl.DeleteWirelessById(commandId);
        }

        /// <summary>
        /// Needs ChangeCommunEventArgs to be set. If the row still exists, a completed command
        /// deletes it and clears lastFailedLockId. An incomplete command records the lock id in
        /// lastFailedLockId and updates the row's status, so the row stays in the database.
        /// </summary>
        private void DeleteCommuneCommand(CommandToProcess command)
        {
            if (csbl.GetWirelessCommunByPkt(command.ChangeCommunEventArgs.PktNum) != null)
            {
                if (command.ChangeCommunEventArgs.Completed)
                {
                    csbl.DeleteWirelessCommunById(command.ChangeCommunEventArgs.PktNum);
                    lastFailedLockId = "";
                }
                else
                {
                    if (command.lck != null) { lastFailedLockId = command.lck.LockId; }
                    csbl.UpdateWLCommunStatus(command.ChangeCommunEventArgs.PktNum);
                }
            }
        }
        /// <summary>
        /// Send commands in the communications Q
        /// </summary>
        /// <param name="tpdata"></param>
        private void ProcessCommunCommand(ref CommandToProcess tpdata)
        {
            // Dispatches on the low byte of Cmd; several cases use the high byte as a subtype.
            // Each branch sets Completed from the lock call's result. Branches that skip the
            // assignment (firmware, unknown delete subtypes, failed pre-downloads) leave Completed
            // as it was. tpdata is passed by ref, but only its fields are read or changed.
            WirelessCommunEventArgs wCommand = tpdata.ChangeCommunEventArgs;
            //---------------- alert here if there is no lock -----------------
            ThreadSafeLock lck = tpdata.lck;
            // With no lock there is nothing to send to, so the command is marked completed and
            // DeleteCommuneCommand will delete it.
            if (lck == null) //doesnt make sense to send it again
            {
                wCommand.Completed = true;
                return;
            }
            //----------------------------------------------------------------
            int cmdVal = wCommand.Cmd & 0x00FF;
            //------ check for specific timeouts for some commands ---------
            
            switch(cmdVal)
            {
                // Val1 chooses a badge-only or a full download. The badge-only path fails only
                // through an exception, because its return value is not read.
                case (int)COMMUNE_CMD.REFRESHLOCK:  //COMMUNE_CMD.REFRESHLOCK:
                    {
                        bool isOk = true;
                        // Any exception from the download clears isOk, so the command is kept
                        // and retried rather than treated as completed.
                        try
                        {
                            var chType = (PanelDownloadType)wCommand.Val1;
                            if (chType == PanelDownloadType.BadgeOnly)
                                lck.DoBadgeDownload();
                            else
                            {
                                GatewayResponse iStatus = lck.DoFullDownload();// dt 2013april24
                                // These four responses mark a failure; Success and any response
                                // not listed leave isOk true.
                                switch (iStatus)
                                {
                                    case GatewayResponse.BadReqRetryTimeout:
                                    case GatewayResponse.ComError:
                                    case GatewayResponse.RepeatRx:
                                    case GatewayResponse.ConnectFailed:
                                        isOk = false;
                                        break;
                                    case GatewayResponse.Success: break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            isOk = false;
                            WriteToLog("ProcessCommunCommand : " + ex.Message);
                        }
                        wCommand.Completed = isOk;
                    }
                    break;
                // Val1 is the badge number and Val2 the access group. When Val3 is 1, holidays are
                // refreshed first; if that fails, the badge is not sent and Completed is left as
                // it was.
                case (int)COMMUNE_CMD.REFRESHBADGEGRP:  //COMMUNE_CMD.REFRESHBADGEGRP:
                    {
                        bool preDownloadStatus = true;
                        if (wCommand.Val3 == 1)
                        {
                            preDownloadStatus = lck.DoRefreshHolidays();
                        }
                        if (preDownloadStatus)
                        {
                            long badgeNo = (long)wCommand.Val1;
                            int accGrp = (int)wCommand.Val2;
                            int retriesVar = lck.DoRefreshBadge(accGrp, badgeNo, false);
                            // DoRefreshBadge returns a count with negatives meaning failure. For
                            // example, 0 or 2 completes the command, while -1 leaves it for a
                            // later retry.
                            if (retriesVar >= 0)
                            {
                                wCommand.Completed = true;
                                break;
                            }
                            //---- send it again later-----
                        }
                        break;
                    }
                case (int)COMMUNE_CMD.REFRESHREADER:  //COMMUNE_CMD.REFRESHREADER:
                    // The reader, facility code, badge format and schedule cases copy the lock
                    // call's boolean straight into Completed.
                    wCommand.Completed = lck.DoReaderDownload();
                    break;

                case (int)COMMUNE_CMD.REFRESHCATEGORYCOUNTER:
                    // The lock's own PanelNumber is used here, whereas REFRESHPANEL subtype 6 uses
                    // the command's PnlNo.
                    wCommand.Completed = lck.DoCategoryCounterDownload(lck.PanelNumber);
                    break;

                case (int)COMMUNE_CMD.REFRESHFACILITYCODES:
                    wCommand.Completed = lck.DoRefreshFacilityCodes();
                    break;

                case (int)COMMUNE_CMD.REFRESHBADGEFORMATS:
                    wCommand.Completed = lck.DoRefreshBadgeFormats();
                    break;
                
                case (int)COMMUNE_CMD.REFRESHSCHEDULE:  //COMMUNE_CMD.REFRESHSCHEDULE:
                    // Val1 is cut to a byte to select the schedule, so values above 255 wrap.
                    wCommand.Completed = lck.DoSingleTimeScheduleDownload((byte)wCommand.Val1);
                    break;
                
                case (int)COMMUNE_CMD.DOWNLOADPANEL:
                    //---2014-jan-28-dt-------------------------
                    cmdVal = (wCommand.Cmd >> 8);
                    switch (cmdVal)
                    {
                        case (int)PanelDownloadType.BadgeFormat:
                            wCommand.Completed = lck.DoRefreshBadgeFormats();
                            break;
                        case (int)PanelDownloadType.Holidays:
                            wCommand.Completed = lck.DoRefreshHolidays();
                            break;
                        default: wCommand.Completed = true; break;
                    }
                    //---2014-jan-28-dt-------------------------
                    break;
                case (int)COMMUNE_CMD.DOORCONTROL:
                    // Only the low byte of Val2 is passed to the reset.
                    wCommand.Completed = lck.DoAPBReset((byte)wCommand.Val2);
                    break;
                case (int)COMMUNE_CMD.REFRESHBADGE: //COMMUNE_CMD.REFRESHBADGE:
                    {
                        bool preDownloadStatus = true;
                        // When Val4 is 1, time schedules are downloaded first. Badges are sent
                        // only if that succeeds; otherwise Completed is left as it was.
                        if (wCommand.Val4 == 1)
                        {
                            preDownloadStatus = lck.DoTimeScheduleDownload();
                        }
                        if (preDownloadStatus)
                        {
                            wCommand.Completed = lck.DoBadgeDownload();
                        }
                        //--------- try again later -------------
                        break;
                    }
                case (int)COMMUNE_CMD.WIRELESS_CMD_ARMDISARM: //ARM DISARM DO
                        // The byte arguments go in the order Val3, Val4, Val2, each cut to its low
                        // byte.
                        wCommand.Completed = lck.TelratixArmDisarm((byte)wCommand.Val3, (byte)wCommand.Val4, (byte)wCommand.Val2);
                        break;
                case (int)COMMUNE_CMD.LOCKDOWN:
                    //----- the response to these will come as a lock transaction -----------
                    cmdVal = (wCommand.Cmd >> 8);
                    switch(cmdVal)
                    {
                        case 0:
                            wCommand.Completed = lck.DoLockdown((byte)LOCKDOWN_TYPE.LOCKDOWNALL, (byte)wCommand.Val2, 0);  //All Doors lockdown DO
                            break;
                        case 1:
                            wCommand.Completed = lck.DoLockdown((byte)LOCKDOWN_TYPE.THREATLEVEL, (byte)wCommand.Val2, (ushort)wCommand.Val3);   //ALL lock THREAT level DO
                            break;
                        case 2:
                            wCommand.Completed = lck.DoLockdown((byte)LOCKDOWN_TYPE.APBAREA, (byte)wCommand.Val2, 0);     //Lock Area DO
                            break;
                        case 3:
                            //-----Lockdown APB Area last out DO ----------
                            wCommand.Completed = lck.DoLockdown((byte)(LOCKDOWN_TYPE.APBAREA), (byte)wCommand.Val2, 0);
                            break;
                        default: wCommand.Completed = true; break;
                    }
                    break;
                case (int)COMMUNE_CMD.DELETECARD:
                    cmdVal = (wCommand.Cmd >> 8);
                    switch (cmdVal)
                    {
                        case (int)DeleteDownloadType.BADGE: //--delete single badge--
                            {
                                // The panel is the low byte of Val2; for example, Val2 = 0x0103
                                // selects panel 3. Val1 is the badge number.
                                byte pnl = (byte)((wCommand.Val2) & 0x00FF);
                                long badgeNo = (long)wCommand.Val1;
                                wCommand.Completed = lck.DoDeleteCard(pnl, badgeNo);
                                break;
                            }
                        case (int)DeleteDownloadType.TIMESCHEDULE: //-- delete if there is a single schedule change -------
                            wCommand.Completed = lck.DoSingleTimeScheduleDownload((byte)wCommand.Val1);
                            break;
                        case (int)DeleteDownloadType.ACCESS_GRP: //--delete badges -------
                            wCommand.Completed = lck.DoBadgeDownload();
                            break;
                        case (int)DeleteDownloadType.BADGEFORMAT: // --delete badgeformats-------
                            wCommand.Completed = lck.DoRefreshBadgeFormats();
                            break;
                        case (int)DeleteDownloadType.FACILITYCODE: //--delete facility codes -------
                            wCommand.Completed = lck.DoRefreshFacilityCodes();
                            break;
                        case (int)DeleteDownloadType.HOLIDAYS: //---delete holidays-------
                            wCommand.Completed = lck.DoRefreshHolidays();
                            break;
                        // Delete subtypes not listed leave Completed unchanged.
                        default: break;
                    }
                    break;
                case (int)COMMUNE_CMD.REFRESHPANEL:
                    cmdVal = (wCommand.Cmd >> 8);
                    switch (cmdVal)
                    {
                        // Subtypes 1 and 2 both send the reader download. Unlisted subtypes are
                        // marked completed.
                        case 1:
                        case 2:
                            wCommand.Completed = lck.DoReaderDownload();
                            break;
                        case 3:
                            wCommand.Completed = lck.DoSingleTimeScheduleDownload((byte)wCommand.Val1);
                            break;
                        case 4:
                            wCommand.Completed = lck.DoRefreshBadgeFormats();
                            break;
                        case 5:
                            wCommand.Completed = lck.DoRefreshFacilityCodes();
                            break;
                        case 6:
                            wCommand.Completed = lck.DoCategoryCounterDownload(wCommand.PnlNo);
                            break;
                        default: wCommand.Completed = true; break;
                    }
                    break;
                case (int)COMMUNE_CMD.FIRMWAREDOWNLOAD:
                    // Firmware downloads do nothing here and keep their current Completed value.
                    break;
                // Unknown command codes are marked completed so they are deleted rather than
                // retried forever.
                default: wCommand.Completed = true; break;
            }
        }
        
        private void ProcessWirelessCommand(CommandToProcess tpdata, Boolean bSend=true)
        {
            // Dispatches on ChangeType.Value, which throws when it is null. That exception stops
            // the caller's whole loop. Change types not listed fall through and do nothing.
            WirelessChangeEventArgs wCommand = tpdata.ChangeEventArgs;
            //--- 2014-dec-11-------------------
            if ( Log != null && Log.IsDebugEnabled )
            {
                Log.DebugFormat("ProcessWirelessCommand(): {0}",wCommand);
            }
            switch (wCommand.ChangeType.Value)
            {
                case (int)ChangeType.DOWNLOAD: 
                    DownloadItems(tpdata, bSend);
                    break;
                case (int)ChangeType.MANUALDOORCONTROL:
                    ManualDoorControl(tpdata, bSend);
                    break;
                case (int)ChangeType.MANUALRELAY:
                    ManualRelayCommand(tpdata, bSend);
                    break;
                case (int)ChangeType.NEWCHANGEDBADGE:
                    PanelChangedBadge(tpdata,bSend);
                    break;
                case (int)ChangeType.PANELEDIT:
                    // PANELEDIT always passes true, even when the caller asked for bSend false
                    // after a failed connect.
                    PanelEdit(tpdata, true);
                    break;
                case (int)ChangeType.READEREDIT:
                    ReaderEdit(tpdata, bSend);
                    break;
                case (int)ChangeType.RELAYEDIT:
                    RelayEdit(tpdata,bSend);
                    break;
                case (int)ChangeType.CATEGORY_COUNTER_CHANGE:
                    {
                        // Only subtype 1 of a category counter change is acted on; other subtypes
                        // do nothing.
                        int iSubType = wCommand.Val1.Value;
                        if (iSubType == 1) { CategoryCounterChanger(tpdata, bSend); }
                    }
                    break;
                case(int) ChangeType.FACILITYCODEEDIT:
                    FacilityCodeEdit(tpdata,bSend);
                    break;
                case (int)ChangeType.BADGEFORMATEDIT:
                    BadgeFormatEditByHost(tpdata,bSend);
                    break;
                case (int)ChangeType.TIMESCHEDULECHANGED:
                    TimeScheduleEdit(tpdata,bSend);
                    break;
                case (int)ChangeType.HOLIDAYEDIT:
                    HolidayEdit(tpdata,bSend);
                    break;
                case (int)ChangeType.SYSTEMSETTING:
                    // SYSTEMSETTING reloads settings locally; bSend and the return value are not
                    // used.
                    GetSystemSettings();
                    break;
                case (int)ChangeType.SET_CATEGORY_COUNTER:
                    CategoryCounterPreset(tpdata,bSend);
                    break;
                case (int)ChangeType.DOORCONTROL:
                    APBReset(tpdata,bSend);
                    break;
                case (int)ChangeType.ACCESSGROUPCHANGED:
                    AccessGroupChange(tpdata,bSend);
                    break;
                case (int)ChangeType.ARMDISARM:       //s 25                           
                    TELRATIXArmDisarm(tpdata,bSend);
                    break;
                case (int)ChangeType.LOCKSTATUS:
                    RefreshAllLockStatus(tpdata,bSend);
                    break;
                case (int)ChangeType.LOCKDOWNMENU:
                    // Val1 picks one of four lockdown actions; other values do nothing.
                    switch (wCommand.Val1.Value)
                    {
                        case 0:
                            LockDownDoors(tpdata,bSend);  //All Doors lockdown did not check 
                            break;
                        case 1:
                            ThreatLevel(tpdata, bSend);   //ALL lock THREAT level
                            break;
                        case 2:
                            LockDownAPBArea(tpdata, bSend);     //Lock Area
                            break;
                        case 3:
                            LockDownAPBAreaLastOut(tpdata, bSend);     //Lock Area last out
                            break;
                    }
                    break;
                case (int)ChangeType.LOCKTRA:
                    ReceivedLockTransaction(tpdata,bSend);
                    break;
                case (int)ChangeType.TZSCHEDULECHANGE://s 35 
                    TimeScheduleChange(tpdata,bSend);
                    break;
                case (int)ChangeType.LOCATE:  //s 36
                    LocateLock(tpdata,bSend);
                    break;
                case (int)ChangeType.CHANGEDBADGE:
                    PanelChangedBadge(tpdata, bSend);
                    break;

                case (int)ChangeType.DELETE:
                    switch (wCommand.Val1.Value)
                    {
                        case (int)DeleteDownloadType.BADGE: //--delete single badge--
                            DeleteBadge(tpdata, bSend);
                            break;
                        case (int)DeleteDownloadType.PANEL:
                        case (int)DeleteDownloadType.READER:
                            DeletePanelReader(tpdata, bSend);
                            break;
                        case (int)DeleteDownloadType.TIMESCHEDULE: //-- delete if there is a single schedule change -------
                            DeleteSchedule(tpdata, bSend);
                            break;
                        case (int)DeleteDownloadType.ACCESS_GRP: //--delete badges -------
                            DeleteAccGrp(tpdata, bSend);
                            break;
                        case (int)DeleteDownloadType.BADGEFORMAT: // --delete badgeformats-------
                            DeleteBadgeFormats(tpdata,bSend);
                            break;
                        case (int)DeleteDownloadType.FACILITYCODE: //--delete facility codes -------
                            DeleteFacilityCodes(tpdata, bSend);
                            break;
                        case (int)DeleteDownloadType.HOLIDAYS: //---delete holidays-------
                            DeleteHolidays(tpdata, bSend);
                            break;
                        default: break;
                    }
                    break;
                case (int)ChangeType.CHECK_FOR_LOCKUPDATES:
                    CheckForLockUpdates(tpdata,bSend);
                    break;
                case (int)ChangeType.TIMSYNC:
                    // A TIMSYNC with no Val5 is ignored. Val5 = 1 sets the clock of the selected
                    // lock, and only when the command has a lock. Any other value sets the clocks
                    // on all locks.
                    if (wCommand.Val5 == null) { break; }
                    int iType = wCommand.Val5.Value;
                    if ( iType == 1 )
                    {
                        if (tpdata.lck != null)
                        { SetClockToSelectedLock(tpdata, bSend); }
                    }
                    else
                    {
                        SetClockOnAllLocks(tpdata, bSend);
                    }
                    break;
                case (int)ChangeType.OPEN_DOOR_USING_BADGE:
                    DoorUnlockbyBage(tpdata, bSend);
                    break;
                case (int)ChangeType.DOWNLOADPANEL:
                    // Only Val5 values 9 and 10 act here; other values fall through without any
                    // call.
                    switch (wCommand.Val5.Value)
                    {
                        case 9:
                            APBSend(tpdata, bSend);
                            break;
                        case 10:
                            SetClockOnAllLocks(tpdata, bSend);
                            break;
                    }
                    break;
                case (int)ChangeType.GET_LOG:
                    RetireveLogData(tpdata, bSend);
                    break;
                case (int)ChangeType.SUPERVISORYCHECK:
                    SupervisoryCheck(tpdata, bSend);
                    break;
            }//switch
        }//function

        /// <summary>
        /// Reloads system settings into ClientData and always returns false.
        /// </summary>
        private bool GetSystemSettings()
        {
            //------------dt-2013-Apr-25---------------
            ClientData.LoadSystemSettings();
            ClientData.SystemSettings();
            return false;
        }

        /// <summary>
        /// Queues the same change event on every gateway in Gateways.
        /// </summary>
        private void AddCmdToQueueAllGateways(WirelessChangeEventArgs e, Boolean hasSheduleCheck)
        {
            //-----------addd to the gateway queue
            foreach (ThreadSafeGateway gw in Gateways)
            {
                gwCommandQueue.AddCmdToGatewayQueue(e, gw);
            }
        }
        //-----------------log check ----------------
        private string GetTaskDesc(Int32 type, Int32 subType)
        {
            String sTask = "Unknown task";
            switch (type)
            {
                case (Int32)ChangeType.DOWNLOAD:
                    switch (subType)
                    {
                        case (Int32)DownloadType.FIRMWARE: sTask = "Download , Firmware"; break;
                        case (Int32)DownloadType.ATPBRESET: sTask = "Download , ResetApb"; break;
                        case (Int32)DownloadType.BADGES: sTask = "Download , Badges"; break;
                        case (Int32)DownloadType.READERS: sTask = "Download , Readers"; break;
                        case (Int32)DownloadType.INPUTS: sTask = "Download , Inputs"; break;
                        case (Int32)DownloadType.RELAYS: sTask = "Download , Relays"; break;
                        case (Int32)DownloadType.LINKS: sTask = "Download , Links"; break;
                        case (Int32)DownloadType.BADGEFORMATS: sTask = "Download , BadgeFormats"; break;
                        case (Int32)DownloadType.ACCESSGROUPS: sTask = "Download , AccessGroups"; break;
                        case (Int32)DownloadType.TIMESCHEDULES: sTask = "Download , TimeSchedules"; break;
                        case (Int32)DownloadType.FACILITYCODES: sTask = "Download , FacilityCodes"; break;
                        case (Int32)DownloadType.HOLIDAYS: sTask = "Download , Holidays"; break;
                        case (Int32)DownloadType.CATEGORYCOUNTERS: sTask = "Download , CategoryCounters"; break;
                        case (Int32)DownloadType.MISCELLANEOUS: sTask = "Download , Miscellaneous"; break;
                        case (Int32)DownloadType.FULL: sTask = "Download , Full"; break;

                        case (Int32)DownloadType.SCHEDULES: sTask = "Download , Schedules"; break;
                    }
                    break;
                case (Int32)ChangeType.MANUALDOORCONTROL:
                    sTask = "Manual Door Control";
                    break;
                case (Int32)ChangeType.MANUALRELAY:
                    sTask = "Manual Relay command";
                    break;
                case (Int32)ChangeType.NEWCHANGEDBADGE:
                    sTask = "new Changed Badge";
                    break;
                case (Int32)ChangeType.PANELEDIT:
                    sTask = "Panel Edit";
                    break;
                case (Int32)ChangeType.READEREDIT:
                    sTask = "Reader Edit";
                    break;
                case (Int32)ChangeType.RELAYEDIT:
                    sTask = "Relay Edit";
                    break;
                case (Int32)ChangeType.CATEGORY_COUNTER_CHANGE:
                    sTask = "Category counter changer";
                    break;
                case (Int32)ChangeType.FACILITYCODEEDIT:
                    sTask = "Facility Code Edit";
                    break;
                case (Int32)ChangeType.BADGEFORMATEDIT:
                    sTask = "Badge Format Edit";
                    break;
                case (Int32)ChangeType.TIMESCHEDULECHANGED:  
                    sTask = "Time Schedule Edit";	//dt 2012-june-12
                    break;
                case (Int32)ChangeType.HOLIDAYEDIT:
                    sTask = "Holiday Edit";
                    break;
                case (Int32)ChangeType.COMPORTSEDIT:  // 18
                    sTask = "Comport Port Edit";
                    break;
                case (Int32)ChangeType.SET_CATEGORY_COUNTER:  
                    sTask = "Category counter Preset";    //download
                    break;
                case (Int32)ChangeType.DOORCONTROL:
                    sTask = "APB reset";            //download
                    break;
                case (Int32)ChangeType.ACCESSGROUPCHANGED:
                    sTask = "Access Group change";
                    break;
                case (Int32)ChangeType.ARMDISARM:  // 25  
                    sTask = "TELRATIX Arm/Disarms";
                    break;
                case (Int32)ChangeType.LOCKSTATUS:
                    sTask = "Request Locks Status";
                    break;
                case (Int32)ChangeType.LOCKDOWNMENU:
                    // Lockdown subtypes 0 to 3 match the LOCKDOWNMENU dispatch in
                    // ProcessWirelessCommand.
                    switch (subType)
                    {
                        case 0:
                            sTask = "lockdown doors  (to ALL locks)"; break;
                        case 1:
                            sTask = "Threat level  (to ALL Locks)"; break;
                        case 2:
                            sTask = "Lockdown APB Area (to locks in Area)";
                            break;
                        case 3:
                            sTask = "Lockdown APB Area";
                            break;
                    }
                    break;
                case (Int32)ChangeType.LOCKTRA:  //34  
                    sTask = "received lock transaction w/APB and wo/APBArea info";
                    break;
                case (Int32)ChangeType.TIMSYNC:  // 32  
                    sTask = "Time synch";
                    break;
                case (Int32)ChangeType.REQDAILYUPDATE:  //33  
                    sTask = "Dialy update";
                    break;
                case (Int32)ChangeType.TZSCHEDULECHANGE:  //35  
                    sTask = "Time Schedule Changes";
                    break;

                case (Int32)ChangeType.LOCATE:  // 36  
                    sTask = "Locate Lock";
                    break;

                case (Int32)ChangeType.SYSTEMSETTING:
                    break;

                case (Int32)ChangeType.CHANGEDBADGE:  // 40  
                    sTask = "Panel Changed Badge";
                    break;

                case (Int32)ChangeType.DELETE:
                    switch (subType)
                    {
                        case (Int32)DeleteDownloadType.BADGE:
                            sTask = "delete , badge";
                            break;
                        case (Int32)DeleteDownloadType.PANEL:
                        case (Int32)DeleteDownloadType.READER:
                            sTask = "Delete , Panel / Reader";
                            break;
                        case (Int32)DeleteDownloadType.TIMESCHEDULE:
                            sTask = "Delete , Schedule";
                            break;
                        case (Int32)DeleteDownloadType.ACCESS_GRP:
                            sTask = "Delete , Acc Grp";
                            break;
                        case (Int32)DeleteDownloadType.BADGEFORMAT:
                            sTask = "Delete , Badge Formats";
                            break;
                        case (Int32)DeleteDownloadType.HOLIDAYS:
                            sTask = "delete , holidays";
                            break;
                        case (Int32)DeleteDownloadType.FACILITYCODE:
                            sTask = "Delete , facility codes";
                            break;
                    }
                    break;
                case (Int32)ChangeType.CHECK_FOR_LOCKUPDATES:
                    sTask = "check for daily/weekly lock updates";
                    break;
                case (Int32)ChangeType.DOWNLOADPANEL:
                    // Subtypes 0, 6, 9 and 10 all get the same label. Subtypes 7, 8 and any others
                    // keep "Unknown task".
                    switch (subType)
                    {
                        case 7:
                            break;
                        case 8:
                            break;
                        case 0:
                            sTask = "Changes by host ";
                            break;
                        case 6:
                            sTask = "Changes by host ";
                            break;
                        case 9:
                            sTask = "Changes by host ";
                            break;
                        case 10:
                            sTask = "Changes by host ";
                            break;
                        default:
                            break;
                    }
                    break;
                case (Int32)ChangeType.GET_LOG:
                    sTask = "Get Log Data from lock";
                    break;
                case (Int32)ChangeType.SUPERVISORYCHECK:
                    sTask = "Supervisory Check";
                    break;
            }
            return sTask;
        }
        //-----------------------------------------------
    }//class
}//namespace
