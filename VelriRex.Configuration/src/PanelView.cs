/*
 * Drives the configuration tab for a single panel record. SetDataBindings binds the panel row of
 * the business object's DataSet to the editors, picks which priority grid columns to show and
 * fills the lookups; AddNew, CancelChanges, PostInsert and PostDelete hook into the base tab's
 * edit cycle. After an insert, PerformAutoCreate may start a worker thread running GetPanelType,
 * which polls until a panel type is reported; the two share newPanelType. The toolbar buttons open
 * a download dialog or request a log retrieval.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.Plugin.Interface;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.ControlLibrary;
using System.Diagnostics.CodeAnalysis;
using VelriRex.Messaging;

namespace VelriRex.Configuration
{
    public partial class PanelView : PluginGridTabBase
    {
        /// <summary>
        /// Does nothing without a business object. It reads row 0 of both the "Panel" table and the
        /// main table, so each needs at least one row. Binding order matters: the isLock flag set
        /// here later decides panel type filtering, grid columns and the status label.
        /// </summary>
        protected override void SetDataBindings()
        {
            if (bc != null)
            {
                DataSet ds = bc.WriteData.Data;
                string tn = bc.WriteData.MainTable;

                // A panel type above 100 sets isLock; a null value goes through CheckIntNull
                // before the comparison.
                isLock = MiscUtils.CheckIntNull("PanelType", ds.Tables["Panel"].Rows[0]) > 100;
                origTELRATIXPanel = MiscUtils.CheckIntNull("TELRATIXPanel", ds.Tables["Panel"].Rows[0]);

                // Clears earlier bindings so that reloading another record does not add a second
                // binding to the same property, which WinForms rejects.
                ClearAllBindings(scMain.Panel2);

                txtDeviceName.DataBindings.Add("Text", ds, "panel.PanelName");
                sePanelNumber.DataBindings.Add("Value", ds, IsNull("PnlNo", bc));

                PnlNo = MiscUtils.CheckIntNull("PnlNo", ds.Tables[tn].Rows[0]);
                this.PopulateElevatorControlType();
                cboPanelType.DataBindings.Add("Value", ds, "panel.PanelType");
                telratixOrig = 0;
                cboTelratixPanelLink.DataBindings.Add("Value", ds, "panel.TELRATIXPanel");
                cboDeviceHolidayCalendar.DataBindings.Add("Value", ds, "panel.DefaultCalendar");
                sePanelAddr.DataBindings.Add("Value", ds, IsNull("Address", bc));
                chkCabinetLock.DataBindings.Add("Checked", ds, BooleanNull("AperioType", bc));
                cboStationName.DataBindings.Add("Value", ds, "panel.ZENMEZONo");
                cboComPort.DataBindings.Add("Value", ds, "panel.ComPort");                        
                chkEnabled.DataBindings.Add("Checked", ds, BooleanNull("Enabled", bc));
                chkInteractiveBadges.DataBindings.Add("Checked", ds, BooleanNull("Interactive", bc));
                chkRepeatOfflineAlert.DataBindings.Add("Checked", ds, BooleanNull("NoFail", bc));
                chkUsingElevatorReaders.DataBindings.Add("Checked", ds, BooleanNull("Elevators", bc));
                chkEnablePassword.DataBindings.Add("Checked", ds, BooleanNull("Passwrd", bc));
                chkDegradeMode.DataBindings.Add("Checked", ds, BooleanNull("DegradeMode", bc));
                chkRemoteClock.DataBindings.Add("Checked", ds, BooleanNull("RemoteDevice", bc));
                chkEnableAperio.DataBindings.Add("Checked", ds, BooleanNull("EnableAperio", bc));

                // The three spin editors' change handlers are detached so they do not run while
                // the new bindings push the stored values in. They are attached again below.
                seTransBuffSize.ValueChanged -= seTransBuffSize_ValueChanged;
                seTimeSchedBlocks.ValueChanged -= seTimeSchedBlocks_ValueChanged;
                seMaxAccessGroups.ValueChanged -= seMaxAccessGroups_ValueChanged;

                seTransBuffSize.DataBindings.Add("Value", ds, IsNull("XactSize", bc));
                seTimeSchedBlocks.DataBindings.Add("Value", ds, IsNull("Schedules", bc));
                seMaxAccessGroups.DataBindings.Add("Value", ds, IsNull("AGSize", bc));

                seTransBuffSize.ValueChanged += seTransBuffSize_ValueChanged;
                seTimeSchedBlocks.ValueChanged += seTimeSchedBlocks_ValueChanged;
                seMaxAccessGroups.ValueChanged += seMaxAccessGroups_ValueChanged;

                // With the handlers attached again, the derived values are worked out once from
                // the bound values: CalcMaxBadges, then the access group handler called directly
                // with null arguments.
                CalcMaxBadges();

                seMaxAccessGroups_ValueChanged(null, null);

                seMaxActivityLinks.DataBindings.Add("Value", ds, IsNull("MaxAlp", bc));

                txtLocation.DataBindings.Add("Text", ds, "panel.Location");
                txtRemarks.DataBindings.Add("Text", ds, "panel.Remarks");
                cboEleControlType.DataBindings.Add("Value", ds, "panel.EleControlType");

                chkOSDPReaderClock.DataBindings.Add("Checked", ds, BooleanNull("OSDPReaderClock", bc));
                chkFreeAccessExitByBolt.DataBindings.Add("Checked", ds, BooleanNull("FreeAccessExitBolt", bc));
                UpdateAllBindings(scMain.Panel2);
                ReLoadPanelType();
                SetupControls(scMain.Panel2, bc, ds.Tables[bc.WriteData.MainTable].TableName,
                    new System.EventHandler(this.CallValidateControl));

                // InsertMode is consumed here: it is copied to AddingNew and then reset, so the
                // insert-only setup in the block below runs once per new record.
                AddingNew = InsertMode;

                sePanelNumber.Enabled = true;
                if (AddingNew)
                {
                    if (cboStationName.DataSource != null)
                    {
                        // A new panel defaults its station to the entry whose text matches this
                        // machine's name, if the station lookup has a data source.
                        cboStationName.SelectedIndex = cboStationName.Items.ValueList.FindString(Constants.MachineName);
                    }
                    sePanelNumber.ReadOnly = false;
                    InsertMode = false;
                    initParamschanged = false;
                    this.comPort = 0;
                }

                grdPriorities.Enabled = true;
                grdPriorities.DataSource = ds.Tables[tn];
                // Every column of the main table is hidden first, so only the priority columns
                // listed below show. With isLock true, only the download and low battery pairs
                // appear. With isLock false, the communication, online, download, power and modem
                // pairs appear and low battery is hidden.
                foreach (UltraGridColumn col in grdPriorities.DisplayLayout.Bands[0].Columns)
                {
                    col.Hidden = true;
                }

                grdPriorities.DisplayLayout.Bands[0].Columns["CommPrior"].Hidden = isLock;
                grdPriorities.DisplayLayout.Bands[0].Columns["RespOffOnLine"].Hidden = isLock;
                grdPriorities.DisplayLayout.Bands[0].Columns["DwnLoadPrior"].Hidden = false;
                grdPriorities.DisplayLayout.Bands[0].Columns["RespDownloads"].Hidden = false;
                grdPriorities.DisplayLayout.Bands[0].Columns["PwrPrior"].Hidden = isLock;
                grdPriorities.DisplayLayout.Bands[0].Columns["RespACPowerFail"].Hidden = isLock;
                grdPriorities.DisplayLayout.Bands[0].Columns["ModemPrior"].Hidden = isLock;
                grdPriorities.DisplayLayout.Bands[0].Columns["RespModemActivity"].Hidden = isLock;
                grdPriorities.DisplayLayout.Bands[0].Columns["LowBatPrior"].Hidden = !isLock;
                grdPriorities.DisplayLayout.Bands[0].Columns["RespLowBattery"].Hidden = !isLock;

                PluginBase.TranslateColumns("PanelView", grdPriorities);

                SetupBusinessRules();
                // These run after the business rules are set up, so station dependent lookups, the
                // zone and the panel type handling see the final bound values.
                this.DoCboStationName_ValueChanged();
                this.DisplayDelayedLookups();
                DisplayPanelZone();
                PanelTypeSelectionChanged();
                
                // Locked panels show an empty status label; others show the translated status text
                // followed by "... ".
                lblPanelStatus.Text = isLock ? string.Empty : LanguageLoader.GetText("String_Panel_Status") + "... ";
                caGrid.SortGrid();
            }
        }

        /// <summary>
        /// After the base class creates the new row, the lock type, the panel number and the map
        /// tab are set from it. They are skipped if no row exists. The security override runs in
        /// every case.
        /// </summary>
        public override void AddNew()
        {
            base.AddNew();
            DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
            if (dt.Rows.Count > 0)
            {
                SetLockPanelType(dt.Rows[0]);
                PnlNo = MiscUtils.CheckIntNull("PnlNo", dt.Rows[0]);
                DisplayMap(PnlNo);
            }
            OverrideControlsSecurityPriv();
        }

        /// <summary>
        /// Rebuilds the panel type lookup in place for panels that are not locked: only rows with
        /// ValueMember up to 100 are kept, except 15, sorted by DisplayMember. The rows are copied
        /// to a separate table before Clear, because Clear would remove the selected rows from the
        /// same table that is then refilled.
        /// </summary>
        private void ReLoadPanelType()
        {
            if (!isLock)
            {
                var walkThroughDataTable = bc.StaticData.Data.Tables["paneltypelookup1"];
                if (walkThroughDataTable != null)
                {
                    DataRow[] rows = walkThroughDataTable.Select("ValueMember <= 100 AND ValueMember <> 15");
                    if (rows != null && rows.Length > 0)
                    {
                        DataRow[] sortedPanelTypes = rows.CopyToDataTable().Select().OrderBy(od => od["DisplayMember"]).ToArray();
                        walkThroughDataTable.Clear();
                        foreach (DataRow dr in sortedPanelTypes)
                        {
                            walkThroughDataTable.ImportRow(dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The controls are copied to an array first, because disposing a control removes it from
        /// its parent's collection and would change the collection during enumeration.
        /// </summary>
        private void DisplayMap(int panelNo)
        {
            foreach (System.Windows.Forms.Control oldMap in this.tpMaps.Controls.Cast<System.Windows.Forms.Control>().ToArray())
                oldMap.Dispose();
            this.tpMaps.Controls.Clear();
            VelriRex.FacilityMaps.Common.ReadOnlyMapViewWithDetails map = FacilityMaps.Common.ReadOnlyMapViewWithDetails.GetInstance(4, panelNo, 0, Restriction);
            // Clicking an object on the map raises a view record request carrying the clicked
            // object's id with the fixed value 50.
            map.OnClickViewMaps += new VelriRex.FacilityMaps.Common.OnClickViewMapsHandler(delegate(object sender, VelriRex.FacilityMaps.Common.ViewMapsEventArg e) { FireViewRecordNeeded(new ViewRecordEventArgs(50, e.caObjectID)); });
            this.tpMaps.Controls.Add(map);
        }

        /// <summary>
        /// Runs only when delayed lookups are on. When no station is selected, the list passed
        /// along holds just the com port combo's name; otherwise it is null.
        /// </summary>
        private void DisplayDelayedLookups()
        {
            if (this.DelayedLookups)
            {
                ArrayList controlNames = null;
                if(this.cboStationName.Value == null)
                {
                    controlNames = new ArrayList();
                    controlNames.Add(this.cboComPort.Name);
                }
                this.SetDelayedLookup(this.tcMain, "Panel", this.bc.StaticData.Data.Tables["panellookupjoin1"], this.bc, controlNames);
            }
        }

        #region Column Visibility
        /// <summary>
        /// Sets visibility of selected <see cref="UltraGridColumn"/>.
        /// </summary>
        protected override void HideColumns()
        {
            foreach (string col in HideColumnsArray())
            {
                caGrid.HideColumn(col);
            }
            caGrid.TranslateColumns("PanelView");
            caGrid.FormatDate("Last Edit");
            caGrid.SetRowBackColor("PnlNo");
        }
        #endregion

        #region Events

        /// <summary>
        /// The base class handles every key first; only the download and retrieve log keys add
        /// behaviour here.
        /// </summary>
        public override void HandleButtonClick(string buttonKey)
        {
            base.HandleButtonClick(buttonKey);

            switch (buttonKey)
            {
                case "DownloadButton":
                    this.DoDownload();
                    break;

                case "RetrieveLogButton":
                    this.DoRetrieveLog();
                    break;
            }
        }
        #endregion

        private void DoDownload()
        {
            // Falls back to panel type 0 when no type is selected, so Convert.ToInt32 never gets
            // null.
            int panelType = 0;
            if (this.cboPanelType.Value != null)
                panelType = Convert.ToInt32(this.cboPanelType.Value);
            PanelDownloadView frmPanel = new PanelDownloadView(this.PnlNo, this.txtDeviceName.Text, panelType);
            if (frmPanel != null)
            {
                frmPanel.SetupPanelDownload();
                frmPanel.TopMost = true;
                frmPanel.ShowDialog();
                frmPanel.Dispose();
            }
        }

        private void DoRetrieveLog()
        {
            //0019566 : Ask confirmation message when user click to retrieve log
            if (MessageBox.Show(LanguageLoader.GetText("String_RetriveLogConfirmMessage"), LanguageLoader.GetText("PanelView_RetrieveLog").Replace("&", string.Empty), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Sends the request for this panel number with the fixed code 75 and zeros for the
                // other arguments.
                ClientData.InvokeZenmezoCallBack(this.pnlNo, 75, 0, 0, 0, 0, 0);
            }
        }

        protected override string DeletePrompt()
        {
            return LanguageLoader.GetText("PanelView_DeletePrompt");
        }

        #region Update Changes Made

        /// <summary>
        /// Update the ChangesMade values in the BindingInfo for controls that are not bound itself.
        /// Add code to update unbound controls
        /// </summary>
        protected override void UpdateChangesMadeControls()
        {
            base.UpdateChangesMadeControls();
        }
        #endregion

        #region Cancel Changes
        /// <summary>
        /// Set the state of the controls when the editing is Cancelled
        /// Use to set unbound controls
        /// Add code to set unbound controls
        /// </summary>
        protected override bool CancelChanges()
        {
            // Resets the parameter change flag, then reloads the current object from its id,
            // unless data is already loading, before the base cancel runs. The delayed lookups are
            // applied again only when not loading and the base cancel reports success.
            bool retValue = false;
            initParamschanged = false;
            if (!this.InLoadingData)
                this.LoadObjectFromId(this.CurrentObjectId);
            retValue = base.CancelChanges();
            if (!this.InLoadingData & retValue)
                this.DisplayDelayedLookups();
            //condition to re-enable IP address fields, if com port is null
            if (cboComPort.Value == null)
                ShowIPAddress(0, 0);
            return retValue;
        }
        
        #endregion

        #region Properties implementing PluginGridTabBase

        /// <summary>
        /// Column to Filter when showing events
        /// </summary>
        protected override string PanelColumn
        {
            get { return "PnlNo"; }
        }

        protected override bool ShowEventsContextMenu
        {
            // The events context menu is offered only for saved records, not while a new one is
            // being added.
            get
            {
                return !AddingNew;
            }
        }

        #endregion

        #region ShowEventType overrides

        /// <summary>
        /// Override ShowEvent Form type if you need another type of Show Events
        /// </summary>
        protected override ShowEventType ShowEventFormType
        {
            get { return ShowEventType.Panel; }
        }


        #endregion ShowEventType overrides

        protected override void PostInsert()
        {
            base.PostInsert();

            // Auto creation is attempted only when ClientData.AutoCreateDevice() reports it is
            // enabled.
            if (ClientData.AutoCreateDevice())
            {
                PerformAutoCreate();
            }
        }

        /// <summary>
        /// Resets newPanelType to -1, then waits up to timeout seconds for the worker to report a
        /// type. A value above -1 opens the auto create dialog. Otherwise the user can retry, which
        /// calls this method again, or pick a type manually.
        /// </summary>
        public void PerformAutoCreate()
        {
            newPanelType = -1;

            worker = new Thread(GetPanelType);
            worker.Start();

            // Join returns false when the wait times out; in that case the worker is aborted and
            // newPanelType keeps whatever value it holds.
            if (!worker.Join(TimeSpan.FromSeconds(timeout)))
            {
                worker.Abort();
            }

            if (newPanelType > -1)
            {
                AutoCreateForm asf = new AutoCreateForm(Convert.ToInt32(sePanelNumber.Value), txtDeviceName.Text);
                if (asf != null)
                {
                    asf.ShowDialog();
                    asf.Dispose();
                }
            }
            else
            {
                DialogResult result = MessageBox.Show(LanguageLoader.GetText("Gui_AutoCreate_Message"), _guiAppTitle, MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop);
                if (result == DialogResult.Retry)
                {
                    PerformAutoCreate();
                }
                else
                {
                    PanelTypeLookup pt = new PanelTypeLookup();
                    // The lookup starts at the last chosen type. A confirmed choice replaces
                    // _prevPanelType; a cancelled one leaves it unchanged.
                    pt.SelectedPanelType = _prevPanelType;
                    bool branch = false;
                    if (DialogResult.OK == pt.ShowDialog())
                    {
                        branch = true;
                        _prevPanelType = pt.SelectedPanelType;
                    }
                    pt.Dispose();

                    // The panel type update is sent with _prevPanelType whether or not the lookup
                    // was confirmed. The auto create dialog opens only when it was confirmed
                    // (branch is true).
                    QueryParamList qplPanOp = QueryParamListStack.DequeueQueryParamList();

                    qplPanOp.AddParam("@PnlNo", DbType.Int32, pnlNo);
                    qplPanOp.AddParam("@PanelType", DbType.Int32, _prevPanelType);

                    try
                    {
                        ClientData.UpdatePanelType(qplPanOp);
                        if (branch)
                        {
                            AutoCreateForm asf = new AutoCreateForm(Convert.ToInt32(sePanelNumber.Value), txtDeviceName.Text);
                            if (asf != null)
                            {
                                asf.ShowDialog();
                                asf.Dispose();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, _guiAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. Every 500 ms it queries the type detail for PnlNo and stores
        /// the ID of the first row when data comes back. As soon as newPanelType differs from -1
        /// the worker thread is aborted, which is the only way the loop ends.
        /// </summary>
        public void GetPanelType()
        {
            while (true)
            {
                Thread.Sleep(500);
                DataSet panelType = ClientData.GetPanelTypeDetail(PnlNo);
                if (MiscUtils.GotData(panelType))
                {
                    newPanelType = MiscUtils.CheckIntNull("ID", panelType.Tables[0].Rows[0]);
                }

                if (newPanelType != -1)
                {
                    worker.Abort();
                }
            }
        }


        protected override void PostDelete()
        {
            base.PostDelete();
            // The delete event is raised with this screen's name after the base delete completes.
            this.FireDeleteEvent(this.ScreenName);

            //condition to re-enable IP address fields, if com port is null
            if (cboComPort.Value == null)
                ShowIPAddress(0, 0);
        }

        /// <summary>
        /// Only records that the com port lookup needs refreshing, and for which number; no lookup
        /// is reloaded here.
        /// </summary>
        protected override void ComPortChangedReceived(int pZenmezoNo)
        {
            this.RefreshComPortLookup = true;
            this.RefreshComPortLookupZenmezoNo = pZenmezoNo;
        }

        /// <summary>
        /// Detaches the alert handler and deactivates the alert object if one exists; closing is
        /// never refused.
        /// </summary>
        public override bool CanCloseTab()
        {
            if(this.AlertObject != null)
            {
                this.AlertObject.DataEvent -= alertSubscriber_DataEvent;
                this.AlertObject.Active = false;
            }
            return true;
        }
    }
}
