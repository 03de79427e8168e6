/*
 * Provides the editor for activity links, each keyed by a panel reference and a program number,
 * along with the grids that set how each one drives relays, readers, inputs and personnel.
 * LoadComplete parses the object id, and LocalLoadGrid fills the master grid from a result set
 * that may be narrowed by filter strings. The edited record sits in the first row of
 * bc.WriteData's main table, which RefreshDevices and SetEventCat read to decide which panel to
 * work on. The ProgNo property and PanelGridData are shared state for the Undo-ALP flow. That flow
 * may swap ProgNo for a while so that LoadControlGridData loads the device settings of another
 * link, and it then rebuilds the panel and device grids.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Messaging.Common;
using VelriRex.DVR.Base;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Telratix.Common;
using System.Linq;

namespace VelriRex.Configuration
{
    public partial class ActivityLinksView : PluginGridTabBase
    {
        /// <summary>
        /// Tracks the position of the event list behind cboEventName; uceEventName_SelectionChanged
        /// moves it, and EventCM_CurrentChanged reads the event category from the row it points to.
        /// </summary>
        private CurrencyManager EventCM;
        private PanelLookupForm pnlSelectForm;
        #region variables

        //Data variables
        private DataTable PanelGridData;
        private DataTable ReaderGridData;
        private DataTable InputGridData;
        private DataTable RelayGridData;
        private DataTable PersonnelGridData;
        private DataTable EventLookup;
        /// <summary>
        /// Lookup bound to cboDevice; SetEventCat replaces it whenever the event category changes,
        /// from preloaded static data or from a fresh query.
        /// </summary>
        private DataTable DeviceLookup;
        private DataTable PanelLookup;
        /// <summary>
        /// Translated label texts set in SetLanguageResource; SetupUndoControls shows
        /// outputControlViewOnly while Undo ALP is checked and outputControl otherwise.
        /// </summary>
        private string outputControl;
        private string outputControlViewOnly;
        /// <summary>
        /// Filter fragments kept from LoadComplete; LocalLoadGrid joins them into a single
        /// DataTable.Select expression.
        /// </summary>
        private string[] _filterAct;
        private bool isChnaged;

        /// <summary>
        /// Each security level below is paired with a bool that records whether that level has been
        /// loaded, for the add-panel button, the remove-panel button and the Undo-ALP dropdown.
        /// </summary>
        private int securityLevelAddPanelButton;
        private bool addPanelButtonSecurityLevelLoaded;
        private int securityLevelRemovePanelButton;
        private bool removePanelButtonSecurityLevelLoaded;
        private int securityLevelUndoALPDropdown;
        private bool undoALPDropdownSecurityLevelLoaded;

        //behaviourvariables
        private int progNo = -1;
        private int pnlRef = -1;

        #endregion variables

        #region controls
        private IContainer components;
        private UltraGrid grdPanels;
        private UltraLabel lblPanel;
        private DataTable dtRelays;
        private DataColumn dcDescription;
        private DataColumn dcRelno;
        private DataColumn dcControl;
        private DataColumn dcPnlRef;
        private DataColumn dcProgNo;
        public DataColumn dcCaObjectID;
        private DataTable dtPanels;
        private DataColumn dcPnlNo;
        private DataColumn dcPDescription;
        private DataColumn dcPanelType;
        private DataColumn dcPCaObjectID;
        private DataSet dsPanels;
        private UltraNumericEditor seProgNo;
        private UltraLabel lblProgNo;
        private UltraNumericEditor seAlertPriority;
        private UltraLabel lblAlertPriority;
        private BindingSource bsPanels;
        private BindingSource bsRelays;
        private UltraCheckEditor chkUndoALP;
        private UltraGroupBox gbEventToLink;
        private UltraLabel lblEventName;
        private BindingSource bsEditItem;
        private DataTable dtEditItem;
        private DataColumn dcPnlRefEditItem;
        private DataColumn dcProgNoEditItem;
        private DataColumn dcALPDescription;
        private DataColumn dcPriority;
        private DataColumn dcDevice;
        private DataColumn dcEventCode;
        private DataColumn dcCategory;
        private DataColumn dcUndo;
        private DataColumn dcFlag;
        private DataColumn dcRespReq;
        private DataColumn dcLastUpdated;
        private DataColumn dcCaObjectIDEditItem;
        private DataColumn dcPnlProg;
        private DataColumn dcPanelName;
        private UltraButton btnAddPanel;
        private UltraButton btnRemovePanel;
        private UltraComboEditor cboEventName;
        private UltraComboEditor cboDevice;
        private UltraLabel lblDevice;
        private PagingComboEditor cboPanel;
        private PagingComboEditor cboControlBySchedule;
        private UltraLabel lblControlBySchedule;
        private UltraTabControl tcDeviceControl;
        private UltraTabPageControl tpRelayControl;
        private UltraTabPageControl tpReaderControl;
        private UltraComboEditor cboRelays;
        private UltraGrid grdRelays;
        private UltraTabPageControl tpInputControl;
        private UltraComboEditor cboInputs;
        private UltraGrid grdInputs;
        private DataTable dtInputs;
        private DataColumn dataColumn1;
        private DataColumn dataColumn2;
        private DataColumn dataColumn3;
        private DataColumn dataColumn4;
        private DataColumn dataColumn5;
        private DataColumn dataColumn6;
        private BindingSource bsInputs;
        private DataTable dtReaders;
        private DataColumn dataColumn7;
        private DataColumn dataColumn8;
        private DataColumn dataColumn9;
        private DataColumn dataColumn10;
        private DataColumn dataColumn11;
        private DataColumn dataColumn12;
        private BindingSource bsReaders;
        private UltraComboEditor cboReaders;
        private UltraGrid grdReaders;
        private PagingComboEditor cboALPToUndo;
        private UltraLabel lblALPToUnDo;
        private UltraLabel lblOutput;
        private UltraLabel lblCategoryWarning;
        private UltraNumericEditor seCategory;
        private UltraLabel lblCategory;
        private UltraTabPageControl tpPersonnelControl;
        private UltraGrid grdPersonnel;
        private BindingSource bsPersonnel;
        private DataTable dtCategoryCounters;
        private DataColumn dataColumn13;
        private DataColumn dataColumn14;
        private DataColumn dataColumn15;
        private DataColumn dataColumn16;
        private DataColumn dataColumn17;
        private DataColumn dataColumn18;
        private UltraComboEditor cboCategories;
        private UltraCheckEditor chkAlertResponse;
        private UltraComboEditor cboEnforcedAtReader;
        private UltraLabel lblEnforcedAtReader;
        private DataColumn dataColumn19;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraCheckEditor chkEnabled;
        private StaticPagingComboEditor cboManualControlPrivilege;
        private UltraLabel lblManualControlPrivilege;
        private SplitContainer splitContainerALink;
        private Panel panelMasterBottom;
        private ContextMenuStrip popTimezone;
        private ToolStripMenuItem mnuShowTimeSchedule;
        private Panel pnlOutputControl;
        #endregion controls

        #region Constructor/Disposer
        public ActivityLinksView()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Runs right after InitializeComponent, because it needs the designer-created binding
            // sources and tables to exist.
            BindSourcesToTables();

            base.ScreenDeviceType = 6;

            // The device and category editors stay hidden until an event is picked; SetEventCat
            // shows them again depending on the event's category.
            ShowDevice(false);
            ShowCategory(false, false);

            // Detaches bsPanels_PositionChanged, so changes of position in the panel binding
            // source do not reach that handler; removing a handler that is not attached has no
            // effect.
            this.bsPanels.PositionChanged -= new System.EventHandler(this.bsPanels_PositionChanged);

            base.SetupValueChangeEvents(this.scMain.Panel2);

            // One lookup form is created here and kept for the life of the view instead of being
            // built on each use.
            pnlSelectForm = new PanelLookupForm();
        }
        #endregion Constructor/Disposer

        #region InternalDoSomething
        /// <summary>
        /// Used when there is nothing to edit: it disables the top and general areas, empties every
        /// device grid and the panel grid, and also turns off the add and remove panel buttons.
        /// </summary>
        protected override void InternalDisableControls()
        {
            DisableControls(this.pnlTop);
            DisableControls(this.tpGeneral);
            ClearTablesWhenNorecords();
            this.btnAddPanel.Enabled = false;
            this.btnRemovePanel.Enabled = false;
        }

        /// <summary>
        /// Each loop deletes row 0 until the grid is empty, because deleting shifts the later rows
        /// down; passing false to Delete skips the Infragistics confirmation prompt, so no dialog
        /// appears for each row.
        /// </summary>
        private void ClearTablesWhenNorecords()
        {
            while (grdInputs.Rows.Count > 0)
                grdInputs.Rows[0].Delete(false);

            while (grdReaders.Rows.Count > 0)
                grdReaders.Rows[0].Delete(false);

            while (grdRelays.Rows.Count > 0)
                grdRelays.Rows[0].Delete(false);

            while (grdPanels.Rows.Count > 0)
                grdPanels.Rows[0].Delete(false);

            while (grdPersonnel.Rows.Count > 0)
                grdPersonnel.Rows[0].Delete(false);
        }

        /// <summary>
        /// Returns false whatever the base reports, so LoadComplete goes down its own loading path
        /// through LocalLoadGrid.
        /// </summary>
        protected override bool LoadDataInGrid
        {
            get
            {
                bool b = base.LoadDataInGrid;
                return false;
            }
        }

        /// <summary>
        /// Gives true when the base LocalLoadGridData flag is clear and false when that flag is
        /// set.
        /// </summary>
        protected override bool LocalLoadDataInGrid
        {
            get
            {
                bool b = true;

                if (base.LocalLoadGridData)
                {
                    b = false;
                    base.LocalLoadGridData = true;
                }

                return b;
            }
        }

        protected override void SetLanguageResource()
        {
            // Fills every caption from LanguageLoader; the true argument that some calls pass
            // selects a different form of the text returned by that loader.
            this.tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            this.lblPanel.Text = LanguageLoader.GetText("String_Panel", true);
            this.lblProgNo.Text = LanguageLoader.GetText("ACLinkView_lblProgNo", true);
            this.chkUndoALP.Text = LanguageLoader.GetText("ACLinkView_chkUndoALP");
            this.chkEnabled.Text = LanguageLoader.GetText("String_Enabled");
            this.chkAlertResponse.Text = LanguageLoader.GetText("String_AlertRequireResponse");
            this.lblDeviceName.Text = LanguageLoader.GetText("String_Description");
            this.lblAlertPriority.Text = LanguageLoader.GetText("String_Alert_Priority");
            this.lblManualControlPrivilege.Text = LanguageLoader.GetText("String_ManualControlPrivilege", true);
            // The DataColumn captions are set before SetupPanelGrid and SetupDeviceGrids run at
            // the end of this method, so the grids are built with the translated headers.
            dcPDescription.Caption = LanguageLoader.GetText("String_Panel_Name");
            dcDescription.Caption = LanguageLoader.GetText("String_RelayDescription");
            dcControl.Caption = LanguageLoader.GetText("String_RelayControl");
            this.lblDevice.Text = LanguageLoader.GetText("ACLinkView_lblDevice");
            this.btnAddPanel.Text = LanguageLoader.GetText("ACLinkView_btnAddPanel");
            this.btnRemovePanel.Text = LanguageLoader.GetText("ACLinkView_btnRemovePanel");
            this.lblControlBySchedule.Text = LanguageLoader.GetText("ACLinkView_ControlBySchedule");
            this.tpRelayControl.Tab.Text = LanguageLoader.GetText("String_RelayControl");
            this.tpReaderControl.Tab.Text = LanguageLoader.GetText("ACLinkView_ReaderControl");
            this.tpInputControl.Tab.Text = LanguageLoader.GetText("ACLinkView_InputControl");
            this.tpPersonnelControl.Tab.Text = LanguageLoader.GetText("ACLinkView_PersonnelControl");
            this.lblALPToUnDo.Text = LanguageLoader.GetText("ACLinkView_ALPToUnDo");
            outputControl = LanguageLoader.GetText("ACLinkView_OutputControl");
            outputControlViewOnly = LanguageLoader.GetText("ACLinkView_OutputControlViewOnly");
            this.lblCategory.Text = LanguageLoader.GetText("String_Category");
            this.lblCategoryWarning.Text = LanguageLoader.GetText("ACLinkView_CategoryWarning");
            this.lblEventName.Text = LanguageLoader.GetText("String_EventName");
            this.gbEventToLink.Text = LanguageLoader.GetText("String_EventToLink");
            this.lblEnforcedAtReader.Text = LanguageLoader.GetText("ACLinkView_EnforcedAtReader");
            // The output label starts in the editable wording; SetupUndoControls switches it to
            // the view-only text when Undo ALP is checked.
            this.lblOutput.Text = outputControl;

            SetupPanelGrid();
            SetupDeviceGrids();
        }

        protected override void HideColumns()
        {
            // Hides each column named by HideColumnsArray, then translates the headers with the
            // ACLinkView prefix and applies date formatting to the Last Edit column.
            foreach (string col in HideColumnsArray())
            {
                this.HideColumn(col);
            }

            caGrid.TranslateColumns("ACLinkView");

            caGrid.FormatDate("Last Edit");

            caGrid.Text = this.GetEditorCaption;
        }

        #endregion InternalDoSomething

        #region VelriRex.Plugin.Common.IPlugin
        /// <summary>
        /// Stores the filters and applies the translations before any loading, because
        /// LocalLoadGrid reads _filterAct and the grid setup depends on the captions.
        /// </summary>
        public override void LoadComplete(string caObjectIdStr, string[] filterAct)
        {
            if (!LoadDataInGrid)
            {
                _filterAct = filterAct;
                SetLanguageResource();

                if (ClientData.ObmelorMode)
                {
                    if (!string.IsNullOrEmpty(caObjectIdStr))
                    {
                        // In Obmelor mode the object is loaded first, and then CurrentObjectId is
                        // also set below from the same id string.
                        LoadObjectFromId(new System.Guid(caObjectIdStr));
                    }
                }

                // If Guid.Parse fails on a malformed string, the exception is swallowed and
                // CurrentObjectId keeps its previous value.
                if (!String.IsNullOrEmpty(caObjectIdStr))
                {
                    try
                    {
                        CurrentObjectId = System.Guid.Parse(caObjectIdStr);
                    }
                    catch (System.Exception)
                    {
                    }
                }

                // Buttons are disabled when no rows were loaded; change tracking is reset at the
                // end so that the load itself is not counted as an edit.
                if (!LocalLoadGrid(CurrentObjectId))
                    this.SetButtonState(false);

                ResetChangesMade();
            }
            else
                base.LoadComplete(caObjectIdStr, filterAct);
        }

        /// <summary>
        /// These column names tell caGrid (through LoadUserSettings) which fields hold the panel
        /// and the device number used for custom sorting.
        /// </summary>
        protected override string PanelColumn
        {
            get
            {
                return "PnlRef";
            }
        }

        protected override string DeviceColumn
        {
            get
            {
                return "ProgNo";
            }
        }

        /// <summary>
        /// New is disabled when ClientData reports that panel 0 does not exist, and the editors are
        /// disabled when the master grid comes back empty.
        /// </summary>
        public override void LoadUserSettings()
        {
            base.LoadUserSettings();

            if (ClientData.PanelExists(0) == false)
                this.NewButtonState = MenuItemDisplayState.DISABLED;

            if (caGrid.Rows.Count.Equals(0))
                InternalDisableControls();

            caGrid.CustomSortingColumn = LanguageLoader.GetText("ACLinkView_Pnl_Prog");
            caGrid.DeviceColumn = DeviceColumn;
            caGrid.PanelColumn = PanelColumn;
        }

        /// <summary>
        /// Loads only when IsLegacy is true; otherwise it returns false, and LoadComplete then
        /// disables the buttons.
        /// </summary>
        protected override bool LocalLoadGrid(System.Guid pObjectId)
        {
            bool gotData = false;

            if (IsLegacy)
            {
                DataSet GridResultSet = GetGridResultSet();
                if (MiscUtils.GotData(GridResultSet) && this._filterAct != null && this._filterAct.Length >0)
                {
                    string outputString = null;
                    // Fragments are joined with no separator, so they have to carry their own
                    // spaces and operators; for example {"PnlRef = 1", " AND ProgNo > 3"} becomes
                    // "PnlRef = 1 AND ProgNo > 3".
                    foreach (string filterstring in this._filterAct)
                    {
                        outputString = outputString + filterstring;
                    }

                    if (!String.IsNullOrWhiteSpace(outputString) && MiscUtils.GotData(GridResultSet))
                    {
                        DataSet temp = new DataSet();
                        // Clone keeps the schema with no rows, so a filter that matches nothing
                        // still binds a table that has all its columns; CopyToDataTable throws on
                        // an empty sequence, which is why it runs only when rows matched.
                        DataTable filteredGridDataTable = GridResultSet.Tables[0].Clone();
                        DataRow[] filteredRows = GridResultSet.Tables[0].Select(outputString);
                        if (filteredRows != null && filteredRows.Length>0)
                        {
                            filteredGridDataTable = filteredRows.CopyToDataTable();
                        }

                        temp.Tables.Add(filteredGridDataTable);
                        GridResultSet = temp;
                    }
                }

                // An empty Guid is passed to SetupDataGrid as null instead of as its string form.
                string objectId = null;
                if (!pObjectId.Equals(System.Guid.Empty))
                {
                    objectId = pObjectId.ToString();
                }
                // Last-edit times are converted from UTC before binding, so the grid shows the
                // converted values.
                PluginGridNoNameTabBase.ConvertUTCLastEdit(GridResultSet);
                caGrid.SetupDataGrid(GridResultSet, objectId, null);
                gotData = MiscUtils.GotData(GridResultSet);
                HideColumns();
                if (!gotData)
                    lblLastUpdate.Text = LanguageLoader.GetText("String_LastChange_Only") + ":" + LanguageLoader.GetText("String_Unknown");

                // The count is reset to zero first, so an empty or missing result set shows 0
                // rather than the count from the previous load.
                SetCount(0);
                if (gotData)
                {
                    SetCount(GridResultSet.Tables[0].Rows.Count);
                }
            }
            return gotData;
        }

        /// <summary>
        /// Copies the primary-key pair of the selected master row into PnlRef and ProgNo.
        /// </summary>
        protected override void GetPrimaryKeys()
        {
            PnlRef = caGrid.GetIntFieldValue("pnlRef");
            ProgNo = caGrid.GetIntFieldValue("ProgNo");
        }

        #endregion VelriRex.Plugin.Common.IPlugin

        #region Events
        private void seProgNo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void cboPanel_Leave(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Acts only when the panel combo is editable and has a value that differs from the pnlref
        /// stored in the record being edited. For example, with a stored pnlref of 1 and a choice
        /// of 3, the panel grid is reset to show only panel 3, the program number comes from
        /// GetNextPrimary(3), and CheckMaxAlp checks that number.
        /// </summary>
        private void RefreshDevices()
        {
            if ((this.cboPanel.ReadOnly == false)
               &&
               (this.cboPanel.Value != null))
            {
                int pnlRef = Convert.ToInt32(this.cboPanel.Value);

                if (pnlRef != Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["pnlref"]))
                {
                    AddRowToPanelGridData(pnlRef, true);
                    int progNo = this.GetNextPrimary(Convert.ToInt32(this.cboPanel.Value));
                    seProgNo.Value = progNo;
                    ProgNo = progNo;

                    CheckMaxAlp(progNo);
                }
            }
        }

        /// <summary>
        /// Panel rows come straight from a DataTable when DelayedLookups is set, and otherwise from
        /// the table named by DataMember in a DataSet; that choice also decides whether the panel
        /// type is read from ValueMember2 or from PanelType.
        /// </summary>
        private void AddRowToPanelGridData(int newPnlRef, bool isRefreshCall)
        {
            DataTable panelList = null;
            
            if (DelayedLookups)
            {
                panelList = this.cboPanel.DataSource as DataTable;
            }
            else
            {
                DataSet panelSet = this.cboPanel.DataSource as DataSet;
                panelList = panelSet.Tables[cboPanel.DataMember];
            }

            if (panelList == null)
                return;

            // On a refresh the existing rows are cleared first, so the grid then holds only the
            // newly chosen panel; if no lookup row matches, the grid is left empty.
            if(isRefreshCall && PanelGridData !=null && PanelGridData.Rows.Count>0)
            {
                PanelGridData.Rows.Clear();
            }

            object[] addRow = new object[4];
            // Only the first lookup row whose ValueMember equals the panel ref is added; the loop
            // stops there.
            foreach (DataRow r in panelList.Rows)
            {
                if (newPnlRef.Equals(Convert.ToInt32(r["ValueMember"])))
                {
                    addRow[0] = newPnlRef;
                    addRow[1] = r["DisplayMember"].ToString();
                    addRow[2] = MiscUtils.CheckIntNull(DelayedLookups ? "ValueMember2" : "PanelType", r);
                    addRow[3] = null;

                    PanelGridData.Rows.Add(addRow);
                    break;
                }
            }
        }

        /// <summary>
        /// Keeps the currency manager in step with the combo; when the position changes,
        /// CurrentChanged is raised, and EventCM_CurrentChanged reads EventCat from the new current
        /// row.
        /// </summary>
        private void uceEventName_SelectionChanged(object sender, System.EventArgs e)
        {
            if(EventCM != null)
            {
                EventCM.Position = cboEventName.SelectedIndex;
            }
        }

        /// <summary>
        /// Undo ALP may be turned on only while the link uses at most one panel; deleted rows are
        /// not counted. For example, two live panel rows cause the check to be refused and reset to
        /// Unchecked, while one live row lets it through.
        /// </summary>
        private void chkUndoALP_ValidateCheckState(object sender, Infragistics.Win.ValidateCheckStateEventArgs e)
        {
            int cntPanel = 0;
            foreach (DataRow r in PanelGridData.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                    cntPanel++;
            }
            if (e.NewCheckState == CheckState.Checked && cntPanel > 1)
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("ACLinkView_GlobalPanelExists"));
                e.NewCheckState = CheckState.Unchecked;
            }
        }

        private void chkUndoALP_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {

                // When a new record has no panel yet, the check is cleared again and nothing else
                // is set up.
                if (cboPanel.Value == null && AddingNew)
                {
                    PluginBase.ShowInformationMessage(LanguageLoader.GetText("ACLinkView_PanelHasNotBeenSelected"), LanguageLoader.GetText("String_Information"));
                    chkUndoALP.Checked = false;
                }
                else
                {
                    // Unchecking restores the link's own program number from the grid and reloads
                    // its device settings, so the settings of the link that was chosen for undo
                    // are thrown away.
                    if (!chkUndoALP.Checked)
                    {
                        cboALPToUndo.Value = null;
                        ProgNo = caGrid.GetIntFieldValue("ProgNo");

                        LoadControlGridData();

                        //In case a user enables the "UndoALP" but does not save the ALP and disables the "UndoALP" afterwards,
                        //Algorithm will execute LoadControlGridData method on the grdPanels and get the earlier selected panel in the left grid, instead of new added panel.
                        //and this panel will be added to the left grid and save into the DB tables.
                        if (PanelGridData != null && cboPanel.Value != null)
                        {
                            DataRow[] r = PanelGridData.Select("PnlNo = " + Convert.ToInt32(cboPanel.Value) ?? "");
                            if (r == null || r.Length == 0)
                            {
                                AddRowToPanelGridData(Convert.ToInt32(cboPanel.Value), false);
                            }
                        }

                        SetDeviceDataSources();

                        SetupPanelGrid();
                        SetupDeviceGrids();
                    }
                    else
                    {
                        // Checking reuses the undo-selection handler; it does nothing while
                        // cboALPToUndo has no value.
                        this.cboALPToUndo_ValueChanged(null, e);
                    }

                   
                    // Undo is refused when GetUndoCount is above zero: the check is cleared and
                    // the UnDO field in the edited record is set back to false, so the stored
                    // value matches the checkbox.
                    if (GetUndoCount > 0 && chkUndoALP.Checked)
                    {
                        PluginBase.ShowMessage(LanguageLoader.GetText("ACLinkView_UndoNotAllowed"));
                        chkUndoALP.Checked = false;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UnDO"] = false;

                    }
                    else
                        SetupUndoControls();
                }
            }
            catch (Exception ex)
            {
                PluginBase.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// The same Checked value drives every device tab, the undo list, the output label and the
        /// grid enabling, and field security is applied last so that it can override the enabling
        /// set here.
        /// </summary>
        private void SetupUndoControls()
        {
            SetupReaderControl(chkUndoALP.Checked);
            SetupRelaysControl(chkUndoALP.Checked);
            SetupInputsControl(chkUndoALP.Checked);
            SetupPersonnelControl(chkUndoALP.Checked);
            ShowUndoList();

            this.lblOutput.Text = chkUndoALP.Checked ? outputControlViewOnly : outputControl;

            this.lblOutput.Appearance.ForeColor = chkUndoALP.Checked ? Color.Red : Color.Black;

            // While Undo ALP is checked the device grids are read-only, which matches the
            // view-only label shown above.
            this.grdRelays.Enabled = this.grdReaders.Enabled = this.grdInputs.Enabled = this.grdPersonnel.Enabled = !this.chkUndoALP.Checked;

            this.EnableAddPanelControl();
            this.EnableRemovePanelControl();
            this.VisibleUndoALPDropdownControl();

            fieldSecurityComponent.ApplySecurity();
        }

        /// <summary>
        /// Rebinds the undo list each time it is shown, so that it reflects the current
        /// GetUndoLookup; the combo and its label are visible only while Undo ALP is checked.
        /// </summary>
        private void ShowUndoList()
        {
            this.cboALPToUndo.DataSource = GetUndoLookup;
            this.cboALPToUndo.DataMember = null;
            this.cboALPToUndo.DisplayMember = "DisplayMember";
            this.cboALPToUndo.ValueMember = "ValueMember";
            this.cboALPToUndo.Visible = chkUndoALP.Checked;
            this.lblALPToUnDo.Visible = this.cboALPToUndo.Visible;
        }

        private void cboALPToUndo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboALPToUndo.Value != null)
                {
                    // ProgNo is swapped to the selected link only so that LoadControlGridData
                    // loads that link's device settings, and finally puts it back even if loading
                    // throws. For example, while editing link 5 and choosing 12, the grids show
                    // link 12's settings and ProgNo is 5 again afterwards.
                    int tmp = ProgNo;
                    ProgNo = Convert.ToInt32(cboALPToUndo.Value);

                    try
                    {
                        LoadControlGridData();
                    }
                    finally
                    {
                        ProgNo = tmp;
                    }

                    //issue occured in case panel is not in the left grid, device control cannot be shown in the right side
                    if (PanelGridData != null && cboPanel.Value != null)
                    {
                        DataRow[] r = PanelGridData.Select("PnlNo = " + Convert.ToInt32(cboPanel.Value) ?? "");
                        if (r == null || r.Length == 0)
                        {
                            AddRowToPanelGridData(Convert.ToInt32(cboPanel.Value), false);
                        }
                    }

                    SetDeviceDataSources();

                    SetupPanelGrid();
                    SetupDeviceGrids();
                }
            }
            catch (Exception ex) { PluginBase.ShowMessage(ex.Message); }
        }

        #region overrides
        /// <summary>
        /// Ignores positions whose current item is not a DataRowView, such as an empty list, and
        /// otherwise passes the row's EventCat on to SetEventCat.
        /// </summary>
        void EventCM_CurrentChanged(object sender, EventArgs e)
        {
            CurrencyManager CM = (CurrencyManager)sender;

            if (CM.Current.GetType() != typeof(DataRowView))
                return;

            int EventCat = (int)((DataRowView)CM.Current)["EventCat"];

            SetEventCat(EventCat);
        }


        /// <summary>
        /// Works only when the edited record has a row, and reads that row's pnlref to scope the
        /// lookup. The device editor's visibility follows whether an event is selected, and some
        /// categories then force it on or off. The category editor is hidden first and shown again
        /// only for alarms.
        /// </summary>
        void SetEventCat(int eventCat)
        {
            string lookuplookupName = "";
            ShowDevice(cboEventName.Value != null);
            ShowCategory(false, false);

            if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
            {
                int pnlRef = MiscUtils.CheckIntNull("pnlref", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
                string dynamicName = string.Empty;
                try
                {
                    // Each category sets a preloaded static table name (ending in 1) and a name
                    // for a live query, plus the device label; for example category 2 reads static
                    // "relaylookupbypanel1" and falls back to querying "relaylookupbypanel" for
                    // the panel.
                    switch (eventCat)
                    {
                        case 0://Alarm
                            ShowCategory(true, true);
                            this.lblDevice.Text = LanguageLoader.GetText("String_Reader");
                            break;
                        case 5://AlarmOrTrouble
                            this.lblDevice.Text = LanguageLoader.GetText("String_Reader");
                            break;
                        case 1://Device
                            lookuplookupName = "inputlookupbypanel1";
                            dynamicName = "inputlookupbypanel";
                            this.lblDevice.Text = LanguageLoader.GetText("String_Input");
                            break;
                        case 2://OutputDevice
                            lookuplookupName = "relaylookupbypanel1";
                            dynamicName = "relaylookupbypanel";
                            this.lblDevice.Text = LanguageLoader.GetText("String_Relay");
                            break;
                        case 3://Link
                            lookuplookupName = "linklookup1";
                            dynamicName = "linklookup";
                            this.lblDevice.Text = LanguageLoader.GetText("String_IOLink");
                            break;
                        case 10://ActiveLink
                            lookuplookupName = "mactivelinkslookup1";
                            dynamicName = "mactivelinkslookup";
                            this.lblDevice.Text = LanguageLoader.GetText("String_Activity_Links");
                            break;
                        case 26://ActiveLinkUndo
                            lookuplookupName = "mactivelinksundolookup1";
                            dynamicName = "mactivelinksundolookup";
                            this.lblDevice.Text = LanguageLoader.GetText("String_Activity_Links");
                            break;
                        case 11://PanelDevice
                            ShowDevice(true);
                            dynamicName = "categorycounterlookup";
                            this.lblDevice.Text = LanguageLoader.GetText("String_Cat_Counters");
                            break;
                        case 4://TimeSchedule
                            ShowDevice(false);

                            break;
                        case 13://FirstInAreaLookup
                            lookuplookupName = "apbfirstinlookup1";
                            dynamicName = "apbfirstinlookup";
                            this.lblDevice.Text = LanguageLoader.GetText("String_APB_Area");
                            break;
                        case 14://AreaLockdown
                            lookuplookupName = "AreaLockdownlookup1";
                            dynamicName = "AreaLockdownlookup";
                            this.lblDevice.Text = LanguageLoader.GetText("String_LockDownAreas");
                            break;
                        case 6://Unedited
                            break;
                        case 7://BaseMfg
                            break;
                        case 8://PersonnelCategory
                            break;
                        case 9://AccessLimit
                            break;
                        case 12://PersonnelExitCategory
                            break;
                    }

                    // Readers for alarm categories come from the enforced-readers lookup for the
                    // panel, and category-counter lookups are always queried with a pnlno key; all
                    // other categories prefer the static table and query only when it is missing
                    // or has no rows.
                    if (eventCat.Equals(0) || eventCat.Equals(5))
                    {
                        this.DeviceLookup = GetEnforcedReadersLookup(Convert.ToInt32(pnlRef));
                    }
                    else if (eventCat.Equals(11))
                    {
                        this.DeviceLookup = base.GetDeviceLookup(dynamicName, "pnlno", Convert.ToInt32(pnlRef));
                    }
                    else
                    {
                        this.DeviceLookup = bc.StaticData.Data.Tables[lookuplookupName];

                        if ((this.DeviceLookup == null) || (this.DeviceLookup.Rows.Count.Equals(0)))
                            this.DeviceLookup = base.GetDeviceLookup(dynamicName, Convert.ToInt32(pnlRef));
                    }

                    // The display text is localised before binding, and Tag is cleared so that
                    // nothing from the previous lookup stays on the combo.
                    LanguageHelper.SetLookupDisplayMember(ref DeviceLookup, "ValueMember", "DisplayMember", "0");

                    this.cboDevice.DataSource = this.DeviceLookup;
                    this.cboDevice.DataMember = "";
                    this.cboDevice.DisplayMember = "DisplayMember";
                    this.cboDevice.ValueMember = "ValueMember";
                    this.cboDevice.Tag = null;


                }
                catch
                {
                    MessageBox.Show(eventCat.ToString());
                }
            }
        }

        /// <summary>
        /// Label and combo are always shown or hidden together.
        /// </summary>
        void ShowDevice(bool pShow)
        {
            this.lblDevice.Visible = pShow;
            this.cboDevice.Visible = pShow;
        }
        #endregion
        #endregion Events
    }
}
