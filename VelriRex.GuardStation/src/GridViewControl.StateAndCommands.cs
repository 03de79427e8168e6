using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.DVR.Base;
using VelriRex.DVR.Common;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Messaging;
using VelriRex.Paging;
using VelriRex.Plugin.Common;
using VelriRex.WirelessLocks.Core.ThreadSafe;

namespace VelriRex.GuardStation
{
    public class AlertsDisabledChangedEventArgs : EventArgs
    {
        public AlertsDisabledChangedEventArgs(bool alertsDisabled) { AlertsDisabled = alertsDisabled; }
        public bool AlertsDisabled { get; private set; }
    }

    /// <summary>
    /// The part of the grid that its other pieces call: construction, its state, the alert
    /// connection, filters, and the handlers that its designer wires.
    /// </summary>
    public partial class GridViewControl
    {
        private const int EVENT_COUNT_THOUSAND = 1000;
        private const int EVENT_COUNT_NINETY_NINE = 99;

        private enum SelectedGridColumn { EventNone, EventClass, EventLocation, EventDescription, EventDateTime, EventPriority, EventAcknowledgeTime, EventAcknowledgeOperator, EventUTCOffset }

        private readonly ILog Log = Logger.GetLogger<GridViewControl>();
        private readonly GuardStationController _controller = new GuardStationController();
        private readonly object _threadLock = new object();
        private readonly object _lockGridUpdate = new object();
        private readonly Queue<caAlertData> _alertQueue = new Queue<caAlertData>();
        private readonly System.Threading.Timer _alertQueueTimer;
        private int _alertQueueCheckCount, _eventGridUpdateCount, _incomingEventCount, _incomingEventRate, eventCount, timeFormat;
        private DateTime _evtStartTime;
        private bool _isAlerQueueTimerRunning, _isAlertDisabled, _isEventDisabled, _isAcknowledging, _isMaxHit, _isPendingMaxExceeded, _onlineAutoActAll, _disposed, isLoading, isDoubleClickVideo, Cancel;
        private string _sortedColumn = string.Empty, _sortedColumn1 = string.Empty, currentSeqNo = string.Empty, CellKey, CustomOrderBy, CustomFinalOrderBy;
        private string aClass = string.Empty, aEventName = string.Empty, aDescription = string.Empty, aPriority = string.Empty, aOperator = string.Empty;
        private string enableAlertsCaption, disableAlertsCaption, connected, disconnected, tryingtoreconnect;
        private SortIndicator TsortDir, BsortDir, _keptSortedIndiator;
        private System.Diagnostics.Stopwatch _stopWatchalertSubscriberDataEvent, _stopWatchSetGridActiveRow, _stopWatchAddRowToDataAlerts;
        private Point mousePoint;
        private SubscriberObject AlertObject;
        private PhotoForm frmPhoto;
        private DVRShow dvrShow;
        private MapViewer mapViewer;
        private EventsFilterForm ev;
        private int aStatusCode, aDeviceCode;
        private SelectedGridColumn selectedColumn;
        private readonly BadgeFilterClass filter = new BadgeFilterClass { FromDate = DateTime.Today, ThruDate = DateTime.Today.AddDays(1) };
        private PagedItemResultDataSet pird;
        private Dictionary<string, PagedItemResultField> fieldMappings = new Dictionary<string, PagedItemResultField>();
        private Dictionary<string, Type> fieldMappingTypes = new Dictionary<string, Type>();

