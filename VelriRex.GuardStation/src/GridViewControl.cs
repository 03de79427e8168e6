/*
 * Drives the alert and event grid of a UserControl. Row-activation and sort handlers keep a row
 * active and selected, set the photo and video flags from that row, refresh the button state and
 * raise AlertGridRowSelected. The sort handlers share _sortedColumn and TsortDir, which
 * SetGridActiveRow then hands to GuardStationViewFormatter while holding _lockGridUpdate.
 * SetLanguage loads localized captions and hides or shows columns depending on IsAlerts. Letter
 * and digit keys in the offline grid extend a per-column filter string chosen by _sortedColumn1.
 * Most public properties read one cell from the first selected row of ActiveGrid and fall back to
 * a default value.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.Logging;
using VelriRex.Languages;
using System.Data;
using Infragistics.Win.UltraWinStatusBar;
using System.ComponentModel;
using System.Drawing;
using VelriRex.Messaging.Common;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System.Diagnostics;
using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;
using DataColumn = System.Data.DataColumn;
using DataTable = System.Data.DataTable;
using Point = System.Drawing.Point;

namespace VelriRex.GuardStation
{
    public partial class GridViewControl : UserControl
    {
        /// <summary>
        /// After a row is activated, and no row is selected yet, the first child row becomes the
        /// active, selected row. RespondDisabled is cleared and the control and map buttons are
        /// re-evaluated. When rows are already selected in event mode (IsAlerts false), only the
        /// photo and video flags are refreshed. Any exception is logged together with IsAlerts and
        /// is not rethrown to the grid.
        /// </summary>
        private void gridAlerts_AfterRowActivate(object sender, EventArgs e)
        {
            try
            {
                // An empty selection is the case where the grid must pick a row itself;
                // GetRow(ChildRow.First) returns null on an empty grid, and then nothing changes.
                if (gridAlerts.Selected.Rows.Count <= 0)
                {
                    UltraGridRow ugRow = gridAlerts.GetRow(ChildRow.First);
                    if (ugRow != null)
                    {
                        // This is only a debug trace of the case where the activated row is not
                        // the first row that is about to replace it.
                        if (Log != null && Log.IsDebugEnabled && gridAlerts.ActiveRow.Index != ugRow.Index)
                            Log.Debug($"gridAlerts.ActiveRow.Index: {gridAlerts.ActiveRow.Index} != ugRow.Index: {ugRow.Index}");

                        // The row is activated first and selected second, so that Selected.Rows,
                        // which the public accessors read, holds this row before subscribers are
                        // notified.
                        gridAlerts.ActiveRow = ugRow;
                        if (gridAlerts.ActiveRow != null)
                            gridAlerts.ActiveRow.Selected = true;

                        RespondDisabled = false;
                        EnableDisableControlButton();
                        EnableDisableMapButton();
                        if (gridAlerts.ActiveRow != null)
                        {
                            // The cell value is turned into text and parsed with
                            // Convert.ToBoolean. For example, "True" gives PhotoDisabled false,
                            // and "False" gives true. Text that is neither of these throws a
                            // FormatException, which ends in the catch below, and the later steps
                            // are skipped.
                            PhotoDisabled = !Convert.ToBoolean(gridAlerts.ActiveRow.Cells["aHasPhoto"].Value.ToString());
                            VideoDisabled = !Convert.ToBoolean(gridAlerts.ActiveRow.Cells["aHasVideo"].Value.ToString());
                        }
                        // The event is raised after the flags and buttons are updated, so handlers
                        // see the state for the new row.
                        AlertGridRowSelected?.Invoke(this, EventArgs.Empty);
                    }
                }
                else if (!IsAlerts && gridAlerts.Rows.Count > 0)
                {
                    // In event mode an existing selection is kept. Only the media flags follow the
                    // active row, and the event is raised again.
                    if (gridAlerts.ActiveRow != null)
                    {
                        PhotoDisabled = !Convert.ToBoolean(gridAlerts.ActiveRow.Cells["aHasPhoto"].Value.ToString());
                        VideoDisabled = !Convert.ToBoolean(gridAlerts.ActiveRow.Cells["aHasVideo"].Value.ToString());
                    }
                    AlertGridRowSelected?.Invoke(this, EventArgs.Empty);

                }
            }
            catch (Exception ex)
            {
                // The error is logged only when a logger exists, so a failure here never escapes
                // the grid's event dispatch.
                if (Log != null)
                    Log.ErrorFormat("gridAlerts_AfterRowActivate(): {0}; IsAlerts {1}", ex.Message, IsAlerts);
            }
        }

        /// <summary>
        /// The band's filter settings are changed entirely by the shared formatter.
        /// </summary>
        private void DisableFiltering(UltraGridBand band)
        {
            GuardStationViewFormatter.DisableFiltering(band);
        }

        /// <summary>
        /// The formatter sets each row's priority appearance as the grid initializes the row, so
        /// rows added later are styled too.
        /// </summary>
        private void gridAlerts_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            GuardStationViewFormatter.SetAlertPriority(e);
        }

        /// <summary>
        /// The user confirms a sort change only in alert mode outside loading, and only when the
        /// grid moves from a priority sort to a different, non-priority column. For example,
        /// _sortedColumn "aPriority" and a click on "aEDate" shows the prompt. Going back to
        /// "aPriority" or clicking the same column does not.
        /// </summary>
        private void gridAlerts_BeforeSortChange(object sender, BeforeSortChangeEventArgs e)
        {
            if (IsAlerts && !isLoading)
            {
                if (e != null && e.SortedColumns.Count > 0 && e.SortedColumns[0].Key != _sortedColumn && _sortedColumn.ToLower() == "apriority" && e.SortedColumns[0].Key.ToLower() != "apriority")
                {
                    // A temporary TopMost form owns the message box, so the prompt appears above
                    // other windows. The using block disposes that form afterwards.
                    using (var ownerForm = new Form {TopMost = true})
                    {
                        if (MessageBox.Show(ownerForm, LanguageLoader.GetText("String_Changing_Sort_Order"), LanguageLoader.GetText("String_Sort_Option"), MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            // Cancelling here keeps the current sort, so _sortedColumn is not
                            // updated by AfterSortChange.
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The formatter returns the new sort column and updates TsortDir through ref. An ascending
        /// sort then activates the last row, and any other direction activates the first row. For
        /// example, sorting by date ascending puts the latest entry at the bottom, and that row is
        /// chosen.
        /// </summary>
        private void gridAlerts_AfterSortChange(object sender, BandEventArgs e)
        {
            _sortedColumn = GuardStationViewFormatter.GridAfterSortChange(e, gridAlerts, _sortedColumn, ref TsortDir);
            if (TsortDir == SortIndicator.Ascending)
                gridAlerts.ActiveRow = gridAlerts.GetRow(ChildRow.Last);
            else
                gridAlerts.ActiveRow = gridAlerts.GetRow(ChildRow.First);
            if (gridAlerts.ActiveRow != null)
            {
                // The new active row is selected and scrolled into view in the first scroll
                // region, so it is visible after the reorder.
                gridAlerts.ActiveRow.Selected = true;
                gridAlerts.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(gridAlerts.ActiveRow);
            }
        }

        /// <summary>
        /// This runs only when the live events tab is shown. It holds _lockGridUpdate so the
        /// repositioning does not overlap other grid updates that use the same lock. The stopwatch
        /// is created only when debug logging is on. The later stop is guarded by a null check
        /// because a debug setting that changes mid-call can leave it unset.
        /// </summary>
        private void SetGridActiveRow()
        {
            if (tbMain.SelectedTab == tpLiveEvents.Tab)
            {
                lock (_lockGridUpdate)
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        _stopWatchSetGridActiveRow = new Stopwatch();
                        _stopWatchSetGridActiveRow.Start();
                    }
                    GuardStationViewFormatter.SetGridActiveRow(gridAlerts, _sortedColumn, TsortDir, IsAlerts);
                    // When currentSeqNo holds a value, the row chosen by the formatter is replaced
                    // by the result of SelectLatestAckRow.
                    if (!string.IsNullOrEmpty(currentSeqNo))
                        SelectLatestAckRow();
                    if (Log != null && Log.IsDebugEnabled && _stopWatchSetGridActiveRow != null)
                    {
                        _stopWatchSetGridActiveRow.Stop();
                        Log.DebugFormat("SetGridActiveRow() completed Execution Time: {0} ms", _stopWatchSetGridActiveRow.Elapsed.TotalMilliseconds);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a grid column key to the matching database column name. For example,
        /// "Panel_DateTime" gives "EDate" and "Ack_DateTime" gives "AckTStamp". Any key not listed,
        /// such as "aEDate", returns an empty string, so callers must treat empty as "no database
        /// column".
        /// </summary>
        private string GetDBColNameByGridCol(string _sortedColumn1)
        {
            var myString = string.Empty;
            switch (_sortedColumn1)
            {
                case "aClass":
                    myString = "Class";
                    break;
                case "aDescription":
                    myString = "Description";
                    break;
                case "aName":
                    myString = "Name";
                    break;
                case "Panel_DateTime":
                    myString = "EDate";
                    break;
                case "Ack_DateTime":
                    myString = "AckTStamp";
                    break;
                case "Operator":
                    myString = "Operator";
                    break;
                case "aPriority":
                    myString = "Priority";
                    break;
                case "UTCOffset":
                    myString = "UTCOffset";
                    break;
            }
            return myString;
        }

        /// <summary>
        /// Each column move in the offline grid raises OfflineGridColSizedChanged with a null
        /// sender and null args, so handlers must not use either.
        /// </summary>
        private void grdOffLineEvents_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            if (OfflineGridColSizedChanged != null)
                OfflineGridColSizedChanged(null, null); 
        }

        /// <summary>
        /// Typing a letter or digit in the offline events grid adds that character to the filter
        /// text of the column that _sortedColumn1 names, then applies the filter again. For
        /// example, with _sortedColumn1 "aName", typing "A" and then "B" makes aEventName "AB", and
        /// SetGridFilter runs once for each key. Other columns, and punctuation or control keys,
        /// are ignored.
        /// </summary>
        private void grdOffLineEvents_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (tbMain.SelectedTab == tpOffLineEvents.Tab
                && (char.IsLetterOrDigit(e.KeyChar)))
            {
                var myString = _sortedColumn1;
                switch (myString)
                {
                    case "aClass":
                        aClass += e.KeyChar.ToString();
                        SetGridFilter(false, SelectedGridColumn.EventClass);
                        break;
                    case "aName":
                        aEventName += e.KeyChar.ToString();
                        SetGridFilter(false, SelectedGridColumn.EventLocation);
                        break;
                    case "aDescription":
                        aDescription += e.KeyChar.ToString();
                        SetGridFilter(false, SelectedGridColumn.EventDescription);
                        break;
                    case "aPriority":
                        aPriority += e.KeyChar.ToString();
                        SetGridFilter(false, SelectedGridColumn.EventPriority);
                        break;
                    case "Operator":
                        aOperator += e.KeyChar.ToString();
                        SetGridFilter(false, SelectedGridColumn.EventAcknowledgeOperator);
                        break;
                }
            }
        }

        /// <summary>
        /// On disposal the Cancel flag is raised before DisposeAlertObject releases the alert
        /// object.
        /// </summary>
        private void GridViewControl_Disposed(object sender, EventArgs e)
        {
            Cancel = true;
            DisposeAlertObject();
        }

        /// <summary>
        /// Checks only gridAlerts. GotAlerts below checks whichever grid is active and tolerates a
        /// null one.
        /// </summary>
        private bool gotAlerts => gridAlerts.Rows.Count > 0;

        public int mapVisable { get; set; }

        public bool showMapVisable { get; set; }

        public int mapCatNo { get; set; }

        public int mapPnlNo { get; set; }

        public int mapDevNo { get; set; }

        /// <summary>
        /// Filters tblOperators with DataTable.Select on the GUID's string form and returns column
        /// index 1 of the first matching row. The loop returns on its first pass. With no table or
        /// no match, the localized "String_Unseen" text is returned instead.
        /// </summary>
        private string GetLocalOperatorName(Guid operatorid)
        {
            if (tblOperators != null)
            {
                DataRow[] tblRow = tblOperators.Select("OperatorID='" + operatorid + "'");
                if (tblRow != null && tblRow.Length > 0)
                {
                    for (var i = 0; i < tblRow.Length; i++)
                    {
                        {
                            return tblRow[i][1].ToString();
                        }
                    }
                }
            }

            return LanguageLoader.GetText("String_Unseen");
        }

        /// <summary>
        /// Only the low four bits of Arch pick the text. For example, Arch 0x12 masks to 0x02 and
        /// gives the auto-acknowledged text with no operator name. Arch 0x14 masks to 0x04 and
        /// gives the "UnAckedBy" text, a space and the operator's name. Every other value gives
        /// just the operator's name.
        /// </summary>
        private string GetLocalOperatorName(Guid operatorid, int Arch)
        {
            switch (Arch & 0x0f)
            {
                case 0x02:
                    return LanguageLoader.GetText("String_AutoAcked"); // Auto Acked   0x02;
                case 0x04:
                    return LanguageLoader.GetText("String_UnAckedBy") + " " + GetLocalOperatorName(operatorid);
                default:
                    return GetLocalOperatorName(operatorid);
            }
        }

        /// <summary>
        /// Loads every localized string and caption. UTCAckTStamp is hidden in both modes. Alert
        /// mode also hides the acknowledgement operator and time columns, while event mode labels
        /// them. Column lookups by key sit inside the try, so the first exception stops the
        /// remaining assignments; it is logged and the control keeps running.
        /// </summary>
        private void SetLanguage()
        {
            try
            {
                enableAlertsCaption = LanguageLoader.GetText("AlertGridView_EnableAlerts");
                disableAlertsCaption = LanguageLoader.GetText("AlertGridView_DisableAlerts");
                // Panel 0 of the status bar shows a pending-alert count label in alert mode and an
                // event count label otherwise.
                sbAlerts.Panels[0].Text = IsAlerts ? LanguageLoader.GetText("AlertGridView_PendingAlertCount") : LanguageLoader.GetText("EventGridView_EventCount");
                disconnected = LanguageLoader.GetText("String_disconnected");
                tryingtoreconnect =LanguageLoader.GetText("String_Tryingtoreconnect");
                connected =LanguageLoader.GetText("String_MsgConnected");
                gridAlerts.DisplayLayout.Bands[0].Columns["UTCAckTStamp"].Hidden = true;

                showAllToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_All");
                showAllExceptBadgeValidToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_All_Except_Valid_Badge");
                showTHISToolStripMenuItem.Text = LanguageLoader.GetText("String_ShowThis");
                viewRecordToolStripMenuItem.Text = LanguageLoader.GetText("EventGridView_ViewRecord");
                controlToolStripMenuItem.Text = LanguageLoader.GetText("String_Control");
                respondToolStripMenuItem.Text = LanguageLoader.GetText("EventGridView_Respond");
                showRecordedVideoToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_Recorded_Video");
                showLiveVideoToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_Live_Video");
                badgeToolStripMenuItem.Text = LanguageLoader.GetText("String_Badge");
                tagToolStripMenuItem.Text = LanguageLoader.GetText("String_Tag");
                showAutoAcknowledgeAllToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_Auto_Acknowledge_All");
                showUsageToolStripMenuItem.Text = LanguageLoader.GetText("String_ShowUsage");
                acknowledgeAllToolStripMenuItem1.Text = LanguageLoader.GetText("AlertGridView_AckAll");
                acknowledgeToolStripMenuItem.Text = LanguageLoader.GetText("String_Acknowledge");
                filterToolStripMenuItem.Text = LanguageLoader.GetText("String_Filter");
                if (IsAlerts)
                {
                    // Alert mode shows no acknowledgement data, so those two columns are hidden
                    // rather than captioned.
                    gridAlerts.Text = "";
                    gridAlerts.DisplayLayout.Bands[0].Columns["aAckOpr"].Hidden = true;
                    gridAlerts.DisplayLayout.Bands[0].Columns["aAckTStamp"].Hidden = true;
                    gridAlerts.DisplayLayout.Bands[0].Columns["aClass"].Header.Caption = LanguageLoader.GetText("String_Class");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aDescription"].Header.Caption = LanguageLoader.GetText("String_Description");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aName"].Header.Caption = LanguageLoader.GetText("String_Location");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aEDate"].Header.Caption = LanguageLoader.GetText("AlertGridView_Alert_DateTime");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aPriority"].Header.Caption = LanguageLoader.GetText("String_Priority");

                }
                else
                {
                    // In event mode, aHasPhoto is captioned as the combined photo/video column,
                    // and the acknowledgement columns get visible captions.
                    gridAlerts.Text = "";
                    gridAlerts.DisplayLayout.Bands[0].Columns["aClass"].Header.Caption = LanguageLoader.GetText("String_Class");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aDescription"].Header.Caption = LanguageLoader.GetText("String_Description");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aName"].Header.Caption = LanguageLoader.GetText("String_Location");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aEDate"].Header.Caption = LanguageLoader.GetText("String_PanelDateTime");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aAckTStamp"].Header.Caption = LanguageLoader.GetText("String_AcknowledgedAt");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aPriority"].Header.Caption = LanguageLoader.GetText("String_Priority");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aHasPhoto"].Header.Caption = LanguageLoader.GetText("String_PhotoVideo");
                    gridAlerts.DisplayLayout.Bands[0].Columns["aAckOpr"].Header.Caption = LanguageLoader.GetText("String_Operator");

                }
                // The date format is applied last, after the captions, and inside the same try
                // block.
                SetColumnDateTimeFormat(gridAlerts);
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("SetLanguage Error: {0}", e);
            }


        }

        /// <summary>
        /// Only band 0 columns whose data type is exactly DateTime get the shared
        /// date-hour-minute-second format. Other columns keep their own format.
        /// </summary>
        private void SetColumnDateTimeFormat(UltraGrid grid)
        {
            foreach (var actCol in grid.DisplayLayout.Bands[0].Columns)
            {
                if (actCol.DataType == typeof(DateTime))
                {
                    actCol.Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
                }
            }
        }

        /// <summary>
        /// Returns false when there is no active grid, instead of throwing.
        /// </summary>
        public bool GotAlerts()
        {
            var retVal = false;
            if (ActiveGrid != null)
            {
                retVal = ActiveGrid.Rows.Count > 0;
            }
            return retVal;
        }

        /// <summary>
        /// Reads aSeqno from the first selected row of ActiveGrid as text. It returns an empty
        /// string when no row is selected and when any exception occurs, for example a missing
        /// column or a null cell value.
        /// </summary>
        public string aCaSeqNo
        {
            get
            {
                try
                {
                    if (ActiveGrid.Selected != null && ActiveGrid.Selected.Rows.Count > 0 )
                    {
                        UltraGridRow ultraGridRow = ActiveGrid.Selected.Rows[0];
                        return ultraGridRow != null ? ultraGridRow.GetCellValue(ultraGridRow.Band.Columns["aSeqno"]).ToString() : string.Empty;
                    }
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    //just to make sure.......at the moment it's almost impossible that this line execute ever....
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The cell text is parsed as a GUID. Text that is not a valid GUID throws inside the try,
        /// so the caller gets Guid.Empty, the same value as with no selection.
        /// </summary>
        public Guid aCaObjectId
        {
            get
            {
                try
                {
                    if (ActiveGrid.Selected != null && ActiveGrid.Selected.Rows.Count > 0)
                    {
                        UltraGridRow ultraGridRow = ActiveGrid.Selected.Rows[0];
                        return ultraGridRow != null ? new Guid(ultraGridRow.GetCellValue(ultraGridRow.Band.Columns["aCaObjectId"]).ToString()) : Guid.Empty;
                    }
                    return Guid.Empty;
                }
                catch (Exception ex)
                {
                    //just to make sure.......at the moment it's almost impossible that this line execute ever....
                    return Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Uses -1 as the "no value" result, unlike the other numeric accessors, which return 0. So
        /// category 0 can be told apart from "no selected row".
        /// </summary>
        public int aCatNumber
        {
            get
            {
                try
                {
                    if (ActiveGrid.Selected != null && ActiveGrid.Selected.Rows.Count > 0)
                    {
                        UltraGridRow ultraGridRow = ActiveGrid.Selected.Rows[0];
                        return ultraGridRow != null ? Convert.ToInt32(ultraGridRow.GetCellValue(ultraGridRow.Band.Columns["aCat"])) : (-1);
                    }
                    return -1;
                }
                catch (Exception ex)
                {
                    //just to make sure.......at the moment it's almost impossible that this line execute ever....
                    return -1;
                }
            }
        }
        /// <summary>
        /// This accessor and the ones that follow have no try/catch. Conversion or column-lookup
        /// errors reach the caller, and only an empty selection gives the default 0.
        /// </summary>
        public int aStatusNumber
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    UltraGridRow ugRow = ActiveGrid.Selected.Rows[0];
                    return ugRow != null ? Convert.ToInt32(ugRow.GetCellValue(ugRow.Band.Columns["aStatus"])) : 0;
                }
                return 0;
            }
        }
        public int PanelNo
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    UltraGridRow ugRow = ActiveGrid.Selected.Rows[0];
                    return ugRow != null ? Convert.ToInt32(ugRow.GetCellValue(ugRow.Band.Columns["aPnlNo"])) : 0;
                }
                return 0;
            }
        }

        /// <summary>
        /// Prefers aEDate while that column is visible, then falls back to Panel_DateTime. When
        /// neither applies, or no row is selected, it returns the local current time, so callers
        /// always get a usable DateTime.
        /// </summary>
        public DateTime EventTime
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    UltraGridRow ugRow = ActiveGrid.Selected.Rows[0];
                    if (ugRow != null)
                    {
                        if (!ugRow.Band.Columns["aEDate"].Hidden)
                            return Convert.ToDateTime(ugRow.GetCellValue(ugRow.Band.Columns["aEDate"]));
                        else if (ugRow.Band.Columns["Panel_DateTime"] != null)
                            return Convert.ToDateTime(ugRow.GetCellValue(ugRow.Band.Columns["Panel_DateTime"]));
                        else
                            return DateTime.Now;
                    }
                    return DateTime.Now;
                }
                return DateTime.Now;
            }
        }

        /// <summary>
        /// The offset is read through CheckIntCol. An empty selection or a null row gives 0.
        /// </summary>
        public int UtcOffSet
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    UltraGridRow ugRow = ActiveGrid.Selected.Rows[0];
                    return ugRow != null ? CheckIntCol(ugRow, "UTCOffset") : 0;
                }
                return 0;
            }
        }
        /// <summary>
        /// Column presence is tested with IndexOf before reading. aDeviceNo wins over aNumber when
        /// both exist, and a band with neither gives 0. For example, an offline band that has only
        /// aNumber returns that number.
        /// </summary>
        public int Device
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    if (ActiveGrid.Selected.Rows[0].Band.Columns.IndexOf("aDeviceNo") > -1)
                        return Convert.ToInt32(ActiveGrid.Selected.Rows[0].GetCellValue(ActiveGrid.Selected.Rows[0].Band.Columns["aDeviceNo"]));
                    if (ActiveGrid.Selected.Rows[0].Band.Columns.IndexOf("aNumber") > -1)
                        return Convert.ToInt32(ActiveGrid.Selected.Rows[0].GetCellValue(ActiveGrid.Selected.Rows[0].Band.Columns["aNumber"]));
                    return 0;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns null, not an empty string, when nothing is selected or the band has no aName
        /// column. Callers must therefore handle null here, unlike with aCaSeqNo.
        /// </summary>
        public string DeviceName
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    if (ActiveGrid.Selected.Rows[0].Band.Columns.IndexOf("aName") > -1)
                        return ActiveGrid.Selected.Rows[0].GetCellValue(ActiveGrid.Selected.Rows[0].Band.Columns["aName"]).ToString();
                    return null;
                }
                return null;
            }
        }
        /// <summary>
        /// The tag is converted to a 64-bit value with Convert.ToInt64. A null cell converts to 0.
        /// </summary>
        public long VehicleTag
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    UltraGridRow ugRow = ActiveGrid.Selected.Rows[0];
                    return ugRow != null ? Convert.ToInt64(ugRow.GetCellValue(ugRow.Band.Columns["aTag"])) : 0;
                }
                return 0;
            }
        }

        public int CurrentPhotoViewMode { get; set; }

        public int CurrentVideoViewMode { get; set; }

        /// <summary>
        /// The badge number is also read as a 64-bit value from aBadge, with 0 for an empty
        /// selection.
        /// </summary>
        public long BadgeNumber
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    UltraGridRow ugRow = ActiveGrid.Selected.Rows[0];
                    return ugRow != null ? Convert.ToInt64(ugRow.GetCellValue(ugRow.Band.Columns["aBadge"])) : 0;
                }
                return 0;
            }
        }

        /// <summary>
        /// Reads the facility number from aFacNo as an Int32.
        /// </summary>
        public int Facility
        {
            get
            {
                if (ActiveGrid.Selected.Rows.Count > 0)
                {
                    UltraGridRow ugRow = ActiveGrid.Selected.Rows[0];
                    return ugRow != null ? Convert.ToInt32(ugRow.GetCellValue(ugRow.Band.Columns["aFacNo"])) : 0;
                }
                return 0;
            }
        }
        /// <summary>
        /// Reads the aDescription text of the first selected row directly, with no check on the
        /// selection count.
        /// </summary>
        public string EventDescription
        {
            get
            {
                UltraGridRow ugRow = ActiveGrid.Selected.Rows[0];
                return ugRow != null ? ugRow.GetCellValue(ugRow.Band.Columns["aDescription"]).ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Raised from gridAlerts_AfterRowActivate with EventArgs.Empty, after the media flags and
        /// buttons are updated.
        /// </summary>
        public event EventHandler AlertGridRowSelected;

        public event EventHandler OfflineGridRowSelected;

        /// <summary>
        /// Raised with null sender and null args from grdOffLineEvents_AfterColPosChanged.
        /// </summary>
        public event EventHandler OfflineGridColSizedChanged;

        public event EventHandler ColSizedChanged;
    }
}
