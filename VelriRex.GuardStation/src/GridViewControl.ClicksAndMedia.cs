/*
 * Handles mouse clicks and toolbar clicks on the live alerts grid and the offline events grid, and
 * opens photo and video views for an event. A right click hit-tests the clicked element, selects
 * the data row under it and sets up the context menu for the clicked column. A left click reads
 * the selected row's photo and video flags into the control's Disabled properties, then calls
 * category helpers that set control, map and video menu state from the shared aCatNumber field. On
 * the offline grid, a left click on a column header also rebuilds the ORDER BY text and reloads
 * the grid through SetupOfflineGrid. ShowPhoto puts badge images into one shared PhotoForm, and
 * ShowVideo converts the event time with GetDateInCurrentFormat before passing it to a new
 * DVRShow.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using System.Linq;
using VelriRex.DVR.Base;
using VelriRex.Messaging;
using VelriRex.Messaging.Common;
using Telratix.Common;

namespace VelriRex.GuardStation
{
    public partial class GridViewControl : UserControl
    {
        #region Offline Code

        // on right click bring up context menu
        private void grdOffLineEvents_MouseDown(object sender, MouseEventArgs e)
        {
            // Any exception from the hit test, the menu setup or the re-sort is logged through Log
            // when it is set and otherwise swallowed, so nothing thrown here leaves the event
            // handler.
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    mousePoint = new Point(e.X, e.Y);
                    // ElementFromPoint finds the element under the cursor, and GetContext walks up
                    // from it to the enclosing cell and row; either is null when the click is
                    // outside one, for example on a header or on empty space.
                    UIElement elem = ((UIElement)((UltraGrid)sender).DisplayLayout.UIElement).ElementFromPoint(e.Location);

                    UltraGridCell cell = elem.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                    UltraGridRow row = elem.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                    // A right click on a data row selects and activates that row first, so the
                    // menu acts on the row under the cursor. If the row was hit but no cell was,
                    // the handler returns here and the grid's ContextMenuStrip is left as it was.
                    if (row != null && row.IsDataRow)
                    {
                        row.Selected = true;
                        row.Activate();

                        if (cell == null)
                            return;


                    }

                    // The offline handler passes false here and gridAlerts_MouseDown passes true;
                    // the column-specific setup below runs after it.
                    VisibleToolStripMenuItem(false);
                    if (cell != null)
                    {
                        // The menu setup depends on pagedDS, the offline table. With no offline
                        // rows the offline menu is removed.
                        if (pagedDS != null && pagedDS.Rows.Count > 0)
                        {
                            // Each listed column key picks one SelectedGridColumn section; a key
                            // not listed still gets contextpopMnuMain attached but skips
                            // SetContextMenuForGrid. Only the location and description columns
                            // refresh the offline control button from aCatNumber.
                            switch (cell.Column.Key)
                            {
                                case "aClass":
                                    SetContextMenuForGrid(SelectedGridColumn.EventClass);
                                    break;
                                case "aName":
                                    SetContextMenuForGrid(SelectedGridColumn.EventLocation);
                                    EnableDisableOffLineControlButton();
                                    break;
                                case "aDescription":
                                    SetContextMenuForGrid(SelectedGridColumn.EventDescription);
                                    EnableDisableOffLineControlButton();
                                    break;
                                case "Panel_DateTime":
                                    // The date column's filter operand style is set to Combo each
                                    // time its menu is opened.
                                    cell.Column.FilterOperandStyle = FilterOperandStyle.Combo;
                                    SetContextMenuForGrid(SelectedGridColumn.EventDateTime);
                                    break;
                                case "aPriority":
                                    SetContextMenuForGrid(SelectedGridColumn.EventPriority);
                                    break;
                                case "Ack_DateTime":
                                    SetContextMenuForGrid(SelectedGridColumn.EventAcknowledgeTime);
                                    break;
                                case "aAckOpr":
                                    SetContextMenuForGrid(SelectedGridColumn.EventAcknowledgeOperator);
                                    break;
                            }

                            // The menu is attached only after its section is set up.
                            grdOffLineEvents.ContextMenuStrip = contextpopMnuMain;
                        }
                        else
                        {
                            // With an empty or missing offline table, no menu appears on right
                            // click.
                            grdOffLineEvents.ContextMenuStrip = null;
                        }
                    }
                    else
                    {
                        // This branch runs only when no cell was hit and no data row was hit
                        // either, because a data row without a cell returned earlier. The menu
                        // still opens, but with the EventNone setup and the show-this and
                        // auto-acknowledge-all items hidden.
                        grdOffLineEvents.ContextMenuStrip = contextpopMnuMain;
                        SetContextMenuForGrid(SelectedGridColumn.EventNone);
                        showTHISToolStripMenuItem.Visible = false;
                        showAutoAcknowledgeAllToolStripMenuItem.Visible = false;
                    }
                }


                // A left click does two separate things. When the offline table has rows, it
                // refreshes the photo, video and control state for the first selected row and
                // raises OfflineGridRowSelected. Then, if the layout is adjustable and a column
                // header was hit, it re-sorts the offline data by rebuilding the order text and
                // reloading.
                if (e.Button == MouseButtons.Left)
                {
                    if (pagedDS != null && pagedDS.Rows.Count > 0)
                    {
                        // check if there are 2 or 1 records
                        if(grdOffLineEvents.Selected.Rows.Count > 0)
                        {
                            // check if record has photo
                            var _isHasPhotoExist = grdOffLineEvents.Selected.Rows[0].Cells["aHasPhoto"];
                            // The flags are compared as text, so only a value whose string form is
                            // exactly "False" disables the button; any other value, including the
                            // empty string of a DBNull, enables it. A null cell leaves the
                            // previous flag unchanged.
                            if(_isHasPhotoExist != null)
                            {
                                if(_isHasPhotoExist.Value.ToString() == "False")
                                {
                                    OfflinePhotoDisabled = true;
                                }
                                else
                                {
                                    OfflinePhotoDisabled = false;
                                }
                            }
                            // check if record has video
                            var _isHasVideoExist = grdOffLineEvents.Selected.Rows[0].Cells["aHasVideo"];
                            if (_isHasVideoExist != null)
                            {
                                if (_isHasVideoExist.Value.ToString() == "False")
                                {
                                    OfflineVideoDisabled = true;
                                }
                                else
                                {
                                    OfflineVideoDisabled = false;
                                }
                            }
                        }
                        
                        // Respond is enabled whenever offline rows exist, even when no row is
                        // selected; the control button follows aCatNumber, which this handler does
                        // not assign.
                        RespondDisabled = false;
                        EnableDisableOffLineControlButton();
                        if (OfflineGridRowSelected != null)
                            OfflineGridRowSelected.Invoke(this, EventArgs.Empty);
                    }

                    // offline resize column code
                    if (!((UIElement)grdOffLineEvents.DisplayLayout.UIElement).Adjustable)
                        return;

                    // The header hit test is done again on the click point, separately from the
                    // right-click path.
                    UIElement elem = ((UIElement)grdOffLineEvents.DisplayLayout.UIElement).ElementFromPoint(new Point(e.X, e.Y));

                    if (elem == null)
                        return;

                    // Passing true makes GetContext also search parent elements, so a click on any
                    // element inside a header still resolves to that header.
                    Infragistics.Win.UltraWinGrid.ColumnHeader header = (Infragistics.Win.UltraWinGrid.ColumnHeader)elem.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader), true);
                    if (header == null)
                        return;

                    UltraGridColumn col = null;
                    if (header != null)
                        col = header.Column;
                    if (col == null)
                        return;

                    // sort code
                    CustomOrderBy = col.Key;
                    // Cell data requests are switched off while the grid is rebuilt and switched
                    // back on once the reload and sort bookkeeping are done.
                    ResetCellDataRequested(false);
                    // redo the filter to compensate for DST: the start is 30 days before the
                    // range's day (ThruDate is the day after it), however often a header is clicked
                    filter.FromDate = filter.ThruDate.AddDays(-31);
                    
                    // This toggles the sort. An unsorted or descending column becomes ascending,
                    // and an ascending one becomes descending. The grid key is mapped to its
                    // database column name and the direction is appended, giving text such as
                    // "<column> ASC", which is stored in both CustomOrderBy and
                    // CustomFinalOrderBy.
                    if (grdOffLineEvents.DisplayLayout.Bands[0].Columns[col.Key].SortIndicator == Infragistics.Win.UltraWinGrid.SortIndicator.None || grdOffLineEvents.DisplayLayout.Bands[0].Columns[col.Key].SortIndicator == Infragistics.Win.UltraWinGrid.SortIndicator.Descending)
                    {
                        grdOffLineEvents.DisplayLayout.Bands[0].Columns[col.Key].SortIndicator = SortIndicator.Ascending;
                        CustomFinalOrderBy = CustomOrderBy = string.Format("{0} {1}", GetDBColNameByGridCol(CustomOrderBy), "ASC");
                    }
                    else
                    {
                        grdOffLineEvents.DisplayLayout.Bands[0].Columns[col.Key].SortIndicator = SortIndicator.Descending;
                        CustomFinalOrderBy = CustomOrderBy = string.Format("{0} {1}", GetDBColNameByGridCol(CustomOrderBy), "DESC");
                    }
                    // The indicator is captured before SetupOfflineGrid and written back after it,
                    // so the header arrow matches the order text used for the reload.
                    _keptSortedIndiator = grdOffLineEvents.DisplayLayout.Bands[0].Columns[col.Key].SortIndicator;
                    SetupOfflineGrid();
                    grdOffLineEvents.DisplayLayout.Bands[0].Columns[col.Key].SortIndicator = _keptSortedIndiator;
                    // After the reload, the first row becomes active and selected, then
                    // GuardStationViewFormatter updates the sort bookkeeping held in
                    // _sortedColumn1 and BsortDir.
                    ActiveOfflineGridFirstRow();
                    _sortedColumn1 = GuardStationViewFormatter.GridAfterSortChange(grdOffLineEvents, _sortedColumn1, ref BsortDir);
                    ResetCellDataRequested(true);
                }
            }
            catch (Exception f)
            {
                if (Log != null)
                    Log.ErrorFormat("Error: {0}", f);
            }
        }

        /// <summary>
        /// Activates and selects the first offline row, but only when the offline table has rows; a
        /// null first row is also skipped.
        /// </summary>
        private void ActiveOfflineGridFirstRow()
        {
            if (pagedDS != null && pagedDS.Rows.Count > 0)
            {
                var offlineRow = grdOffLineEvents.GetRow(ChildRow.First);
                if (offlineRow != null)
                {
                    grdOffLineEvents.ActiveRow = offlineRow;
                    grdOffLineEvents.ActiveRow.Selected = true;
                }
            }
        }

        /// <summary>
        /// Sets the offline control button and the two video menu items from aCatNumber. Card
        /// events enable control and show both video items. The four input-like categories enable
        /// control with the video items hidden. Every other category disables control and hides
        /// them. The offline photo and video flags are not touched.
        /// </summary>
        private void EnableDisableOffLineControlButton()
        {
            switch (aCatNumber)
            {
                case (int)Telratix.Common.EventHelper.EventCategoryType.Card:
                    OfflineControlDisabled = false;
                    showLiveVideoToolStripMenuItem.Visible = true;
                    showRecordedVideoToolStripMenuItem.Visible = true;
                    break;
                case (int)Telratix.Common.EventHelper.EventCategoryType.Input:
                case (int)Telratix.Common.EventHelper.EventCategoryType.FireInput:
                case (int)Telratix.Common.EventHelper.EventCategoryType.AutomationControlInput:
                case (int)Telratix.Common.EventHelper.EventCategoryType.CommSensor:
                    OfflineControlDisabled = false;
                    showLiveVideoToolStripMenuItem.Visible = false;
                    showRecordedVideoToolStripMenuItem.Visible = false;
                    break;
                default:
                    OfflineControlDisabled = true;
                    showLiveVideoToolStripMenuItem.Visible = false;
                    showRecordedVideoToolStripMenuItem.Visible = false;
                    break;
            }
        }

        #endregion Offline Code

        /// <summary>
        /// Works like the offline handler but for the live alerts grid, with no exception handling
        /// and no header sorting. A right click picks the menu section and records the clicked
        /// column in CellKey; a left click updates the alert button flags from the first selected
        /// row.
        /// </summary>
        private void gridAlerts_MouseDown(object sender, MouseEventArgs e)
        {
           
            if (e.Button == MouseButtons.Right)
            {
                mousePoint = new Point(e.X, e.Y);
                UIElement elem = ((UIElement)((UltraGrid)sender).DisplayLayout.UIElement).ElementFromPoint(e.Location);
                UltraGridCell cell = elem.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                UltraGridRow row = elem.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                if (row != null && row.IsDataRow)
                {
                    row.Selected = true;
                    row.Activate();
                    if (cell == null)
                        return;
                }

                // CellKey defaults to aDescription whenever the handler gets this far. It is
                // replaced by the clicked column only when a cell was hit and the alerts table has
                // rows.
                CellKey = "aDescription";
                VisibleToolStripMenuItem(true);
                if (cell != null)
                {
                    // dataAlerts is read without a null check, so it must already exist when the
                    // grid is clicked.
                    if (dataAlerts.Rows.Count > 0)
                    {
                        switch (cell.Column.Key)
                        {
                            case "aClass":
                                SetContextMenuForGrid(SelectedGridColumn.EventClass);
                                break;
                            case "aName":
                                SetContextMenuForGrid(SelectedGridColumn.EventLocation);
                                break;
                            case "aDescription":
                                SetContextMenuForGrid(SelectedGridColumn.EventDescription);
                                break;
                            case "aEDate":
                                SetContextMenuForGrid(SelectedGridColumn.EventDateTime);
                                break;
                            case "aPriority":
                                SetContextMenuForGrid(SelectedGridColumn.EventPriority);
                                break;
                            case "aAckTStamp":
                                SetContextMenuForGrid(SelectedGridColumn.EventAcknowledgeTime);
                                break;
                            case "aAckOpr":
                                SetContextMenuForGrid(SelectedGridColumn.EventAcknowledgeOperator);
                                break;
                            // The alerts grid has a UTCOffset column with its own menu section,
                            // which the offline grid lacks.
                            case "UTCOffset":
                                SetContextMenuForGrid(SelectedGridColumn.EventUTCOffset);
                                break;
                        }

                        CellKey = cell.Column.Key;
                        gridAlerts.ContextMenuStrip = contextpopMnuMain;
                        // Map availability is recomputed from aCatNumber on every right click on a
                        // cell of a non-empty grid.
                        EnableDisableMapButton();
                    }
                    else
                    {
                        gridAlerts.ContextMenuStrip = null;
                    }
                }
                else
                {
                    gridAlerts.ContextMenuStrip = contextpopMnuMain;
                    SetContextMenuForGrid(SelectedGridColumn.EventNone);
                    showTHISToolStripMenuItem.Visible = false;
                    showAutoAcknowledgeAllToolStripMenuItem.Visible = false;
                }
            }

            if (e.Button == MouseButtons.Left)
            {
                // Nothing changes here when the alerts table is empty or no row is selected; the
                // all-disabled state for an empty table is set by DisableGridButton.
                if (dataAlerts.Rows.Count > 0)
                {
                    
                    if (!gridAlerts.Selected.Rows.Count.Equals(0))
                    {
                        var hasPhoto = gridAlerts.Selected.Rows[0].Cells["aHasPhoto"];
                        var hasVideo = gridAlerts.Selected.Rows[0].Cells["aHasVideo"];
                        // Photo has no empty-value case, so an empty aHasPhoto enables the photo
                        // button, while an empty aHasVideo disables video.
                        if (hasPhoto != null)
                        {
                            if (hasPhoto.Value.ToString() == "False")
                            {
                                PhotoDisabled = true;
                            }
                            else
                            {
                                PhotoDisabled = false;
                            }
                        }
                        if (hasVideo != null)
                        {
                            // the first row might be a different type of alert so the video might have null value!!
                            if (string.IsNullOrEmpty(hasVideo.Value.ToString()))
                            {
                                VideoDisabled = true;
                            }
                            else if (hasVideo.Value.ToString() == "False")
                            {
                                VideoDisabled = true;
                            }
                            else
                            {
                                VideoDisabled = false;
                            }
                        }

                        // After the category-based control and map flags are set, acknowledge,
                        // acknowledge all, respond, time format and filter are all enabled for any
                        // selected row.
                        EnableDisableControlButton();
                        EnableDisableMapButton();

                        AcknowledgeDisabled = false;
                        AcknowledgeAllDisabled = false;
                        RespondDisabled = false;
                        TimeFormatDisabled = false;
                        FilterDisabled = false;
                    }
                }
            }
        }

        //*** Enable map button option
        private void EnableDisableMapButton()
        {
            // Map is enabled outright for eight categories. For time clock events it is enabled
            // only when aStatusNumber is 20, 21 or 22. Any other category or status disables it.
            switch (aCatNumber)
            {
                case (int)Telratix.Common.EventHelper.EventCategoryType.Card:
                case (int)Telratix.Common.EventHelper.EventCategoryType.UserCode:
                case (int)Telratix.Common.EventHelper.EventCategoryType.Input:
                case (int)Telratix.Common.EventHelper.EventCategoryType.Output:
                case (int)Telratix.Common.EventHelper.EventCategoryType.Panel:
                case (int)Telratix.Common.EventHelper.EventCategoryType.PhoneExchange:
                case (int)Telratix.Common.EventHelper.EventCategoryType.FireInput:
                case (int)Telratix.Common.EventHelper.EventCategoryType.AutomationControlInput:
                    MapDisabled = false;
                    break;
                case (int)Telratix.Common.EventHelper.EventCategoryType.TimeClock:
                    if (aStatusNumber.Equals(20) ||
                        aStatusNumber.Equals(21) ||
                        aStatusNumber.Equals(22))
                    {
                        MapDisabled = false;
                    }
                    else
                    {
                        MapDisabled = true;
                    }
                    break;
                default:
                    MapDisabled = true;
                    break;
            }
        }

        /// <summary>
        /// Uses the same category mapping as the offline version but writes ControlDisabled, so
        /// alert and offline control state are kept apart while both share the two video menu
        /// items.
        /// </summary>
        private void EnableDisableControlButton()
        {
            switch (aCatNumber)
            {
                case
                    (int) Telratix.Common.EventHelper.EventCategoryType.Card:
                    ControlDisabled = false;
                    showLiveVideoToolStripMenuItem.Visible = true;
                    showRecordedVideoToolStripMenuItem.Visible = true;
                    break;
                case (int)Telratix.Common.EventHelper.EventCategoryType.Input:
                case (int)Telratix.Common.EventHelper.EventCategoryType.FireInput:
                case (int)Telratix.Common.EventHelper.EventCategoryType.AutomationControlInput:
                case (int)Telratix.Common.EventHelper.EventCategoryType.CommSensor:
                    ControlDisabled = false;
                    showLiveVideoToolStripMenuItem.Visible = false;
                    showRecordedVideoToolStripMenuItem.Visible = false;
                    break;
                default:
                    ControlDisabled = true;
                    showLiveVideoToolStripMenuItem.Visible = false;
                    showRecordedVideoToolStripMenuItem.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// When the alert table has no rows, every alert button flag is set to disabled in one
        /// chained assignment and AlertGridRowSelected is raised with empty args; when the table
        /// has rows, it does nothing.
        /// </summary>
        private void DisableGridButton()
        {
            if (dataAlerts.Rows.Count <= 0)
            {
                FilterDisabled = AcknowledgeDisabled = AcknowledgeAllDisabled = RespondDisabled = ControlDisabled = VideoDisabled = PhotoDisabled = TimeFormatDisabled = MapDisabled = true;
                if (AlertGridRowSelected != null)
                    AlertGridRowSelected.Invoke(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Switches to the first tab if the live events page is not active, and returns true only
        /// when that switch completes. It then flips the alerts sort: if column 4 is sorted
        /// descending, all sorts are cleared and column 3 is sorted ascending; otherwise all sorts
        /// are cleared and column 4 is sorted descending.
        /// </summary>
        public bool ShowRecent()
        {
            bool state = false;
            try
            {
                if (tbMain.ActiveTab.TabPage != tpLiveEvents)
                {
                    if (ev != null) ev.SelectedGridChanged(true);
                    tbMain.SelectedTab = tbMain.Tabs[0];
                    state = true;
                }
                if (gridAlerts.DisplayLayout.Bands[0].Columns[ 4].SortIndicator == SortIndicator.Descending)
                {
                    gridAlerts.DisplayLayout.Bands[0].SortedColumns.Clear();
                    gridAlerts.DisplayLayout.Bands[0].Columns[ 3].SortIndicator = SortIndicator.Ascending;
                }
                else
                {
                    gridAlerts.DisplayLayout.Bands[0].SortedColumns.Clear();
                    gridAlerts.DisplayLayout.Bands[0].Columns[ 4].SortIndicator = SortIndicator.Descending;
                }
            }
            catch (Exception d)
            {
                if (Log != null)
                    Log.ErrorFormat("SortgridAlerts Error: {0}", d);
            }

            // The time format is reapplied and both grid captions are cleared even when the tab or
            // sort step threw, because these lines are outside the try.
            TimeFormatChange(timeFormat);

            grdOffLineEvents.Text = "";
            gridAlerts.Text = "";

            return state;
        }

        /// <summary>
        /// Dispatches toolbar clicks by tool key. DisableAlerts toggles _isAlertDisabled and calls
        /// the matching disable or enable method. Acknowledge All goes through BackgroundAckAll,
        /// and Filter and Respond open their dialogs.
        /// </summary>
        private void AlertToolbarsWorkspace_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Respond":
                    LoadEventResponse();
                    break;
                case "DisableAlerts":
                    if (_isAlertDisabled == false)
                    {
                        _isAlertDisabled = true;
                        DisableAlerts(null);
                    }
                    else
                    {
                        _isAlertDisabled = false;
                        EnableAlerts();
                    }
                    break;
                case "AckAlert":
                    if (gridAlerts.ActiveRow != null)
                    {
                        // After the active row is acknowledged, the first grid row, if any,
                        // becomes active and selected. UpdateStatus runs whether or not any rows
                        // remain.
                        AcknowledgeAlert(gridAlerts.ActiveRow, false, false);
                        
                        if (gridAlerts.Rows.Count > 0)
                        {
                            gridAlerts.ActiveRow = gridAlerts.Rows[0];
                            if (gridAlerts.ActiveRow != null)
                                gridAlerts.ActiveRow.Selected = true;

                        }
                        UpdateStatus();
                    }
                    break;
                case "Acknowledge All":
                    BackgroundAckAll(false);
                    break;
                case "Sounds":
                    break;
                case "EnableSounds":
                    // A checked state button enables tmrSounds and sets its caption to Disable; an
                    // unchecked one stops the timer and sets the caption to Enable.
                    if ((((StateButtonTool)e.Tool).Checked))
                    {
                        tmrSounds.Enabled = true;
                        ((StateButtonTool)e.Tool).InstanceProps.Caption = "Disable";
                    }
                    else
                    {
                        tmrSounds.Enabled = false;
                        ((StateButtonTool)e.Tool).InstanceProps.Caption = "Enable";
                    }
                    break;
                case "Filter":
                    LoadEventsFilter();
                    break;
                case "ViewRecord":
                    if (gridAlerts.Selected != null && gridAlerts.Selected.Rows != null)
                    {
                        var _selectedRows = gridAlerts.Selected.Rows.Count;
                    }
                    break;
                case "Control":
                    break;
                case "Video":
                    break;
                case "Photo":
                    break;
            }
        }

        /// <summary>
        /// Auto photo view is off at mode 0 or below and shows every photo at mode 1. Any other
        /// mode shows only events from one panel and device, encoded as the panel shifted left by 8
        /// plus the device: panel 2, device 5 gives 2*256+5 = 517. Events without a photo are
        /// ignored.
        /// </summary>
        private void PerformAutoPhotoView(int pPnlNo, int pDeviceNo, bool hasPhoto, long pBadge, int pFacility, string pDescription, caAlertData alert = null)
        {
            if (hasPhoto)
            {
                if (CurrentPhotoViewMode > 0)
                {
                    if (CurrentPhotoViewMode == 1)
                    {
                        ShowPhoto(pBadge, pFacility, pDescription, alert, true);
                    }
                    else if (CurrentPhotoViewMode == ((pPnlNo << 8) + pDeviceNo))
                    {
                        ShowPhoto(pBadge, pFacility, pDescription, alert, true);
                    }
                }
            }
            //*** End of code for photo display - auto
        }

        /// <summary>
        /// Fetches the badge image for a badge and facility and adds it to the shared PhotoForm,
        /// creating the form on first use. Nothing is shown when the result has no table or no row.
        /// A failure inside the try clears frmPhoto and the image without logging, and the stream
        /// is closed in every case.
        /// </summary>
        public void ShowPhoto(long pBadgeNo, int pFacility, string pDescription, caAlertData alert = null, bool isAutoView = true)
        {
            System.Data.DataSet photo = VelriRex.BL.ClientDataHandler.ClientData.GetPhoto(pBadgeNo, pFacility);
            if (photo.Tables.Count > 0 && photo.Tables[0].Rows.Count > 0)
            {
                byte[] rawImage = (byte[])photo.Tables[0].Rows[0]["BadgeImage"];
                System.Drawing.Image image;
                System.IO.MemoryStream imageStream = new System.IO.MemoryStream(rawImage);
                imageStream.Read(rawImage, 0, rawImage.Length);
                imageStream.Position = 0;
                try
                {
                    // The image is copied into a new Bitmap before the stream-backed image is
                    // disposed, because an Image loaded from a stream needs that stream for its
                    // lifetime; the copy stays valid after the stream is closed in finally.
                    using (System.Drawing.Image streamImage = System.Drawing.Image.FromStream(imageStream))
                        image = new System.Drawing.Bitmap(streamImage);
                    // A manual view (isAutoView false) empties an existing form's photo list so
                    // only this photo is shown; auto views keep adding photos keyed by event.
                    if (!isAutoView)
                    {
                        if (frmPhoto != null)
                            frmPhoto.Photos.Clear();
                    }
                    if (frmPhoto == null)
                    {
                        frmPhoto = new PhotoForm();
                        frmPhoto.FormClosed += frmPhoto_FormClosed;
                    }

                    // The key is the alert's sequence number, or aCaSeqNo when no alert is given,
                    // with '{' and '}' removed. An event that is already present keeps its first
                    // photo and properties.
                    string key = MiscUtils.StripCharSet(new char[] { '{', '}' }, alert != null ? alert.aSeqNo : aCaSeqNo);
                    if (!frmPhoto.Photos.Keys.Contains(key))
                    {
                        PhotoProperties properties = new PhotoProperties();
                        properties.SeqNo = key;
                        // With an alert, the shown date is its aEDate converted by
                        // GetDateInCurrentFormat; without one, EventTime is used unchanged.
                        properties.Edate = alert != null ? GetDateInCurrentFormat(alert.aEDate, alert.UTCOffset) : this.EventTime;
                        properties.Title = alert != null ? alert.aDescription : pDescription;
                        properties.Photo = image;
                        frmPhoto.Photos.Add(key, properties);
                    }

                    // A manual view passes EventTime as text, and an auto view passes null.
                    frmPhoto.SetFormProperties(key, isAutoView ? null : this.EventTime.ToString());
                    frmPhoto.Show();
                }
                catch
                {
                    frmPhoto = null;
                    image = null;
                }
                finally
                {
                    imageStream.Close();
                    imageStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Clears the closed form's photos and drops the shared reference only if it still points
        /// at that form, so a PhotoForm stored in frmPhoto afterwards is kept.
        /// </summary>
        private void frmPhoto_FormClosed(object sender, FormClosedEventArgs e)
        {
            PhotoForm closedForm = (PhotoForm)sender;
            closedForm.Photos.Clear();
            if (frmPhoto == closedForm)
                frmPhoto = null;
        }

        /// <summary>
        /// Converts a stored date for display according to timeFormat. In UTC mode it subtracts
        /// MiscUtils.GetUTCOffset minutes, in Local mode it subtracts the event's utcOffset
        /// minutes, and in any other mode it returns the date unchanged. For example, an offset of
        /// -300 in Local mode adds 300 minutes, so 10:00 becomes 15:00.
        /// </summary>
        private DateTime GetDateInCurrentFormat(DateTime UtcDate, int utcOffset)
        {
            DateTime result = UtcDate;
            switch (timeFormat)
            {
                case (int)CardAccess.Definitions.TimeFormat.UTC: 
                    result = UtcDate.AddMinutes(MiscUtils.GetUTCOffset * -1);
                    break;
                case (int)CardAccess.Definitions.TimeFormat.Local:
                    result = UtcDate.AddMinutes(utcOffset * -1);
                    break;
            }

            return result;
        }
        
        //*** Start of code for video display
        private void PerformAutoVideoView(int pPnlNo, int pDeviceNo, bool hasVideo, DateTime pEdate, string pCaObjectID, int utcOffset, int pCatNumber = 0)
        {
            // Any positive mode opens video for an event that has video. pCaObjectID must
            // parse as a Guid or the constructor throws.
            if (hasVideo && CurrentVideoViewMode > 0)
            {
                // Auto views open with OpenMode.AutoView and showMsg false.
                ShowVideo(pPnlNo, pDeviceNo, pEdate, new Guid(pCaObjectID), OpenMode.AutoView, utcOffset, pCatNumber, false);
            }
            //*** End of code for video spy - auto
        }

        /// <summary>
        /// Creates a new DVRShow on every call and wires its restDoubleClick event before the panel
        /// check, so panel 0 returns after creating one without showing anything. If the DVR
        /// reports it is not active after DVRShowNow, a localized information box is shown.
        /// AccessViolationException goes to the file logger, and other exceptions go to Log when it
        /// is set.
        /// </summary>
        public void ShowVideo(int pPanelNo, int pDevice, DateTime EventTime, Guid pCaObjectId, OpenMode videoMode, int utcOffset, int pCatNumber = 0, bool showMsg = true)
        {
            try
            {
                DateTime _getDateForDVR = GetDateInCurrentFormat(EventTime, utcOffset);

                dvrShow = new DVR.Common.DVRShow(videoMode);
                dvrShow.restDoubleClick += ResetDoubleClick;
                if (pPanelNo == 0) return;
                dvrShow.DVRShowNow(pPanelNo, pDevice, _getDateForDVR, pCaObjectId, pCatNumber, showMsg);

                if (!dvrShow.IsDvrActive)
                {
                    MessageBox.Show(
                        VelriRex.Languages.LanguageLoader.GetText("String_Dvr_Server_Not_Active"),
                        VelriRex.Languages.LanguageLoader.GetText("String_EventMessage"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                        );
                }

            }
            catch (AccessViolationException accessViolationException)
            {
                VelriRex.InfoLogger.Logger.Log2File(accessViolationException.Message);
            }
            catch (Exception exception)
            {
                if (Log != null)
                {
                    // Other errors are written to the error log.
                    Log.ErrorFormat("ex.Message: {0} | x.StackTrace: {1}", exception.Message, exception.StackTrace);
                }
            }
        }

        /// <summary>
        /// Handler for the DVRShow restDoubleClick event; it clears isDoubleClickVideo.
        /// </summary>
        private void ResetDoubleClick(object sender, EventArgs e)
        {
            isDoubleClickVideo = false;
        }

    }
}