        /// <summary>The pending alerts of the operator (isAlerts), or the live events and the stored events.</summary>
        public GridViewControl(bool isAlerts)
        {
            IsAlerts = isAlerts;
            ShowThisEventGridCat = ShowThisEventGridStatus = -1;
            InitializeComponent();
            CreateToolbar();
            gridAlerts.AfterRowActivate += gridAlerts_AfterRowActivate;
            gridAlerts.MouseDown += gridAlerts_MouseDown;
            grdOffLineEvents.MouseDown += grdOffLineEvents_MouseDown;
            grdOffLineEvents.KeyPress += grdOffLineEvents_KeyPress;
            grdOffLineEvents.AfterColPosChanged += grdOffLineEvents_AfterColPosChanged;
            Disposed += GridViewControl_Disposed;
            TableChanged += PerformTableChange;
            _alertQueueTimer = new System.Threading.Timer(CheckAlertQueue, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            MaxRowsOnTrackMode = ClientData.CurrentOperator.EventCount;
            // The stored events are a tab of the event grid only.
            tpOffLineEvents.Tab.Visible = !IsAlerts;
            tpLiveEvents.Tab.Text = IsAlerts ? string.Format(LanguageLoader.GetText("AlertGridView_PendingAlerts"), 0) : LanguageLoader.GetText("String_LiveEvents");
            SetLanguage();
            DisableGridButton();
        }

        /// <summary>
        /// The grid's toolbar (its manager, AlertToolbarsWorkspace, is not in the designer) in its
        /// dock areas: the alerts' acknowledge, acknowledge all, respond, disable alerts and sounds;
        /// the events' respond and filter. AlertToolbarsWorkspace_ToolClick carries them out.
        /// </summary>
        private void CreateToolbar()
        {
            var AlertToolbarsWorkspace = new UltraToolbarsManager(components) { DockWithinContainer = this };
            AlertToolbarsWorkspace.ToolClick += AlertToolbarsWorkspace_ToolClick;
            foreach (UltraToolbarsDockArea area in new[] { _AlertGridView_Toolbars_Dock_Area_Left, _AlertGridView_Toolbars_Dock_Area_Right, _AlertGridView_Toolbars_Dock_Area_Top, _AlertGridView_Toolbars_Dock_Area_Bottom })
                area.ToolbarsManager = AlertToolbarsWorkspace;
            ToolBase[] tools = IsAlerts
                ? new ToolBase[] { new ButtonTool("AckAlert"), new ButtonTool("Acknowledge All"), new ButtonTool("Respond"), new ButtonTool("DisableAlerts"), new StateButtonTool("EnableSounds") }
                : new ToolBase[] { new ButtonTool("Respond"), new ButtonTool("Filter") };
            string[] captions = IsAlerts ? new[] { "AlertGridView_AckAlert", "AlertGridView_AckAll", "EventGridView_Respond", "AlertGridView_DisableAlerts", "AlertGridView_Sounds" }
                : new[] { "EventGridView_Respond", "EventGridView_FilterEvents" };
            for (int i = 0; i < tools.Length; i++)
                tools[i].SharedProps.Caption = LanguageLoader.GetText(captions[i]);
            AlertToolbarsWorkspace.Tools.AddRange(tools);
            AlertToolbarsWorkspace.Toolbars.AddToolbar("AlertGridView").Tools.AddRange(tools);
        }

        public bool IsAlerts { get; private set; }
        public int MaxRowsOnTrackMode { get; set; }
        public int ShowThisEventGridCat { get; set; }
        public int ShowThisEventGridStatus { get; set; }

        // The commands' states, set as rows are selected; the context menu's items follow them.
        public bool AcknowledgeDisabled { get; set; }
        public bool AcknowledgeAllDisabled { get; set; }
        public bool RespondDisabled { get; set; }
        public bool ControlDisabled { get; set; }
        public bool VideoDisabled { get; set; }
        public bool PhotoDisabled { get; set; }
        public bool MapDisabled { get; set; }
        public bool FilterDisabled { get; set; }
        public bool TimeFormatDisabled { get; set; }
        public bool OfflineControlDisabled { get; set; }
        public bool OfflinePhotoDisabled { get; set; }
        public bool OfflineVideoDisabled { get; set; }

        private bool IsLiveTab { get { return tbMain.SelectedTab == null || tbMain.SelectedTab == tpLiveEvents.Tab; } }
        private UltraGrid ActiveGrid { get { return IsLiveTab ? gridAlerts : grdOffLineEvents; } }

        #region alert connection

        private void bwAlertConnnection_DoWork(object sender, DoWorkEventArgs e)
        {
            // The subscriber connects here, off the window's thread; EnableAlerts loads the rows back on it.
            e.Result = LoadLiveAlerts();
        }

        /// <summary>Connects the grid to the message service and loads its rows.</summary>
        internal void RunWorkerThread()
        {
            if (!bwAlertConnnection.IsBusy)
                bwAlertConnnection.RunWorkerAsync();
        }

        /// <summary>The message service did not answer: the status bar says so and the connection is tried again later.</summary>
        private void MessageServiceRestart()
        {
            this.InvokeIfRequired(c =>
            {
                sbAlerts.Panels[2].Text = tryingtoreconnect;
                var retry = new Timer { Interval = 30000 };
                retry.Tick += (s, e) => { retry.Dispose(); if (!_disposed && !Cancel) RunWorkerThread(); };
                retry.Start();
            });
        }

        private void DisposeAlertObject()
        {
            if (AlertObject != null)
            {
                AlertObject.DataEvent -= alertSubscriber_DataEvent;
                AlertObject.DisconnectEvent -= alertSubscriber_DisconnectEvent;
                AlertObject.Active = false;
                AlertObject = null;
            }
            _disposed = true;
        }

        /// <summary>Loads the rows: the pending alerts, or the latest events; the status bar shows the connection.</summary>
        private void EnableAlerts()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(EnableAlerts));
                return;
            }
            _isAlertDisabled = false;
            isLoading = true;
            try
            {
                ClearDataSource();
                if (IsAlerts)
                    LoadOfflinePendingAlerts(MaxRowsOnTrackMode);
                else
                    AddTopEventsToLiveEvents(MaxRowsOnTrackMode);
                UpdatePhotoVideoIcon(gridAlerts);
                SetGridActiveRow();
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("EnableAlerts Error: {0}", ex);
            }
            finally
            {
                isLoading = false;
            }
            sbAlerts.Panels[2].Text = AlertObject != null && AlertObject.Active ? connected : disconnected;
            UpdateStatus();
        }

        /// <summary>Stops showing alerts; one disabled here (fromStation null) is told to the other stations.</summary>
        private void DisableAlerts(string fromStation)
        {
            _isAlertDisabled = true;
            ClearDataSource();
            sbAlerts.Panels[2].Text = disableAlertsCaption;
            if (fromStation == null)
                FireAlertsDisabledChanged(true);
        }

        private void CodedMessageAlertDisabled(string Msg, bool alertDisabled)
        {
            if (!IsAlerts) return;
            MarshalToMainThread(d => { if (alertDisabled) DisableAlerts(Msg); else EnableAlerts(); }, new object[] { null });
        }

        /// <summary>Another station acknowledged every alert: the pending alerts go, the events reload.</summary>
        private void CodedMessageAcknowlegedAll(string Msg, Guid ackOperator, int count)
        {
            MarshalToMainThread(d =>
            {
                if (IsAlerts)
                    ClearDataSource();
                else
                    CodedMessageArchiveDoneProcess(MaxRowsOnTrackMode, ackOperator, true);
            }, new object[] { null });
        }

        private void CodedMessagePrivacyUpdate()
        {
            EnableAlerts();
        }

        /// <summary>A live alert or event: added or updated, or removed when deleted or no longer pending.</summary>
        private void LiveAlerts_OnDataReceived(caAlertData data)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<caAlertData>(LiveAlerts_OnDataReceived), data);
                return;
            }
            if (data.EventChangeType == caAlertData.ChangeType.Delete || (IsAlerts && !data.aPending))
            {
                RemoveAlert(data.aSeqNo, false);
                return;
            }
            string errString = string.Empty;
            if (AddRowToDataAlerts(data, dataAlerts, ref errString))
            {
                PerformAutoPhotoView(data.aPnlNo, data.aDeviceNo, data.aHasPhoto, data.aBadge, data.aFacNo, data.aDescription, data);
                PerformAutoVideoView(data.aPnlNo, data.aDeviceNo, data.aHasVideo, data.aEDate, data.acaObjectID, data.UTCOffset, data.aCat);
            }
            else if (Log != null)
                Log.ErrorFormat("LiveAlerts_OnDataReceived: {0}", errString);
            SetGridActiveRow();
            UpdateStatus();
        }

        private void LoadAcknowledgedAlertToEventGrid(caAlertData data)
        {
            if (IsAlerts)
                RemoveAlert(data.aSeqNo, true);
            else
            {
                string errString = string.Empty;
                AddRowToDataAlerts(data, dataAlerts, ref errString);
            }
        }

        /// <summary>Auto-acknowledged alerts waiting for their move to be seen: the queue's check starts.</summary>
        private void KickoffAutoAck()
        {
            lock (_alertQueue)
            {
                if (_alertQueue.Count > 0 && !_isAlerQueueTimerRunning)
                    StartAlertQueueTimer();
            }
        }

        private void RemoveAlert(string seqNo, bool acknowledged)
        {
            string key = MiscUtils.StripCharSet(new char[] { '{', '}' }, seqNo ?? string.Empty);
            foreach (DataRow row in dataAlerts.Rows.Cast<DataRow>().Where(r => string.Equals(MiscUtils.StripCharSet(new char[] { '{', '}' }, r["aSeqNo"].ToString()), key, StringComparison.OrdinalIgnoreCase)).ToList())
                dataAlerts.Rows.Remove(row);
            UpdateStatus();
            DisableGridButton();
        }

        /// <summary>Acknowledges every pending alert in the background; the other stations are told.</summary>
        private void BackgroundAckAll(bool byForced)
        {
            int count = dataAlerts.Rows.Count;
            string response = LanguageLoader.GetText("String_Acknowledged");
            var bw = new BackgroundWorker();
            bw.DoWork += (s, e) => e.Result = _controller.MoveAllAlertToEvents(byForced ? 2 : 1, response, _isMaxHit, count);
            bw.RunWorkerCompleted += (s, e) =>
            {
                string errString = e.Error != null ? e.Error.Message : e.Result as string;
                if (!string.IsNullOrEmpty(errString))
                {
                    PluginBase.ShowMessage(errString);
                    return;
                }
                ClearDataSource();
                if (AlertObject != null)
                    AlertObject.SendToServer(888888, string.Empty, new GuardStationCodedMessageData { CodedMessageId = 3, CodedMessageStr = "!", AcknowledgeCount = count, ackOperator = ClientData.CurrentOperator.OperatorId });
            };
            bw.RunWorkerAsync();
        }

        private void ShowMaxAlertsCountReachDialog()
        {
            PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Maximum_Alert_Count_Reached"), LanguageLoader.GetText("String_Information"));
        }

        /// <summary>Past the most pending alerts a station shows, the rest are moved to the events.</summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = _controller.MoveAllAlertToEvents(2, LanguageLoader.GetText("String_Maximum_Alerts_Acknowledged"), true, _eventGridUpdateCount - EVENT_COUNT_NINETY_NINE);
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _isPendingMaxExceeded = false;
            if (e.Error != null && Log != null) Log.ErrorFormat("bw_RunWorkerCompleted Error: {0}", e.Error);
            UpdateStatus();
        }

        #endregion

        #region rows and status

        private void BeginDataSourceUpdate() { gridAlerts.InvokeIfRequired(g => g.BeginUpdate()); }
        private void EndDataSourceUpdate() { gridAlerts.InvokeIfRequired(g => g.EndUpdate()); }

        private void ClearDataSource()
        {
            dataAlerts.Clear();
            UpdateStatus();
            DisableGridButton();
        }

        private void UpdateStatus()
        {
            this.InvokeIfRequired(c =>
            {
                sbAlerts.Panels[1].Text = Convert.ToString(IsLiveTab ? dataAlerts.Rows.Count : pagedDS.Rows.Count);
                if (IsAlerts)
                    tpLiveEvents.Tab.Text = string.Format(LanguageLoader.GetText("AlertGridView_PendingAlerts"), dataAlerts.Rows.Count);
                FireEventCountChanged();
            });
        }

        private int GetEventCount()
        {
            return dataAlerts.Rows.Count;
        }

        private static bool IsGuid(string value)
        {
            Guid g;
            return Guid.TryParse(value, out g);
        }

        private static int CheckIntCol(UltraGridRow row, string key) { return MiscUtils.NullableIntToInt(row.Cells[key].Value); }
        private static long CheckInt64Col(UltraGridRow row, string key) { object v = row.Cells[key].Value; return v == null || v == DBNull.Value ? 0 : Convert.ToInt64(v); }
        private static bool CheckBoolCol(UltraGridRow row, string key) { object v = row.Cells[key].Value; return v != null && v != DBNull.Value && Convert.ToBoolean(v); }
        private static DateTime CheckDateTimeCol(UltraGridRow row, string key) { object v = row.Cells[key].Value; return v == null || v == DBNull.Value ? DateTime.UtcNow : Convert.ToDateTime(v); }
        private static double CheckDateCol(UltraGridRow row, string key) { return CheckDateTimeCol(row, key).ToOADate(); }

        /// <summary>
        /// True when a row of the response schedule holds the alert's weekday (Sunday 0) and its
        /// time, from TimeFrom to TimeTo (a TimeTo of midnight runs to the day's end); a universal
        /// time (format 2) is moved by the station's offset first.
        /// </summary>
        private bool ExistsSchedule(DateTime dtAlert)
        {
            DataSet ds = ClientData.GetTimezone(ClientData.RespSchedule());
            if (!MiscUtils.GotData(ds)) return false;
            DateTime local = timeFormat == 2 ? dtAlert.AddMinutes(MiscUtils.GetUTCOffset) : dtAlert;
            int day = (int)local.DayOfWeek;
            TimeSpan time = local.TimeOfDay;
            Func<DataRow, string, TimeSpan> at = (r, c) => DateTime.Parse(r[c].ToString()).TimeOfDay;
            return ds.Tables[0].Rows.Cast<DataRow>().Any(r => day >= Convert.ToInt32(r["DayFrom"]) && day <= Convert.ToInt32(r["DayTo"])
                && time >= at(r, "TimeFrom") && (time <= at(r, "TimeTo") || at(r, "TimeTo") == TimeSpan.Zero));
        }

        private void CloseMapViewer()
        {
            mapViewer.Close();
            mapViewer = null;
        }

        /// <summary>Instructions changed: the grid's copy is read again.</summary>
        private void LoadInstructions()
        {
            DataSet ds = ClientData.GetResultSet("operatorinstructionlookup", new QueryParamList());
            this.InvokeIfRequired(c =>
            {
                tblInstructions.Clear();
                if (MiscUtils.GotData(ds))
                    tblInstructions.Merge(ds.Tables[0], false, MissingSchemaAction.Add);
            });
        }

        private void InstructionWindow_DesktopAlertClosed(object sender, Infragistics.Win.Misc.DesktopAlertClosedEventArgs e)
        {
            SetGridActiveRow();
        }

        #endregion

        #region stored events

        /// <summary>Reads the stored events (the event grid's paged query) into the stored-events tab.</summary>
        private void SetupOfflineGrid()
        {
            if (FieldMappings.Count == 0)
            {
                FieldMappings.Add("aSeqNo", PagedItemResultField.caObjectId);
                FieldMappings.Add("aClass", PagedItemResultField.ItemName);
                FieldMappings.Add("aFacNo", PagedItemResultField.KeyValue1);
                FieldMappings.Add("aBadge", PagedItemResultField.KeyValue2);
                FieldMappings.Add("Panel_DateTime", PagedItemResultField.LastModified);
                FieldMappings.Add("Operator", PagedItemResultField.LastModifiedBy);
                FieldMappings.Add("aPriority", PagedItemResultField.ItemField1);
                FieldMappings.Add("aCat", PagedItemResultField.ItemField2);
                FieldMappings.Add("aEDate", PagedItemResultField.ItemField3);
                FieldMappings.Add("aStatus", PagedItemResultField.ItemField5);
                FieldMappings.Add("aDescription", PagedItemResultField.ItemField6);
                FieldMappings.Add("aName", PagedItemResultField.ItemField7);
                FieldMappings.Add("Ack_DateTime", PagedItemResultField.ItemField8);
                FieldMappings.Add("UTCOffset", PagedItemResultField.ItemField9);
                FieldMappings.Add("aHasPhoto", PagedItemResultField.IsEnabled);
                foreach (string key in FieldMappings.Keys)
                    pagedDS.Band.Columns.Add(key, key == "Panel_DateTime" || key == "Ack_DateTime" ? typeof(DateTime) : key == "aHasPhoto" ? typeof(bool) : typeof(string));
            }
            ResetCellDataRequested(false);
            try
            {
                pird = new PagedItemResultDataSet("eventgrid", string.Empty, false, false, null, null, filter);
                pird.FieldMappings = FieldMappings;
                pird.FieldMappingTypes = FieldMappingTypes;
                pagedDS.Rows.SetCount(pird.Count);
            }
            catch (Exception ex)
            {
                pird = null;
                pagedDS.Rows.SetCount(0);
                if (Log != null) Log.ErrorFormat("SetupOfflineGrid Error: {0}", ex);
            }
            ResetCellDataRequested(true);
            if (grdOffLineEvents.DataSource != pagedDS)
                grdOffLineEvents.DataSource = pagedDS;
            foreach (string key in new[] { "aSeqNo", "aFacNo", "aBadge", "aCat", "aEDate", "aStatus" })
                if (grdOffLineEvents.DisplayLayout.Bands[0].Columns.Exists(key))
                    grdOffLineEvents.DisplayLayout.Bands[0].Columns[key].Hidden = true;
            ShowUTCOffSetColumn();
            UpdateStatus();
        }

        private void ResetCellDataRequested(bool attach)
        {
            pagedDS.CellDataRequested -= pagedDS_CellDataRequested;
            if (attach)
                pagedDS.CellDataRequested += pagedDS_CellDataRequested;
        }

        private void tbMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (!IsLiveTab && pird == null)
                SetupOfflineGrid();
            if (ev != null)
                ev.SelectedGridChanged(IsLiveTab);
            UpdateStatus();
        }

        #endregion

        #region filters

        private static readonly Dictionary<SelectedGridColumn, string[]> columnKeys = new Dictionary<SelectedGridColumn, string[]>
        {
            { SelectedGridColumn.EventClass, new[] { "aClass" } }, { SelectedGridColumn.EventLocation, new[] { "aName" } },
            { SelectedGridColumn.EventDescription, new[] { "aDescription" } }, { SelectedGridColumn.EventDateTime, new[] { "aEDate", "Panel_DateTime" } },
            { SelectedGridColumn.EventPriority, new[] { "aPriority" } }, { SelectedGridColumn.EventAcknowledgeTime, new[] { "aAckTStamp", "Ack_DateTime" } },
            { SelectedGridColumn.EventAcknowledgeOperator, new[] { "aAckOpr", "Operator" } }, { SelectedGridColumn.EventUTCOffset, new[] { "UTCOffset" } }
        };

        private string ColumnKey(UltraGrid grid, SelectedGridColumn column)
        {
            string[] keys;
            return grid.DisplayLayout.Bands.Count == 0 || !columnKeys.TryGetValue(column, out keys) ? null
                : keys.FirstOrDefault(k => grid.DisplayLayout.Bands[0].Columns.Exists(k));
        }

        /// <summary>
        /// Clears every column filter of the grid in view (bclearfilter), or filters the column on
        /// the text typed for it.
        /// </summary>
        private void SetGridFilter(bool bclearfilter, SelectedGridColumn column)
        {
            UltraGrid grid = ActiveGrid;
            if (grid.DisplayLayout.Bands.Count == 0) return;
            UltraGridBand band = grid.DisplayLayout.Bands[0];
            if (bclearfilter)
            {
                foreach (UltraGridColumn c in band.Columns)
                    if (band.ColumnFilters[c.Key].FilterConditions.Count > 0)
                        band.ColumnFilters[c.Key].FilterConditions.Clear();
                aClass = aEventName = aDescription = aPriority = aOperator = string.Empty;
                return;
            }
            string key = ColumnKey(grid, column);
            if (key == null) return;
            string text = column == SelectedGridColumn.EventClass ? aClass : column == SelectedGridColumn.EventLocation ? aEventName
                : column == SelectedGridColumn.EventDescription ? aDescription : column == SelectedGridColumn.EventPriority ? aPriority : aOperator;
            band.ColumnFilters[key].FilterConditions.Clear();
            band.ColumnFilters[key].FilterConditions.Add(FilterComparisionOperator.StartsWith, text);
        }

        /// <summary>The column under the right click decides what Show This filters on.</summary>
        private void SetContextMenuForGrid(SelectedGridColumn column)
        {
            selectedColumn = column;
            showTHISToolStripMenuItem.Visible = column != SelectedGridColumn.EventNone;
            showAllExceptBadgeValidToolStripMenuItem.Visible = aCatNumber == (int)EventHelper.EventCategoryType.Card;
            badgeToolStripMenuItem.Visible = BadgeNumber > 0;
            tagToolStripMenuItem.Visible = VehicleTag > 0;
            toolStripSeparatorBadgeTag.Visible = badgeToolStripMenuItem.Visible || tagToolStripMenuItem.Visible;
        }

        /// <summary>The live grid offers the acknowledgement commands; the stored events do not.</summary>
        private void VisibleToolStripMenuItem(bool live)
        {
            acknowledgeToolStripMenuItem.Visible = acknowledgeAllToolStripMenuItem1.Visible = live && IsAlerts;
            respondToolStripMenuItem.Visible = live;
            showAutoAcknowledgeAllToolStripMenuItem.Visible = toolStripSeparatorShowAutoAckAlert.Visible = live && !IsAlerts;
            filterToolStripMenuItem.Visible = live;
        }

        private void contextpopMnuMain_Opening(object sender, CancelEventArgs e)
        {
            bool live = IsLiveTab;
            acknowledgeToolStripMenuItem.Enabled = !AcknowledgeDisabled;
            acknowledgeAllToolStripMenuItem1.Enabled = !AcknowledgeAllDisabled;
            respondToolStripMenuItem.Enabled = !RespondDisabled;
            controlToolStripMenuItem.Enabled = !(live ? ControlDisabled : OfflineControlDisabled);
            showLiveVideoToolStripMenuItem.Enabled = showRecordedVideoToolStripMenuItem.Enabled = !(live ? VideoDisabled : OfflineVideoDisabled);
            badgeToolStripMenuItem.Enabled = !(live ? PhotoDisabled : OfflinePhotoDisabled);
            filterToolStripMenuItem.Enabled = !FilterDisabled;
        }

        /// <summary>Opens the event filter: the grid then shows the events of the class chosen there.</summary>
        private void LoadEventsFilter()
        {
            if (ev == null || ev.IsDisposed)
            {
                ev = new EventsFilterForm();
                ev.FilterChanged += (status, cat) =>
                {
                    aStatusCode = status;
                    aDeviceCode = cat;
                    ClearDataSource();
                    AddTopEventsToLiveEvents(MaxRowsOnTrackMode);
                    UpdatePhotoVideoIcon(gridAlerts);
                };
            }
            ev.Show(this);
        }

        private void showAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowThisEventGridCat = ShowThisEventGridStatus = -1;
            _onlineAutoActAll = false;
            filter.Arch = string.Empty;
            SetGridFilter(true, SelectedGridColumn.EventNone);
        }

        /// <summary>Hides the events of the chosen row's class (a valid badge), here and as they arrive.</summary>
        private void showAllExceptBadgeValidToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UltraGrid grid = ActiveGrid;
            if (grid.Selected.Rows.Count == 0) return;
            ShowThisEventGridCat = aCatNumber;
            ShowThisEventGridStatus = aStatusNumber;
            UltraGridRow row = grid.Selected.Rows[0];
            grid.DisplayLayout.Bands[0].ColumnFilters["aClass"].FilterConditions.Clear();
            grid.DisplayLayout.Bands[0].ColumnFilters["aClass"].FilterConditions.Add(FilterComparisionOperator.NotEquals, row.Cells["aClass"].Value);
        }

        /// <summary>Shows only the rows that have the chosen row's value in the column that was clicked.</summary>
        private void showTHISToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UltraGrid grid = ActiveGrid;
            string key = ColumnKey(grid, selectedColumn);
            if (key == null || grid.Selected.Rows.Count == 0) return;
            object value = grid.Selected.Rows[0].Cells[key].Value;
            grid.DisplayLayout.Bands[0].ColumnFilters[key].FilterConditions.Clear();
            grid.DisplayLayout.Bands[0].ColumnFilters[key].FilterConditions.Add(FilterComparisionOperator.Equals, value);
        }

        /// <summary>Shows only the events that the station acknowledged by itself (archive code 2).</summary>
        private void showAutoAcknowledgeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _onlineAutoActAll = true;
            filter.Arch = "2";
            gridAlerts.DisplayLayout.Bands[0].ColumnFilters["aArch"].FilterConditions.Clear();
            gridAlerts.DisplayLayout.Bands[0].ColumnFilters["aArch"].FilterConditions.Add(FilterComparisionOperator.Equals, 2);
        }

        #endregion

        #region commands

        private void acknowledgeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AcknowledgeAlert(false);
        }

        private void acknowledgeAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            BackgroundAckAll(false);
        }

        private void respondToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadEventResponse();
        }

        private void viewRecordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FireViewRecordClicked();
        }

        private void controlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FireControlClicked();
        }

        private void showRecordedVideoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isDoubleClickVideo = true;
            ShowVideo(PanelNo, Device, EventTime, aCaObjectId, OpenMode.RecordedVideo, UtcOffSet, aCatNumber);
        }

        private void showLiveVideoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isDoubleClickVideo = true;
            ShowVideo(PanelNo, Device, EventTime, aCaObjectId, OpenMode.LiveVideo, UtcOffSet, aCatNumber);
        }

        private void badgeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPhoto(BadgeNumber, Facility, EventDescription, null, false);
        }

        private void tagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FireViewRecordClicked();
        }

        private void LoadEventResponse()
        {
            LoadEventResponse(ActiveGrid, LanguageLoader.GetText("Mapping_EventResponse"), LanguageLoader.GetText("EventGridView_Respond"), !IsAlerts);
        }

        /// <summary>
        /// Asks the operator's response to the active row: an alert is acknowledged with it; an event
        /// (respondOnly) keeps it as its response.
        /// </summary>
        private void LoadEventResponse(UltraGrid grid, string caption, string title, bool respondOnly)
        {
            UltraGridRow row = grid.ActiveRow;
            if (row == null) return;
            string response = EventResponseForm.Ask(this, caption, title, row.Cells["aDescription"].Text);
            if (response == null) return;
            if (!respondOnly)
            {
                AcknowledgeAlert(row, false, response);
                return;
            }
            DataRow dr = dataAlerts.NewRow();
            foreach (string key in new[] { "aSeqNo", "aDescription", "aName", "aClass", "aPriority", "aArch" })
                if (row.Band.Columns.Exists(key)) dr[key] = row.Cells[key].Value ?? DBNull.Value;
            dr["aEDate"] = row.Band.Columns.Exists("UTCDate") ? row.Cells["UTCDate"].Value : EventTime;
            string errString = _controller.InsertEventResponse(dr, response);
            if (!string.IsNullOrEmpty(errString))
                PluginBase.ShowMessage(errString);
        }

        private void tmrSounds_Tick(object sender, EventArgs e)
        {
            if (!IsAlerts || dataAlerts.Rows.Count == 0 || !ClientData.UseAlertSound()) return;
            int top = dataAlerts.Rows.Cast<DataRow>().Min(r => MiscUtils.NullableIntToInt(r["aPriority"]));
            string sound = top <= ClientData.MaxAlertPriority1() ? ClientData.AlertSound1() : top <= ClientData.MaxAlertPriority2() ? ClientData.AlertSound2()
                : top <= ClientData.MaxAlertPriority3() ? ClientData.AlertSound3() : ClientData.AlertSound4();
            try { new System.Media.SoundPlayer(sound).Play(); }
            catch (Exception ex) { if (Log != null) Log.ErrorFormat("tmrSounds_Tick: {0}", ex.Message); }
        }

        #endregion
    }
}
