/*
 * Feeds this grid's DataTable from two sources: messages pushed by a SubscriberObject, and rows
 * pulled from the controller's pending-alert and top-event queries. LoadLiveAlerts builds the
 * subscriber and wires alertSubscriber_DataEvent and alertSubscriber_DisconnectEvent. The data
 * handler either routes coded messages to their CodedMessage handlers or passes alert payloads to
 * LiveAlerts_OnDataReceived, while AddRowToDataAlerts and UpdateRow merge a single alert into a
 * table by sequence number. The bulk loaders fill dataAlerts directly and keep it near
 * MaxRowsOnTrackMode rows, either by dropping the row with the smallest aEdate or by taking only
 * the first rows of a query. One instance serves as the alert grid or the event grid, chosen by
 * IsAlerts, and most paths branch on it; currentSeqNo holds a braceless sequence number set during
 * row merges and loads, which SelectLatestAckRow later matches against grid rows.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Telratix.Common;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Linq;
using System.Windows.Forms;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.BL.ClientDataHandler;
using System.Data;
using VelriRex.Messaging;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.InfoLogger;



namespace VelriRex.GuardStation
{
    public partial class GridViewControl : UserControl
    {
        /// <summary>
        /// Handles three payload shapes. A packet with no DataObject is dispatched on CommandId and
        /// CommandText. A caCodedMessageData is dispatched on CodedMessageId. A caAlertData is
        /// dispatched on EventChangeType. The two coded tables are not identical: 321 exists only
        /// in the command path and 19 only in the object path, and 3 and -6 in the object path also
        /// require a GuardStationCodedMessageData.
        /// </summary>
        private void alertSubscriber_DataEvent(object sender, DataEventArgs sde)
        {
            // Every exception is caught here and the event is dropped. The error is written only
            // when debug logging is on, so with other log levels a failure leaves no trace.
            try
            {
                // The stopwatch is created only under debug logging, and the finally block checks
                // for null before stopping it.
                if (this.Log != null && Log.IsDebugEnabled)
                {
                    _stopWatchalertSubscriberDataEvent = new System.Diagnostics.Stopwatch();
                    _stopWatchalertSubscriberDataEvent.Start();
                }
                if (sde != null && sde.DataPacket != null)
                {
                    if (sde.DataPacket.DataObject == null)
                    {
                        switch (sde.DataPacket.CommandId)
                        {
                            case 61:
                                this.CodedMessageLockdownChanged(sde.DataPacket.CommandText);
                                break;
                            case 60:
                                this.CodedMessageThreatLevelChanged(sde.DataPacket.CommandText);
                                break;
                            case 3:
                                this.CodedMessageAcknowlegedAll(sde.DataPacket.CommandText, sde.DataPacket.ackOperator, sde.DataPacket.AcknowledgeCount);
                                break;
                            // The command form of -6 always passes false as the disabled flag. The
                            // object form below reads IsAlertDisabled from the
                            // GuardStationCodedMessageData instead.
                            case -6:
                                this.CodedMessageAlertDisabled(sde.DataPacket.CommandText, false);
                                break;
                            case 321:
                                LoadInstructions();
                                break;
                            case 700:
                                this.CodedMessageTableChanged(sde.DataPacket.CommandText);
                                break;
                            case 100:
                                CodedMessageArchiveDoneProcess(MaxRowsOnTrackMode);
                                break;
                            case 444:
                                this.CodeMessageOpePartition(sde.DataPacket.ackOperator);
                                break;
                            case 200001:
                                this.CodedMessagePrivacyUpdate();
                                break;
                            default:
                                break;
                        }

                    }
                    else
                    {
                        caCodedMessageData _codedMessage = sde.DataPacket.DataObject as caCodedMessageData;
                        if (_codedMessage != null)
                        {
                            switch (_codedMessage.CodedMessageId)
                            {
                                case 61:
                                    this.CodedMessageLockdownChanged(_codedMessage.CodedMessageStr);
                                    break;
                                case 60:
                                    this.CodedMessageThreatLevelChanged(_codedMessage.CodedMessageStr);
                                    break;
                                case 3:
                                    // For 3 and -6, a plain caCodedMessageData that is not a
                                    // GuardStationCodedMessageData is ignored without any action.
                                    if (_codedMessage is GuardStationCodedMessageData)
                                    {
                                        this.CodedMessageAcknowlegedAll(_codedMessage.CodedMessageStr, _codedMessage.ackOperator, _codedMessage.AcknowledgeCount);
                                    }
                                    break;
                                case -6:
                                    if (_codedMessage is GuardStationCodedMessageData)
                                    {
                                        this.CodedMessageAlertDisabled(_codedMessage.CodedMessageStr, ((GuardStationCodedMessageData)_codedMessage).IsAlertDisabled);
                                    }
                                    break;
                                case 19:
                                    this.FireSystemSettingChanged();
                                    break;
                                case 700:
                                    this.CodedMessageTableChanged(_codedMessage.CodedMessageStr);
                                    break;
                                case 100:
                                    CodedMessageArchiveDoneProcess(MaxRowsOnTrackMode);
                                    VelriRex.InfoLogger.Logger.LogInfo("MessageArchiveDone event received (#2)");
                                    break;
                                case 444:
                                    this.CodeMessageOpePartition(_codedMessage.ackOperator);
                                    break;
                                case 200001:
                                    this.CodedMessagePrivacyUpdate();
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // A DataObject that is neither a coded message nor an alert falls
                            // through and is ignored.
                            caAlertData _alertData = sde.DataPacket.DataObject as caAlertData;
                            if (_alertData != null)
                            {
                                // Only on the event grid with both ShowThisEventGridCat and
                                // ShowThisEventGridStatus set (zero or more), an alert whose aCat
                                // equals aCatNumber and whose aStatus equals aStatusNumber is
                                // dropped before logging. The finally block still runs, so the
                                // timing line is written.
                                if (!this.IsAlerts && this.ShowThisEventGridCat >= 0 && this.ShowThisEventGridStatus >= 0
                                    && _alertData.aCat == aCatNumber && _alertData.aStatus == aStatusNumber)
                                {
                                    return;
                                }
                                if (this.Log != null && Log.IsInfoEnabled)
                                {
                                    Log.Info(string.Format("alertSubscriber_DataEvent - aSeqNo: {0} | EventChangeType: {1}| aPnlNo: {2} | aDeviceNo: {3}| aBadge: {4} | IsAlerts: {5} | aPending: {6} |"
                                                              , _alertData.aSeqNo, _alertData.EventChangeType, _alertData.aPnlNo, _alertData.aDeviceNo, _alertData.aBadge, IsAlerts, _alertData.aPending));

                                }
                                // aSeqNo is normalized once here, before any branch compares it or
                                // passes it on.
                                _alertData.aSeqNo = MiscUtils.MakeSureItHasTheSquigglies(_alertData.aSeqNo);
                                switch (_alertData.EventChangeType)
                                {
                                    case caAlertData.ChangeType.New:
                                        // A new pending alert goes only to the alert grid, and
                                        // only while alerts are not disabled; the event grid
                                        // ignores it.
                                        if (_alertData.aPending)
                                        {
                                            if (!this.IsAlerts || _isAlertDisabled)
                                                break;
                                            this.LiveAlerts_OnDataReceived(_alertData);
                                        }
                                        else if (this.IsAlerts)
                                        {
                                            DataRow dataRow = null;
                                            foreach (DataRow row in this.dsAlerts.Tables[0].Rows)
                                            {
                                                // The stored value is wrapped in braces and compared
                                                // with the incoming aSeqNo while ignoring case. The
                                                // scan is linear and stops at the first match.
                                                int num = string.Compare("{" + row["aSeqNo"].ToString() + "}", _alertData.aSeqNo.ToString(), true);
                                                if (num.Equals(0))
                                                {
                                                    dataRow = row;
                                                    break;
                                                }
                                            }
                                            if (dataRow == null)
                                                break;
                                            this.dsAlerts.Tables[0].Rows.Remove(dataRow);
                                            this.UpdateStatus();
                                        }
                                        else if (!_isAlertDisabled)
                                            this.LiveAlerts_OnDataReceived(_alertData);
                                        break;
                                    // Deletes and updates are passed on whatever the pending flag
                                    // or the grid type.
                                    case caAlertData.ChangeType.Delete:
                                    case caAlertData.ChangeType.Update:
                                        this.LiveAlerts_OnDataReceived(_alertData);
                                        break;
                                    default:
                                        break;
                                }

                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                if (this.Log != null && Log.IsDebugEnabled)
                {
                    Log.ErrorFormat("alertSubscriber_DataEvent() Error: {0}", ex);
                }

            }
            finally
            {
                if (this.Log != null && Log.IsDebugEnabled && _stopWatchalertSubscriberDataEvent != null)
                {
                    _stopWatchalertSubscriberDataEvent.Stop();
                    Log.DebugFormat("alertSubscriber_DataEvent() completed Execution Time: {0} ms", _stopWatchalertSubscriberDataEvent.Elapsed.TotalMilliseconds);
                }

            }
        }

        /// <summary>
        /// Reacts to a lost subscriber connection. It marks the subscriber inactive and then
        /// rebuilds the grid inside a BeginDataSourceUpdate/EndDataSourceUpdate pair, with the End
        /// call in finally so it runs even on failure.
        /// </summary>
        private void alertSubscriber_DisconnectEvent(object sender, EventArgs e)
        {
            // With no subscriber there is nothing to deactivate, and no data-source update is
            // begun or ended.
            if (this.AlertObject == null)
                return;
            if (this.Log != null)
            {
                this.Log.DebugFormat("alertSubscriber_DisconnectEvent()");
            }
            this.AlertObject.Active = false;
            this.BeginDataSourceUpdate();

            try
            {

                // The alert grid is emptied, listeners get the new count and a disabled notice,
                // and alerts are re-enabled unless the user disabled them. The event grid is
                // reloaded through RunWorkerThread unless events are disabled.
                if (this.IsAlerts)
                {
                    this.ClearDataSource();
                    this.FireEventCountChanged();
                    FireAlertsDisabledChanged(true);
                    if (!_isAlertDisabled)
                        this.EnableAlerts();
                }
                else if (!_isEventDisabled)
                    this.RunWorkerThread();
            }
            catch (Exception ex)
            {
                this.Log.ErrorFormat("alertSubscriber_DisconnectEvent() Error: {0}", ex);
            }
            finally
            {
                this.EndDataSourceUpdate();
            }

        }

        /// <summary>
        /// Returns true when aSeqNo is null, empty, or one of two literal values, all of which
        /// AddRowToDataAlerts treats as blank. The string parameter is not read.
        /// </summary>
        private bool TrapBlankSeqNo(caAlertData pAlertData, string s)
        {
            String SeqNo = pAlertData.aSeqNo;

            if (string.IsNullOrEmpty(SeqNo) || SeqNo.Equals("123") || SeqNo.Equals("456"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the pending alerts and displays them on the grid
        /// </summary>
        public void LoadOfflinePendingAlerts(int count)
        {
            // Get Total Pending Alert Count
            int totalAlertCount = _controller.GetPendingAlertCount();

            // Asks for count rows normally. When the total exceeds EVENT_COUNT_THOUSAND, it asks
            // for EVENT_COUNT_NINETY_NINE rows instead, whatever count was passed.
            var dsArchived = _controller.GetPendingAlerts((totalAlertCount > EVENT_COUNT_THOUSAND) ? EVENT_COUNT_NINETY_NINE : count);

            // dataAlerts is replaced, not merged. Rows already shown are cleared before the
            // import.
            dataAlerts.Clear();

            if (dsArchived.Tables.Count > 0)
            {
                foreach (DataRow drArch in dsArchived.Tables[0].Rows)
                {
                    // Each archived row is formatted before ImportRow, so the imported copy
                    // carries the formatted values.
                    this.SetTimeFormat(drArch);
                    dataAlerts.ImportRow(drArch);
                }
            }

            // Over the limit, the flags and the total are set before the background worker starts
            // and the dialog is shown. _isMaxHit is cleared once the dialog call returns, but
            // _isPendingMaxExceeded stays set.
            if (totalAlertCount > EVENT_COUNT_THOUSAND)
            {
                _eventGridUpdateCount = totalAlertCount;
                _isMaxHit = _isPendingMaxExceeded = true;
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                bw.RunWorkerAsync();
                ShowMaxAlertsCountReachDialog();
                _isMaxHit = false;
            }
            // Runs on every load, whether or not the limit was exceeded.
            KickoffAutoAck();
        }

        public bool IsEventRateNormal
        {
            get
            {
                // The rate is a whole number of events per second from CalculateEventRate. For
                // example, 11 events in a 2-second window give 5, which is normal, while 12 give
                // 6, which is not.
                return (_incomingEventRate <= 5);
            }
        }

        /// <summary>
        /// Counts calls in a window of at least two seconds and then stores the count divided by
        /// two, using integer division. The window is checked only when an event arrives, so it can
        /// run longer. For example, 10 events spread over 5 seconds still give a rate of 5.
        /// </summary>
        void CalculateEventRate()
        {
            // The first call, and the first call after each reset, starts a new window.
            if (_incomingEventCount == 0)
                _evtStartTime = DateTime.Now;

            _incomingEventCount++;

            if ((DateTime.Now - _evtStartTime).TotalSeconds >= 2)
            {
                _incomingEventRate = (_incomingEventCount / 2);
                _evtStartTime = DateTime.Now;
                _incomingEventCount = 0;
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("AddRowToDataAlerts() _incomingEventRate: {0}", _incomingEventRate);
            }
        }

        /// <summary>
        /// DataAlerts = pDt
        /// Add row if does not exists. Update/modify rows
        /// </summary>
        public bool AddRowToDataAlerts(caAlertData pAlertData, DataTable pDt, ref String pErrString)
        {
            // Every call counts toward the incoming rate, including calls whose sequence number is
            // not a GUID and is rejected below.
            CalculateEventRate();

            // retRes stays false unless a GUID sequence number is processed and pErrString is
            // still empty at the end. Because pErrString is passed by ref, text the caller already
            // put in it also makes the result false.
            var retRes = false;
            String seqNo = string.Empty;
            currentSeqNo = string.Empty;

            if (Log != null && Log.IsDebugEnabled)
            {
                _stopWatchAddRowToDataAlerts = new System.Diagnostics.Stopwatch();
                _stopWatchAddRowToDataAlerts.Start();
            }

            // A sequence number that is not a GUID skips all table work, the icon update and
            // KickoffAutoAck, and the method returns false.
            if (IsGuid(pAlertData.aSeqNo))
            {
                #region Search and find Alert's data row in dataset
                try
                {
                    BeginDataSourceUpdate();

                    #region Get seqNo from dataset
                    try
                    {
                        seqNo = pAlertData.aSeqNo;
                        // Braces are stripped so the value matches the form used in the Select
                        // filter and in the grid-row lookup in the finally block.
                        seqNo = MiscUtils.StripCharSet(new char[] { '{', '}' }, seqNo);

                        currentSeqNo = seqNo;
                    }
                    catch (Exception str)
                    {
                        pErrString += Environment.NewLine + str.Message + Environment.NewLine + "seqNo = " + seqNo;
                    }
                    #endregion

                    string sel = string.Empty;

                    try
                    {
                        // A blank or trapped sequence number leaves the table untouched. With no
                        // earlier errors, the method still returns true.
                        if (!TrapBlankSeqNo(pAlertData, "AddRowToDataAlerts"))
                        {
                            // Select string comparison follows the table's CaseSensitive setting,
                            // and the value here is lowercased.
                            sel = "aSeqNo='" + seqNo.ToLower() + "'";
                            DataRow[] dRows = null;
                            // If Select throws, dRows stays null and the alert is treated as new,
                            // so a row is inserted.
                            try
                            {
                                pDt.BeginLoadData();
                                dRows = pDt.Select(sel);
                            }
                            catch (Exception) { }

                            // Only the first match is updated, even if several rows share the
                            // sequence number.
                            if ((dRows != null) && (dRows.Length != 0))
                            {
                                DataRow r = dRows[0];

                                #region Update Row
                                try
                                {
                                    UpdateRow(pAlertData, r);
                                    pDt.EndLoadData();
                                }
                                catch (Exception str)
                                {
                                    pErrString += Environment.NewLine + str.Message + Environment.NewLine + "UpdateRow";
                                }
                                #endregion
                            }
                            else
                            {
                                #region Insert new Row into Data Grid
                                // The new row stores the incoming aSeqNo as it arrived, not the
                                // stripped and lowercased form used for the lookup.
                                DataRow drNew = pDt.NewRow();
                                try
                                {
                                    drNew["aSeqNo"] = pAlertData.aSeqNo;
                                }
                                catch (Exception str)
                                {
                                    pErrString += Environment.NewLine + str.Message + Environment.NewLine + "NewRow - seqNo = " + seqNo;
                                }
                                try
                                {
                                    UpdateRow(pAlertData, drNew);
                                }
                                catch (Exception str)
                                {
                                    pErrString += Environment.NewLine + str.Message + Environment.NewLine + "NewRow - UpdateRow";
                                }
                                try
                                {
                                    // The cap applies only to non-pending rows. When the table
                                    // holds MaxRowsOnTrackMode rows or more, the row with the
                                    // smallest aEdate is removed first, so the size stays at the
                                    // cap. Pending rows are never trimmed here.
                                    if (!pAlertData.aPending && pDt.Rows.Count >= MaxRowsOnTrackMode)
                                    {
                                        var arRow = pDt.Select("aEdate = Min(aEdate)");
                                        if (arRow.Length > 0)
                                        {
                                            pDt.Rows.Remove(arRow[0]);
                                        }
                                    }

                                    pDt.Rows.Add(drNew);
                                    pDt.EndLoadData();
                                }
                                catch (Exception str)
                                {
                                    pErrString += Environment.NewLine + str.Message + Environment.NewLine + "NewRow - Rows.Add";
                                }
                                #endregion
                            }
                        }
                    }
                    catch (Exception str)
                    {
                        pErrString += Environment.NewLine + str.Message + Environment.NewLine + "sel = " + sel;
                    }

                    // Each sub-step appends to pErrString rather than throwing, so an error in any
                    // step turns the result false while later steps still run.
                    if (string.IsNullOrEmpty(pErrString))
                        retRes = true;
                }
                catch (Exception strEx)
                {
                    pErrString += Environment.NewLine + strEx.Message;
                }
                finally
                {
                    // EndDataSourceUpdate is in finally so the update bracket opened above is
                    // always closed before the grid row is looked up.
                    EndDataSourceUpdate();

                    #region Update the photo/video icon of the alert's row
                    try
                    {
                        // The grid row is found by trimming braces and comparing in upper case
                        // against the braceless seqNo. Any failure, such as a missing row or a
                        // null cell, is swallowed and the icon is left as it was.
                        var row = gridAlerts.Rows.FirstOrDefault(p => p.Cells["aSeqNo"].Value.ToString().Trim('{').Trim('}').ToUpper() == seqNo.ToUpper());
                        UpdatePhotoVideoIcon(row);
                    }
                    catch
                    {

                    }
                    #endregion
                }
                #endregion

                // Auto-acknowledge runs after each merged GUID alert unless alerts are disabled.
                if(!_isAlertDisabled)
                    KickoffAutoAck();
            }

            if (Log != null && Log.IsDebugEnabled && _stopWatchAddRowToDataAlerts != null)
            {
                _stopWatchAddRowToDataAlerts.Stop();
                Log.DebugFormat("AddRowToDataAlerts() completed Execution Time: {0} ms", _stopWatchAddRowToDataAlerts.Elapsed.TotalMilliseconds);
            }



            // Set to true only for success, else return false
            return retRes;
        }


        /// <summary>
        /// Copies the alert fields into the row. UTCDate, the ack timestamp and the operator name
        /// each sit in their own try block, so a failure there is logged and the remaining columns
        /// are still written.
        /// </summary>
        private void UpdateRow(caAlertData pAlertData, DataRow r)
        {
            r["aClass"] = pAlertData.aClass;
            r["aDescription"] = pAlertData.aDescription;
            try
            {
                r["UTCDate"] = pAlertData.aEDate;
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("UpdateRow-UTCDate Error: {0}", ex);
                }
            }

            try
            {
                // aAckTStamp is an OLE Automation date value. A value outside the range FromOADate
                // accepts throws, and UTCAckTStamp is then left unchanged.
                DateTime pAckTStamp = DateTime.FromOADate(pAlertData.aAckTStamp);

                // The stored ack time is never earlier than the event time. For example, with an
                // event at 10:05 and an ack at 10:00, UTCAckTStamp becomes 10:05.
                if (DateTime.Compare(pAlertData.aEDate, pAckTStamp) > 0) // pAlertEDate > pAckTStamp
                {
                    pAckTStamp = pAlertData.aEDate;
                }

                r["UTCAckTStamp"] = pAckTStamp;
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("UpdateRow-aAckTStamp Error: {0}", ex);
                }
            }
            r["UTCOffset"] = pAlertData.UTCOffset;
            r["aName"] = pAlertData.aName;
            r["aPriority"] = pAlertData.aPriority;
            r["aBadge"] = pAlertData.aBadge;
            r["aFacNo"] = pAlertData.aFacNo;
            r["aStatus"] = pAlertData.aStatus;
            r["aTag"] = pAlertData.aTag;
            r["EventChangeType"] = pAlertData.EventChangeType;
            r["aRespReq"] = pAlertData.aRespReq;
            r["aPnlNo"] = pAlertData.aPnlNo;
            // aNumber and aDeviceNo both receive aDeviceNo.
            r["aNumber"] = pAlertData.aDeviceNo;
            r["aPending"] = pAlertData.aPending;
            r["aHasPhoto"] = pAlertData.aHasPhoto;
            r["aCat"] = pAlertData.aCat;
            r["aArch"] = pAlertData.aArch;
            r["acaObjectID"] = pAlertData.acaObjectID;
            r["alsObmelorConnection"] = pAlertData.aIsObmelorConnection;
            r["aServerId"] = pAlertData.aServerId;
            r["aDeviceType"] = pAlertData.aDeviceType;
            r["aDeviceNo"] = pAlertData.aDeviceNo;
            r["aHasVideo"] = pAlertData.aHasVideo;

            // Runs after every column, including UTCDate and UTCOffset, has been set, so it sees
            // the new values.
            SetTimeFormat(r);

            // When no ack operator comes with the alert, the current operator's id is used to look
            // up the name.
            if (string.IsNullOrEmpty(pAlertData.aAckOpr))
            {
                try
                {
                    r["aAckOpr"] = GetLocalOperatorName(ClientData.CurrentOperator.OperatorId, pAlertData.aArch);
                }
                catch (Exception ex2)
                {
                    if (Log != null)
                    {
                        Log.ErrorFormat("UpdateRow-aAckOpr isnull Error: {0}", ex2);
                    }
                }
            }
            else
            {
                try
                {
                    // A value that is not a valid GUID throws in the Guid constructor. The error
                    // is logged and aAckOpr keeps its previous value.
                    r["aAckOpr"] = GetLocalOperatorName(new Guid(pAlertData.aAckOpr), pAlertData.aArch);
                }
                catch (Exception ex2)
                {
                    if (Log != null)
                    {
                        Log.ErrorFormat("UpdateRow-aAckOpr  pAlertData.aAckOpr Error: {0}", ex2);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when filter.Arch is non-blank and none of its space-separated tokens
        /// equals pArch. For example, with Arch "1 3", a pArch of 2 gives false and a pArch of 3
        /// gives true. With no filter, or on any exception, it returns true.
        /// </summary>
        bool DoShowAllAutoAckCheck(int pArch)
        {
            bool _retResult = true;

            try
            {
                if (filter != null && !string.IsNullOrWhiteSpace(filter.Arch))
                {
                    //  If AcqGroup is set then do not show AutoAck if not participant
                    if (Array.FindAll(filter.Arch.Split(' '), s => s.Equals(pArch.ToString())).Length == 0)
                    {
                        _retResult = false;
                    }
                }
            }
            catch
            {
            }
            return _retResult;
        }

        /// <summary>
        /// Adds the top events from the event archive to the live events grid
        /// </summary>
        private DataSet AddTopEventsToLiveEvents(int count, Guid pAckOper = default(Guid), bool byAcknowledge = false)
        {
            // currentSeqNo is cleared and then set below only when the cap forces the oldest row
            // out, so SetGridActiveRow runs only in that case.
            currentSeqNo = string.Empty;

            var ds = _controller.GetTopEvents(count, pAckOper, byAcknowledge);


            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    // Keeps the first MaxRowsOnTrackMode rows in the order GetTopEvents returned
                    // them, and swaps the trimmed table into ds, so the caller receives it too.
                    if (ds.Tables[0].Rows.Count > MaxRowsOnTrackMode)
                    {
                        var tblLatestEvents = ds.Tables[0].AsEnumerable()
                                                .Take(MaxRowsOnTrackMode)
                                                .CopyToDataTable();
                        ds.Tables.RemoveAt(0);
                        ds.Tables.Add(tblLatestEvents);
                    }

                    foreach (DataRow drArch in ds.Tables[0].Rows)
                    {
                        // A row passes this filter on the alert grid, when either
                        // ShowThisEventGrid value is negative, or when its Cat matches aCatNumber
                        // or its Status matches aStatusNumber.
                        if (IsAlerts || ShowThisEventGridCat < 0 || ShowThisEventGridStatus < 0 || drArch["Cat"].NullableIntToInt() == aCatNumber || drArch["Status"].NullableIntToInt() == aStatusNumber)
                        {

                            // With _onlineAutoActAll set, rows whose Arch is outside filter.Arch
                            // are skipped.
                            if (!_onlineAutoActAll || DoShowAllAutoAckCheck(drArch["Arch"].NullableIntToInt()))
                            {
                                // && binds tighter than ||. A row passes when ev is visible and
                                // both codes are 0, when aStatusCode is -1 and aDeviceCode equals
                                // Cat, when both codes equal Status and Cat, or when ev is hidden
                                // or null.
                                if (ev != null && ev.Visible && aStatusCode == 0 && aDeviceCode == 0 ||
                                   (aStatusCode == -1 && aDeviceCode == drArch["Cat"].NullableIntToInt()) ||
                                   (aStatusCode == drArch["Status"].NullableIntToInt() && aDeviceCode == drArch["Cat"].NullableIntToInt()) ||
                                   (ev != null && !ev.Visible) || ev == null)
                                {
                                    // Rows whose SeqNo is already in dataAlerts are skipped, so
                                    // repeated calls do not add duplicates.
                                    if (dataAlerts.Select("aSeqNo='" + drArch["SeqNo"].ToString() + "'").Length == 0)
                                    {
                                        dataAlerts.BeginLoadData();
                                        DataRow dr;
                                        dr = dataAlerts.NewRow();
                                        dr["aSeqno"] = drArch["SeqNo"];
                                        dr["aPriority"] = drArch["Priority"];
                                        dr["aCat"] = drArch["Cat"];
                                        dr["aPnlNo"] = drArch["PnlNo"];
                                        dr["aEDate"] = drArch["EDate"];
                                        dr["UTCDate"] = drArch["EDate"];
                                        dr["aDeviceNo"] = drArch["DeviceNo"];
                                        dr["aStatus"] = drArch["Status"];
                                        dr["aFacno"] = drArch["FacNo"];
                                        dr["aBadge"] = drArch["Badge"];
                                        dr["aClass"] = drArch["Class"];
                                        dr["aDescription"] = drArch["Description"];
                                        dr["aName"] = drArch["Name"];
                                        dr["aArch"] = drArch["Arch"];

                                        // A non-GUID AckOpr throws here. The exception leaves the
                                        // loop, so rows added earlier stay, the remaining rows are
                                        // not processed, and only the catch below runs.
                                        Guid ackOpr = new Guid(drArch["AckOpr"].ToString());
                                        dr["aAckOpr"] = GetLocalOperatorName(ackOpr, Convert.ToInt32(dr["aArch"]));
                                        dr["UTCAckTStamp"] = drArch["AckTstamp"];
                                        dr["aRespReq"] = drArch["RespReq"];
                                        dr["acaObjectID"] = drArch["caObjectID"];
                                        dr["aTag"] = drArch["Tag"];
                                        dr["aHasPhoto"] = drArch["HasPhoto"];
                                        dr["aHasVideo"] = drArch["HasVideo"];
                                        dr["aPending"] = drArch["Pending"];
                                        dr["UTCOffset"] = drArch["UTCOffset"];

                                        SetTimeFormat(dr, grdOffLineEvents);
                                       
                                        // Don't let this get too big
                                        if (dataAlerts.Rows.Count >= MaxRowsOnTrackMode)
                                        {
                                            currentSeqNo = MiscUtils.StripCharSet(new char[] { '{', '}' }, drArch["SeqNo"].ToString());
                                            var oldest = dataAlerts.Select("aEdate = Min(aEdate)");
                                            if (oldest.Length > 0)
                                            {
                                                dataAlerts.Rows.Remove(oldest[0]);
                                            }
                                        }

                                        dataAlerts.Rows.Add(dr);
                                        dataAlerts.EndLoadData();



                                    }

                                }
                            }
                        }

                    }

                    // Lets pending window messages, such as grid refreshes from the added rows,
                    // run before the active row is set.
                    Application.DoEvents();
                    if (!String.IsNullOrEmpty(currentSeqNo))
                    {
                        SetGridActiveRow();
                    }
                }
                catch (Exception ex)
                {
                    if (Log != null)
                    {
                        Log.ErrorFormat("AddTopEventsToLiveEvents Error: {0}; IsAlerts {1}", ex.Message, IsAlerts);
                    }
                }
            }

            // Returns ds even when nothing was added, and returns null if GetTopEvents did.
            return ds;
        }

        /// <summary>
        /// Handles the archived-new-events-are-ready coded message from the message bus.
        /// It will retrieve the max rows for the grid from the new events archive, then update the data grid's events.
        /// </summary>
        private void CodedMessageArchiveDoneProcess(int count, Guid pAckOper = default(Guid), bool byAcknowledge = false)
        {
            // Only the event grid reloads on this message.
            if (IsAlerts) return;

            currentSeqNo = string.Empty;

            try
            {
                var events = _controller.GetTopEvents(count, pAckOper, byAcknowledge);

                // Inside this block dataAlerts is fully replaced by the query result. A null
                // result or a result without tables leaves it untouched, but tblEvents is still
                // cleared below.
                if (events != null && events.Tables != null && events.Tables.Count > 0)
                {
                    dataAlerts.BeginLoadData();
                    dataAlerts.Rows.Clear();
                    dataAlerts.EndLoadData();

                    // An empty result turns off every row action and raises AlertGridRowSelected
                    // so listeners see that no row is selected.
                    if (events.Tables[0].Rows.Count <= 0 && !IsAlerts)
                    {
                        RespondDisabled = ControlDisabled = VideoDisabled = PhotoDisabled = MapDisabled = true;
                        if (AlertGridRowSelected != null)
                        {
                            AlertGridRowSelected(this, EventArgs.Empty);
                        }

                    }

                    if (events.Tables[0].Rows.Count > 0)
                    {
                        if (events.Tables[0].Rows.Count > MaxRowsOnTrackMode)
                        {

                            // Unlike AddTopEventsToLiveEvents, the first MaxRowsOnTrackMode rows
                            // are reversed before being added, so the grid receives them in the
                            // opposite order.
                            var tblLatestEvents = events.Tables[0].AsEnumerable()
                                                                        .Take(MaxRowsOnTrackMode)
                                                                        .Reverse()
                                                                        .CopyToDataTable();
                            events.Tables.RemoveAt(0);
                            events.Tables.Add(tblLatestEvents);
                        }

                        foreach (DataRow drArch in events.Tables[0].Rows)
                        {
                            dataAlerts.BeginLoadData();
                            DataRow dr;
                            dr = dataAlerts.NewRow();
                            dr["aSeqno"] = drArch["SeqNo"];
                            dr["aPriority"] = drArch["Priority"];
                            dr["aCat"] = drArch["Cat"];
                            dr["aPnlNo"] = drArch["PnlNo"];
                            dr["aEDate"] = drArch["EDate"];
                            dr["UTCDate"] = drArch["EDate"];
                            dr["aDeviceNo"] = drArch["DeviceNo"];
                            dr["aStatus"] = drArch["Status"];
                            dr["aFacno"] = drArch["FacNo"];
                            dr["aBadge"] = drArch["Badge"];
                            dr["aClass"] = drArch["Class"];
                            dr["aDescription"] = drArch["Description"];
                            dr["aName"] = drArch["Name"];
                            dr["aArch"] = drArch["Arch"];
                            // A non-GUID AckOpr throws here and ends the loop. Rows added so far
                            // stay, and the status bar, event count and event browse grid are not
                            // updated because the catch is reached first.
                            Guid ackOpr = new Guid(drArch["AckOpr"].ToString());
                            dr["aAckOpr"] = GetLocalOperatorName(ackOpr, Convert.ToInt32(dr["aArch"]));
                            dr["UTCAckTStamp"] = drArch["AckTstamp"];
                            dr["aRespReq"] = drArch["RespReq"];
                            dr["acaObjectID"] = drArch["caObjectID"];
                            dr["aTag"] = drArch["Tag"];
                            dr["aHasPhoto"] = drArch["HasPhoto"];
                            dr["aHasVideo"] = drArch["HasVideo"];
                            dr["aPending"] = drArch["Pending"];
                            dr["UTCOffset"] = drArch["UTCOffset"];

                            SetTimeFormat(dr, this.grdOffLineEvents);

                            // Overwritten on each row, so after the loop currentSeqNo holds the
                            // sequence number of the last row added.
                            currentSeqNo = MiscUtils.StripCharSet(new char[] { '{', '}' }, drArch["SeqNo"].ToString());

                            dataAlerts.Rows.Add(dr);
                            dataAlerts.EndLoadData();
                        }


                        Application.DoEvents();
                        if (!String.IsNullOrEmpty(currentSeqNo))
                        {
                            SetGridActiveRow();
                        }

                        eventCount = GetEventCount();
                    }

                    // The row count goes to status panel 1 only while the live events tab is
                    // selected.
                    if (tbMain.SelectedTab == tpLiveEvents.Tab)
                    {
                        sbAlerts.Panels[1].Text = Convert.ToString(dataAlerts.Rows.Count);
                    }
                }
                // Runs whenever no exception occurs, including when the query returned no tables.
                ClearEventBrowesGrid();
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("CodedMessageArchiveDoneProcess Error: {0}", ex);
                }
            }
        }

        private void ClearEventBrowesGrid()
        {
            tblEvents.Rows.Clear();
        }

        /// <summary>
        /// Only on the event grid, finds the row matching currentSeqNo with braces trimmed and case
        /// ignored. Selection and activation go through InvokeIfRequired, while the search itself
        /// runs on the calling thread. Any exception, such as a null cell value, is swallowed.
        /// </summary>
        public void SelectLatestAckRow()
        {
            if (!IsAlerts)
            {
                try
                {
                    var row = gridAlerts.Rows.FirstOrDefault(p => p.Cells["aSeqNo"].Value.ToString().Trim('{').Trim('}').ToUpper() == currentSeqNo.ToUpper());
                    if (row != null)
                    {
                        gridAlerts.InvokeIfRequired(p =>
                        {
                            // The index is checked again inside the delegate before the row is
                            // used.
                            if (row.Index >= 0)
                            {
                                gridAlerts.Rows[row.Index].Selected = true;
                                gridAlerts.Rows[row.Index].Activate();

                            }
                        });

                    }
                }
                catch
                {

                }
            }
        }

        private void CheckForCMSFailover()
        {
            String ip = String.Empty;
            // Reloads the subscriber's server list from ClientData.GetComServerIPList. The ip
            // value it fills is not used afterwards.
            if (AlertObject != null)
                AlertObject.LoadComServerCMS(ClientData.GetComServerIPList(ref ip));
        }

        /// <summary>
        /// Loops through the grid rows and sets the photo/video icon of each row
        /// </summary>
        private void UpdatePhotoVideoIcon(UltraGrid ultraGrid)
        {
            // Each row goes through the per-row overload, which handles its own errors, so one bad
            // row does not stop the loop.
            if (ultraGrid.Rows.Count > 0)
            {
                foreach (UltraGridRow ur in ultraGrid.Rows)
                {
                    UpdatePhotoVideoIcon(ur);
                }
            }
        }

        private void UpdatePhotoVideoIcon(UltraGridRow ur)
        {
            try
            {
                if (ur != null)
                {
                    // Cell values are compared with the string "True", which is how a boolean
                    // value formats. A row with neither photo nor video keeps whatever image it
                    // already had.
                    if (ur.Cells["aHasPhoto"].Value.ToString() == "True" && ur.Cells["aHasVideo"].Value.ToString() == "True")
                    {
                        ur.RowSelectorAppearance.Image = Languages.ImageLoader.GetImage("cam_photo");
                    }
                    else if (ur.Cells["aHasPhoto"].Value.ToString() == "True")
                    {
                        ur.RowSelectorAppearance.Image = Languages.ImageLoader.GetImage("camera");
                    }
                    else if (ur.Cells["aHasVideo"].Value.ToString() == "True")
                    {
                        ur.RowSelectorAppearance.Image = Languages.ImageLoader.GetImage("cam");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the subscriber with a new one named after the grid type and returns whether it
        /// ended up active. Returns false when any step throws, in which case EnableAlerts may be
        /// skipped.
        /// </summary>
        private bool LoadLiveAlerts()
        {
            bool active = false;


            try
            {
                AlertObject = null;
                AlertObject = new SubscriberObject(this.IsAlerts ? "CardAccess AlertGrid" : "CardAccess EventGrid");

                // Removing each handler before adding it keeps exactly one registration per
                // handler on this subscriber.
                AlertObject.DataEvent -= alertSubscriber_DataEvent;
                AlertObject.DataEvent += alertSubscriber_DataEvent;

                AlertObject.DisconnectEvent -= alertSubscriber_DisconnectEvent;
                AlertObject.DisconnectEvent += alertSubscriber_DisconnectEvent;


                _disposed = false;

                if (AlertObject != null)
                {
                    // Activation runs only when the subscriber is inactive or not alive. If the
                    // server ping fails afterwards, the server list is reloaded through
                    // CheckForCMSFailover.
                    if (!AlertObject.Active || !AlertObject.IsAlive())
                    {
                        AlertObject.Active = true;

                        if (!AlertObject.PingServers())
                        {
                            CheckForCMSFailover();
                        }
                    }

                    if (AlertObject != null)
                        active = AlertObject.Active;
                    else
                        active = false;

                    // If activation did not stick, the message service is restarted. The returned
                    // value still reflects the state before the restart.
                    if (!active)
                    {
                        MessageServiceRestart();
                    }

                }

                // EnableAlerts runs whether or not the subscriber became active.
                EnableAlerts();

            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("LoadLiveAlerts Error: {0}", ex);

                }
                active = false;
            }

            return active;
        }
    }
}
