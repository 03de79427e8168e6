/*
 * Drives a Windows Forms wizard that builds a script record, binds its pickers and grids to lookup
 * data, and saves it through ClientData. On construction it loads localized captions, then loads
 * screen data and, only if that succeeds, creates a new record and binds the controls. The door
 * command grid shows panels with their readers as a two-level hierarchy, and a change made on a
 * panel row is copied to that panel's readers. Saving commits pending control edits, validates,
 * writes bc.WriteData, adds the saved object to a partition and sends a change notification to the
 * server.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Messaging;
using VelriRex.Messaging.Common;

namespace VelriRex.Scripting
{
    public partial class ScriptWizardView : Form
    {
        #region Declarations
        private EventCats DeviceCode = EventCats.EventClass31;
        private bool ChangesMade = true;
        private string screenName = "ScriptWizard";
        /// <summary>
        /// Initial value until a script id is known; its text form is sent as the message string in
        /// the notification after each successful save.
        /// </summary>
        private int scriptId = int.MinValue;

        #endregion

        #region Constructors and Destructors
        public ScriptWizardView()
        {
            // Must run first, because SetLanguageResource and the binding code below dereference
            // the designer-created controls.
            InitializeComponent();
            // Swaps "Wizard.dll" for "Editor.dll" in this assembly's path, so the settings are
            // read from the editor assembly's configuration file rather than this one's.
            string assembly_loc = System.Reflection.Assembly.GetExecutingAssembly().Location.Replace("Wizard.dll", "Editor.dll");
            appConfig = ConfigurationManager.OpenExeConfiguration(assembly_loc);

            // Captions and data are loaded only outside design mode, so the designer can open the
            // form without querying ClientData.
            if (this.DesignMode == false)
            {
                SetLanguageResource();
                bool isLoadScreenDataSuccess = LoadScreenData();
                // If loading fails, no new record is created, no control is bound and the
                // PanelTypeChanged handler is never attached, so the form opens empty.
                if (isLoadScreenDataSuccess == true)
                {
                    AddNew();
                    PanelTypeChanged += new EventHandler(_controller_PanelTypeChanged);
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Creates the new record before binding, because SetDataBindings reads bc without checking
        /// it for null.
        /// </summary>
        protected void AddNew()
        {
            CreateNewDevice();
            SetDataBindings();
        }

        /// <summary>
        /// Commits current controls bound to any dataset
        /// </summary>
        protected void EndEdit()
        {
            // Does nothing when bc is null. Otherwise each table in WriteData gets EndTableEdit,
            // so values still pending in bound controls reach the rows before they are saved.
            if (bc != null)
            {
                foreach (DataTable dt in bc.WriteData.Data.Tables)
                {
                    PluginBase.EndTableEdit(dt);
                }
            }
        }

        /// <summary>
        /// Performs save operation on datasheet
        /// </summary>
        /// <returns>false on error or cancel</returns>
        public bool SaveChanges()
        {
            // SetData returns a status text, and a null or empty status counts as success. bc is
            // not checked here; DoSaveChanges performs that check before calling.
            string status = ClientData.SetData(bc.WriteData);
            bool success = string.IsNullOrEmpty(status);

            if (success)
            {
                // Reads the object id from the first row of "alarmLink_scripts". A missing table,
                // zero rows, or a value that is not a GUID string throws here, after the data has
                // already been written.
                Guid caObjId = new Guid(bc.WriteData.Data.Tables["alarmLink_scripts"].Rows[0]["caObjectId"].ToString());
                // The partition status returned here is ignored, so a failed partition add still
                // leaves success true.
                this.AddToPartitionNoId(caObjId);
                // A short-lived subscriber is switched on only long enough to send one coded
                // message carrying scriptId, then switched off.
                SubscriberObject client = new SubscriberObject("Script Wizard");
                client.Active = true;
                caCodedMessageData data = new caCodedMessageData();
                data.CodedMessageId = 21111;
                data.CodedMessageStr = scriptId.ToString();
                client.SendToServer(1234, "Script Changed", data);
                client.Active = false;

            }
            // Reflects only the SetData result, not the partition add or the notification.
            return success;
        }

        /// <summary>
        /// Writes changes to database only if all data is acceptable
        /// </summary>
        /// <returns>false if data not acceptable or database is not up to date</returns>
        protected bool DoSaveChanges()
        {
            bool success = false;
            // The checks short-circuit in order, so IsValid never runs when bc is null or the
            // business layer reports a problem, and nothing is written in those cases.
            if (bc != null && bc.BusinessLayerOk && new PluginBase().IsValid(bc))
            {
                // Commits control edits before SaveChanges, so the written DataSet holds what the
                // user last typed.
                EndEdit();
                if (SaveChanges())
                {
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Returns null without calling ClientData when g is Guid.Empty. Otherwise it returns
        /// AddToPartition's status text for that id.
        /// </summary>
        protected string AddToPartitionNoId(Guid g)
        {
            string returnStatus = null;
            if (g != Guid.Empty)
            {
                // Always passes Guid.Empty as the partition, with the object id sent as the "id"
                // query parameter and the current operator's id attached.
                Guid partitionID = Guid.Empty;
                QueryParamList parameterList = new QueryParamList();
                parameterList.AddParam("id", DbType.Guid, g);
                returnStatus = ClientData.AddToPartition(partitionID, parameterList, ClientData.CurrentOperator.OperatorId);
            }
            return returnStatus;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets every caption from LanguageLoader keys. The dropdown items at the end are indexed
        /// by position, so each badge combo must already hold at least that many items in that
        /// order.
        /// </summary>
        private void SetLanguageResource()
        {
            // Title Text
            Text = LanguageLoader.GetText("String_ScriptWizard");  

            headerEvent.Title = LanguageLoader.GetText("ScriptWizard_headerEvent_Title");
            headerEvent.Description = LanguageLoader.GetText("ScriptWizard_headerEvent_Description");
            lblScriptType.Text = LanguageLoader.GetText("String_SelScriptType");
            lblTypeStatus.Text = LanguageLoader.GetText("ScriptWizard_lblScriptTypeStatus");
            chkSystemWideScript.Text = LanguageLoader.GetText("String_SystemWideScript");

            headerDevice.Title = LanguageLoader.GetText("ScriptWizard_headerDevice_Title");
            headerDevice.Description = LanguageLoader.GetText("ScriptWizard_headerDevice_Description");

            lblPanel.Text = LanguageLoader.GetText("ScriptWizard_lblPanel");

             lblDevice.Text = LanguageLoader.GetText("ScriptWizard_lblDevice");

            headerServerList.Title = LanguageLoader.GetText("ScriptWizard_headerServerList_Title");
            // The same text key feeds both this header description and the server list label
            // below.
            headerServerList.Description = LanguageLoader.GetText("String_SelectScriptServer");
            lblScriptServerList.Text = LanguageLoader.GetText("String_SelectScriptServer");
            // Badge Header
            headerBadge.Title = LanguageLoader.GetText("ScriptWizard_headerBadge_Title");
            headerBadge.Description = LanguageLoader.GetText("ScriptWizard_headerBadge_Description");

            // Badge content
            chkBadgeTrackStatus.Text = LanguageLoader.GetText("ScriptWizard_chkBadgeTrackStatus");
            chkBadgeEnableStatus.Text = LanguageLoader.GetText("ScriptWizard_chkBadgeEnableStatus");
            chkBadgeAPBSetting.Text = LanguageLoader.GetText("ScriptWizard_chkBadgeAPBSetting");
            chkBadgeInfo.Text = LanguageLoader.GetText("String_SetLinkToRun");
            lblFacilityNumber.Text = LanguageLoader.GetText("ScriptWizard_lblFacilityNumber");
            lblBadgeNumber.Text = LanguageLoader.GetText("String_BadgeNumber");

            headerAlarm.Title = LanguageLoader.GetText("ScriptWizard_headerAlarm_Title");
            headerRelayCommand.Title = LanguageLoader.GetText("ScriptWizard_headerRelayCommand_Title");
            headerDoorCommand.Title = LanguageLoader.GetText("ScriptWizard_headerDoorCommand_Title");
            headerLinkAction.Title = LanguageLoader.GetText("String_LinkAction");

            // Send Message Section
            headerSendMessage.Title = LanguageLoader.GetText("ScriptWizard_headerSendMessage_Title");
            headerSendMessage.Description = LanguageLoader.GetText("ScriptWizard_headerSendMessage_Description");
            chkSendMessage.Text = LanguageLoader.GetText("ScriptWizard_chkSendMessage");
            lblMessageTemplates.Text = LanguageLoader.GetText("ScriptWizard_lblMessageTemplates");
            grdOperatorList.Text = LanguageLoader.GetText("ScriptWizard_grdOperatorList_Text");

            // Script Privilege
            headerScriptPrivilage.Title = LanguageLoader.GetText("ScriptWizard_headerScriptPrivilage_Title");
            headerScriptPrivilage.Description = LanguageLoader.GetText("ScriptWizard_headerScriptPrivilage_Description");
            chkPrintInlistReport.Text = LanguageLoader.GetText("ScriptWizard_chkPrintInlistReport");
            lblOperatorPrivilage.Text = LanguageLoader.GetText("ScriptWizard_lblOperatorPrivilage");

            // Warning
            lblInListReportWarning.Text = LanguageLoader.GetText("ScriptWizard_lblInListReportWarning");

            // Script Info
            headerScriptInfo.Title = LanguageLoader.GetText("ScriptWizard_headerScriptInfo_Title");
            headerScriptInfo.Description = LanguageLoader.GetText("ScriptWizard_headerScriptInfo_Description");
            lblScriptName.Text = LanguageLoader.GetText("ScriptWizard_lblScriptName");
            lblScriptLinkName.Text = LanguageLoader.GetText("ScriptWizard_lblScriptLinkName");
            txtFinalMessage.Text = LanguageLoader.GetText("ScriptWizard_txtFinalMessage");

            // Lockdown/ Threat level 
            chkLockdownArea.Text = LanguageLoader.GetText("ScriptWizard_ActivateDeactivateLockdownarea");
            chkThreatLevel.Text = LanguageLoader.GetText("ScriptWizard_ActivateThreatLevel");
            lblLockdownAction.Text = ((LanguageLoader.GetText("AuditView_Action")));
            lblLocadownArea.Text = ((LanguageLoader.GetText("String_LockdownArea")));

            // Badge setting dropdowns
            cmbBadgeTrackStatus.Items[0].DisplayText = LanguageLoader.GetText("String_Tracked");
            cmbBadgeTrackStatus.Items[1].DisplayText = LanguageLoader.GetText("String_Not_Tracked");

            cmbBadgeEnableStatus.Items[0].DisplayText = LanguageLoader.GetText("String_Enabled");
            cmbBadgeEnableStatus.Items[1].DisplayText = LanguageLoader.GetText("String_Disabled");

            cmbBadgeAPBSetting.Items[0].DisplayText = LanguageLoader.GetText("List_In");
            cmbBadgeAPBSetting.Items[1].DisplayText = LanguageLoader.GetText("List_Out");
            cmbBadgeAPBSetting.Items[2].DisplayText = LanguageLoader.GetText("PersonnelView_ExemptfromAPB");
            cmbBadgeAPBSetting.Items[3].DisplayText = LanguageLoader.GetText("PersonnelView_SetINOUTonNextUse");
            // Operator Grid Prompt Text
            grdOperatorList.DisplayLayout.GroupByBox.Prompt = LanguageLoader.GetText("Station_Grid_Drag_Drop");
        }

        /// <summary>
        /// Gets ClassCatDef for EventType from database
        /// </summary>
        public void GetEventClassCatDefs()
        {
            // The empty DataSet is replaced by the query result on the next call, and the
            // parameter list is passed with no parameters.
            DataSet dsEvent = new DataSet();
            QueryParamList queryParams = new QueryParamList();

            dsEvent = ClientData.GetLiveEventResultSet("eventclasscategorydefsForScript", queryParams);
            // When the query returns no tables, the script type combo keeps whatever source it
            // had.
            if (dsEvent.Tables.Count > 0)
            {
                // The table goes through TranslateTable, targeting the column that becomes
                // DisplayMember, before it is bound. The stored category id stays the value
                // member.
                LanguageLoader.TranslateTable(dsEvent.Tables[0], string.Empty, "LangEventClassCatName");
                cmbScriptType.DataSource = dsEvent.Tables[0];
                cmbScriptType.DisplayMember = "LangEventClassCatName";
                cmbScriptType.ValueMember = "EventClassCatID";
            }
        }

        /// <summary>
        /// Gets ClassDef for EventStatus from database
        /// </summary>
        /// <returns>DataView containing status</returns>
        public DataView GetEventStatus()
        {
            // Both objects are placeholders. The DataSet is replaced by the query result, and the
            // empty DataView is returned only when no table comes back, so a caller always gets a
            // view it can bind.
            DataSet dsEvent = new DataSet();
            DataView dvEvent = new DataView();
            QueryParamList queryParam = new QueryParamList();

            dsEvent = ClientData.GetLiveEventResultSet("eventclassdefs", queryParam);

            if (dsEvent.Tables.Count > 0)
            {
                LanguageLoader.TranslateTable(dsEvent.Tables[0], string.Empty, "LangEventDescription");
                // Returns the translated table's default view, so filters or sorts a caller sets
                // apply to that shared table.
                return dsEvent.Tables[0].DefaultView;
            }
            return dvEvent;
        }

        private void SetDataBindings()
        {
            // Fills the script type combo from its own query, separately from the static tables
            // used below.
            GetEventClassCatDefs();
            
            //Data binding is done on the controls, which have display and value members so that it will be usable.
            cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_Panel_GetALL1"];
            cmbPanel.DisplayMember = "DisplayMember";
            cmbPanel.ValueMember = "ValueMember";

            cmbScriptServerList.DataSource = bc.StaticData.Data.Tables["ScriptWizard_ScriptServer_GetALL1"];
            cmbScriptServerList.DisplayMember = "DisplayMember";
            cmbScriptServerList.ValueMember = "ValueMember";

            cmbOperatorPrivilege.DataSource = bc.StaticData.Data.Tables["ScriptWizard_rolelookup1"];
            cmbOperatorPrivilege.DisplayMember = "DisplayMember";
            cmbOperatorPrivilege.ValueMember = "ValueMember";

            cmbMessageTemplate.DataSource = bc.StaticData.Data.Tables["ScriptWizard_MessageTemplate_GetALL1"];
            cmbMessageTemplate.DisplayMember = "DisplayMember";
            cmbMessageTemplate.ValueMember = "ValueMember";

            cmbLockdownArea.DataSource = bc.StaticData.Data.Tables["ScriptWizard_LockDownAreas_GetALL1"];
            cmbLockdownArea.DisplayMember = "DisplayMember";
            cmbLockdownArea.ValueMember = "ValueMember";

            // Cleared before adding, so repeated binding does not duplicate entries. The value 1
            // stands for activate and 0 for deactivate, and the threat level action combo uses the
            // same pair.
            cmbLockdownAction.Items.Clear();
            cmbLockdownAction.Items.Add(1, LanguageLoader.GetText("String_Activate"));
            cmbLockdownAction.Items.Add(0, LanguageLoader.GetText("String_Deactivate"));

            cmbThreatLevelAction.Items.Clear();
            cmbThreatLevelAction.Items.Add(1, LanguageLoader.GetText("String_Activate"));
            cmbThreatLevelAction.Items.Add(0, LanguageLoader.GetText("String_Deactivate"));

            // Unlike the other lookups, the threat level names are translated before binding, with
            // "String" passed alongside the DisplayMember column.
            LanguageLoader.TranslateTable(bc.StaticData.Data.Tables["ScriptWizard_ThreatLevel_GetALL"], "String", "DisplayMember");

            cmbThreatLevel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_ThreatLevel_GetALL"];
            cmbThreatLevel.DisplayMember = "DisplayMember";
            cmbThreatLevel.ValueMember = "ValueMember";

            // The grid setups take bc, StaticData or StaticData.Data, each according to the level
            // its own code reads from.
            SetupAlarmArming(bc);
            SetupRelayCommandGrid(bc);
            SetupDoorActionGrid(bc.StaticData);
            SetupLinkActionGrid(bc.StaticData.Data);
            SetupOperatorListGrid(bc.StaticData);
            // Caps badge input at the length reported by ClientData.BadgeLen.
            txtBadgeNumber.MaxLength = ClientData.BadgeLen();
        }

        private void SetupOperatorListGrid(BusinessLayerStaticClass businessLayerStaticClass)
        {
            DataSet dsData = new DataSet();
            // ToTable copies the operator rows into a new "Operator" table, so the extra
            // ShouldSend column does not change the static lookup table.
            dsData.Tables.Add(businessLayerStaticClass.Data.Tables["ScriptWizard_Operator_GetALL1"].DefaultView.ToTable("Operator"));
            DataColumn Column_ShouldSend = new DataColumn("ShouldSend", typeof(bool));

            // Gives the new checkbox column an unchecked default for the operator rows.
            Column_ShouldSend.DefaultValue = bool.FalseString;
            dsData.Tables["Operator"].Columns.Add(Column_ShouldSend);

            grdOperatorList.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            grdOperatorList.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;

            // Marks the copied rows as Unchanged, so later checkbox edits show up as modifications
            // against a clean baseline.
            dsData.AcceptChanges();
            grdOperatorList.DataSource = dsData;

            // The id and contact columns stay in the data for later use but are hidden from the
            // user.
            grdOperatorList.DisplayLayout.Bands[0].Columns["OperatorID"].Hidden = true;
            grdOperatorList.DisplayLayout.Bands[0].Columns["EMailID"].Hidden = true;
            grdOperatorList.DisplayLayout.Bands[0].Columns["PagerID"].Hidden = true;

            grdOperatorList.DisplayLayout.Bands[0].Columns["OperLogInName"].Header.Caption = LanguageLoader.GetText("String_OperatorName");
            grdOperatorList.DisplayLayout.Bands[0].Columns["FullName"].Header.Caption = LanguageLoader.GetText("ScriptWizard_grdOperatorList_OperFullName_HeaderCaption");
            grdOperatorList.DisplayLayout.Bands[0].Columns["ShouldSend"].Header.Caption = LanguageLoader.GetText("ScriptWizard_grdOperatorList_ShouldSend_HeaderCaption");

            grdOperatorList.DisplayLayout.Bands[0].Columns["ShouldSend"].Width = 50;
            grdOperatorList.DisplayLayout.Bands[0].Columns["ShouldSend"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;

            // Clicking a name cell selects the row instead of editing the text, which leaves
            // ShouldSend as the only column meant for input.
            grdOperatorList.DisplayLayout.Bands[0].Columns["OperLogInName"].CellClickAction = CellClickAction.RowSelect;
            grdOperatorList.DisplayLayout.Bands[0].Columns["FullName"].CellClickAction = CellClickAction.RowSelect;
        }
        ////3414_Start
        private void SetupDoorActionGrid(BusinessLayerStaticClass businessLayerStaticClass)
        {
            // The first item of each list (None) becomes the default for new action columns, so an
            // untouched panel or reader carries no command.
            ValueList doorActionList = new ValueList();
            doorActionList.ValueListItems.AddRange(new ValueListItem[] {new ValueListItem(DoorAction.None, LanguageLoader.GetText("String_None")),
                                                                   new ValueListItem(DoorAction.Lock, LanguageLoader.GetText("String_Lock")),
                                                                   new ValueListItem(DoorAction.Unlock, LanguageLoader.GetText("String_Unlock")),
                                                                   new ValueListItem(DoorAction.UnlockHold, LanguageLoader.GetText("ManualDoorView_UnlockHold"))});

            ValueList readerActionList = new ValueList();
            readerActionList.ValueListItems.AddRange(new ValueListItem[] {new ValueListItem(ReaderAction.None, LanguageLoader.GetText("String_None")),
                                                                   new ValueListItem(ReaderAction.Enable, LanguageLoader.GetText("String_Enable")),
                                                                   new ValueListItem(ReaderAction.Disable, LanguageLoader.GetText("String_Disable"))});

            //////Binding Data to the Grid. In order to bind data, had to create two copies of the result, one for Panels ,so that the dataset
            //////can have a unique panel for the data binding and the other is the reader table, so that it can be brought down when button for
            //////the panel is clicked. Both are used for data binding.

            DataSet dsData = new DataSet();
            // Two copies are made from separate static tables, so a panel-to-reader relation can
            // be added without touching the shared lookup data.
            dsData.Tables.Add(businessLayerStaticClass.Data.Tables["ScriptWizard_Panel_GetALL1"].DefaultView.ToTable("Panel"));
            dsData.Tables.Add(businessLayerStaticClass.Data.Tables["ScriptWizard_Reader_GetALL1"].DefaultView.ToTable("Reader"));

            //Setting a primary Key for the reference so that parent child relation can be formed and Panel number column is added to the column
            //collection
            dsData.Tables[0].PrimaryKey = new DataColumn[] { dsData.Tables[0].Columns["PnlNo"] };
            // The primary key requires unique PnlNo values, so duplicate panel numbers throw.
            // Passing false creates the relation without a foreign-key constraint, so readers
            // whose PnlRef matches no panel are still accepted.
            dsData.Relations.Add("parentChild", dsData.Tables["Panel"].Columns["PnlNo"], dsData.Tables["Reader"].Columns["PnlRef"], false);

            //Adding  Columns 'DoorAction' and 'readerAction' to the existing tables.
            DataColumn Column_DoorAction = new DataColumn("DoorAction", typeof(DoorAction));
            Column_DoorAction.DefaultValue = doorActionList.ValueListItems[0].DataValue;
            dsData.Tables[0].Columns.Add(Column_DoorAction);

            // A DataColumn can belong to only one table, so each table gets its own instance even
            // though both use the name "DoorAction". The ReaderAction columns follow the same
            // pattern.
            DataColumn Column_DoorActions = new DataColumn("DoorAction", typeof(DoorAction));
            Column_DoorActions.DefaultValue = doorActionList.ValueListItems[0].DataValue;
            dsData.Tables[1].Columns.Add(Column_DoorActions);

            DataColumn Column_ReaderAction = new DataColumn("ReaderAction", typeof(ReaderAction));
            Column_ReaderAction.DefaultValue = readerActionList.ValueListItems[0].DataValue;
            dsData.Tables[0].Columns.Add(Column_ReaderAction);

            DataColumn Column_ReaderActions = new DataColumn("ReaderAction", typeof(ReaderAction));
            Column_ReaderActions.DefaultValue = readerActionList.ValueListItems[0].DataValue;
            dsData.Tables[1].Columns.Add(Column_ReaderActions);

            // Accepts the added default values, so all rows start Unchanged before binding.
            dsData.AcceptChanges();

            grdDoorCommand.DataSource = dsData;

            //Grid to be displayed, which would have two layers. first layer would have Panels and the other having the Reader.
            //Setting certain properties to the columns to be shown.
            grdDoorCommand.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            // With MultiBand, band 0 lists the panels and band 1 lists each panel's readers
            // through the relation. The band indexes below depend on that order.
            grdDoorCommand.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;

            grdDoorCommand.DisplayLayout.Bands[0].ColHeadersVisible = false;
            grdDoorCommand.DisplayLayout.Bands[1].ColHeadersVisible = false;

            // Key and id columns are hidden by name, and any of these column keys missing from the
            // static tables would throw.
            grdDoorCommand.DisplayLayout.Bands[0].Columns["PnlNo"].Hidden = true;
            grdDoorCommand.DisplayLayout.Bands[0].Columns["DisplayMember"].Hidden = true;
            grdDoorCommand.DisplayLayout.Bands[0].Columns["ValueMember"].Hidden = true;
            grdDoorCommand.DisplayLayout.Bands[0].Columns["caObjectID"].Hidden = true;

            grdDoorCommand.DisplayLayout.Bands[1].Columns["PnlRef"].Hidden = true;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["RdrNo"].Hidden = true;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["ValueMember"].Hidden = true;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["DisplayMember"].Hidden = true;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["caObjectID"].Hidden = true;

            // Both bands share the same two value-list instances, so SelectedItemIndex in the
            // handler reflects whichever band's cell last used the list.
            grdDoorCommand.DisplayLayout.Bands[0].Columns["DoorAction"].ValueList = doorActionList;
            grdDoorCommand.DisplayLayout.Bands[0].Columns["ReaderAction"].ValueList = readerActionList;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["DoorAction"].ValueList = doorActionList;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["ReaderAction"].ValueList = readerActionList;

            grdDoorCommand.DisplayLayout.Bands[0].Columns["DoorAction"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            grdDoorCommand.DisplayLayout.Bands[0].Columns["ReaderAction"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["DoorAction"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["ReaderAction"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

            // The name columns select the row on click, which leaves only the two action dropdowns
            // open to editing.
            grdDoorCommand.DisplayLayout.Bands[0].Columns["PanelName"].CellClickAction = CellClickAction.RowSelect;
            grdDoorCommand.DisplayLayout.Bands[1].Columns["ReaderName"].CellClickAction = CellClickAction.RowSelect;
        }

        /// <summary>
        /// Only a selection made on a panel row (band 0) is copied down. Choices made on a reader
        /// row stay on that reader alone.
        /// </summary>
        private void grdDoorCommand_CellListSelect(object sender, CellEventArgs e)
        {
            //The Door Action and the reader action filled in the second pane/band(Reader actions) is populated to the 
            //dataset. This work is done on selection of value from the dropdown as below.
            if (e.Cell.Band.Index == 0)
            {
                // Walks every reader data row in the grid, not just the selected panel's children,
                // and keeps those whose PnlRef matches the panel's PnlNo. For example, choosing
                // Unlock on the panel with PnlNo 3 sets Unlock on each reader with PnlRef 3 and
                // leaves the other panels' readers as they were.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grdDoorCommand.DisplayLayout.Bands[1].GetRowEnumerator(GridRowType.DataRow))
                {
                    // Compares the two ids as text, so the match works regardless of the
                    // underlying column types.
                    if (e.Cell.Row.Cells["PnlNo"].Value.ToString() == row.Cells["PnlRef"].Value.ToString())
                    {
                        if (e.Cell.Column.Key == "DoorAction")
                        {
                            // Copies the value at the list's selected index, then Update commits
                            // the reader row to the bound DataSet right away instead of waiting
                            // for focus to leave it.
                            row.Cells["DoorAction"].Value = e.Cell.Column.ValueList.GetValue(e.Cell.Column.ValueList.SelectedItemIndex);
                            row.Update();
                        }
                        else if (e.Cell.Column.Key == "ReaderAction")
                        {
                            // Same copy and commit as the door case, applied to the reader action
                            // column. Any other column key on a panel row is ignored.
                            row.Cells["ReaderAction"].Value = e.Cell.Column.ValueList.GetValue(e.Cell.Column.ValueList.SelectedItemIndex);
                            row.Update();
                        }
                    }
                }
            }
        }
        //////3414_End
        #endregion

    }
}
