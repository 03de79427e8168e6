/*
 * Shows live status for workstations and server services in two grids, loaded from live-event
 * queries and refreshed every minute by a timer or on demand. SetDataBindings is the central path:
 * it fetches the workstation rows and drops those whose operator is not in the current operator's
 * operator grid, then adds a UTCOffset column, binds and formats the grid, and repeats this for
 * the server rows. The selected tab sets which grid selGrdView points at, which removal button is
 * shown, and which table the time-format rewrite touches. Both removal buttons are dispatched
 * through HandleButtonClick. Service removal runs a delete query and rebinds, while workstation
 * removal goes through a dialog and drops rows from the cached set. The TimeFormat mode rebuilds
 * LoggedOnTime and LastUpdated from the hidden LogTime and LastChange columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Telratix.Common;

namespace VelriRex.Stations
{
    /// <summary>
    /// Screen listing the workstations and server services with their logon state.
    /// </summary>
    public class StationsView : BaseDataViewScreen, DorteLorPluginEditor, INotifyPropertyChanged
    {
        /// <summary>
        /// Created and disposed by this class rather than through components, which is why Dispose
        /// releases it separately.
        /// </summary>
        private readonly Timer tmrUpdate = new Timer();
        /// <summary>
        /// Holds the last workstation result set; RemoveOfflineWorkstation removes rows from it
        /// directly, so it must be the same set the workstation grid is bound to.
        /// </summary>
        private DataSet ds;
        private readonly string screenName = "StationScreen";
        /// <summary>
        /// Points at whichever grid belongs to the active tab; DoChangeTimeFormat and SetTimeFormat
        /// read it, so it must be set before the first bind.
        /// </summary>
        private UltraGrid selGrdView;
        /// <summary>
        /// Filled only by the server grid's selection handler and kept until another selection, so
        /// it can still reference a row from an earlier bind.
        /// </summary>
        private UltraGridRow selectedRow;
        /// <summary>
        /// Both button objects are reused across every read of CustomButtons, so ButtonState values
        /// set on tab changes stay attached to them.
        /// </summary>
        private readonly CustomButtonInfo removeOfflineWorkstationBtn = new CustomButtonInfo();
        private readonly CustomButtonInfo removeOfflineServiceBtn = new CustomButtonInfo();
        private int securityLevel;
        /// <summary>
        /// Guards EnableControl so that the security level is looked up once per screen instance.
        /// </summary>
        private bool SecurityLevelLoaded;
        private IContainer components;

        public StationsView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Tab 1 is hidden, so only tabs 0 (workstations) and 2 (servers) are ever shown; index
            // 2 is what the tab handler and DoPrintGrid test for servers.
            tcMain.Tabs[0].Text = LanguageLoader.GetText("String_Stations_Workstations");
            tcMain.Tabs[1].Visible = false;
            tcMain.Tabs[2].Text = LanguageLoader.GetText("String_Stations_Servers");
            
            HidePnlAltDB();
            GridFormatter.ApplyVisualStyleToGrid(ref grdDeviceView);
            GridFormatter.ApplyVisualStyleToGrid(ref grdTelratixView);
            // Must be assigned before SetDataBindings, because the first bind calls
            // DoChangeTimeFormat, which reads selGrdView.
            selGrdView = grdDeviceView;
            tcMain.SelectedTabChanged += tcMain_SelectedTabChanged;
            SetDataBindings();
            // The timer starts only after the first bind, so the first tick comes 60 seconds after
            // construction.
            StartUpdateTimer();

            grdDeviceView.Text = LanguageLoader.GetText("String_Stations_Workstations");
            grdTelratixView.Text = LanguageLoader.GetText("String_Stations_Servers");
        }

        /// <summary>
        /// Delete unpartition Operator
        /// </summary>
        /// <param name="ds"></param>
        private void DeleteUnPartitionOperator(DataSet ds)
        {
            // When the set has no data, it is left untouched.
            if (MiscUtils.GotData(ds))
            {
                try
                {
                    // The operator grid is queried for the current operator; its Screen Name
                    // values are the operators whose rows may stay.
                    var qpl = new QueryParamList();
                    qpl.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);

                    DataSet dsOperator = ClientData.GetResultSet("operatorgrid", qpl);
                    if (MiscUtils.GotData(dsOperator))
                    {
                        // Rows are only marked deleted inside the loop, and AcceptChanges below
                        // removes them. For example, rows for operators A and B against screen
                        // names {A} leave only A.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            string op = dr["Operator"].ToString();
                            // Single quotes are doubled to escape the Select filter literal, so a
                            // value x'y is matched as 'x''y'.
                            if (
                                dsOperator.Tables[0].Select("[Screen Name] = '" + op.Replace("'", "''") + "'")
                                    .FirstOrDefault() == null)
                            {
                                //Remove unpartitioned Operator
                                dr.Delete();
                            }
                        }
                        // Commits the pending deletions, so the bound grid no longer shows them
                        // and later Select calls do not see them.
                        ds.Tables[0].AcceptChanges();
                    }
                    else
                    {                        
                        // When the operator lookup returns nothing, every row is removed rather
                        // than leaving rows unchecked.
                        ds.Tables[0].Rows.Clear();
                    }
                }
                catch
                {
                    // Any failure during the lookup or filtering also empties the table, so no
                    // unfiltered rows are shown.
                    ds.Tables[0].Rows.Clear();
                }
            }
        }

        /// <summary>
        /// Re-queries both grids on each call (construction, timer tick, DoRefresh and service
        /// removal), replacing their data sources with fresh tables.
        /// </summary>
        private void SetDataBindings()
        {
            ds = GetLiveEventsData("stationgrid");
            // Filtering runs before binding, so deleted rows never reach the grid.
            DeleteUnPartitionOperator(ds);
            var bs = new BindingSource();
            scDevice.Panel1Collapsed = true;
            if (MiscUtils.GotData(ds))
            {
                LanguageLoader.TranslateTable(ds.Tables[0], "Station", "Station Type");

                // The column is added to each freshly fetched table; SetTimeFormat fills it only
                // in UTC mode (TimeFormat 1).
                ds.Tables[0].Columns.Add("UTCOffset", typeof (int));

                bs.DataSource = ds.Tables[0];
                grdDeviceView.DataSource = bs.DataSource;
                grdDeviceView.DataBind();

                // Rewrites the display times of the table bound to selGrdView, which at this point
                // may be either grid depending on the active tab.
                DoChangeTimeFormat();


                grdDeviceView.DisplayLayout.Rows.Band.Columns["LoggedOnTime"].Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
                grdDeviceView.DisplayLayout.Rows.Band.Columns["LastUpdated"].Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
                // The raw LogTime and LastChange columns stay in the table as the source for the
                // visible LoggedOnTime and LastUpdated values, so they are hidden rather than
                // removed.
                grdDeviceView.DisplayLayout.Rows.Band.Columns["LogTime"].Hidden = true;
                grdDeviceView.DisplayLayout.Rows.Band.Columns["LastChange"].Hidden = true;
                grdDeviceView.DisplayLayout.Rows.Band.Columns["Device"].Hidden = true;
                grdDeviceView.DisplayLayout.Rows.Band.Columns["NetStationId"].Width = 70;
                grdDeviceView.DisplayLayout.Rows.Band.Columns["LoggedOn"].Width = 60;

                TranslateColumns("Stations", grdDeviceView);
            }

            var bs2 = new BindingSource();
            DataSet ds2 = GetLiveEventsData("servergrid");
            // A missing server table ends the refresh here, so the server grid keeps its previous
            // data.
            if (!MiscUtils.GotTable(ds2))
            {
                return;
            }

            LanguageLoader.TranslateTable(ds2.Tables[0], "Station", "Station Type");
            LanguageLoader.TranslateTable(ds2.Tables[0], "Station", "Operator");

            scTelratix.Panel1Collapsed = true;
            // The server table is bound only when the result holds a table; an empty table clears
            // the grid.
            ds2.Tables[0].Columns.Add("UTCOffset", typeof (int));
            bs2.DataSource = ds2.Tables[0];
            grdTelratixView.DataSource = bs2.DataSource;
            grdTelratixView.DataBind();
            DoChangeTimeFormat();

            grdTelratixView.DisplayLayout.Rows.Band.Columns["LoggedOnTime"].Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
            grdTelratixView.DisplayLayout.Rows.Band.Columns["LastUpdated"].Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
            grdTelratixView.DisplayLayout.Rows.Band.Columns["LogTime"].Hidden = true;
            grdTelratixView.DisplayLayout.Rows.Band.Columns["LastChange"].Hidden = true;
            grdTelratixView.DisplayLayout.Rows.Band.Columns["Device"].Hidden = true;
            grdTelratixView.DisplayLayout.Rows.Band.Columns["NetStationId"].Width = 70;
            grdTelratixView.DisplayLayout.Rows.Band.Columns["LoggedOn"].Width = 60;
            // Removing the handler before adding it keeps exactly one subscription, since this
            // method runs on every refresh.
            grdTelratixView.AfterSelectChange -= grdTelratixView_AfterSelectChange;
            grdTelratixView.AfterSelectChange += grdTelratixView_AfterSelectChange;

            TranslateColumns("Stations", grdTelratixView);
            // For servers, the LoggedOn column is captioned as running state, and the translated
            // caption set just above is overridden.
            grdTelratixView.DisplayLayout.Rows.Band.Columns["LoggedOn"].Header.Caption = LanguageLoader.GetText("String_Stations_Running");
        }

        //tracks the selected service entry row
        private void grdTelratixView_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Only the first selected row is kept; RemoveOfflineService acts on that single row.
            if (grdTelratixView.Selected.Rows.Count > 0)
            {
                selectedRow = grdTelratixView.Selected.Rows[0];
            }
        }

        /// <summary>
        /// handles updated data bindings. checks updated info every 60 seconds
        /// </summary>
        private void StartUpdateTimer()
        {
            // Interval in milliseconds: 60000 ms is one refresh per minute.
            tmrUpdate.Interval = 60000;
            tmrUpdate.Tick += tmrUpdate_Tick;
            tmrUpdate.Start();
        }

        public override void LoadUserPreferences(Type t)
        {
            base.LoadUserPreferences(t);
            TranslateColumns("Stations", grdDeviceView);
            TranslateColumns("Stations", grdTelratixView);
        }
        
        /// <summary>
        /// Stop and Start wrap the work so the interval is counted from the end of a refresh.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while rebinding so that a slow refresh is not overlapped by
            // another tick. While the screen is hidden, the refresh is skipped.
            tmrUpdate.Stop();
            if (Visible)
            {
                SetDataBindings();
                tmrUpdate.Start();
            }
            else
            {
                // While the screen is hidden, the timer keeps running without refreshing, so
                // refreshes resume when the screen is shown again.
                tmrUpdate.Start();
            }
        }

        /// <summary>
        /// gets live dataset data
        /// </summary>
        /// <param name="query">query key</param>
        /// <returns>Dataset containing info needed for this plugin</returns>
        public DataSet GetLiveEventsData(string query)
        {
            // The parameter list is empty, so the named query runs without filters.
            var qpl = new QueryParamList();
           
           return ClientData.GetLiveEventResultSet(query, qpl);
       }
     
        /// <summary>
        /// loads the live event data for this screen
        /// </summary>
        /// <returns>success of loading data</returns>
        public bool LoadSchema()
        {
            string errorMessage = null;
            // Success is judged only by whether an error message came back, not by the returned
            // value.
            bc = ClientData.GetLiveEventData(screenName, null, ref errorMessage);
            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Tells the base data view screen which fields to look for when filtering
        /// with the control panel filter controls.
        /// </summary>
        protected override QueryParamList KeyParams
        {
            get
            {
                // Field names used by the base screen's filter controls; they match the
                // NetStationId and Device columns of both grids.
                var paramList = new QueryParamList();

                paramList.AddParam("NetStationId");
                paramList.AddParam("Device");
                return paramList;
            }
        }

        public string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_Stations"); }
        }

        protected override string GetDataItemName
        {
            get { return "stationgrid"; }
        }

        /// <summary>
        /// The grid key is not treated as a Guid.
        /// </summary>
        protected override bool GetGridKeyIsGuid
        {
            get { return false; }
        }

        public override CustomButtonInfo[] CustomButtons
        {
            get
            {
                // Base buttons come first and the two removal buttons are appended; their
                // ButtonKey strings must match the cases in HandleButtonClick.
                CustomButtonInfo[] customButtons = base.CustomButtons;
                var buttonList = new List<CustomButtonInfo>();

                if (customButtons != null)
                {
                    buttonList.AddRange(customButtons);
                }

                removeOfflineWorkstationBtn.ButtonKey = "RemoveOfflineWorkstationButton";
                removeOfflineWorkstationBtn.CaptionKey = "String_Toolbar_RemoveOfflineWorkstation";
                removeOfflineWorkstationBtn.SmallImageKey = "Delete";
                buttonList.Add(removeOfflineWorkstationBtn);

                removeOfflineServiceBtn.ButtonKey = "RemoveOfflineServiceButton";
                removeOfflineServiceBtn.CaptionKey = "String_Toolbar_DeleteShortCut";
                removeOfflineServiceBtn.SmallImageKey = "Delete";
                buttonList.Add(removeOfflineServiceBtn);

                return buttonList.ToArray();
            }
        }

        public override void DoRefresh()
        {
            SetDataBindings();
        }

        public override void HandleButtonClick(string buttonKey)
        {
            // The base handler runs first for every key, and then the two screen-specific keys are
            // handled.
            base.HandleButtonClick(buttonKey);
            switch (buttonKey)
            {
                case "RemoveOfflineWorkstationButton":
                    RemoveOfflineWorkstation();
                    break;
                case "RemoveOfflineServiceButton":
                    RemoveOfflineService();
                    break;
            }
        }

        /// <summary>
        /// Remove Service Entry
        /// </summary>
        private void RemoveOfflineService()
        {
            // Without a prior selection in the server grid, nothing happens and no message is
            // shown.
            if (selectedRow != null)
            {
                try
                {
                    // Removal is allowed only for a service whose LoggedOn value is false while a
                    // row is still selected; otherwise the explanatory message is shown instead.
                    if (!Convert.ToBoolean(selectedRow.Cells["LoggedOn"].Value) && (grdTelratixView.Selected.Rows.Count > 0))
                    {
                        if (MessageBox.Show(LanguageLoader.GetText("String_Remove_SeviceEntryConfirm"), Application.ProductName,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            // Both key values are converted to Int32, so a non-numeric cell throws
                            // and ends up in the catch below as a message box.
                            var netStationId = Convert.ToInt32(selectedRow.Cells["NetStationId"].Value);
                            var device = Convert.ToInt32(selectedRow.Cells["Device"].Value);

                            var pl = new QueryParamList();
                            pl.AddParam("NetStationId", DbType.Int32, netStationId);
                            pl.AddParam("Device", DbType.Int32, device);

                            // The delete runs through the live-event query path, and its result is
                            // ignored; the rebind afterwards shows the new server list.
                            ClientData.GetLiveEventResultSet("deleteserverstatus", pl);
                            SetDataBindings();
                        }
                    }
                    else
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_Remove_SeviceEntry"), Application.ProductName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Remove Offline Workstation
        /// </summary>
        private void RemoveOfflineWorkstation()
        {
            // The dialog is given this screen's operator filter, so it can apply the same
            // partition filtering to its own data.
            var offList = new OfflineWorkstationList();
            offList.DeleteUnPartitionOperator += DeleteUnPartitionOperator;
            // Only a Yes result applies the removals; any other result leaves the cached rows
            // unchanged.
            if (offList.ShowDialog() == DialogResult.Yes)
            {
                foreach (string stationId in offList.RemovedNetStationId)
                {
                    // Each removed id is matched against the cached workstation table by
                    // NetStationId; ids with no matching row are skipped.
                    if (MiscUtils.GotData(ds))
                    {
                        DataRow dr =
                            ds.Tables[0].Select("NetStationId = '" + stationId.Replace("'", "''") + "'").
                                FirstOrDefault();
                        if (dr != null)
                        {
                            // Rows.Remove takes the row out at once without a pending delete, so
                            // the grid updates without AcceptChanges. The next refresh rebuilds
                            // the table from the query.
                            ds.Tables[0].Rows.Remove(dr);
                        }
                    }
                }
            }
        }

        private void StationsView_Load(object sender, EventArgs e)
        {
            fieldSecurityComponent.ApplySecurity();
        }

        #region "security"
        public override string SecurityScreenName
        {
            get { return "Stations"; }
        }
        #endregion

        /// <summary>
        /// changes time format
        /// </summary>
        /// <param name="pTimeFormat">new time format</param>
        protected override void ChangeTimeFormat(int pTimeFormat)
        {
            // Work is done only when the mode actually changes, so repeated calls with the same
            // value do nothing.
            if (this.TimeFormat != pTimeFormat)
            {
                this.TimeFormat = pTimeFormat;
                DoChangeTimeFormat();

                // Captions are set on both grids, while the row values are rewritten only for the
                // grid in selGrdView.
                grdDeviceView.DisplayLayout.Rows.Band.Columns["UTCOffset"].Header.Caption = LanguageLoader.GetText("EventsGrid_UTCOffset");
                grdTelratixView.DisplayLayout.Rows.Band.Columns["UTCOffset"].Header.Caption = LanguageLoader.GetText("EventsGrid_UTCOffset");
            }
        }

        /// <summary>
        /// do actual time change for all rows
        /// </summary>
        private void DoChangeTimeFormat()
        {
            // Reads the DataTable that SetDataBindings bound directly as the grid's DataSource;
            // any other source type leaves the rows untouched.
            var dt = selGrdView.DataSource as DataTable;
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    SetTimeFormat(row);
                }
            }
        }

        private void tcMain_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Tab index 2 is servers: service removal is shown and workstation removal is hidden,
            // and the server rows are reformatted for the current time mode.
            if (e.Tab.Index == 2) //servers
            {
                removeOfflineWorkstationBtn.ButtonState = MenuItemDisplayState.Hidden;
                removeOfflineServiceBtn.ButtonState = MenuItemDisplayState.EnabledAndVisible;
                selGrdView = grdTelratixView;
                this.DoChangeTimeFormat();
            }
            else
            {
                removeOfflineWorkstationBtn.ButtonState = MenuItemDisplayState.EnabledAndVisible;
                removeOfflineServiceBtn.ButtonState = MenuItemDisplayState.Hidden;
                selGrdView = grdDeviceView;
                EnableControl();
                // The security level is loaded once by EnableControl; a level of 1 keeps the
                // workstation button in the EnabledAndHidden state.
                if (securityLevel == 1)
                {
                    removeOfflineWorkstationBtn.ButtonState = MenuItemDisplayState.EnabledAndHidden;
                }
            }
        }

        /// <summary>
        /// Enable Control base on the security level
        /// </summary>
        private void EnableControl()
        {
            // A lookup result of -1 is stored as 0, so later comparisons against 1 treat it like
            // any other level that is not 1.
            if (!SecurityLevelLoaded)
            {
                securityLevel = GetSecurityLevel(removeOfflineWorkstationBtn.ButtonKey);
                SecurityLevelLoaded = true;

                if (securityLevel.Equals(-1))
                {
                    securityLevel = 0;
                }
            }
        }

        /// <summary>
        /// Get Security Level based on the Button Name
        /// </summary>
        /// <param name="ctrlName"></param>
        /// <returns></returns>
        private int GetSecurityLevel(string ctrlName)
        {
            return ToolbarHelper.GetCustomButtonSecurity(ctrlName, SecurityScreenName);
        }

        /// <summary>
        /// Prints the grid of the selected tab
        /// </summary>
        public override void DoPrintGrid()
        {
            // The grid printed follows the selected tab, and the base print runs afterwards in
            // both cases.
            if (tcMain.Tabs[2].Selected) //servers
                DoPrintGrid(grdTelratixView);
            else //devices
                DoPrintGrid(grdDeviceView);

            base.DoPrintGrid();
        }

        /// <summary>
        /// Function to sets time format
        /// </summary>
        /// <param name="dr">DataRow</param>
        private void SetTimeFormat(DataRow dr)
        {
            // The display columns are always rebuilt from these raw columns, so switching modes
            // never compounds an offset.
            DateTime dtLogTime = Convert.ToDateTime(dr["LogTime"]);
            DateTime dtLastChange = Convert.ToDateTime(dr["LastChange"]);

            switch (TimeFormat)
            {
                // Mode 0 shows the stored times unchanged and hides the offset column.
                case 0:
                    dr["LoggedOnTime"] = dtLogTime;
                    dr["LastUpdated"] = dtLastChange;
                    selGrdView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;
                // Mode 2 subtracts the UTC offset in minutes. For example, an offset of 60 turns a
                // stored 10:00 into 09:00.
                case 2:
                    dr["LoggedOnTime"] = dtLogTime.AddMinutes(MiscUtils.GetUTCOffset * -1);
                    dr["LastUpdated"] = dtLastChange.AddMinutes(MiscUtils.GetUTCOffset * -1);
                    selGrdView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;
                // Mode 1 keeps the stored times, shows the offset column, and writes the current
                // offset into each row. Any mode other than 0, 1 or 2 changes nothing.
                case 1: //UTC
                    dr["LoggedOnTime"] = dtLogTime;
                    dr["LastUpdated"] = dtLastChange;
                    selGrdView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = false;
                    if (dr.Table.Columns.Contains("UTCOffset"))
                    {
                        dr["UTCOffset"] = MiscUtils.GetUTCOffset;
                    }
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The timer is not in components, so it is disposed here on the managed dispose path.
            if (disposing)
            {
                tmrUpdate.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load applies field security. The server and database controls all share one security
        /// key, so they are allowed or denied together.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Load += StationsView_Load;
            fieldSecurityComponent.SetSecurityKey(cboServer, "Server and Database");
            fieldSecurityComponent.SetSecurityKey(lblServer, "Server and Database");
            fieldSecurityComponent.SetSecurityKey(cboDatabase, "Server and Database");
            fieldSecurityComponent.SetSecurityKey(lblDatabase, "Server and Database");
        }
    }
}
