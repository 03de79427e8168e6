/*
 * Provides the editor screen for access groups, where each group has a number, a description and a
 * tree of panel readers, and each reader carries a schedule number. A group is chosen from the
 * paged result combo in portrait layout or from the base grid in landscape layout. GetSelectedGuid
 * or GetPrimaryKeys then sets CurrentObjectId and the accessGroupNo field, and LoadObjectFromId
 * loads it, with GetParameters and GetFreshTable reading that number. SetDataBindings binds the
 * fields and rebuilds the reader tree from the details table. SaveChanges writes the tree into the
 * AccGrp write table, works out which panels changed from row states, refuses a save that would
 * put more than 254 distinct schedules on a panel, and after a successful base save pushes badges
 * to affected panels. Delete and template selection reuse the same AccGrp table, the cached
 * details table and the accessGroupNo field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Languages;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
// ReSharper disable RedundantNameQualifier

namespace VelriRex.AccessGroups
{
    /// <summary>
    /// Summary description for AccessGroupsView.
    /// </summary>
    public class AccessGroupsView : PluginGridNoNameTabBase
    {
        #region private variables

        /// <summary>
        /// Number of the group being edited. It is set from the combo selection, the landscape
        /// grid, the number editor or a newly created row. Query parameters, save, delete and the
        /// badge download all read it, and 0 stands for no usable number.
        /// </summary>
        private int accessGroupNo;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDescription;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroupNo;
        /// <summary>
        /// Group number editor. It is read-only except while adding, and its ValueChanged handler
        /// keeps AccessGroupNo in step with it.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seAccessGroupNo;
        private Infragistics.Win.Misc.UltraLabel lblDescription;
        /// <summary>
        /// When checked, SaveChanges passes the flag in the schedule metadata and skips
        /// DownloadBadgesForPanels.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkNoPanelUpdate;
        /// <summary>
        /// Choosing an entry overlays another group's schedules on the tree. Value 0 overlays the
        /// no-access result set instead.
        /// </summary>
        private PagingComboEditor cboGetTemplate;
        private Infragistics.Win.Misc.UltraLabel lblGetTemplate;
        private Infragistics.Win.Misc.UltraGroupBox gboFind;
        /// <summary>
        /// Portrait-layout list of groups. It is either paged or filled from the full
        /// accessgroupsgrid result set.
        /// </summary>
        private PagingResultCombo cboResult;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroups;
        private Infragistics.Win.Misc.UltraButton btnDelete;
        private Infragistics.Win.Misc.UltraButton btnNew;
        /// <summary>
        /// Tree that shows each panel's readers with their schedule numbers. It writes edits back
        /// into AccGrp on save.
        /// </summary>
        private UCAccessGroupTree ucAccessGroupTree1;
        /// <summary>
        /// Context menu of the tree. Its two items are made visible only by the tree's right-click
        /// handler.
        /// </summary>
        private ContextMenuStrip popDeviceInfo;
        private ToolStripMenuItem mnuShowAccessList;
        private ToolStripMenuItem mnuShowTimeSchedule;
        /// <summary>
        /// After each load it shows the total and configured reader counts taken from the tree.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel lblReadersUsed;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSearchText;
        private Infragistics.Win.Misc.UltraButton btnSearch;
        private UltraLabel lblFind;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because everything after it touches the
        /// designer-created controls. The find box and the result combo are set up according to
        /// display type and legacy mode before the first list load.
        /// </summary>
        public AccessGroupsView()
        {
            //	This call is required by the Windows.Forms Designer.
            InitializeComponent();
            base.ScreenDeviceType = 8;

            // In landscape layout the base grid serves as the list, so the find box stays hidden.
            // In portrait layout the tab control is docked to fill the remaining space.
            if (ClientData.DisplayType == ClientAppDisplayType.Landscape)
            {
                gboFind.Visible = false;
            }
            else
            {
                // The find box's list is set up below for a non-legacy operator only.
                gboFind.Visible = !IsLegacy;
                tcMain.Dock = DockStyle.Fill;	
            }

            if (IsLegacy == false)
            {
                // The combo is given the grid's query name, field mappings and paged columns, so
                // the key fields it reports match what GetSelectedGuid reads.
                cboResult.LookUpQuery = "accessgroupsgrid";
                cboResult.FieldMappings = FieldMappings;
                cboResult.PagedColumnCollection = PagedColumnsArray();
                GetAccessGroupsList();	
            }

            //v5.2 setup change events
            base.SetupValueChangeEvents(scMain.Panel2);
            // Both tree menu items start hidden. Only a right-click on a node with a schedule
            // above 0 shows them.
            HideShowTvToolStripMenuItems(false);
        }

        #region override controls

        /// <summary>
        /// On a fresh screen the description editor receives focus first.
        /// </summary>
        protected override Control FirstControlToFocus
        {
            get
            {
                return txtDescription;
            }
        }

        /// <summary>
        /// The getter always returns the number editor whatever was set, and the setter only
        /// forwards the value to the base.
        /// </summary>
        protected override Control ControlToFocus
        {
            get { return seAccessGroupNo; }
            set { base.ControlToFocus = value; }
        }
        
        /// <summary>
        /// Only the controls on the General tab are disabled.
        /// </summary>
        protected override void InternalDisableControls()
        {
            DisableControls(this.tpGeneral);
        }

        /// <summary>
        /// Keys without a LangResStrings constant are passed to the loader as literal resource
        /// names.
        /// </summary>
        protected override void SetLanguageResource()
        {
            tpGeneral.Tab.Text = LanguageLoader.GetText(LangResStrings.String_General);
            
            this.lblAccessGroupNo.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupNo");
            this.lblDescription.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupName");
            this.lblFind.Text = LanguageLoader.GetText(LangResStrings.PersonnelView_Find);

            this.chkNoPanelUpdate.Text = LanguageLoader.GetText("AccessGroupsView_NoPanelUpdate");
            this.btnNew.Text = LanguageLoader.GetText(LangResStrings.String_Toolbar_NewShortCut);
            this.btnDelete.Text = LanguageLoader.GetText(LangResStrings.String_Toolbar_DeleteShortCut);
            this.lblGetTemplate.Text = LanguageLoader.GetText(LangResStrings.String_GetTemplate);

            this.mnuShowAccessList.Text = LanguageLoader.GetText(LangResStrings.String_Show_Access_List);
            this.mnuShowTimeSchedule.Text = LanguageLoader.GetText(LangResStrings.String_Show_Time_Schedule);
        }

        /// <summary>
        /// After the base restores the saved layout, the object id column is hidden again and
        /// LastUpdated is reformatted as a date.
        /// </summary>
        public override void LoadUserSettings()
        {
            base.LoadUserSettings();
            caGrid.DisplayLayout.Rows.Band.Columns["caObjectId"].Hidden = true;
            caGrid.FormatDate("LastUpdated");
        }

        #endregion

        #region overriden binding

        /// <summary>
        /// Runs after each load. It clears and rebinds the two fields, wires change tracking on the
        /// detail panel to the main table, rebuilds the reader tree, refreshes an unpaged list,
        /// resets the per-load options, and calls the base last.
        /// </summary>
        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;

            // Clearing first matters because WinForms throws when a second binding is added to the
            // same control property, which repeated loads would otherwise do.
            ClearAllBindings(this);
            this.txtDescription.DataBindings.Add(new Binding("Text", ds, "MAccGrp.Description"));
            //v5.2 setup IsNull binds
            seAccessGroupNo.DataBindings.Add(new Binding("Value", ds, IsNull("aGrpNo", this.bc)));

            UpdateAllBindings(this);

            //v5.2 setup changes
            SetupControls(scMain.Panel2, bc, ds.Tables[this.bc.WriteData.MainTable].TableName, CallValidateControl);
            // The template picker is re-enabled on every load, regardless of any earlier
            // disabling.
            cboGetTemplate.Enabled = true;

            // The tree is rebuilt here so that it matches the newly bound group.
            SetupAccessGroupDetailsGrid();

            // A paged list is searched on demand, so only a legacy or unpaged list is reloaded
            // here.
            if (IsLegacy || cboResult.NeedsPaging == false)
                GetAccessGroupsList();
            chkNoPanelUpdate.Enabled = true;
            // The option is cleared on each load, so it has to be ticked again for every save that
            // should skip the badge download.
            this.chkNoPanelUpdate.Checked = false;
            txtSearchText.Enabled = true;

            // The number can be typed only while adding. For an existing group it is the key that
            // GetParameters sends.
            this.seAccessGroupNo.ReadOnly = !AddingNew;
            base.SetDataBindings();
        }
        #endregion

        #region overriden paging
        /// <summary>
        /// Legacy mode uses the base paging hide. Otherwise each name in HideColumnsArray is
        /// hidden, which is only caObjectID. The caption is set in both cases.
        /// </summary>
        protected override void HideColumns()
        {
            if (ListPagingLegacyMode)
                HidePagingColumns();
            else
            {
                ArrayList a = HideColumnsArray();
                foreach (string s in a)
                {
                    HideColumn(s);
                }
            }
            this.caGrid.Text = GetEditorCaption;
        }
        #endregion HideColumns

        #region locals

        /// <summary>
        /// Ignored while data is loading, so binding a group does not apply a stale template. If
        /// the template query returns nothing, dtTemplate stays null and is still handed to
        /// LoadTree.
        /// </summary>
        private void cboGetTemplate_ValueChanged(object sender, System.EventArgs e)
        {
            if ((!InLoadingData) && (cboGetTemplate != null) && (cboGetTemplate.Value != null))
            {
                // The combo's ValueMember holds a group number, so templateId is the number of the
                // group whose schedules are copied.
                int templateId = Convert.ToInt32(cboGetTemplate.Value);

                DataTable dt = GetAccessGroupDetailsDataSet;
                DataTable dtTemplate = null;

                //v5.1.x added 0 - NoAccess, where all ACs are no access
                if (templateId.Equals(0))
                {
                    DataSet ds = ClientData.GetResultSet("noaccesstemplate");
                    if (MiscUtils.GotData(ds))
                        dtTemplate = ds.Tables[0];
                }
                else
                    dtTemplate = GetAccessGroupData(templateId);

                if (dt != null)
                {
                    // The tree is reloaded with the template applied over the current details,
                    // which marks changes in the tree without saving them.
                    DataTable dtTimeZone = GetFreshTable("mtimezonPartitionlookup");
                    ucAccessGroupTree1.LoadTree(dt, dtTimeZone, dtTemplate, LanguageLoader.GetText(LangResStrings.String_PanelReader), LanguageLoader.GetText(LangResStrings.String_TimeSchedule));
                }
            }
        }

        /// <summary>
        /// Does nothing while the combo is hidden, which is always the case in landscape layout. A
        /// paged combo runs its own search. Otherwise the full result set is loaded, and a null
        /// result leaves the current list as it is.
        /// </summary>
        private void GetAccessGroupsList()
        {
            if (cboResult.Visible)
            {
                if (cboResult.NeedsPaging == true)
                    cboResult.DoSearch();
                else
                {
                    DataSet ds = ClientData.GetResultSet("accessgroupsgrid");
                    if (ds != null)
                        SetupAccessGroupsList(ds);
                }
            }
        }

        /// <summary>
        /// Every column is hidden first, then exactly three are shown at positions 0, 1 and 2. The
        /// keys must match the column headers returned by the accessgroupsgrid query.
        /// </summary>
        private void SetupAccessGroupsList(DataSet ds)
        {
            cboResult.DataSource = ds;
            foreach (UltraGridColumn c in cboResult.DisplayLayout.Rows.Band.Columns)
                c.Hidden = true;
            
            cboResult.DisplayLayout.Rows.Band.Columns["AG No."].Hidden = false;
            cboResult.DisplayLayout.Rows.Band.Columns["AG No."].Header.VisiblePosition = 0;
            
            cboResult.DisplayLayout.Rows.Band.Columns["Description Text"].Hidden = false;
            cboResult.DisplayLayout.Rows.Band.Columns["Description Text"].Header.VisiblePosition = 1;

            cboResult.DisplayLayout.Rows.Band.Columns["Last Edit"].Hidden = false;
            cboResult.DisplayLayout.Rows.Band.Columns["Last Edit"].Header.VisiblePosition = 2;
        }
        #endregion

        #region data loading

        /// <summary>
        /// Used only in landscape layout. The paged grid names the number column "AG No." and the
        /// legacy grid names it AgrpNo. In portrait layout AccessGroupNo keeps the value set by
        /// GetSelectedGuid.
        /// </summary>
        protected override void GetPrimaryKeys()
        {
            if (ClientData.DisplayType == ClientAppDisplayType.Landscape)
            {
                string fldName = (ListPagingLegacyMode == true) ? "AgrpNo" : "AG No.";
                AccessGroupNo = caGrid.GetIntFieldValue(fldName);
            }
        }

        /// <summary>
        /// Change tracking is reset before the load, so the newly selected group starts with no
        /// pending changes.
        /// </summary>
        private void LoadSelectedAccessGroup(UltraCombo cbo)
        {
            GetSelectedGuid();
            ResetChangesMade();
            LoadObjectFromId(CurrentObjectId);
        }

        /// <summary>
        /// Sets the tree's security level, fixes AccessGroupNo, runs the base load, and then
        /// applies tree privileges, the last-change stamp, the template reset and the reader count
        /// label.
        /// </summary>
        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            lblReadersUsed.Text = LanguageLoader.GetText(LangResStrings.String_Loading);
            // The pump lets the "Loading" text paint before the tree load blocks the UI thread.
            Application.DoEvents();
            // The tree takes the screen's level. Anything below full access is narrowed to the
            // field-level security set for the tree control.
            ucAccessGroupTree1.SecurityLevel = SecurityLevel;
            if (SecurityLevel != (int)ScreenSecurityLevel.FullAccess)
                ucAccessGroupTree1.SecurityLevel = Convert.ToInt32(fieldSecurityComponent.GetFieldSecurityLevelForControl(ucAccessGroupTree1));

            bool ret = false;
            // AccessGroupNo must be set before the base load, because GetParameters and
            // GetFreshTable both read it.
            this.GetPrimaryKeys();
            // The base result is returned as it is, but the tree privileges and the label below
            // are updated even when it fails.
            ret = base.LoadObjectFromId(pObjectId);
            //v5.2.0 since we are now multi-threading the TreeView - we need to filter the priviledge right after loading tree.
            ucAccessGroupTree1.SetAGTreePriv();

            // A null or DBNull lastUpdated in the first main row is shown as the current UTC time.
            if (bc != null)
            {
                DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                if (dt != null && dt.Rows.Count > 0)
                {
                    object o = dt.Rows[0]["lastUpdated"];
                    if (o != null && o != DBNull.Value)
                        base.SetLastChange((DateTime)o);
                    else
                        base.SetLastChange(DateTime.UtcNow);
                }
                // The template selection is reset so that loading a group does not reapply the
                // previous template.
                this.cboGetTemplate.SelectedIndex = -1;
            }
            // With 40 readers in total and 12 configured, the label reads the reader text, "= 40",
            // then the configured text, "= 12", in that order.
            lblReadersUsed.Text = string.Format("{0} = {1}, {2} = {3}",
                LanguageLoader.GetText(LangResStrings.SystemHealth_Reader), ucAccessGroupTree1.TotalReaders, LanguageLoader.GetText(LangResStrings.String_Configured), ucAccessGroupTree1.UsedReaders);
            return ret;
        }


        /// <summary>
        /// Paging mode reads the combo's own selection fields. Otherwise the row is looked up by
        /// index in the bound DataSet. With no selected row, CurrentObjectId and AccessGroupNo keep
        /// their previous values.
        /// </summary>
        private void GetSelectedGuid()
        {
            bool needsPaging = false;
            if (typeof(PagingResultCombo).IsAssignableFrom(this.cboResult.GetType()))
                needsPaging = this.cboResult.NeedsPaging;

            if (needsPaging == true)
            {
                // In paging mode the selection comes from the combo's key fields. Otherwise it is
                // read from the selected row of the bound DataSet.
                CurrentObjectId = new Guid(this.cboResult.SelectedCAObjectId);
                AccessGroupNo = cboResult.SelectedKeyValue1;
            }
            else
            {
                if (cboResult.SelectedRow != null)
                {
                    // The combo row index is used directly as the DataSet row index, so the
                    // combo's row order must match table 0.
                    int id = cboResult.SelectedRow.Index;
                    DataSet resultSet = cboResult.DataSource as DataSet;
                    if (resultSet.Tables.Count > 0 && resultSet.Tables[0].Rows.Count > 0)
                    {
                        // new Guid throws FormatException when caObjectId is not a well-formed
                        // Guid string.
                        CurrentObjectId = new Guid(resultSet.Tables[0].Rows[id]["caObjectId"].ToString());
                        AccessGroupNo = MiscUtils.CheckIntNull("AG No.", resultSet.Tables[0].Rows[id]);
                    }
                }
            }
        }

        /// <summary>
        /// NeedDownLoad is passed by reference so the tree can raise the download flag while it
        /// writes schedules into AccGrp.
        /// </summary>
        private void SaveAccessGroupsDetails(ref bool downloadrequired)
        {
            //get changes made to acccess group details... save each, deleting if 0
            ucAccessGroupTree1.SaveTree(GetAccessGroupDetail, AccessGroupNo, ref downloadrequired);
        }

        /// <summary>
        /// Builds one row for each of the row's sixteen readers whose schedule changed. Any
        /// exception returns the rows collected up to that point.
        /// </summary>
        private DataTable GetModifiedTz(DataRow drAccGrp)
        {
            DataTable dtModifiedTz = new DataTable();
            try
            {
                //Create DataTable to store modified Timezone
                dtModifiedTz.Columns.Add(new DataColumn("PnlRef", typeof(int)));
                dtModifiedTz.Columns.Add(new DataColumn("OriSchedule", typeof(int)));
                dtModifiedTz.Columns.Add(new DataColumn("ModiSchedule", typeof(int)));

                DataRow drModiTz = null;

                // Each AccGrp row holds one panel's sixteen reader schedule columns, Tz1 to Tz16,
                // so i runs 1..16 inclusive and builds the column name "Tz" + i.
                for (int i = 1; i <= 16; i++)
                {
                    //New row for dtModifiedTz
                    drModiTz = dtModifiedTz.NewRow();
                    // Every produced row carries the panel of the source AccGrp row, so each
                    // result belongs to a single panel.
                    drModiTz["PnlRef"] = MiscUtils.CheckIntNull("PnlRef", drAccGrp);
                    // DBNull schedules count as 0. A change from null to 0 is therefore not
                    // treated as a change.
                    drModiTz["OriSchedule"] = 0;
                    drModiTz["ModiSchedule"] = 0;

                    // An Added row has no Original version, and reading one would throw, so a new
                    // row keeps OriSchedule at 0 and every non-zero current schedule counts as a
                    // change.
                    if (drAccGrp.RowState != DataRowState.Added)
                    {
                        if (drAccGrp["Tz" + i.ToString(), DataRowVersion.Original] != DBNull.Value)
                            drModiTz["OriSchedule"] = Convert.ToInt32(drAccGrp["Tz" + i.ToString(), DataRowVersion.Original]);
                    }

                    if (drAccGrp["Tz" + i.ToString(), DataRowVersion.Current] != DBNull.Value)
                        drModiTz["ModiSchedule"] = Convert.ToInt32(drAccGrp["Tz" + i.ToString(), DataRowVersion.Current]);

                    // Only readers whose schedule actually differs are kept. For example, Tz3
                    // going from 5 to 7 yields one row (PnlRef, 5, 7), while an unchanged Tz4
                    // yields none.
                    if (MiscUtils.CheckIntNull("OriSchedule", drModiTz) != MiscUtils.CheckIntNull("ModiSchedule", drModiTz))
                        dtModifiedTz.Rows.Add(drModiTz);
                }
            }
            catch (Exception)
            {
            }
            return dtModifiedTz;
        }

        /// <summary>
        /// Simulates the per-panel schedule count after this save and returns true only when some
        /// panel would hold more than 254 distinct schedules. The result is computed on a local
        /// copy of the server's result set, so nothing is written back.
        /// </summary>
        private bool CheckScheduleExists(List<int> modifiedPnls)
        {
            bool assignSchExceed = false;

            try
            {
                // Each panel is checked with its own query. A panel whose query returns no data is
                // skipped and so never blocks the save.
                foreach (int pnlRef in modifiedPnls)
                {
                    QueryParamList qp = new QueryParamList();
                    qp.AddParam("pPanelNo", DbType.Int32, pnlRef);
                    DataSet dsSchedules = ClientData.GetResultSet("GetAssignedSchedules", qp);
                    if (MiscUtils.GotData(dsSchedules))
                    {
                        // Only the first AccGrp row for the panel is compared. The filter is built
                        // from an int, so it contains only digits.
                        DataRow[] drResult = bc.WriteData.Data.Tables["AccGrp"].Select("PnlRef=" + pnlRef);
                        if (drResult != null && drResult.Length > 0)
                        {
                            DataTable dtTz = GetModifiedTz(drResult[0]);
                            if (dtTz != null && dtTz.Rows.Count > 0)
                            {
                                foreach (DataRow drModTz in dtTz.Rows)
                                {
                                    // Moving a reader off its old schedule releases one use of it.
                                    // When its count reaches 0, the schedule row is dropped so it
                                    // no longer counts toward the limit.
                                    DataRow[] drResults = dsSchedules.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("OriSchedule", drModTz));
                                    // When the old schedule has no row in the server list, nothing
                                    // is released for it.
                                    if (drResults != null && drResults.Length > 0)
                                    {
                                        // A count is never taken below 0. A row that is at 0 after
                                        // this step, including one that was already 0, is removed.
                                        if (MiscUtils.CheckIntNull("CntSchAssigned", drResults[0]) > 0)
                                            drResults[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drResults[0]) - 1;
                                        if (MiscUtils.CheckIntNull("CntSchAssigned", drResults[0]) == 0)
                                            dsSchedules.Tables[0].Rows.Remove(drResults[0]);
                                    }

                                    // The new schedule gains one use. If the panel did not use it
                                    // yet, a row is added, which is what can push the distinct
                                    // count over the limit.
                                    drResults = dsSchedules.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("ModiSchedule", drModTz));
                                    if (drResults != null && drResults.Length > 0)
                                        drResults[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drResults[0]) + 1;
                                    else
                                    {
                                        // The new row marks a schedule the panel was not using
                                        // yet, starting with a count of 1.
                                        DataRow drNew = dsSchedules.Tables[0].NewRow();
                                        drNew["PnlRef"] = pnlRef;
                                        drNew["Schedule"] = MiscUtils.CheckNull("ModiSchedule", drModTz);
                                        drNew["CntSchAssigned"] = 1;
                                        dsSchedules.Tables[0].Rows.Add(drNew);
                                    }

                                }

                                // The table now holds one row per distinct schedule still in use
                                // on the panel. For example, 254 rows pass, while 255 rows block
                                // the save and show a message.
                                if (dsSchedules.Tables[0].Rows.Count > 254)
                                {
                                    assignSchExceed = true;
                                    ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
                // Any exception reports the limit as not exceeded, and the save continues.
                assignSchExceed = false;
            }

            return assignSchExceed;
        }
   
        /// <summary>
        /// Returns the PnlRef of rows that are Modified or Added, minus any PnlRef that also
        /// appears in an Unchanged row. Union removes duplicates. If there are no Unchanged rows,
        /// all modified and added panels are returned.
        /// </summary>
        private List<int> GetModifiedPanels(DataTable dtAccGrp)
        {
            //get Access Group details, for modified, added & unchanged panels
            List<int> modifiedLockPnls = new List<int>();
            //get Access Group details, for added & deleted panels only
            List<int> changedPnls = new List<int>();

            // Field<int> throws on a DBNull PnlRef. The catch then returns whatever changedPnls
            // held at that point, which may be an empty list.
            try
            {
                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Modified) != null)
                    modifiedLockPnls = modifiedLockPnls.Union(dtAccGrp.GetChanges(DataRowState.Modified).AsEnumerable().Select((s) => s.Field<int>("PnlRef"))).ToList();

                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Added) != null)
                    modifiedLockPnls = modifiedLockPnls.Union(dtAccGrp.GetChanges(DataRowState.Added).AsEnumerable().Select((s) => s.Field<int>("PnlRef"))).ToList();

                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Unchanged) != null)
                    changedPnls = modifiedLockPnls.Except(dtAccGrp.GetChanges(DataRowState.Unchanged).AsEnumerable().Select((s) => s.Field<int>("PnlRef"))).ToList();
                else
                    changedPnls = modifiedLockPnls;
            }
            catch (Exception)
            {
            }

            return changedPnls;
        }

        #region Save/Update
        
        /// <summary>
        /// Saves in a fixed order. First it validates the name and number. Then the reader tree is
        /// written into AccGrp and the panel lists are computed from the row states. The save is
        /// refused if a panel would exceed the schedule limit. Only after a successful base save
        /// are badges downloaded.
        /// </summary>
        protected override bool SaveChanges()
        {
            // Stays false on every early exit, so an incomplete save is reported as a failure.
            bool saveChangesOK = false;
            // Without a usable business container nothing is checked and false is returned
            // silently.
            if (bc != null && bc.BusinessLayerOk)
            {
                // Moving focus to the description commits the editor's pending text to its binding
                // before the blank check.
                txtDescription.Focus();
                if (txtDescription.Text.Trim().Length == 0)
                {
                    ShowMessage(LanguageLoader.GetText("AccessGroupsView_BlankName"));
                    return saveChangesOK;
                }
                else
                {
                    // A group number of 0 or below is never saved, and no message is shown.
                    if (AccessGroupNo <= 0)
                    {
                        return false;
                    }

                    // The base validation runs before any row is stamped or the tree is written.
                    if (this.IsValid(bc))
                    {
                        // The timestamp and UTC offset go onto the main row before the base save,
                        // so they are written with the group.
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                        // When adding a new group, the typed number must not already exist.
                        // Existing groups skip this check.
                        if (!AddingNew || (AddingNew && ClientData.AccessGroupExists(Convert.ToInt32(seAccessGroupNo.Value)) == false))
                        {
                            // Ends pending edits so bound values reach the DataSet before row
                            // states are read below.
                            EndEdit();

                            List<int> oriPnlList = new List<int>();
                            List<int> modifiedLockPnls = new List<int>();

                            // This snapshot is taken before SaveTree changes row states, so it
                            // records the panels that were untouched before the tree edits.
                            if (bc.WriteData.Data.Tables["AccGrp"] != null && bc.WriteData.Data.Tables["AccGrp"].GetChanges(DataRowState.Unchanged) != null)
                                oriPnlList = oriPnlList.Union(bc.WriteData.Data.Tables["AccGrp"].GetChanges(DataRowState.Unchanged).AsEnumerable().Select((s) => s.Field<int>("PnlRef"))).ToList();

                            //do changes for all readers
                            SaveAccessGroupsDetails(ref bc.WriteData.NeedDownLoad);

                            //Get modified panel no
                            modifiedLockPnls = GetModifiedPanels(bc.WriteData.Data.Tables["AccGrp"]);

                            // Runs after the schedule-limit panels are collected, so panels it
                            // touches are counted only in the download list built below.
                            ucAccessGroupTree1.RemovePanelFromAG(GetAccessGroupDetail, AccessGroupNo, ref bc.WriteData.NeedDownLoad);

                            //refresh with new rows and new reader access levels

                            if (bc.WriteData.Data.Tables["AccGrp"] != null && bc.WriteData.Data.Tables["AccGrp"].GetChanges(DataRowState.Unchanged) != null)
                                oriPnlList = oriPnlList.Union(bc.WriteData.Data.Tables["AccGrp"].GetChanges(DataRowState.Unchanged).AsEnumerable().Select((s) => s.Field<int>("PnlRef"))).ToList();

                            if (bc.WriteData.Data.Tables["AccGrp"] != null && bc.WriteData.Data.Tables["AccGrp"].GetChanges(DataRowState.Added) != null)
                                oriPnlList = oriPnlList.Union(bc.WriteData.Data.Tables["AccGrp"].GetChanges(DataRowState.Added).AsEnumerable().Select((s) => s.Field<int>("PnlRef"))).ToList();

                            List<int> changedPnlList = new List<int>();
                            // changedPnlList holds the panels gathered before and after the tree
                            // save that are no longer Unchanged. It is carried in the metadata and
                            // drives the badge download.
                            if (bc.WriteData.Data.Tables["AccGrp"] != null && bc.WriteData.Data.Tables["AccGrp"].GetChanges(DataRowState.Unchanged) != null)
                                changedPnlList = oriPnlList.Except(bc.WriteData.Data.Tables["AccGrp"].GetChanges(DataRowState.Unchanged).AsEnumerable().Select((s) => s.Field<int>("PnlRef"))).ToList();
                            else
                                changedPnlList = oriPnlList;

                            // A refused save returns false with the tree edits still in AccGrp and
                            // not saved.
                            if (CheckScheduleExists(modifiedLockPnls))       //check schuedule count exceed 254 or not
                                return false;

                            //Need to add new access groups to Partion No
                            if (AddingNew)
                                AddToPartitionNoId(base.CurrentObjectId);

                            // The changed panels and the no-update flag travel to the base save in
                            // the metadata's Extra slot.
                            CommunicationMetadata obj = new CommunicationMetadata();
                            obj.Extra = new ScheduleMetadata(changedPnlList, chkNoPanelUpdate.Checked);
                            bc.WriteData.Metadata = obj;

                            //assign schedules first before sending changes to panel
                            saveChangesOK = base.SaveChanges();

                            if (saveChangesOK == true)
                            {
                                // The metadata is cleared after success so that a later save does
                                // not resend this panel list.
                                bc.WriteData.Metadata = null;
                                if (chkNoPanelUpdate.Checked == false)
                                    DownloadBadgesForPanels(changedPnlList);
                            }
                        }
                        else
                            ShowMessage(LanguageLoader.GetText(LangResStrings.String_AccessGroupExists));
                    }
                }
            }
            return saveChangesOK;
        }

        #endregion


        #region tabs
        #region general

        /// <summary>
        /// Rebuilds the tree from the cached details table and the per-group time-zone partition
        /// lookup. Nothing happens without a business container.
        /// </summary>
        private void SetupAccessGroupDetailsGrid()
        {
            if (bc != null)
                SetupAccessGroupDetailsGrid(GetAccessGroupDetailsDataSet, GetFreshTable("mtimezonPartitionlookup"));
        }

        /// <summary>
        /// With delayed lookups, the table is queried for the current AccessGroupNo and operator,
        /// so it must be called after AccessGroupNo is set. Returns null when StaticData has no
        /// tables or the query returns nothing.
        /// </summary>
        private DataTable GetFreshTable(string pTableName)
        {
            DataTable dtAccessGroupDetails = null;
            if (bc != null && bc.StaticData.Data.Tables.Count > 0)
            {
                // DelayedLookups is always true in this class, so the server query is the path
                // that runs here.
                if (DelayedLookups)
                {
                    QueryParamList parameters = new QueryParamList();
                    parameters.AddParam("AccessGroupID", DbType.Int32, AccessGroupNo);
                    parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);

                    DataSet dsResults = ClientData.GetResultSet(pTableName, parameters);
                    // Without data the result stays null, and the caller passes null on to the
                    // tree.
                    if (MiscUtils.GotData(dsResults))
                        dtAccessGroupDetails = dsResults.Tables[0];
                }
                else
                    dtAccessGroupDetails = bc.StaticData.Data.Tables[pTableName];
            }
            return dtAccessGroupDetails;
        }


        /// <summary>
        /// Loads the tree from agData and tzData, re-subscribes the view's handlers once, and
        /// refreshes the template lookup.
        /// </summary>
        private void SetupAccessGroupDetailsGrid(DataTable agData, DataTable tzData)
        {
            if (bc != null)
            {
                DataTable dtReaders = CommonUtils.GetCachedResultSet("readernoresults");
                DataTable dtPanels = CommonUtils.GetCachedResultSet("panelnoresults");
                DataTable dtTimezones = CommonUtils.GetCachedResultSet("mtimezonnoresults");

                //puts all panels, readers, and available access groups in a grid view, shows the current state of pannel/readers status
                ucAccessGroupTree1.LoadTree(agData, tzData, GetAccessGroupDetail, LanguageLoader.GetText(LangResStrings.String_PanelReader), LanguageLoader.GetText(LangResStrings.String_TimeSchedule));

                // The view's own handlers are removed first, so the += below keeps a single
                // subscription each time this method runs, for example on every load or lookup
                // refresh.
                ucAccessGroupTree1.SetChangesMade -= new UCAccessGroupTree.SetChangesMadeType(SetChangesMade);
                ucAccessGroupTree1.SetChangesMade += new UCAccessGroupTree.SetChangesMadeType(SetChangesMade);
                ucAccessGroupTree1.OnTreeViewMouseDown -= UcAccessGroupTree1_OnTreeViewMouseDown;
                ucAccessGroupTree1.OnTreeViewMouseDown += UcAccessGroupTree1_OnTreeViewMouseDown;
                // The template list is refreshed on every rebuild, so a refreshed lookup shows up
                // after the next load or cancel.
                SetupAccessGroupLookup();
            }
        }

        /// <summary>
        /// Only right-clicks change the menu. Any other button hides both items.
        /// </summary>
        private void UcAccessGroupTree1_OnTreeViewMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Selection is cleared and the cell text set to select-all before the hit test.
                ucAccessGroupTree1.ClearSelectedNodes(e);
                ucAccessGroupTree1.SetCellTextSelectAllOnFocus();
                if (sender is Infragistics.Win.UltraWinTree.UltraTree)
                {
                    Infragistics.Win.UltraWinTree.UltraTree tree = sender as Infragistics.Win.UltraWinTree.UltraTree;
                    // The column-header menu is shown only for a right-click on the "Panel/Reader"
                    // header of a tree hosted in UCAccessGroupTree. In that case the schedule and
                    // access-list items stay hidden.
                    if ((tree != null) && (tree.Parent as Plugin.ControlLibrary.UCAccessGroupTree) is Plugin.ControlLibrary.UCAccessGroupTree)
                    {
                        // The element under the cursor decides whether a column header was
                        // clicked.
                        Infragistics.Win.UIElement uIelement = tree.UIElement.ElementFromPoint(e.Location);

                        if (uIelement != null && uIelement.Parent is Infragistics.Win.UltraWinTree.UltraTreeNodeColumnHeaderUIElement)
                        {
                            var colHeaderUIElement = tree.UIElement.ElementFromPoint(e.Location).SelectableItem as Infragistics.Win.UltraWinTree.UltraTreeNodeColumnHeader;
                            if (string.Equals(colHeaderUIElement.Key, "Panel/Reader"))
                            {
                                (tree.Parent as UCAccessGroupTree).ShowPanelViewToolMenu(uIelement.Control, e.Location);
                                // Returning here skips the schedule check below, so header clicks
                                // never show the two items.
                                HideShowTvToolStripMenuItems(false);
                                return;
                            }
                        }
                    }
                }

                // Outside the header, the two menu items appear only when the clicked node has a
                // schedule number greater than 0.
                if (ucAccessGroupTree1.GetTimeZoneNumber() > 0)
                    HideShowTvToolStripMenuItems(true);
                else
                    HideShowTvToolStripMenuItems(false);
            }
            else
                HideShowTvToolStripMenuItems(false);
        }

        /// <summary>
        /// Both menu items always share the same visibility.
        /// </summary>
        private void HideShowTvToolStripMenuItems(bool isShow)
        {
            this.mnuShowTimeSchedule.Visible = isShow;
            this.mnuShowAccessList.Visible = isShow;
        }

        #endregion

        /// <summary>
        /// Resets every reader's schedule in the details grid to 0. Called on cancel before the
        /// grid is rebuilt.
        /// </summary>
        private void ResetTimeZone()
        {
            if (bc != null)
            {
                // Changes the cached static details table itself, which is the table
                // SetupAccessGroupDetailsGrid reads next.
                foreach (DataRow dr in GetAccessGroupDetailsDataSet.Rows)
                    dr["TimeZone"] = 0;
            }
        }

        /// <summary>
        /// With delayed lookups, a paged combo fetches its own pages and an unpaged one is filled
        /// from the static table named by the query. Otherwise the static accessgroupslookup2 table
        /// is used. Both sources expose DisplayMember and ValueMember columns.
        /// </summary>
        private void SetupAccessGroupLookup()
        {
            if (DelayedLookups)
            {
                cboGetTemplate.LookUpQuery = "accessgroupslookup";
                if (cboGetTemplate.NeedsPaging == false)
                {
                    cboGetTemplate.DataSource = GetStaticTable(cboGetTemplate.LookUpQuery.ToString());
                    cboGetTemplate.DisplayMember = "DisplayMember";
                    cboGetTemplate.ValueMember = "ValueMember";
                }
            }
            else
            {
                cboGetTemplate.DataSource = bc.StaticData.Data.Tables["accessgroupslookup2"];
                cboGetTemplate.DisplayMember = "DisplayMember";
                cboGetTemplate.ValueMember = "ValueMember";
            }
        }



        #endregion

        #region buttons & misc

        /// <summary>
        /// A paged combo always loads on close-up. An unpaged one loads only when a row is
        /// selected, so closing with nothing chosen does nothing.
        /// </summary>
        private void cboResult_AfterCloseUp(object sender, System.EventArgs e)
        {
            bool selectedItem = this.cboResult.NeedsPaging;
            if (selectedItem == false)
            {
                int id = cboResult.SelectedRow != null ? cboResult.SelectedRow.Index : -1;
                selectedItem = (id >= 0);
            }
            if (selectedItem == true)
                LoadSelectedAccessGroup(cboResult);
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            AddNew();
        }

        /// <summary>
        /// AddingNew is set before the base add runs, so code that checks it during creation sees a
        /// new group.
        /// </summary>
        protected override void PreAddNewToView()
        {
            AddingNew = true;
        }

        /// <summary>
        /// The new group's number and name become editable, and the cursor moves to the name.
        /// </summary>
        protected override void PostAddNewToView()
        {
            seAccessGroupNo.Enabled = true;
            txtDescription.Enabled = true;
            txtDescription.Focus();
        }

        /// <summary>
        /// Clears and locks the editors after a delete. If the editor raises ValueChanged,
        /// Convert.ToInt32(null) yields 0, so AccessGroupNo becomes 0.
        /// </summary>
        private void ClearFields()
        {
            this.seAccessGroupNo.Value = null;
            this.txtDescription.Value = null;
            seAccessGroupNo.Enabled = false;
            txtDescription.Enabled = false;
            chkNoPanelUpdate.Checked = false;
            ResetChangesMade();
        }

        #region delete

        /// <summary>
        /// Always true, so deleting goes through this view's confirmation and clean-up.
        /// </summary>
        protected override bool CustomDelete
        {
            get
            {
                return true;
            }
        }

        protected override void DeleteFromView()
        {
            // Nothing happens unless the user answers Yes.
            DialogResult result = ShowMessageYesNo(DeletePrompt(), LanguageLoader.GetText(LangResStrings.String_Confirmation));
            if (result.Equals(DialogResult.Yes))
            {
                List<int> pnlList = new List<int>();
                if (bc.WriteData.Data.Tables["AccGrp"] != null)
                    pnlList = bc.WriteData.Data.Tables["AccGrp"].AsEnumerable().Select((s) => s.Field<int>("PnlRef")).ToList();

                // The number is captured before DeleteItem and ClearFields, which reset the
                // current group and AccessGroupNo.
                int agNo = AccessGroupNo;
                // The elevator clean-up and the panel callbacks run only when the delete succeeds.
                if (DeleteItem())
                {
                    ClientData.RemoveAccessGroupFromElevatorAG(agNo);
                    DoZENMEZOCallbackForWireless(pnlList, true);
                } 
                // The fields are cleared whether or not the delete succeeded.
                ClearFields();

                // Only the portrait list needs reloading, because landscape uses the base grid.
                if (ClientData.DisplayType == ClientAppDisplayType.Portrait)
                    GetAccessGroupsList();
            }
        }

        /// <summary>
        /// Fills the Extra2 slot, unlike SaveChanges, which uses Extra. RequireDownload carries the
        /// flag reported by InsertUpdatePanelTimeSchdule.
        /// </summary>
        private CommunicationMetadata GetCommunicationMetadata(int pnlNo, bool hasChanged)
        {
            CommunicationMetadata comMetaData = new CommunicationMetadata();
            ScheduleMetadata scheduleMetadata = new ScheduleMetadata();
            scheduleMetadata.PanelNo = pnlNo;
            scheduleMetadata.RequireDownload = hasChanged;
            comMetaData.Extra2 = scheduleMetadata;
            return comMetaData;
        }

        private void DoZENMEZOCallbackForWireless(List<int> pModifiedPnls, bool isDelete)
        {
            // An empty list sends nothing and skips the panel lookup.
            if (pModifiedPnls.Count > 0)
            {
                DataSet dsPanelResults = ClientData.GetResultSet("panellookup");
                // Panels with PanelType 100 or below are removed, leaving only types above 100 for
                // the callback.
                if (MiscUtils.GotData(dsPanelResults))
                    pModifiedPnls = pModifiedPnls.Except(dsPanelResults.Tables[0].Select("PanelType <= 100").AsEnumerable().Select((s) => s.Field<int>("ValueMember")).ToList()).ToList();

                foreach (int pnlNo in pModifiedPnls)
                {
                    bool hasChanged = false;
                    // The panel's stored schedules are updated first, and hasChanged then reports
                    // whether anything changed for that panel.
                    ClientData.InsertUpdatePanelTimeSchdule(pnlNo, ref hasChanged); 
                    
                    //Sending for ZENMEZO Callback...
                    CommunicationMetadata aComDetails = GetCommunicationMetadata(pnlNo, hasChanged);

                    // A delete sends -1 in place of the group number. An update sends
                    // AccessGroupNo.
                    if (isDelete)
                        ClientData.InvokeZenmezoCallBack(pnlNo, true, KnownConstants.AccessGroupEdit, -1, -1, -1, -1, -1, false, aComDetails);  //To remove readers from the specific Access Group.
                    else
                        ClientData.InvokeZenmezoCallBack(pnlNo, false, KnownConstants.AccessGroupEdit, AccessGroupNo, -1, -1, -1, -1, false, aComDetails);  //To update readers only
                }
            }
        }

        #endregion delete

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            DeleteFromView();
        }

        private void TxtSearchText_TextChanged(object sender, EventArgs e)
        {
            // Typing in the search box only sets the base's ChangesMadeFalseAlarm flag. The search
            // text is not bound to group data.
            ChangesMadeFalseAlarm = true;
        }

        private void TxtSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the button.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only text is ignored. Otherwise the tree is searched with the
            // trimmed, lower-cased text.
            if (string.IsNullOrEmpty(this.txtSearchText.Text.Trim()) == false && ucAccessGroupTree1 != null)
            {
                this.ucAccessGroupTree1.FocusOnTreeNode(txtSearchText.Text.ToLower().Trim());
            }
        }

        private void mnuShowTimeSchedule_Click(object sender, EventArgs e)
        {
            int timeZoneId = ucAccessGroupTree1.GetTimeZoneNumber();

            // A node without a schedule, that is 0 or below, opens nothing.
            if (timeZoneId > 0)
            {
                FireShowTimeScheduleNeeded(timeZoneId);
            }
        }

        private void mnuShowAccessList_Click(object sender, EventArgs e)
        {
            int pnlNo = -1;
            int rdrNo = -1;

            ucAccessGroupTree1.GetPanelReaderNumber(ref pnlNo, ref rdrNo);

            // Only a reader node, with a reader number above 0, opens the access list. The panel
            // number is passed as the tree reported it.
            if (rdrNo > 0)
            {
                string readerName = ucAccessGroupTree1.GetReaderName();
                FireShowAGUsageNeeded(new ShowAGUsageEventArgs(null, null, pnlNo, rdrNo, readerName));
            }
        }

        #endregion buttons

        protected override bool CancelChanges()
        {
            // The base cancel runs first. The cached schedules are then zeroed and the tree
            // rebuilt, and the template picker is cleared so it cannot reapply.
            bool retVal = base.CancelChanges();
            ResetTimeZone();
            SetupAccessGroupDetailsGrid();
            cboGetTemplate.SelectedIndex = -1;
            return retVal;
        }

        protected override bool OkToDelete
        {
            get
            {
                // Reading this property shows the warning as a side effect whenever the number is
                // 0.
                bool result = true;
                // Group 0 can never be deleted, and a warning is shown instead.
                if (AccessGroupNo.Equals(0))
                {
                    ShowMessage(LanguageLoader.GetText("AccessGroupsView_CannotDelete"), LanguageLoader.GetText(LangResStrings.String_Warning));
                    result = false;
                }
                return result;
            }
        }
        #endregion

        #region static data

        protected override void RefreshStaticData(string pLookup)
        {
            // Only the reader, panel and time-zone lookups rebuild the tree, compared without
            // regard to case. These rebuilds use uncached details and the plain time-zone lookup.
            base.RefreshStaticData(pLookup);
            //adding reader, removing reader from the access group
            if (string.Compare(pLookup, "readernoresults", true) == 0 ||
                string.Compare(pLookup, "panelnoresults", true) == 0 ||
                string.Compare(pLookup, "mtimezonnoresults", true) == 0)
            {
                SetupAccessGroupDetailsGrid(GetFreshAccessGroupDetails, GetFreshtimeZones);
            }
        }
        #endregion

        private void gboFind_Click(object sender, EventArgs e)
        {

        }

        #region legacy layout info

        #region local properties
        /// <summary>
        /// Caption of the grid, set by HideColumns.
        /// </summary>
        protected override string GetEditorCaption
        {
            get
            {
                return LanguageLoader.GetText("String_Access_Groups");
            }
        }
        /// <summary>
        /// Same query name the combo uses, and the one RefreshFromPagingInsert reloads.
        /// </summary>
        protected override string GetDataItemName
        {
            get
            {
                return "accessgroupsgrid";
            }
        }

        protected override string KeyFieldName
        {
            get
            {
                return "caObjectID";
            }
        }

        /// <summary>
        /// caObjectID is the only column HideColumns hides outside legacy mode.
        /// </summary>
        protected override ArrayList HideColumnsArray()
        {
            return new ArrayList { "caObjectID" };
        }

        /// <summary>
        /// Always equal to IsLegacy.
        /// </summary>
        protected override bool ListPagingLegacyMode
        {
            get
            {
                //set this to true to have your list work as if it was legacy mode
                //the layout will load as before, however all legacy related goodies
                //will not show namely: Refresh, AddNeW, New, Edit and delete buttons
                //currentlly customized delete (as above) is the only one that works
                //FieldMappings will be ignored 
                if (!IsLegacy)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// AgrpNo maps to KeyValue1, which GetSelectedGuid reads back as SelectedKeyValue1.
        /// caObjectID maps to the value it parses into CurrentObjectId.
        /// </summary>
        protected override void SetFieldMappings()
        {
            FieldMappings.Clear();
            FieldMappings.Add("AgrpNo", PagedItemResultField.KeyValue1);
            FieldMappings.Add("Description", PagedItemResultField.ItemName);
            FieldMappings.Add("LastUpdated", PagedItemResultField.LastModified);
            FieldMappings.Add("caObjectID", PagedItemResultField.caObjectId);
            //will have to call FormatData for any datetime columns that must display differently
            FieldMappingTypes.Clear();
            FieldMappingTypes.Add("LastUpdated", typeof(DateTime));
        }

        /// <summary>
        /// The three displayed columns sit at positions 0 to 2. caObjectID is requested with
        /// position -1 and no caption.
        /// </summary>
        protected override ColumnCollection PagedColumnsArray()
        {
            ColumnCollection ccPaged = new ColumnCollection();
            //every coulmn that you want to display on the list must be included here
            ccPaged.AddColumn("MAccGrp", "AgrpNo", "AgrpNo", 0, LanguageLoader.GetText("AccessGroupsView_AGNo"));
            ccPaged.AddColumn("MAccGrp", "Description", "Description", 1, LanguageLoader.GetText(LangResStrings.String_Description_Text));
            ccPaged.AddColumn("MAccGrp", "LastUpdated", "LastUpdated", 2, LanguageLoader.GetText(LangResStrings.String_Last_Edit)); //need to call FormatData for SetupDataList -> HandleOtherColumnsInList()
            ccPaged.AddColumn("MAccGrp", "caObjectID", "caObjectID", -1, null);

            return ccPaged;
        }

        #endregion

        #endregion

        #region legacy/common propperties
        /// <summary>
        /// Plain wrapper around accessGroupNo with no checks, so 0 or a negative value can be
        /// stored.
        /// </summary>
        private int AccessGroupNo
        {
            get { return this.accessGroupNo; }
            set { this.accessGroupNo = value; }
        }

        /// <summary>
        /// Always true, which makes GetFreshTable query per group and SetupAccessGroupLookup use
        /// the query path.
        /// </summary>
        protected override bool DelayedLookups
        {
            get
            {
                return true;
            }
        }

        protected override string ScreenName
        {
            get { return "AccessGroups"; }
        }

        /// <summary>
        /// Cached static details table. ResetTimeZone and the template handler change it in place.
        /// </summary>
        private DataTable GetAccessGroupDetailsDataSet
        {
            get
            {
                return bc.StaticData.Data.Tables["accessgroupdetailsgrid1"];
            }
        }

        /// <summary>
        /// Write-side AccGrp table that the tree edits and SaveChanges inspects by row state.
        /// </summary>
        private DataTable GetAccessGroupDetail
        {
            get
            {
                return bc.WriteData.Data.Tables["AccGrp"];
            }
        }


        #region update stuff

        /// <summary>
        /// The same number is sent under two parameter names together with the object id, so
        /// AccessGroupNo must be set before the load.
        /// </summary>
        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("caObjectID", DbType.Guid, pObjectId);
            parameters.AddParam("aGNo", DbType.Int32, AccessGroupNo);
            parameters.AddParam("AGrpNo", DbType.Int32, AccessGroupNo);
            return parameters;
        }

        protected override Guid CreateNewDevice()
        {
            Guid ret;
            string pError = null;
            // On success, the new group takes a fresh Guid and the number assigned in the new row.
            // On error, Guid.Empty is returned and the message is shown.
            bc = ClientData.AddNewAccessGroup(ref pError, DelayedLookups);
            if (string.IsNullOrEmpty(pError))
            {
                AddingNew = true;
                ret = Guid.NewGuid();
                // The new Guid is stored in the main row as its object id.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = ret;
                // The number assigned to the new row becomes AccessGroupNo.
                AccessGroupNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["aGrpNo"]);
                // All sixteen reader schedules of the first AccGrp row start at 0, so a new group
                // grants no access until readers are set.
                if (bc.WriteData.Data.Tables["AccGrp"].Rows.Count > 0)
                {
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz1"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz2"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz3"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz4"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz5"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz6"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz7"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz8"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz9"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz10"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz11"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz12"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz13"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz14"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz15"] = 0;
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["Tz16"] = 0;
                    // LastUpdated is stamped only when an AccGrp row exists.
                    bc.WriteData.Data.Tables["AccGrp"].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                }
            }
            else
            {
                ret = Guid.Empty;
                ShowMessage(pError);
            }
            return ret;
        }

        public override void AddNew()
        {
            base.AddNew();
            // The tree privileges are applied again after creation, as after a load.
            ucAccessGroupTree1.SetAGTreePriv();
        }


        #endregion update stuff

        /// <summary>
        /// This is used for the fresh access group details
        /// </summary>
        /// <param name="pAccessGroupNo"></param>
        /// <returns></returns>
        private DataTable GetAccessGroupData(int pAccessGroupNo)
        {
            //when no results, bc will be null - must return a valid table
            DataTable dtAccessGroup = null;
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("AgNo", DbType.Int32, pAccessGroupNo);
            DataSet ds = ClientData.GetResultSet("accessgroupquery", parameters);
            if (ds != null && ds.Tables.Count > 0)
                dtAccessGroup = ds.Tables[0];
            return dtAccessGroup;
        }
        
        #region modify
        /// <summary>
        /// Only panels whose reader schedule was turned off (TimeZone 0 where the stored group had
        /// a value), or newly given a schedule, are considered. Panels are collected once each.
        /// </summary>
        private void DownloadBadgesForPanels(List<int> pModifiedLockPnls)
        {
            // Any exception ends the download silently, and the save has already succeeded by
            // then.
            try
            {
                //current access group, beware of changes
                DataTable agTable = GetAccessGroupDetailsDataSet;
                if (agTable != null)
                {
                    //original access group data
                    DataTable dtOriAg = GetAccessGroupData(AccessGroupNo);
                    if (dtOriAg != null)
                    {
                        List<int> modifiedPnls = new List<int>();

                        //get modified panels
                        foreach (DataRow dr in agTable.Rows)
                        {
                            //find changes
                            bool panelModified = false;
                            int panelNo = MiscUtils.CheckIntNull("pnlNo", dr);
                            int readerNo = MiscUtils.CheckIntNull("rdrNo", dr);
                            // For example, reader 3 is compared with column Tz3 of the stored row.
                            string tzNo = "Tz" + readerNo.ToString();
                            DataRow[] r;
                            // The filter is built from an int, so it contains only digits.
                            r = dtOriAg.Select("PnlRef=" + panelNo);
                            if (r.Length > 0)
                            {
                                DataRow orir = r[0];
                                // For a panel already in the stored group, only a reader set to 0
                                // can mark it modified. A reader changed from one non-zero
                                // schedule to another is not counted here.
                                if (MiscUtils.CheckIntNull("TimeZone", dr) == 0) //NO Longer used, the user wants to disable
                                    panelModified = (MiscUtils.CheckIntNull("TimeZone", dr) != MiscUtils.CheckIntNull(tzNo, orir));
                            }
                            else
                                panelModified = (MiscUtils.CheckIntNull("TimeZone", dr) != 0);
                            
                            // The Contains check keeps each panel in the list only once.
                            if (panelModified && (modifiedPnls.Contains(MiscUtils.NullableIntToInt(dr["pnlNo"])) == false))
                                modifiedPnls.Add(MiscUtils.NullableIntToInt(dr["pnlNo"]));
                        }

                        if (modifiedPnls.Count > 0)
                        {
                            //leave out panels of type 100 and above
                            DataSet dsPanelResults = ClientData.GetResultSet("panellookup");
                            // Panels with PanelType 100 or higher are removed from the list.
                            if (MiscUtils.GotData(dsPanelResults))
                                modifiedPnls = modifiedPnls.Except(dsPanelResults.Tables[0].Select("PanelType >= 100").AsEnumerable().Select((s) => s.Field<int>("ValueMember"))).ToList();

                            foreach (int pnlNo in modifiedPnls)
                            {
                                string qry = String.Empty;
                                DataSet dsWiegand;
                                // Lists the readers of this panel that still have a schedule.
                                DataRow[] faccess = agTable.Select("pnlNo=" + pnlNo + " and TimeZone > 0");


                                // Badges are pushed only to panels where no reader in this group
                                // still has a schedule above 0.
                                if (faccess == null || faccess.Length == 0)
                                {
                                    // AccessGroupNo is an int, so concatenating it produces only
                                    // digits in the query.
                                    qry = "Select Badge, Facility from BadgeAccess WITH (NOLOCK) WHERE AGroupNo = " + AccessGroupNo;
                                    dsWiegand = ClientData.SqlQuery(qry);
                                    if (MiscUtils.GotData(dsWiegand))
                                    {
                                        // The badge rows returned are sent to the panel in one
                                        // batch.
                                        ClientData.ZenmezoCallBackBatch(pnlNo, dsWiegand);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }


        #region fresh data
        /// <summary>
        /// Bypasses the cache and filters only by operator, not by group number.
        /// </summary>
        private DataTable GetFreshAccessGroupDetails
        {
            get
            {
                //bypass the cache, get fresh dataset
                DataTable dt = null;
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                DataSet ds = ClientData.GetResultSet("accessgroupdetailsgrid", parameters);
                if (MiscUtils.GotData(ds))
                    dt = ds.Tables[0];
                return dt;
            }
        }
        /// <summary>
        /// Uncached plain time-zone lookup used when static data refreshes. Returns null without
        /// data.
        /// </summary>
        private DataTable GetFreshtimeZones
        {
            get
            {
                //bypass the cache, get fresh dataset
                DataTable dt = null;
                DataSet ds = ClientData.GetResultSet("mtimezonlookup");
                if (MiscUtils.GotData(ds))
                    dt = ds.Tables[0];
                return dt;
            }
        }
        #endregion

        #endregion modify

        public override bool NoContextMenu
        {
            get
            {
                // Always true for this screen.
                return true;
            }
        }

        /// <summary>
        /// Any non-null value is converted to int, for example 12 becomes 12, and DBNull becomes 0.
        /// </summary>
        private void seAccessGroupNo_ValueChanged(object sender, EventArgs e)
        {
            // A cleared editor sets the number to 0, which SaveChanges rejects and OkToDelete
            // refuses.
            if (seAccessGroupNo.Value != DBNull.Value)
                AccessGroupNo = Convert.ToInt32(seAccessGroupNo.Value);
            else
                AccessGroupNo = 0;
        }

        /// <summary>
        /// Returning true reloads the group from the database instead of reusing the grid row.
        /// </summary>
        protected override bool PreUpdateCurrentPagedListItem()
        {
            //"true" will reload the screen from db instead of just returning what's in the grid
            //for the screen - also the donwload task will not refresh the page until the transaction
            //is downloaded to the panels
            return LoadObjectFromId(CurrentObjectId);
        }

        protected override void RefreshFromPagingInsert()
        {
            // Reloads the list entry for the current object and reapplies the LastUpdated date
            // format, as LoadUserSettings does.
            SetupDataList(GetDataItemName, CurrentObjectId.ToString(), FieldMappings, FieldMappingTypes, null);
            this.caGrid.FormatDate("LastUpdated");
        }
        #endregion

        public override string SecurityScreenName
        {
            get
            {
                // Name used for security checks. It differs from ScreenName.
                return "Access Groups";
            }
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, and the base is always
            // called afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            this.popDeviceInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuShowAccessList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowTimeSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.txtDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtSearchText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblAccessGroupNo = new Infragistics.Win.Misc.UltraLabel();
            this.seAccessGroupNo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblDescription = new Infragistics.Win.Misc.UltraLabel();
            this.lblFind = new Infragistics.Win.Misc.UltraLabel();
            this.chkNoPanelUpdate = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cboGetTemplate = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblGetTemplate = new Infragistics.Win.Misc.UltraLabel();
            this.gboFind = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.btnNew = new Infragistics.Win.Misc.UltraButton();
            this.btnSearch = new Infragistics.Win.Misc.UltraButton();
            this.cboResult = new VelriRex.Plugin.ControlLibrary.PagingResultCombo();
            this.lblAccessGroups = new Infragistics.Win.Misc.UltraLabel();
            this.ucAccessGroupTree1 = new VelriRex.Plugin.ControlLibrary.UCAccessGroupTree();
            this.lblReadersUsed = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).BeginInit();
            this.popDeviceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAccessGroupNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoPanelUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGetTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboFind)).BeginInit();
            this.gboFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboResult)).BeginInit();
            this.SuspendLayout();
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(798, 443);
            this.scMain.SplitterDistance = 169;
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance4;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            appearance7.FontData.Name = "Arial";
            appearance7.FontData.SizeInPoints = 9F;
            appearance7.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance17.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance17;
            appearance12.FontData.SizeInPoints = 9F;
            appearance12.ForeColorDisabled = System.Drawing.Color.Black;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance12;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.caGrid.Size = new System.Drawing.Size(798, 169);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Size = new System.Drawing.Size(798, 270);
            // 
            // tcMain
            // 
            this.tcMain.Size = new System.Drawing.Size(798, 270);
            this.tcMain.TabPageMargins.ForceSerialization = true;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(794, 244);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblReadersUsed);
            this.tpGeneral.Controls.Add(this.cboGetTemplate);
            this.tpGeneral.Controls.Add(this.lblGetTemplate);
            this.tpGeneral.Controls.Add(this.chkNoPanelUpdate);
            this.tpGeneral.Controls.Add(this.lblDescription);
            this.tpGeneral.Controls.Add(this.seAccessGroupNo);
            this.tpGeneral.Controls.Add(this.txtDescription);
            this.tpGeneral.Controls.Add(this.txtSearchText);
            this.tpGeneral.Controls.Add(this.btnSearch);
            this.tpGeneral.Controls.Add(this.lblAccessGroupNo);
            this.tpGeneral.Controls.Add(this.ucAccessGroupTree1);
            this.tpGeneral.Controls.Add(this.lblFind);
            this.tpGeneral.Size = new System.Drawing.Size(794, 244);
            this.tpGeneral.Controls.SetChildIndex(this.ucAccessGroupTree1, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblAccessGroupNo, 0);
            this.tpGeneral.Controls.SetChildIndex(this.txtDescription, 0);
            this.tpGeneral.Controls.SetChildIndex(this.seAccessGroupNo, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblDescription, 0);
            this.tpGeneral.Controls.SetChildIndex(this.chkNoPanelUpdate, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblGetTemplate, 0);
            this.tpGeneral.Controls.SetChildIndex(this.cboGetTemplate, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblPartition, 0);
            this.tpGeneral.Controls.SetChildIndex(this.cboPartitionGroups, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblReadersUsed, 0);
            this.tpGeneral.Controls.SetChildIndex(this.txtSearchText, 0);
            this.tpGeneral.Controls.SetChildIndex(this.btnSearch, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblFind, 0);
            // 
            // cboPartitionGroups
            // 
            // 
            // cboPartitionGroups.CheckedListSettings
            // 
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.Standard;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            this.cboPartitionGroups.Location = new System.Drawing.Point(148, 28);
            this.cboPartitionGroups.Size = new System.Drawing.Size(220, 21);
            this.lblPartition.Location = new System.Drawing.Point(16, 29);
            this.lblPartition.Size = new System.Drawing.Size(126, 20);
            // 
            // popDeviceInfo
            // 
            this.popDeviceInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowAccessList,
            this.mnuShowTimeSchedule});
            this.popDeviceInfo.Name = "contextMenuStrip1";
            this.popDeviceInfo.Size = new System.Drawing.Size(185, 48);
            // 
            // mnuShowAccessList
            // 
            this.mnuShowAccessList.Name = "mnuShowAccessList";
            this.mnuShowAccessList.Size = new System.Drawing.Size(184, 22);
            this.mnuShowAccessList.Text = "Show Access List";
            this.mnuShowAccessList.Click += new System.EventHandler(this.mnuShowAccessList_Click);
            // 
            // mnuShowTimeSchedule
            // 
            this.mnuShowTimeSchedule.Name = "mnuShowTimeSchedule";
            this.mnuShowTimeSchedule.Size = new System.Drawing.Size(184, 22);
            this.mnuShowTimeSchedule.Text = "Show Time Schedule";
            this.mnuShowTimeSchedule.Click += new System.EventHandler(this.mnuShowTimeSchedule_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(148, 3);
            this.txtDescription.Name = "txtDescription";
            this.fieldSecurityComponent.SetSecurityKey(this.txtDescription, "Description");
            this.txtDescription.Size = new System.Drawing.Size(220, 21);
            this.txtDescription.TabIndex = 99;
            // 
            // btnSearch
            // 
            appearance21.Image = global::VelriRex.Languages.ImageLoader.GetImage("Search");
            this.btnSearch.Appearance = appearance21;
            this.btnSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.btnSearch.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.btnSearch.Location = new System.Drawing.Point(750, 28);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(25, 21);
            this.btnSearch.TabIndex = 100;
            this.btnSearch.Margin = new Padding(0);
            this.btnSearch.Click += new System.EventHandler(btnSearch_Click);
            // 
            // txtSearchText
            // 
            this.txtSearchText.Location = new System.Drawing.Point(650, 28);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(100, 25);
            this.txtSearchText.TabIndex = 99;
            this.txtSearchText.KeyDown += TxtSearchText_KeyDown;
            this.txtSearchText.ValueChanged += TxtSearchText_TextChanged;
            // 
            // lblFind
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.lblFind.Appearance = appearance1;
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(615, 30);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(100, 25);
            this.lblFind.TabIndex = 104;
            this.lblFind.Text = "Find:";
            // 
            // lblAccessGroupNo
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            this.lblAccessGroupNo.Appearance = appearance16;
            this.lblAccessGroupNo.Location = new System.Drawing.Point(384, 8);
            this.lblAccessGroupNo.Name = "lblAccessGroupNo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAccessGroupNo, "Access Group No");
            this.lblAccessGroupNo.Size = new System.Drawing.Size(125, 17);
            this.lblAccessGroupNo.TabIndex = 101;
            this.lblAccessGroupNo.Text = "Access Group No";
            this.lblAccessGroupNo.WrapText = false;
            // 
            // seAccessGroupNo
            // 
            this.seAccessGroupNo.Location = new System.Drawing.Point(515, 4);
            this.seAccessGroupNo.MaskInput = "nnnnnnnnn";
            this.seAccessGroupNo.Name = "seAccessGroupNo";
            this.seAccessGroupNo.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seAccessGroupNo, "Access Group No");
            this.seAccessGroupNo.Size = new System.Drawing.Size(102, 21);
            this.seAccessGroupNo.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seAccessGroupNo.TabIndex = 103;
            this.seAccessGroupNo.ValueChanged += new System.EventHandler(this.seAccessGroupNo_ValueChanged);
            // 
            // lblDescription
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Appearance = appearance1;
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(16, 8);
            this.lblDescription.Name = "lblDescription";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDescription, "Description");
            this.lblDescription.Size = new System.Drawing.Size(112, 14);
            this.lblDescription.TabIndex = 104;
            this.lblDescription.Text = "Access Group Name:";
            // 
            // chkNoPanelUpdate
            // 
            this.chkNoPanelUpdate.BackColor = System.Drawing.Color.Transparent;
            this.chkNoPanelUpdate.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkNoPanelUpdate.Location = new System.Drawing.Point(384, 28);
            this.chkNoPanelUpdate.Name = "chkNoPanelUpdate";
            this.fieldSecurityComponent.SetSecurityKey(this.chkNoPanelUpdate, "Do Not Update Badges at Panels");
            this.chkNoPanelUpdate.Size = new System.Drawing.Size(201, 20);
            this.chkNoPanelUpdate.TabIndex = 105;
            this.chkNoPanelUpdate.Tag = "0";
            this.chkNoPanelUpdate.Text = "Do Not Update Badges at Panels";
            // 
            // cboGetTemplate
            // 
            this.cboGetTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboGetTemplate.CustomPartitioning = false;
            this.cboGetTemplate.DtLookup = null;
            this.cboGetTemplate.IncCount = false;
            this.cboGetTemplate.Location = new System.Drawing.Point(641, 28);
            this.cboGetTemplate.LookUpQuery = null;
            this.cboGetTemplate.Name = "cboGetTemplate";
            this.cboGetTemplate.NoCaching = false;
            this.cboGetTemplate.PageSize = 10;
            this.cboGetTemplate.ParamList = null;
            this.cboGetTemplate.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboGetTemplate, "Get Template");
            this.cboGetTemplate.SetInLoading = null;
            this.cboGetTemplate.Size = new System.Drawing.Size(150, 21);
            this.cboGetTemplate.TabIndex = 106;
            this.cboGetTemplate.ValueChanged += new System.EventHandler(this.cboGetTemplate_ValueChanged);
            // 
            // lblGetTemplate
            // 
            this.lblGetTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.lblGetTemplate.Appearance = appearance3;
            this.lblGetTemplate.Location = new System.Drawing.Point(641, 8);
            this.lblGetTemplate.Name = "lblGetTemplate";
            this.fieldSecurityComponent.SetSecurityKey(this.lblGetTemplate, "Get Template");
            this.lblGetTemplate.Size = new System.Drawing.Size(133, 15);
            this.lblGetTemplate.TabIndex = 107;
            this.lblGetTemplate.Text = "Get Template";
            // 
            // gboFind
            // 
            this.gboFind.Controls.Add(this.btnDelete);
            this.gboFind.Controls.Add(this.btnNew);
            this.gboFind.Controls.Add(this.cboResult);
            this.gboFind.Controls.Add(this.lblAccessGroups);
            this.gboFind.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboFind.Location = new System.Drawing.Point(0, 0);
            this.gboFind.Name = "gboFind";
            this.gboFind.Size = new System.Drawing.Size(798, 69);
            this.gboFind.TabIndex = 10;
            this.gboFind.Tag = "0";
            this.gboFind.Visible = false;
            this.gboFind.Click += new System.EventHandler(this.gboFind_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(707, 39);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(83, 23);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(707, 10);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(83, 23);
            this.btnNew.TabIndex = 9;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // cboResult
            // 
            this.cboResult.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cboResult.FieldMappings = null;
            this.cboResult.Location = new System.Drawing.Point(90, 16);
            this.cboResult.LookUpQuery = null;
            this.cboResult.Name = "cboResult";
            this.cboResult.PagedColumnCollection = null;
            this.cboResult.PageSize = 10;
            this.cboResult.ParamWhereString = null;
            this.cboResult.PersonnelSearch = false;
            this.cboResult.PersonnelSearchType = VelriRex.KnownObjects.PersonnelSearchType.AccessGroup;
            this.cboResult.SearchUserFieldId = 0;
            this.cboResult.SearchValue = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboResult, "Access Groups");
            this.cboResult.SelectedCAObjectId = null;
            this.cboResult.SelectedItemField1 = null;
            this.cboResult.SelectedItemField2 = null;
            this.cboResult.SelectedItemField3 = null;
            this.cboResult.SelectedItemField4 = null;
            this.cboResult.SelectedItemField5 = null;
            this.cboResult.SelectedItemField6 = null;
            this.cboResult.SelectedItemField7 = null;
            this.cboResult.SelectedItemField8 = null;
            this.cboResult.SelectedKeyValue1 = 0;
            this.cboResult.SelectedKeyValue2 = ((long)(0));
            this.cboResult.Size = new System.Drawing.Size(298, 22);
            this.cboResult.TabIndex = 6;
            this.cboResult.Tag = "0";
            this.cboResult.AfterCloseUp += new System.EventHandler(this.cboResult_AfterCloseUp);
            // 
            // lblAccessGroups
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.TextHAlignAsString = "Right";
            this.lblAccessGroups.Appearance = appearance8;
            this.lblAccessGroups.Location = new System.Drawing.Point(3, 19);
            this.lblAccessGroups.Name = "lblAccessGroups";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAccessGroups, "Access Groups");
            this.lblAccessGroups.Size = new System.Drawing.Size(81, 14);
            this.lblAccessGroups.TabIndex = 5;
            this.lblAccessGroups.Text = "Access Groups";
            // 
            // ucAccessGroupTree1
            // 
            this.ucAccessGroupTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucAccessGroupTree1.ChangesMade = false;
            this.ucAccessGroupTree1.ContextMenuStrip = this.popDeviceInfo;
            this.ucAccessGroupTree1.Location = new System.Drawing.Point(16, 55);
            this.ucAccessGroupTree1.Name = "ucAccessGroupTree1";
            this.fieldSecurityComponent.SetSecurityKey(this.ucAccessGroupTree1, "AG Panel Reader Tree");
            this.ucAccessGroupTree1.SecurityLevel = 0;
            this.ucAccessGroupTree1.SetChangesMade = null;
            this.ucAccessGroupTree1.Size = new System.Drawing.Size(775, 188);
            this.ucAccessGroupTree1.TabIndex = 0;
            this.ucAccessGroupTree1.Tag = "0";
            this.ucAccessGroupTree1.TotalReaders = 0;
            this.ucAccessGroupTree1.UsedReaders = 0;
            // 
            // lblReadersUsed
            // 
            this.lblReadersUsed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.ForeColor = System.Drawing.Color.Blue;
            this.lblReadersUsed.Appearance = appearance2;
            this.lblReadersUsed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadersUsed.Location = new System.Drawing.Point(625, 7);
            this.lblReadersUsed.Name = "lblReadersUsed";
            this.fieldSecurityComponent.SetSecurityKey(this.lblReadersUsed, "AG Panel Reader Tree");
            this.lblReadersUsed.Size = new System.Drawing.Size(327, 18);
            this.lblReadersUsed.TabIndex = 108;
            this.lblReadersUsed.Text = "Total readers used";
            // 
            // AccessGroupsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gboFind);
            this.Name = "AccessGroupsView";
            this.Size = new System.Drawing.Size(798, 465);
            this.Controls.SetChildIndex(this.scMain, 0);
            this.Controls.SetChildIndex(this.gboFind, 0);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).EndInit();
            this.popDeviceInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAccessGroupNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoPanelUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGetTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboFind)).EndInit();
            this.gboFind.ResumeLayout(false);
            this.gboFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboResult)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
