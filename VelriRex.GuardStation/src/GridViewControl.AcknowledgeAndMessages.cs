/*
 * Handles acknowledging alerts in the guard station grid view, keeps a timer-driven retry queue
 * for auto-acknowledged alerts, and raises the control's public events. A grid acknowledgement
 * copies the alert row into a detached DataRow, records a response through _controller, moves the
 * alert to events, rebroadcasts it to the server, removes it from the grid and closes any map,
 * photo or video window for it. Auto-acknowledged caAlertData items go either straight to a
 * rebroadcast or into _alertQueue, which CheckAlertQueue polls on a one-shot timer until the
 * controller reports the alert. The rest converts event and acknowledge times into the selected
 * time format, translates event text for UI cultures other than LCID 1033, and supplies cell
 * values to the paged virtual data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Paging;
using VelriRex.InfoLogger;
using VelriRex.Logging;
using VelriRex.Messaging;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.Win32;
using System.Linq;
using Telratix.Common;
using VelriRex.DVR.Common;

namespace VelriRex.GuardStation
{
    public partial class GridViewControl : UserControl
    {
        /// <summary>
        /// Public entry point that acknowledges the active alert row, or the first row if none is
        /// active; with an empty grid it does nothing, and any error is logged rather than thrown.
        /// </summary>
        public void AcknowledgeAlert(bool byForced)
        {
            try
            {
                if (gridAlerts.ActiveRow == null && gridAlerts.Rows.Count > 0)
                {
                    gridAlerts.Rows[0].Activate();
                }

                if (gridAlerts.ActiveRow != null)
                {
                    var row = gridAlerts.ActiveRow;
                    // Acknowledged as a manual, non-timeout acknowledgement; byForced is passed on
                    // and later skips writing an event response.
                    AcknowledgeAlert(row, false, byForced);
                }
            }
            catch (Exception exe)
            {
                if (Log != null)
                    Log.ErrorFormat("AcknowledgeAlert 2 Error: {0}", exe);
            }
        }

        /// <summary>
        /// Checks whether the row needs an operator response before acknowledging it, and returns
        /// at once while another acknowledgement is in progress (_isAcknowledging).
        /// </summary>
        private void AcknowledgeAlert(UltraGridRow row, bool timeout, bool byForced = false)
        {
            try
            {
                if (_isAcknowledging)
                    return;

                if (row == null) return;

                //Response required
                if (row.Cells.Exists("aRespReq") && Convert.ToInt32(row.Cells["aRespReq"].Value) == 1)
                    try
                    {
                        // When the response popup is shown, acknowledging is left to the popup and
                        // nothing more happens here; a failure while opening it is logged to file
                        // and the row is then acknowledged directly.
                        if (OpenEventResponsePopupWindow())
                            return;
                    }
                    catch (Exception exe)
                    {
                        VelriRex.InfoLogger.Logger.LogToFile("OpenEventResponsePopupWindow " + exe.Message);
                    }

                AcknowledgeAlert(row, timeout, null, byForced);
            }
            catch (Exception exe)
            {
                if (Log != null)
                    Log.ErrorFormat("AcknowledgeAlert Error: {0}", exe);
            }
        }

        /// <summary>
        /// Returns true only when it opened the event response window. A RespSchedule of 0 always
        /// opens it; a positive value opens it only if ExistsSchedule matches the active row's
        /// aEDate; any other case returns false so the caller acknowledges directly. The date is
        /// read from gridAlerts.ActiveRow, not from the row the caller is acknowledging.
        /// </summary>
        private bool OpenEventResponsePopupWindow()
        {
            if (ClientData.RespSchedule() == 0)
            {
                LoadEventResponse(gridAlerts, Languages.LanguageLoader.GetText("Mapping_EventResponse"), Languages.LanguageLoader.GetText("GridView_Event_Acknowledge"), false);
                return true;
            }
            if (ClientData.RespSchedule() > 0 &&
                ExistsSchedule(
                    Convert.ToDateTime(gridAlerts.ActiveRow.Cells["aEDate"].Value)))
            {
                LoadEventResponse(gridAlerts, Languages.LanguageLoader.GetText("Report_AlertResponse"), Languages.LanguageLoader.GetText("String_Auto_Alert_Response"), false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does the acknowledgement itself: records the response, moves the alert to events,
        /// rebroadcasts it, removes it from the grid, and then closes any alert map, photo or video
        /// window whether or not the alert had a sequence number.
        /// </summary>
        private void AcknowledgeAlert(UltraGridRow row, bool timeout, string eventMessage, bool byForced = false)
        {
            if (row != null)
            {
                try
                {
                    string aSeqNo = string.Empty;
                    // The sequence number is used only when both the cell and its value are set
                    // and the text is not empty; otherwise all database work is skipped.
                    if (!(DBNull.Value.Equals(row.Cells["aSeqNo"]) || DBNull.Value.Equals(row.Cells["aSeqNo"].Value) || string.IsNullOrEmpty(row.Cells["aSeqNo"].Text)))
                    {
                        aSeqNo = row.Cells["aSeqNo"].Text;
                    }

                    if (!String.IsNullOrEmpty(aSeqNo))
                    {
                        var oDataTable = dsAlerts.Tables[0];

                        oDataTable.BeginLoadData();
                        // The new DataRow is only filled in and handed to the controller; it is
                        // never added to the alerts table.
                        var oDataRow = oDataTable.NewRow();
                        oDataRow["aSeqNo"] = row.Cells["aSeqNo"].Text;
                        oDataRow["aDescription"] = row.Cells["aDescription"].Text;
                        oDataRow["aName"] = row.Cells["aName"].Text;
                        oDataRow["aClass"] = row.Cells["aClass"].Text;
                        oDataRow["aEDate"] = row.Cells["UTCDate"] == null ? DateTime.UtcNow : Convert.ToDateTime(row.Cells["UTCDate"].Value);
                        oDataRow["aPriority"] = row.Cells["aPriority"].Text;

                        // aArch records how the alert ended: 4 when it timed out, 1 when an
                        // operator acknowledged it; the caAlertData overload uses 2 for
                        // auto-acknowledgement.
                        oDataRow["aArch"] = timeout ? 4 : 1;
                        oDataRow["aAckTStamp"] = DateTime.UtcNow;
                        // Falls back to 360 when there is no UtcOffSet cell, and to UtcNow for the
                        // event date when there is no UTCDate cell.
                        oDataRow["UtcOffSet"] = row.Cells["UtcOffSet"] == null ? 360 : Convert.ToInt32(row.Cells["UtcOffSet"].Value);
                        oDataRow["acaobjectid"] = row.Cells["acaobjectid"].Text;

                        try
                        {
                            // Sets the grid cell to the same acknowledge time as the DataRow so
                            // the row shows it right away; a failure here is ignored and does not
                            // stop the acknowledgement.
                            row.Cells["aAckTStamp"].Value = Convert.ToDateTime(oDataRow["aAckTStamp"]);
                        }
                        catch (Exception)
                        {
                        }

                        string errorMsg = null;
                        bool reBroadcastRequired = false;

                        if (string.IsNullOrEmpty(eventMessage))
                            eventMessage = timeout ? Languages.LanguageLoader.GetText("String_UnAcked") : Languages.LanguageLoader.GetText("String_Acknowledged");

                        if (oDataRow != null)
                        {
                            // Timed-out and forced acknowledgements do not write an event
                            // response, so errorMsg stays null and they go straight to the move.
                            if (!timeout && !byForced)
                            {
                                errorMsg = _controller.InsertEventResponse(oDataRow, eventMessage);
                            }

                            if (string.IsNullOrEmpty(errorMsg))
                            {
                                if (IsAlerts)
                                {
                                    // The move is done only in the alerts view. On success this
                                    // overload always rebroadcasts with the row's aArch, unlike
                                    // the caAlertData overload, which checks reBroadcastRequired.
                                    errorMsg = _controller.MoveAlertToEvents(oDataRow, eventMessage, ref reBroadcastRequired);
                                    if (string.IsNullOrEmpty(errorMsg))
                                    {
                                        ReBroadcast(row, Convert.ToInt32(oDataRow["aArch"]));
                                        // Removing the alert and updating the status come after
                                        // the rebroadcast, because ReBroadcast still reads the
                                        // grid row's cells.
                                        RemoveAlert(aSeqNo, true);
                                        UpdateStatus();
                                    }
                                }
                            }
                            else if (Log != null)
                                Log.ErrorFormat("AcknowledgeAlert - InsertEventResponse : {0}", errorMsg);
                        }

                        oDataTable.EndLoadData();
                    }

                    if (mapViewer != null && mapViewer.isAlertMap)
                    {
                        CloseMapViewer();
                    }

                    if (frmPhoto != null)
                    {
                        frmPhoto.Close();
                        frmPhoto = null;
                    }

                    //Check for DVR workspace.
                    if (dvrShow !=null && dvrShow.frmVideo !=null && !isDoubleClickVideo)
                    {
                        dvrShow.frmVideo.Close();
                        dvrShow.frmVideo = null;
                    }
                }
                catch (Exception exe)
                {
                    if (Log != null)
                        Log.ErrorFormat("AcknowledgeAlert Error: {0}", exe);
                }
            }
        }

        /// <summary>
        /// Auto-acknowledges an incoming alert that needs no response, marking it with aArch 2.
        /// Under _threadLock it inserts the response and moves the alert to events; then it either
        /// rebroadcasts at once or queues the alert for CheckAlertQueue and starts the queue timer
        /// if it is idle.
        /// </summary>
        void AcknowledgeAlert(caAlertData data)
        {
            //No Responses on alerts required.
            if (data.aRespReq)
                return;

            try
            {
                data.aArch = 2;
                string eventMessage = Languages.LanguageLoader.GetText("String_AutoAcked");

                lock (_threadLock)
                {
                    string errorMsg = _controller.InsertEventResponse(data, eventMessage);

                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        bool reBroadcastRequired = false;
                        errorMsg = _controller.MoveAlertToEvents(data, eventMessage, ref reBroadcastRequired);
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            // When the controller does not ask for an immediate rebroadcast, the
                            // alert is queued so CheckAlertQueue can wait until the controller's
                            // CheckForAlert reports it.
                            if (reBroadcastRequired)
                                ReBroadcast(data);
                            else
                            {
                                lock (_alertQueue)
                                {
                                    _alertQueue.Enqueue(data);
                                }

                                if (!_isAlerQueueTimerRunning)
                                    StartAlertQueueTimer();
                            }
                        }
                        else if (Log != null)
                        {
                            Log.ErrorFormat("AcknowledgeAlert(caAlertData) - MoveAlertToEvents {0}", errorMsg);
                        }
                    }
                    else if (Log != null)
                    {
                        Log.ErrorFormat("AcknowledgeAlert(caAlertData) - InsertEventResponse {0}", errorMsg);
                    }
                }
            }
            catch (Exception exe)
            {
                if (Log != null)
                    Log.ErrorFormat("AcknowledgeAlert(caAlertData) - Error: {0}", exe);
            }
        }

        /// <summary>
        /// Arms the queue timer for one callback after 2500 ms; the Infinite period keeps it from
        /// repeating, so each callback must re-arm it.
        /// </summary>
        private void StartAlertQueueTimer()
        {
            lock (_alertQueueTimer)
            {
                _alertQueueTimer.Change(2500, System.Threading.Timeout.Infinite);
            }
            _isAlerQueueTimerRunning = true;
        }

        /// <summary>
        /// Stops the timer by setting its due time to -1, which equals Timeout.Infinite, and marks
        /// the queue timer as idle.
        /// </summary>
        private void StopAlertQueteTimer()
        {
            lock (_alertQueueTimer)
            {
                _alertQueueTimer.Change(-1, System.Threading.Timeout.Infinite);
            }
            _isAlerQueueTimerRunning = false;
        }

        private void ClearAlertQueue()
        {
            lock (_alertQueue)
            {
                _alertQueue.Clear();
            }
        }

        /// <summary>
        /// Timer callback that handles the head of _alertQueue, so it runs on a timer thread. It
        /// stops the timer first so no second callback starts during the controller call, then
        /// re-arms it itself. An empty queue marks the timer idle and ends the polling until
        /// StartAlertQueueTimer is called again.
        /// </summary>
        private void CheckAlertQueue(object state)
        {
            lock (_alertQueueTimer)
            {
                _alertQueueTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            int count = 0;
            caAlertData data = null;

            lock (_alertQueue)
            {
                count = _alertQueue.Count;
                if (count > 0)
                    data = _alertQueue.Peek();
            }

            if (count <= 0)
            {
                _isAlerQueueTimerRunning = false;
                _alertQueueCheckCount = 0;
                return;
            }


            int result = 0;
            if (data != null)
            {
                // Queued items keep the braced sequence number, for example "{abc}" in the form
                // ReBroadcast builds, while CheckForAlert is given the bare "abc".
                string aSeqNo = MiscUtils.StripCharSet(new char[] { '{', '}' }, data.aSeqNo);
                result = _controller.CheckForAlert(aSeqNo);
            }

            if (result > 0)
            {
                lock (_alertQueue)
                {
                    _alertQueue.Dequeue();
                }
                // Runs the caAlertData acknowledgement again for the found alert, so it is
                // re-saved and may be queued again, and then adds it to the event grid on the UI
                // thread.
                AcknowledgeAlert(data);
                MarshalToMainThread(LoadAcknowledgedAlertToEventGrid, new object[] { data });
                _alertQueueCheckCount = 0;
                lock (_alertQueueTimer)
                {
                    _alertQueueTimer.Change(2500, Timeout.Infinite);
                }

            }
            else
            {
                // Item not found yet: the same head item is retried after 2000 ms, then after 1500
                // ms. On the third miss it is moved to the back of the queue and the next check
                // comes after 2500 ms. For example, an item that is never found is checked at 0
                // ms, 2000 ms and 3500 ms, then the next item is checked at 6000 ms.
                _alertQueueCheckCount++;

                switch (_alertQueueCheckCount)
                {
                    case 1:
                        lock (_alertQueueTimer)
                        {
                            _alertQueueTimer.Change(2000, Timeout.Infinite);
                        }
                        break;
                    case 2:
                        lock (_alertQueueTimer)
                        {
                            _alertQueueTimer.Change(1500, Timeout.Infinite);
                        }
                        break;
                    default:
                        // After the increment the count is at least 1, so the default branch runs
                        // only from the third miss on and this check always holds there.
                        if (_alertQueueCheckCount > 2)
                        {
                            lock (_alertQueue)
                            {
                                data = _alertQueue.Dequeue();
                                _alertQueue.Enqueue(data);
                            }
                            _alertQueueCheckCount = 0;
                            _alertQueueTimer.Change(2500, Timeout.Infinite);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the action on the thread of its target when the target implements
        /// ISynchronizeInvoke, as a control does, queuing it with BeginInvoke without waiting.
        /// Otherwise it invokes the action directly on the calling timer thread.
        /// </summary>
        private void MarshalToMainThread(Action<caAlertData> action, object[] args)
        {
            var syncInvoke = action.Target as ISynchronizeInvoke;
            if (syncInvoke == null)
                action.DynamicInvoke(args);
            else
            {
                syncInvoke.BeginInvoke(action, args);
            }

        }

        /// <summary>
        /// Builds a caAlertData update from the grid row's cells, using the Check*Col helpers for
        /// typed columns, and sends it to the server as message 1234 when AlertObject exists.
        /// Sequence number and acknowledging operator are wrapped in braces.
        /// </summary>
        private void ReBroadcast(UltraGridRow pRow, int arch)
        {
            if (pRow != null)
            {
                caAlertData oAlertData = new caAlertData();
                oAlertData.aSeqNo = "{" + pRow.Cells["aSeqNo"].Text + "}";
                oAlertData.acaObjectID = pRow.Cells["acaObjectID"].Text;
                oAlertData.aPriority = CheckIntCol(pRow, "aPriority");
                oAlertData.aCat = CheckIntCol(pRow, "aCat");
                oAlertData.aPnlNo = CheckIntCol(pRow, "aPnlNo");
                // The event date is taken from the UTCDate column, not the displayed aEDate, and
                // the device number comes from the aNumber column.
                oAlertData.aEDate = CheckDateTimeCol(pRow, "UTCDate");
                oAlertData.aClass = pRow.Cells["aClass"].Text;
                oAlertData.aDeviceNo = CheckIntCol(pRow, "aNumber");
                oAlertData.aDescription = pRow.Cells["aDescription"].Text;
                oAlertData.aName = pRow.Cells["aName"].Text;
                oAlertData.aArch = arch;
                oAlertData.aAckTStamp = CheckDateCol(pRow, "aAckTStamp");
                oAlertData.aRespReq = CheckBoolCol(pRow, "aRespReq");
                oAlertData.aTag = CheckInt64Col(pRow, "aTag");
                oAlertData.aPending = false;
                oAlertData.aHasPhoto = CheckBoolCol(pRow, "aHasPhoto");
                oAlertData.aHasVideo = CheckBoolCol(pRow, "aHasVideo");
                oAlertData.aStatus = CheckIntCol(pRow, "aStatus");
                oAlertData.aFacNo = CheckIntCol(pRow, "aFacNo");
                oAlertData.aBadge = CheckInt64Col(pRow, "aBadge");
                oAlertData.aAckOpr = "{" + ClientData.CurrentOperator.OperatorId.ToString() + "}";
                oAlertData.EventChangeType = caAlertData.ChangeType.Update;
                oAlertData.UTCOffset = CheckIntCol(pRow, "UTCOffset");
                if (AlertObject != null)
                    AlertObject.SendToServer(1234, "", oAlertData);
            }
        }

        /// <summary>
        /// Marks an already filled alert as acknowledged by the current operator and sends it as an
        /// update with message id 1234, as the row overload does.
        /// </summary>
        void ReBroadcast(caAlertData data)
        {
            data.aPending = false;
            data.aAckOpr = "{" + ClientData.CurrentOperator.OperatorId.ToString() + "}";
            data.EventChangeType = caAlertData.ChangeType.Update;
            if (AlertObject != null)
                AlertObject.SendToServer(1234, "", data);
        }

        /// <summary>
        /// Selects and scrolls to the last offline event row when the sort is ascending and to the
        /// first row otherwise.
        /// </summary>
        private void ActivatedOfflineEventGrid()
        {
            if (BsortDir == SortIndicator.Ascending)
            {
                grdOffLineEvents.ActiveRow = grdOffLineEvents.GetRow(ChildRow.Last);
            }
            else
            {
                grdOffLineEvents.ActiveRow = grdOffLineEvents.GetRow(ChildRow.First);
            }
            if (grdOffLineEvents.ActiveRow != null)
            {
                grdOffLineEvents.ActiveRow.Selected = true;
                grdOffLineEvents.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(grdOffLineEvents.ActiveRow);
            }
        }

        /// <summary>
        /// Only time format 1 shows the UTCOffset column; formats 0 and 2 hide it, and any other
        /// value leaves it as it is.
        /// </summary>
        private void ShowUTCOffSetColumn()
        {
            switch (timeFormat)
            {
                case 0:
                    grdOffLineEvents.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;
                case 1:
                    grdOffLineEvents.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = false;
                    break;
                case 2:
                    grdOffLineEvents.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;
            }
        }

        /// <summary>
        /// Stores the new time format. On the offline events tab it only updates the UTCOffset
        /// column's visibility, ending with ShowUTCOffSetColumn; otherwise it rewrites the times of
        /// every row in tblAlerts for the new format.
        /// </summary>
        public void TimeFormatChange(int e)
        {
            timeFormat = e;
            if (tbMain.ActiveTab.TabPage == tpOffLineEvents)
            {
                grdOffLineEvents.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                grdOffLineEvents.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = false;
                ShowUTCOffSetColumn();
            }
            else if (dsAlerts != null && dsAlerts.Tables.Count > 0 && dsAlerts.Tables["tblAlerts"].Rows.Count > 0)
            {
                foreach (DataRow dr in dsAlerts.Tables["tblAlerts"].Rows)
                {
                    SetTimeFormat(dr);
                }
            }
        }

        /// <summary>
        /// For UI cultures other than LCID 1033, replaces the value with the text CommonUtils finds
        /// for the category and status, asking for class text when the column is aClass. It keeps
        /// the original value when no text is found or the culture is LCID 1033.
        /// </summary>
        private string TranslateEvents(string pValue, string pColKey, int pCat, int pStatus)
        {
            var returnStr = pValue;

            if (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID != 1033)
            {
                var langStr = CommonUtils.GetClassDescText(pCat, pStatus, pColKey.Equals(ColName1));
                if (!string.IsNullOrEmpty(langStr))
                    returnStr = langStr;
            }

            return returnStr;
        }

        /// <summary>
        /// Converts a paged-grid date for display. Format 0 keeps it; format 1 subtracts the local
        /// offset and adds the event's offset; format 2 subtracts the local offset. For example,
        /// local -300 and event -360 give -60 minutes in format 1 and +300 in format 2. An unknown
        /// format returns DateTime.MinValue.
        /// </summary>
        private DateTime SetTimeFormat(DateTime pDate, int pUTCOffset)
        {
            DateTime ConvertedTime = DateTime.MinValue;
            var pcUTCOffset = MiscUtils.GetUTCOffset;
            switch (timeFormat)
            {
                case 0:
                    ConvertedTime = pDate;
                    break;
                case 1:
                    ConvertedTime = pDate.AddMinutes((pcUTCOffset * -1) + pUTCOffset);
                    break;
                case 2:
                    ConvertedTime = pDate.AddMinutes(pcUTCOffset * -1);
                    break;
            }

            return ConvertedTime;
        }

        private void SetTimeFormat(DataRow dr)
        {
            SetTimeFormat(dr, ActiveGrid);
        }

        /// <summary>
        /// Rewrites a DataRow's display dates aEDate and aAckTStamp from its UTCDate and
        /// UTCAckTStamp, and sets the grid's UTCOffset column visibility to match. For LCID values
        /// other than 1033 it first translates the class and description in place. A DBNull date
        /// makes Convert.ToDateTime throw; the error is logged and the dates are left unchanged.
        /// </summary>
        private void SetTimeFormat(DataRow dr, UltraGrid grd)
        {
            if (dr == null || grd == null) return;
            try
            {
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID != 1033)
                {
                    CommonUtils.TranslateEventByColNames(dr, new[] { "aCat", "aStatus", "aClass", "aDescription" });
                }

                int UTCOffSet = MiscUtils.CheckIntNull("UTCOffSet", dr);

                DateTime EventDateTime = Convert.ToDateTime(dr["UTCDate"]);
                DateTime AckTimeStamp = Convert.ToDateTime(dr["UTCAckTStamp"]);


                switch (timeFormat)
                {
                    // Format 0 adds the local offset, format 1 adds the row's own offset, and
                    // format 2 keeps the raw UTC value. For example, UTCDate 14:00 with a row
                    // offset of -360 shows 08:00 in format 1.
                    case 0:
                        dr["aEDate"] = EventDateTime.AddMinutes(MiscUtils.GetUTCOffset);
                        dr["aAckTStamp"] = AckTimeStamp.AddMinutes(MiscUtils.GetUTCOffset);
                        if (grd.DisplayLayout != null && grd.DisplayLayout.Bands[0].Columns.Exists("UTCOffset"))
                        {
                            grd.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                        }
                        break;
                    case 1:
                        dr["aEDate"] = EventDateTime.AddMinutes(UTCOffSet);
                        dr["aAckTStamp"] = AckTimeStamp.AddMinutes(UTCOffSet);
                        if (grd.DisplayLayout != null && grd.DisplayLayout.Bands[0].Columns.Exists("UTCOffset"))
                        {
                            grd.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = false;
                        }
                        break;
                    case 2:
                        dr["aEDate"] = EventDateTime;
                        dr["aAckTStamp"] = AckTimeStamp;
                        if (grd.DisplayLayout != null && grd.DisplayLayout.Bands[0].Columns.Exists("UTCOffset"))
                        {
                            grd.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                        }
                        break;
                }

            }
            catch (Exception e)
            {
                if (Log != null)
                    Log.ErrorFormat("SetTimeFormat Error : {0}", e);
            }
        }

        public event EventHandler SystemSettingChanged;
        /// <summary>
        /// Raises SystemSettingChanged when anyone has subscribed.
        /// </summary>
        private void FireSystemSettingChanged()
        {
            if (SystemSettingChanged != null)
            {
                SystemSettingChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler EventCountChanged;
        /// <summary>
        /// Counts the rows in dataAlerts, not in the grid's filtered view.
        /// </summary>
        public int CurrentEventCount { get { return dataAlerts.Rows.Count; } }
        /// <summary>
        /// Raises EventCountChanged only while AlertObject exists and is active.
        /// </summary>
        private void FireEventCountChanged()
        {
            if (EventCountChanged != null && AlertObject != null && AlertObject.Active)
            {
                EventCountChanged(this, EventArgs.Empty);
            }
        }


        public event EventHandler ViewRecordClicked;
        /// <summary>
        /// Raises ViewRecordClicked only when the active grid has at least one selected row.
        /// </summary>
        private void FireViewRecordClicked()
        {
            if (ViewRecordClicked != null && ActiveGrid.Selected.Rows.Count > 0)
            {
                ViewRecordClicked(this, EventArgs.Empty);
            }
        }

        public event EventHandler ControlMenuClicked;
        private void FireControlClicked()
        {
            if (ControlMenuClicked != null)
            {
                ControlMenuClicked(this, EventArgs.Empty);
            }
        }

        public event EventHandler<AlertsDisabledChangedEventArgs> AlertsDisabledChanged;
        /// <summary>
        /// Raises AlertsDisabledChanged locally and also tells the server, through AlertObject,
        /// that alerts were disabled or enabled, sending coded message -6 as message 888888; the
        /// server is not told when AlertObject is null.
        /// </summary>
        private void FireAlertsDisabledChanged(bool alertDisabled)
        {
            if (AlertsDisabledChanged != null)
            {
                AlertsDisabledChanged(this, new AlertsDisabledChangedEventArgs(alertDisabled));
            }

            GuardStationCodedMessageData _codedMessageData = new GuardStationCodedMessageData()
            {
                CodedMessageId = -6,
                CodedMessageStr = "!",
                IsAlertDisabled = alertDisabled,
            };

            if (AlertObject != null)
            {
                AlertObject.SendToServer(888888, string.Empty, _codedMessageData);
            }
        }

        public event EventHandler LockdownChanged;
        public void FireLockdownMessage()
        {
            if (LockdownChanged != null)
            {
                LockdownChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler ThreatLevelChanged;
        public void FireThreatLevelMessage()
        {
            if (ThreatLevelChanged != null)
            {
                ThreatLevelChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler<TableChangedEventArgs> TableChanged;
        public void FireTableChangedMessage(string table)
        {
            if (TableChanged != null)
            {
                TableChanged(this, new TableChangedEventArgs(table));
            }
        }

        /// <summary>
        /// Coded-message handlers ignore null or empty messages; a lockdown or threat-level message
        /// only raises the matching event, and its text is not passed on.
        /// </summary>
        private void CodedMessageLockdownChanged(string Msg)
        {
            if (!string.IsNullOrEmpty(Msg))
            {
                FireLockdownMessage();
            }
        }

        private void CodedMessageThreatLevelChanged(string Msg)
        {
            if (!string.IsNullOrEmpty(Msg))
            {
                FireThreatLevelMessage();
            }
        }

        /// <summary>
        /// In the events view an "Operators" change reloads the live events before TableChanged is
        /// raised with the table name.
        /// </summary>
        private void CodedMessageTableChanged(string Msg)
        {
            if (!string.IsNullOrEmpty(Msg))
            {
                if (!IsAlerts && Msg == "Operators")
                {
                    PerformEventLoadOnViewCountChanged();
                }
                FireTableChangedMessage(Msg);
            }
        }

        /// <summary>
        /// Asks the server whether the current operator has the given partition and clears the
        /// cached operator devices when the query returns data.
        /// </summary>
        private void CodeMessageOpePartition(Guid Msg)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
            paramList.AddParam("PartitionID", System.Data.DbType.Guid, Msg);
            if (ClientData.GetResultSet("getPartitionCount", paramList).GotData())
            {
                ClientData._cachedOperatorDevices.Clear();
            }
        }


        /// <summary>
        /// Reloads the event count the current operator may view. Only when it differs from
        /// MaxRowsOnTrackMode does it clear the data source, load that many top events with an
        /// empty Guid, and refresh the photo and video icons. Errors are logged.
        /// </summary>
        public void PerformEventLoadOnViewCountChanged()
        {
            try
            {
                ClientData.CurrentOperator.EventCount = ClientData.GetOperatorViewEventCount(ClientData.CurrentOperator.OperatorId);
                if (MaxRowsOnTrackMode != ClientData.CurrentOperator.EventCount)
                {
                    MaxRowsOnTrackMode = ClientData.CurrentOperator.EventCount;
                    ClearDataSource();
                    AddTopEventsToLiveEvents(MaxRowsOnTrackMode, new Guid(), false);
                    UpdatePhotoVideoIcon(gridAlerts);
                }
            }
            catch (Exception exe)
            {
                if (Log != null)
                    Log.ErrorFormat("PerformEventLoadOnViewCountChanged Error: {0}", exe);
            }
        }

        private void PerformTableChange(object sender, TableChangedEventArgs e)
        {
            if (e.TableName == "Operators")
            {
                PerformEventLoadOnViewCountChanged();
            }
        }

        /// <summary>
        /// Column keys that pagedDS_CellDataRequested matches without regard to case: the two date
        /// columns get time conversion and the two name columns get translation.
        /// </summary>
        private string DateCol1
        {
            get { return "Panel_DateTime"; }
        }
        
        private string DateCol2
        {
            get { return "Ack_DateTime"; }
        }

        private string ColName1
        {
            get { return ("aClass"); }
        }

        private string ColName2
        {
            get { return ("aDescription"); }
        }

        Dictionary<string, PagedItemResultField> FieldMappings
        {
            get { return fieldMappings; }
            set { fieldMappings = value; }
        }
        
        Dictionary<string, Type> FieldMappingTypes
        {
            get { return fieldMappingTypes; }
            set { fieldMappingTypes = value; }
        }

        /// <summary>
        /// Supplies cell values to the paged data source for the paged item at the grid row's
        /// index. With field mappings each column reads its mapped field and unmapped columns get
        /// null. With no mappings only column 0 (caObjectId) and column 1 (ItemName) get values.
        /// </summary>
        private void pagedDS_CellDataRequested(object sender, CellDataRequestedEventArgs e)
        {
            if (pird != null)
            {
                PagedItemResult item = pird[e.Row.Index] as PagedItemResult;

                if (item != null)
                {
                    if (pird.FieldMappings.Count > 0)
                    {
                        if (pird.FieldMappings.ContainsKey(e.Column.Key))
                        {
                            e.Data = item.GetValueFromField(pird.FieldMappings[e.Column.Key]);

                            if ((string.Compare(e.Column.Key, DateCol1, true) == 0) || (string.Compare(e.Column.Key, DateCol2, true) == 0))
                            {
                                if (string.Compare(e.Column.Key, DateCol2, true) == 0)
                                {
                                    // Acknowledge times are first shifted by the local offset and
                                    // then, like the panel time, passed through SetTimeFormat with
                                    // ItemField9 as the event's offset, or 0 when ItemField9 is
                                    // empty. For example, 14:00 with local offset -300 becomes
                                    // 09:00, then stays 09:00 in format 0 or returns to 14:00 in
                                    // format 2.
                                    e.Data = Convert.ToDateTime(e.Data).AddMinutes(MiscUtils.GetUTCOffset);
                                }

                                e.Data = SetTimeFormat(Convert.ToDateTime(e.Data), (!string.IsNullOrEmpty((item.ItemField9)) ? Convert.ToInt32(item.ItemField9) : 0));

                            }

                            if ((string.Compare(e.Column.Key, ColName1, true) == 0) || (string.Compare(e.Column.Key, ColName2, true) == 0))
                            {
                                // ItemField2 is passed as the category and ItemField5 as the
                                // status for the translation lookup.
                                e.Data = TranslateEvents(e.Data.ToString(), e.Column.Key, Convert.ToInt32(item.ItemField2),
                                                         Convert.ToInt32(item.ItemField5));
                            }
                        }
                        else
                        {
                            e.Data = null;
                        }
                    }
                    else
                    {
                        switch (e.Column.Index)
                        {
                            case 0:
                                e.Data = item.caObjectId;
                                break;
                            case 1:
                                e.Data = item.ItemName;
                                break;
                            default:
                                e.Data = null;
                                break;
                        }
                    }
                }
            }
            // Set on every request, including when pird or the item is missing, so the data source
            // does not cache any value this handler returns.
            e.CacheData = false;
        }

    }
}
