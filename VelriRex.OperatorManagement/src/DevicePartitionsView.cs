/*
 * Lets an operator list device partitions, create, rename and delete them, and choose which
 * devices belong to each. The grid grdPartitions drives the screen: selecting a row loads that
 * partition through LoadObjectFromId, rebuilds the category tree with LoadPartitionGroup, and
 * fills the tree of assigned devices with FillTvDeviceInPartion. Selecting a category in tvDevices
 * fetches its devices once and marks the assigned ones. Each check change records a key in
 * partitionList or partitionListRemove, and Save sends those lists after the partition row itself
 * is written. SetupEditMode and DelayedApplyPrivilege together enable or disable the toolbar and
 * editors from the edit state, AddingNew and the screen security level.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Messaging;
using VelriRex.KnownObjects;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

namespace VelriRex.OperatorManagement
{
    public partial class DevicePartitionsView : Form
    {
        #region Class Variables

        /// <summary>
        /// Partition id as text. It is set on grid selection, New, Cancel and
        /// LoadSelectedPartition, and read when loading assigned objects. While it is null,
        /// LoadDevicesInPartitioin returns an empty table and tvDevices_AfterSelect queries
        /// assignments with a freshly generated id.
        /// </summary>
        private string _partitionID = null;
        /// <summary>
        /// Right-click menu for category nodes of tvDevices; the constructor adds its Check All and
        /// Uncheck All items.
        /// </summary>
        ContextMenuStrip cmstripParent = new ContextMenuStrip();
        /// <summary>
        /// Device keys checked since the last load, cancel or save, waiting to be added on Save.
        /// PartitionListAdd and PartitionListRemove keep a key out of both lists at once.
        /// </summary>
        ArrayList partitionList = new ArrayList();
        /// <summary>
        /// Device keys unchecked since the last load, cancel or save, waiting to be removed on
        /// Save.
        /// </summary>
        ArrayList partitionListRemove = new ArrayList();
        /// <summary>
        /// Created anew on each successful save and used to send a coded message to the server.
        /// </summary>
        private VelriRex.Messaging.SubscriberObject AlertObject;
        private VelriRex.KnownObjects.BusinessLayerClass bc = null;
        /// <summary>
        /// Copy of the last argument given to SetupEditMode. DelayedApplyPrivilege reads it, so
        /// SetupEditMode stores it before calling that method.
        /// </summary>
        private bool isEditing;

        /// <summary>
        /// Name of the loaded partition as last seen outside edit mode. On Save, an existing
        /// partition is checked for a duplicate name only when the text differs from this value.
        /// </summary>
        private string _PreservedPartitionName = String.Empty;
        /// <summary>
        /// Text of the partition type combo, captured in SetDataBindings and reset to empty on
        /// Cancel.
        /// </summary>
        private string _PreservedPartitionGroupName = String.Empty;

        /// <summary>
        /// Passed to ClientData.AddNewPartition when New is clicked.
        /// </summary>
        private bool DelayedLookups;
        /// <summary>
        /// True from New until a successful Save, Cancel or Delete. While it is set, the type combo
        /// can be enabled, a committed combo choice is written into the new row, and a type change
        /// rebuilds the category tree.
        /// </summary>
        private bool AddingNew;
        /// <summary>
        /// Screen name passed to ClientData.GetData and ClientData.DeleteData.
        /// </summary>
        private string screenName = "Partitions";
        /// <summary>
        /// Numeric device category codes. Panels, Readers, Inputs, Relays and DVR seed deviceTypes,
        /// and TimeSchedules gets special handling in tvDevices_AfterSelect.
        /// </summary>
        public enum DeviceType
        {
            ZENMEZOServer = 0,
            Panels = 1,
            Readers = 2,
            Inputs = 3,
            Relays = 4,
            Links = 5,
            ActivityLinks = 6,
            TimeSchedules = 7,
            AccessGroups = 8,
            Personnel = 9,
            TelratixPanels = 10,
            TelratixAreas = 11,
            TelratixZones = 12,
            TelratixRelays = 13,
            Holidays = 14,
            Facility = 15,
            Format = 16,
            DVR = 17,
            PartitionGroup = 18
        };

        /// <summary>
        /// DeviceType of the combo's selected row. At 0, LoadPartitionGroups returns every group
        /// row; any other value limits the query to that type.
        /// </summary>
        private int selectedDeviceType = 0;
        #endregion
        /// <summary>
        /// Returns the key of the active grid row, otherwise of the first selected row, otherwise
        /// Guid.Empty. The key cell text must parse as a Guid, or the constructor call throws.
        /// </summary>
        private Guid CurrentItem
        {
            get
            {
                Guid tmpObjectId = Guid.Empty;
                if (grdPartitions.ActiveRow != null)
                {
                    tmpObjectId = new Guid(grdPartitions.ActiveRow.Cells[keyFieldName].Value.ToString());
                }
                else if (grdPartitions.Selected.Rows.Count > 0)
                {
                    tmpObjectId = new Guid(
                        grdPartitions.Selected.Rows[0].Cells[keyFieldName].Value.ToString()
                    );
                }
                // Every read also overwrites CurrentObjectId, so merely reading CurrentItem
                // changes the id that Save and role assignment use.
                CurrentObjectId = tmpObjectId;
                return tmpObjectId;

            }
        }

        /// <summary>
        /// Id of the partition currently bound. LoadObjectFromId, CreateNewDevice and the
        /// CurrentItem getter set it, and Save writes device and role assignments for it.
        /// </summary>
        public Guid CurrentObjectId { get; set; }

        public string KeyFieldName { get; set; }

        /// <summary>
        /// Screen security level from the constructor, compared with ScreenSecurityLevel values
        /// throughout.
        /// </summary>
        private int SecurityLevel { get; set; }

        /// <summary>
        /// Builds the trees' root nodes first, because LoadPartitionGroup and FillTvDeviceInPartion
        /// index Nodes[0] and Nodes[1]. The grid is filled before SetupEditMode, which counts its
        /// rows. A non-empty selectPartitionId loads and selects that partition at the end; the
        /// default value equals Guid.Empty and skips that step.
        /// </summary>
        public DevicePartitionsView(string keyFieldName, Guid currentObjectId, int securityLevel, System.Guid selectPartitionId = default(Guid))
        {
            InitializeComponent();

            // Create top nodes
            tvDevices.Nodes.Clear();
            // Clearing removes the designer's "Root" nodes, so each tree holds only the two roots
            // added below.
            tvDevicesInPartition.Nodes.Clear();

            UltraTreeNode uNode = null;

            // The node is cloned into each tree so each tree owns its own copy. Nodes[0] is the
            // String_Device root and Nodes[1] is the String_Configuration root; LoadPartitionGroup
            // chooses between them with deviceTypes.
            uNode = new UltraTreeNode();
            uNode.Text = VelriRex.Languages.LanguageLoader.GetText("String_Device");
            uNode.LeftImages.Add(ImageLoader.GetImage("Folder"));
            uNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            tvDevices.Nodes.Add(uNode.Clone());
            tvDevicesInPartition.Nodes.Add(uNode.Clone());

            uNode = new UltraTreeNode();
            uNode.Text = VelriRex.Languages.LanguageLoader.GetText("String_Configuration");
            uNode.LeftImages.Add(ImageLoader.GetImage("Folder"));
            uNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            tvDevices.Nodes.Add(uNode.Clone());
            tvDevicesInPartition.Nodes.Add(uNode.Clone());
            
            DataSet dsRoles = ClientData.GetResultSet("AllRoleAssignToAllPartition");
            SecurityLevel = securityLevel;
            // Only the partitions grid gets the application title; the owned-partitions grid then
            // has its caption text blanked.
            GridFormatter.ApplyVisualStyleToGrid(ref this.grdPartitions, LanguageLoader.GetText("GUI_APP_TITLE"));
            GridFormatter.ApplyVisualStyleToGrid(ref this.grdOwnedPartitions);
            grdOwnedPartitions.Text = "";
            SetLanguageResource();

            // currentObjectId chooses which grid row gets focus after the data is bound.
            SetupGrid(currentObjectId);
            SetupEditMode(false);
            LoadDevieTypes();
            LoadPartitionGroup();
            // The device tree stays hidden while the operator has no partitions.
            tvDevices.Visible = (grdPartitions.Rows.Count > 0);
            StartPosition = FormStartPosition.CenterScreen;
            // Runs after SetupEditMode so that the level-specific rules win. Under ReadOnly, for
            // example, SetupEditMode disables the grid and this call enables it again.
            DelayedApplyPrivilege(SecurityLevel);

            // Both handlers act on the children of tvDevices.ActiveNode at the time the menu item
            // is clicked.
            cmstripParent.Items.Add(LanguageLoader.GetText("String_Check_All"),
                           ImageLoader.GetImage("tick"),
                           PerformCheckAllChild);
            cmstripParent.Items.Add(LanguageLoader.GetText("String_UnCheck_All"),
                            ImageLoader.GetImage("Uncheck"),
                            PerformUnCheckAllChild);
            
            if (selectPartitionId != System.Guid.Empty)
            {
                LoadSelectedPartition(selectPartitionId);
            }
        }

        private void alertSubscriber_DataEvent(object sender, DataEventArgs sde)
        {
        }

        private void alertSubscriber_DisconnectEvent(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Loads the partition, rebuilds the category tree, then activates and selects each grid
        /// row whose cell 1 text equals the id in Guid.ToString form. Cell 1 is read as the
        /// partition id, as in grdPartitions_AfterSelectChange. If several rows match, the last one
        /// stays active.
        /// </summary>
        public void LoadSelectedPartition(Guid partitionID)
        {
            _partitionID = partitionID.ToString();
            LoadObjectFromId(new Guid(_partitionID));
            LoadPartitionGroup();

            for (int i = 0; i < grdPartitions.Rows.Count; i++)
            {
                if(((UltraGridRow)(grdPartitions.Rows[i])).Cells[1].Text == _partitionID)
                {
                    grdPartitions.ActiveRow = grdPartitions.Rows[i];
                    grdPartitions.Rows[i].Selected = true;
                }
            }
        }
        /// <summary>
        /// Replaces the designer's fixed texts with localized strings. The tab control has a single
        /// tab, index 0.
        /// </summary>
        private void SetLanguageResource()
        {
            this.Text = LanguageLoader.GetText("String_SetupPartition");
            toolStripBtnNew.Text = LanguageLoader.GetText("String_Toolbar_NewShortCut");
            toolStripBtnDelete.Text = LanguageLoader.GetText("String_Toolbar_DeleteShortCut");
            toolStripBtnSave.Text = LanguageLoader.GetText("String_Toolbar_SaveShortCut");
            toolStripBtnCancel.Text = LanguageLoader.GetText("String_Toolbar_CancelShortCut");
            toolStripBtnClose.Text = LanguageLoader.GetText("String_CloseShortCut");
            lblListDevicesInPartition.Text = LanguageLoader.GetText("String_List_Of_Devices_in_Current_Partition");
            lblListPartitionsOwnCurDevice.Text = LanguageLoader.GetText("String_List_Of_Partition_Own_Current_Device");
            lblPatritionName.Text = LanguageLoader.GetText("SetupPartitionForm_PartitionName") + ":";
            lblParitionType.Text = LanguageLoader.GetText("String_Partition_Type");
            tbPartitions.Tabs[0].Text = LanguageLoader.GetText("String_Partition_And_Groups");
        }
        /// <summary>
        /// Binds the first result table. When there is data, it focuses a row and hides every
        /// column except PartitionName, which gets a localized caption. With no data, no row is
        /// focused and the column layout is left as bound.
        /// </summary>
        private void SetupGrid(Guid pCurrentObjectId)
        {

            DataSet rdsGetGridResultSet = GetGridResultSet;
            grdPartitions.DataSource = rdsGetGridResultSet.Tables[0];
            if (Telratix.Common.MiscUtils.GotData(rdsGetGridResultSet))
            {
                FocusCurrentItem(rdsGetGridResultSet, pCurrentObjectId);
                foreach (UltraGridColumn ugrGridColumn in (grdPartitions.DisplayLayout.Rows.Band.Columns))
                {
                   ugrGridColumn.Hidden = true;
                }
                if (grdPartitions.DisplayLayout.Bands[0].Columns.IndexOf("PartitionName") > -1) 
                {
                    grdPartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Hidden = false;
                    grdPartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Header.Caption = VelriRex.Languages.LanguageLoader.GetText("SetupPartitionForm_PartitionName");                
                }
 
            }
        }

        /// <summary>
        /// In edit mode only Save and Cancel stay active, and the grid is disabled so the selection
        /// cannot change during an edit. The switch then applies the security level. The type combo
        /// is first disabled and is enabled again only by CreateAndEditOnly or by
        /// DelayedApplyPrivilege while AddingNew is set. The last step allows Delete only when rows
        /// exist.
        /// </summary>
        private void SetupEditMode(bool pEditMode)
        {
            toolStripBtnCancel.Enabled = pEditMode;
            toolStripBtnSave.Enabled = pEditMode;
            toolStripBtnDelete.Enabled = !pEditMode && (grdPartitions.Rows.Count > 0);
            toolStripBtnClose.Enabled = !pEditMode;
            toolStripBtnNew.Enabled = !pEditMode;

            // The grid is disabled while editing, so grdPartitions_AfterSelectChange cannot
            // discard pending check lists mid-edit.
            grdPartitions.Enabled = !pEditMode;
            cboPartitionType.Enabled = false;
           
            if (!pEditMode)
            {
                // Runs only outside edit mode and before the per-level rules below, which can
                // override what it sets.
                ToolbarHelper.ApplyToolStripPrivilege(tlMain,"Operators");
            }

            // Stored before the switch, because DelayedApplyPrivilege reads isEditing.
            isEditing = pEditMode;

            if (!pEditMode) // We are enabling controls
            {
                // Outside edit mode, every level except CreateOnly first enables the grid, name
                // box, device tree and type combo. ReadOnly disables them again in the switch
                // below.
                SetEnableControls(SecurityLevel != ((int)VelriRex.KnownObjects.ScreenSecurityLevel.CreateOnly));
                // The name box is editable only when partitions exist and the loaded one is not
                // the admin partition.
                txtPartitionName.Enabled = (!IsAdminPartition && (grdPartitions.Rows.Count > 0));
            }

            switch (SecurityLevel)
            {
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.FullAccess):
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.EnrollmentOnly):
                    DelayedApplyPrivilege(SecurityLevel);
                    break;
                // ReadOnly example: SetEnableControls(true) ran above, then this case disables the
                // grid, name box, tree and combo along with New and Delete.
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.ReadOnly):
                    SetEnableControls(false);
                    toolStripBtnNew.Enabled =
                    toolStripBtnDelete.Enabled =
                        false;
                    break;
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.CreateOnly):
                    toolStripBtnDelete.Enabled = false;
                    DelayedApplyPrivilege(SecurityLevel);
                    break;
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.EditOnly):
                    toolStripBtnNew.Enabled = false;
                    toolStripBtnDelete.Enabled = false;
                    break;
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.CreateAndEditOnly):
                    toolStripBtnDelete.Enabled = false;
                    cboPartitionType.Enabled = true;
                    break;
            }

            // Delete may only stay enabled when the grid has rows; a level that already disabled
            // it is left as it is.
            if (toolStripBtnDelete.Visible && toolStripBtnDelete.Enabled)
            {
                toolStripBtnDelete.Enabled = (grdPartitions.Rows.Count > 0);
            }
        }

        /// <summary>
        /// Second pass that depends on isEditing, AddingNew and IsAdminPartition, so the
        /// constructor, SetupEditMode and SetDataBindings call it after those change. Levels not
        /// listed here, such as EditOnly and CreateAndEditOnly, are left unchanged.
        /// </summary>
        public void DelayedApplyPrivilege(int seclevel)
        {
            switch (seclevel)
            {
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.FullAccess):
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.EnrollmentOnly):
                    // Delete needs a non-admin partition, no edit in progress and at least one
                    // row; the type combo is editable only for a partition being created.
                    toolStripBtnDelete.Enabled = !IsAdminPartition && !isEditing && (grdPartitions.Rows.Count > 0);
                    cboPartitionType.Enabled = AddingNew;

                    break;
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.ReadOnly):
                    grdPartitions.Enabled = true;
                    tvDevices.Enabled = false;
                    txtPartitionName.Enabled = false;
                    cboPartitionType.Enabled = false;

                    break;
                // CreateOnly allows typing a name only during an edit and never allows changes in
                // the assigned-devices tree.
                case ((int)VelriRex.KnownObjects.ScreenSecurityLevel.CreateOnly):
                    txtPartitionName.Enabled = isEditing;
                    cboPartitionType.Enabled = AddingNew;
                    tvDevicesInPartition.Enabled = false;

                    break;
            }
        }

        /// <summary>
        /// The chained assignment gives all four controls the same enabled state.
        /// </summary>
        private void SetEnableControls(bool b)
        {
            grdPartitions.Enabled =
                txtPartitionName.Enabled =
                tvDevices.Enabled = 
                cboPartitionType.Enabled = b;
        }


        /// <summary>
        /// Fills the type combo from LoadPartitionGroups, adds an "All Devices" row with DeviceType
        /// 0, translates the names and hides three listed types with a row filter. It is called
        /// only from the constructor, while selectedDeviceType is still 0, so the query returns
        /// every group.
        /// </summary>
        private void LoadDevieTypes()
        {
            DataSet objDataSet = LoadPartitionGroups();
            DataRow newItem = objDataSet.Tables[0].NewRow();
            newItem["PartGroupName"] = "All Devices";
            newItem["DeviceType"] = 0;
            objDataSet.Tables[0].Rows.Add(newItem);

            LanguageLoader.TranslateTable(objDataSet.Tables[0], "String", "PartGroupName");
            DataView dv = new DataView(objDataSet.Tables[0]);
            // The filter acts on the view only; the table keeps every row, including the added
            // one.
            dv.RowFilter  = " DeviceType NOT IN (15,18,36)";
            cboPartitionType.DataSource = dv;
            cboPartitionType.DisplayMember = "PartGroupName";
            cboPartitionType.ValueMember = "DeviceType";
            // CheckIntNull reads 0 from the added row, so "All Devices" starts selected. That
            // selection raises SelectedValueChanged, which sets selectedDeviceType to 0.
            cboPartitionType.SelectedValue = Telratix.Common.MiscUtils.CheckIntNull("DeviceType", newItem);
        }


        /// <summary>
        /// Rebinds the name box to partition.partitionName, records the stored name, selects the
        /// type from the first row of the first table, and locks both editors for the admin
        /// partition. DelayedApplyPrivilege then reapplies the level rules, which can enable or
        /// disable the combo again. Does nothing while bc is null.
        /// </summary>
        private void SetDataBindings()
        {
            if (bc != null)
            {
                DataSet ds = bc.WriteData.Data;
                // Bindings are cleared first because adding a second binding for the same Text
                // property makes WinForms throw.
                txtPartitionName.DataBindings.Clear();
                txtPartitionName.DataBindings.Add(new Binding("Text", ds, "partition.partitionName"));
                txtPartitionName.Enabled = ! IsAdminPartition;
                // Read right after binding, so it holds the stored name rather than anything
                // typed.
                _PreservedPartitionName = txtPartitionName.Text;
                if (Telratix.Common.MiscUtils.GotData(ds))
                {   
                    cboPartitionType.SelectedValue = Telratix.Common.MiscUtils.CheckIntNull("DeviceType", ds.Tables[0].Rows[0]);
                }
                cboPartitionType.Enabled = !IsAdminPartition;
                _PreservedPartitionGroupName = cboPartitionType.Text;

                DelayedApplyPrivilege(SecurityLevel);
            }
        }

        /// <summary>
        /// Picks the row to focus after a delete: the row above the active (or first selected) row,
        /// or the next row when the current one is index 0. Examples: index 3 gives row 2; index 0
        /// with 5 rows gives row 1; index 0 with 1 row gives row 0. It returns Empty when nothing
        /// is active or selected. It must run before SetupGrid reloads the rows.
        /// </summary>
        public Guid GetPrevItem(string pKeyFieldName)
        {
            Guid tmpObjectid = Guid.Empty;
            if (grdPartitions.ActiveRow != null && grdPartitions.ActiveRow.Index > -1)
            {
                int ctr = grdPartitions.ActiveRow.Index;
                if (ctr.Equals(0))
                {
                    if (ctr.Equals(0) && grdPartitions.Rows.Count > 1)
                    {
                        ctr++;
                    }
                }
                else
                {
                    ctr--;
                }
                tmpObjectid = new Guid(grdPartitions.Rows[ctr].Cells[pKeyFieldName].Value.ToString());
            }
            else if (grdPartitions.Selected.Rows.Count > 0)
            {                
                int ctr = grdPartitions.Selected.Rows[0].Index;
                if (ctr.Equals(0))
                {
                    if (ctr.Equals(0) && grdPartitions.Rows.Count > 1)
                    {
                        ctr++;
                    }
                }
                else
                {
                    ctr--;
                }
                tmpObjectid = new Guid(grdPartitions.Rows[ctr].Cells[pKeyFieldName].Value.ToString());
            }
            else
            {
                tmpObjectid = Guid.Empty;
            }
            return tmpObjectid;
        }


        /// <summary>
        /// True while the Close button is disabled; SetupEditMode sets Close to the opposite of its
        /// argument.
        /// </summary>
        private bool editMode
        {
            get { return !toolStripBtnClose.Enabled; }
        }

        /// <summary>
        /// Sets the focus of the current grid item to the item sent in pCurrentObjectId
        /// </summary>
        /// <param name="ds">Dataset containing the items</param>
        /// <param name="pCurrentObjectId">Object to be focused</param>
        private void FocusCurrentItem(DataSet ds, Guid pCurrentObjectId)
        {
            if (pCurrentObjectId.Equals(Guid.Empty))
            {
                if (grdPartitions.Rows.Count > 0)
                {
                    grdPartitions.ActiveRow = grdPartitions.Rows[0];
                    grdPartitions.Rows[0].Selected = true;                
                }
            }
            else
            {           
                bool objFound = false;
                int ctr = -1;
                UltraGridRow objRow = null;

                // ctr counts DataTable rows, and GetRowWithListIndex maps that list position to
                // its grid row, so the match holds even after the grid is sorted. Example: an id
                // in the third DataRow gives ctr 2.
                foreach (DataRow objRec in ds.Tables[0].Rows)
                {
                    ctr++;
                    if (objRec[keyFieldName].ToString().Equals(pCurrentObjectId.ToString()))
                    {
                        objRow = grdPartitions.Rows.GetRowWithListIndex(ctr);
                        objFound = true;
                        break;
                    }
                }

                // An id not found in the data falls back to the first row.
                if ((!objFound) && (grdPartitions.Rows.Count > 0))
                {
                    grdPartitions.ActiveRow = grdPartitions.Rows[0];
                    grdPartitions.Rows[0].Selected = true;
                }

                if (objRow != null)                
                {
                    // Clears any other selection so exactly the found row is selected, scrolled
                    // into view and active.
                    grdPartitions.Selected.Rows.Clear();
                    grdPartitions.Selected.Rows.Add(objRow);
                    grdPartitions.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(objRow);
                    grdPartitions.ActiveRow = objRow;                
                }
            }
        }

        /// <summary>
        /// True only when the main table's first row has PartitionName equal to "Admin Partition",
        /// ignoring case. It is false when nothing is loaded or the table is empty. Renames, type
        /// changes, check changes and deletes are blocked while it is true.
        /// </summary>
        private bool IsAdminPartition
        {
            get
            {
                bool isAdminPartition = false;
                if (bc != null)
                {
                    DataRow objCurRow = (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0) ? bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0] : null;
                    if (objCurRow != null)
                    {
                        isAdminPartition = String.Compare("Admin Partition", objCurRow["PartitionName"].ToString(), true).Equals(0);
                    }
                }
                return isAdminPartition;
            }
        }


        /// <summary>
        /// Any row returned by the "checkpartition" query counts as the name being taken. A null
        /// result, no tables or no rows count as free.
        /// </summary>
        private bool CheckExistsPartitionName(string partitionName)
        {
            bool foundPartition = false;
            DataSet rsGetAllObjects = new DataSet();
            QueryParamList qpParam = new QueryParamList();

            qpParam.AddParam("PartitionName", System.Data.DbType.String, partitionName);

            rsGetAllObjects = ClientData.GetResultSet("checkpartition", qpParam);

            if ((rsGetAllObjects != null) && (rsGetAllObjects.Tables.Count > 0) && rsGetAllObjects.Tables[0].Rows.Count > 0)
            {
                foundPartition = true;
            }

            return foundPartition;
        }

        /// <summary>
        /// Load all the available panels for the current partition that are not assigned to the current partiion.
        /// </summary>
        /// <returns></returns>
        public DataSet LoadAvailableObjects(int key, Guid OperatorID, Guid PartitionID)
        {
            DataSet rsGetAllObjects = new DataSet();
            QueryParamList qpParam = new QueryParamList();

            qpParam.AddParam("ID", System.Data.DbType.Int32, key);
            // Type 0 requests the available objects; LoadAssignedObjects sends Type 1 to the same
            // "getallobjects" query with the other parameters unchanged.
            qpParam.AddParam("Type", System.Data.DbType.Int32, 0);
            qpParam.AddParam("OperatorID", System.Data.DbType.Guid, OperatorID);
            qpParam.AddParam("PartitionID", System.Data.DbType.Guid, PartitionID);

            rsGetAllObjects = ClientData.GetResultSet("getallobjects", qpParam);

            return rsGetAllObjects;
        }

        /// <summary>
        /// Adds a WHERE clause only when selectedDeviceType is non-zero. Example: 4 produces "where
        /// DeviceType =4" before the ORDER BY. The value is an int, so only digits are inserted
        /// into the SQL text.
        /// </summary>
        public DataSet LoadPartitionGroups()
        {
            DataSet dsPartitionGroups = new DataSet();
            string filter = (this.selectedDeviceType == 0) ? "" : string.Format(" where DeviceType ={0}", this.selectedDeviceType);


            dsPartitionGroups = ClientData.SqlQuery(string.Format(@"Select [PartGroupID],[DeviceType],PartGroupName from PartitionGroup {0} Order By DeviceType", filter));


            return dsPartitionGroups;
        }


        /// <summary>
        /// Load all the available doors for the current tree node that are assigned to the current partition, 
        /// the the associated manager id checked
        /// </summary>
        /// <returns></returns>
        public DataSet LoadAssignedObjects(int key, Guid OperatorID, Guid PartitionID)
        {
            DataSet rsGetAllObjects = new DataSet();
            QueryParamList qpParam = new QueryParamList();

            qpParam.AddParam("ID", System.Data.DbType.Int32, key);
            // Same parameters as LoadAvailableObjects except Type 1.
            qpParam.AddParam("Type", System.Data.DbType.Int32, 1);
            qpParam.AddParam("OperatorID", System.Data.DbType.Guid, OperatorID);
            qpParam.AddParam("PartitionID", System.Data.DbType.Guid, PartitionID);

            rsGetAllObjects = ClientData.GetResultSet("getallobjects", qpParam);

            return rsGetAllObjects;
        }

        /// <summary>
        /// Sets images on a category node's children. Image 3 (TableChecked.bmp) marks assigned
        /// devices and image 2 (Table.bmp) unassigned ones. When pSetchekState is true, every child
        /// defaults to the assigned image. Otherwise every child defaults to unassigned, and the
        /// children listed in the assigned set get the assigned image and a check. With no assigned
        /// rows, every child is unassigned.
        /// </summary>
        private void PartitionInfoForDevices(int key, UltraTreeNode pParentNode, DataSet pDsAvailObjects, DataSet pDsAssignedObjects, bool pSetchekState)
        {
            if (Telratix.Common.MiscUtils.GotData(pDsAssignedObjects))
            {
                if (pSetchekState)
                {
                    pParentNode.Nodes.Override.NodeAppearance.Image = imglst.Images[3];
                    if (pDsAssignedObjects.Tables[0].Rows.Count != pDsAvailObjects.Tables[0].Rows.Count)
                    {
                        // Available rows not in the assigned set get the unassigned image, and
                        // their check state is left as it is.
                        DataTable _dtDifferences = pDsAvailObjects.Tables[0].AsEnumerable()
                                                       .Except(pDsAssignedObjects.Tables[0].AsEnumerable())
                                                       .CopyToDataTable<DataRow>();

                        SetImageForPartitionInfoDevices(pParentNode, _dtDifferences, imglst.Images[2], false);
                    }
                }
                else
                {
                    pParentNode.Nodes.Override.NodeAppearance.Image = imglst.Images[2];
                    SetImageForPartitionInfoDevices(pParentNode, pDsAssignedObjects.Tables[0], imglst.Images[3], true);
                    return;
                }
            }
            else
            {
                pParentNode.Nodes.Override.NodeAppearance.Image = imglst.Images[2];
            }
        }
        /// <summary>
        /// Sets the image of the child nodes whose keys are listed in the table
        /// </summary>
        /// <param name="pParentNode">Node whose child nodes are updated</param>
        /// <param name="pDt">DataTable which consists of all of the items whose image needs to be changed</param>
        /// <param name="img">Image to replace with</param>
        /// <param name="chkstat">Whether the nodes are checked as well</param>
        private void SetImageForPartitionInfoDevices(UltraTreeNode pParentNode, DataTable pDt, Image img, bool chkstat)
        {
            // Each row's caObjectID is looked up among the child node keys; rows with no matching
            // child are skipped.
            foreach (DataRow dr in pDt.Rows)
            {
                if (pParentNode.Nodes.Exists((Telratix.Common.MiscUtils.CheckNull("caObjectID", dr))))
                {
                    UltraTreeNode objNode = pParentNode.Nodes[(Telratix.Common.MiscUtils.CheckNull("caObjectID", dr))];
                    if (objNode != null)
                    {
                        if (chkstat)
                        {
                            objNode.CheckedState = CheckState.Checked;
                        }
                        objNode.Override.NodeAppearance.Image = img;
                    }
                }
            }
        }

        /// <summary>
        /// Set the checkbox for all the nodes that are assigned to the current partition
        /// </summary>
        private void LoadAssignedDevices(TreeNodesCollection selectednode)
        {
            // Walks the collection recursively. Only level-2 nodes are reset to unchecked and then
            // checked when their Tag equals column 2 of any assigned row. Nothing changes when no
            // partition id is set or the partition has no assigned rows.
            if (this._partitionID != null)
            {
                Guid id = System.Guid.NewGuid();
                Guid pid = new Guid(this._partitionID);

                DataSet rds = LoadAssignedObjects(0, ClientData.CurrentOperator.OperatorId, pid);
                if (rds.Tables.Count > 0 && rds.Tables[0].Rows.Count > 0)
                {//partition exists								
                    string tmp2;

                    foreach (UltraTreeNode objNode in selectednode)
                    {
                        if (objNode.Level == 2)
                        {
                            objNode.CheckedState = CheckState.Unchecked;

                            for (int j = 0; j < rds.Tables[0].Rows.Count; j++)
                            {
                                tmp2 = rds.Tables[0].Rows[j][2].ToString();
                                string tmp3 = rds.Tables[0].Rows[j][1].ToString();

                                if (objNode.Tag.ToString() == tmp2.ToString())
                                {
                                    objNode.CheckedState = CheckState.Checked;
                                }
                            }
                        }
                        if (objNode.HasNodes)
                        {
                            LoadAssignedDevices(objNode.Nodes);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears the pending lists first so checks made for the previous partition are never saved
        /// against the new one. Cell 1 is read as the partition id. The owned-partitions grid is
        /// emptied because it described a device of the old tree.
        /// </summary>
        private void grdPartitions_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            partitionList.Clear();
            partitionListRemove.Clear();

            if (grdPartitions.Selected.Rows.Count > 0)
            {
                tvDevices.Enabled = true;
                _partitionID = grdPartitions.Selected.Rows[0].Cells[1].Value.ToString();
                LoadObjectFromId(new Guid(_partitionID));
                LoadPartitionGroup();
                FillTvDeviceInPartion();
            }
            grdOwnedPartitions.DataSource = null;            
        }

        /// <summary>
        /// Moves a key out of the removal list and adds it once to the addition list. Example:
        /// unchecking K gives remove=[K], add=[]; checking K again gives remove=[], add=[K].
        /// </summary>
        public void PartitionListAdd(string s)
        {
            int index = partitionListRemove.IndexOf(s);
            if (index > -1)
            {
                partitionListRemove.RemoveAt(index);
            }

            if (partitionList.IndexOf(s) < 0)
            {
                partitionList.Add(s);
            }
        }

        /// <summary>
        /// Mirror of PartitionListAdd: moves a key out of the addition list and adds it once to the
        /// removal list.
        /// </summary>
        public void PartitionListRemove(string s)
        {
            int index = partitionList.IndexOf(s);
            if (index > -1)
            {
                partitionList.RemoveAt(index);
            }

            if (partitionListRemove.IndexOf(s) < 0)
            {
                partitionListRemove.Add(s);
            }
        }

        /// <summary>
        /// Cancels every check change while the admin partition is loaded, including changes made
        /// by Check All and Uncheck All.
        /// </summary>
        private void tvDevices_BeforeCheck(object sender, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs e)
        {
            if (IsAdminPartition)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Category nodes use the Standard style, so only device children (CheckBox style from the
        /// tree override) raise this event. Each change records the node key and enters edit mode.
        /// </summary>
        private void tvDevices_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {

            if (e.TreeNode.CheckedState == CheckState.Checked)
            {
                PartitionListAdd(e.TreeNode.Key);
                SetupEditMode(true);
            }
            else
            {
                PartitionListRemove(e.TreeNode.Key);
                SetupEditMode(true);
            }
        }
        /// <summary>
        /// Ignored under ReadOnly. The node under the pointer is activated and selected, and the
        /// menu opens only for category nodes (parent at level 0) whose devices are already loaded.
        /// Exceptions are swallowed.
        /// </summary>
        private void tvDevices_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (SecurityLevel.Equals(Convert.ToInt32(KnownObjects.ScreenSecurityLevel.ReadOnly))) { return; }
                    UltraTreeNode node = tvDevices.GetNodeFromPoint(e.X, e.Y);
                    if (node != null)
                    {
                        this.tvDevices.ActiveNode = node;
                        node.Selected = true;
                        if (this.tvDevices.ActiveNode.Parent != null && this.tvDevices.ActiveNode.Parent.Level == 0)
                            if (this.tvDevices.ActiveNode.Nodes.Count > 0)
                                this.cmstripParent.Show(this.tvDevices, e.Location);
                    }
                }
            }
            catch { }
        }
        private void PerformCheckAllChild(object sender, EventArgs e)
        {
            CheckUncheckAllChild(true);
        }

        private void PerformUnCheckAllChild(object sender, EventArgs e)
        {
            CheckUncheckAllChild(false);
        }

        /// <summary>
        /// AfterCheck stays attached, so each child changed here passes through PartitionListAdd or
        /// PartitionListRemove and enters edit mode. If ActiveNode is null, the exception is
        /// swallowed.
        /// </summary>
        private void CheckUncheckAllChild(bool isCheckAll)
        {
            try
            {
                foreach (UltraTreeNode afterNode in this.tvDevices.ActiveNode.Nodes)
                {
                    afterNode.CheckedState = (isCheckAll) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            catch { }
        }

        /// <summary>
        /// CreateNewDevice makes a new row with a fresh id, then the bindings are rebuilt for it.
        /// Pending lists are emptied, categories are rebuilt, and the assigned-devices tree is
        /// emptied before edit mode starts.
        /// </summary>
        private void toolStripBtnNew_Click(object sender, EventArgs e)
        {
            CreateNewDevice();
            SetDataBindings();
            txtPartitionName.Focus();
            // CurrentObjectId now holds the id generated by CreateNewDevice, so tree loads and
            // Save use the new partition.
            _partitionID = CurrentObjectId.ToString();
            partitionList.Clear();
            partitionListRemove.Clear();

            LoadPartitionGroup();

            tvDevices.Visible = tvDevices.Enabled = true;

            tvDevicesInPartition.Nodes[0].Nodes.Clear();
            tvDevicesInPartition.Nodes[1].Nodes.Clear();
            SetupEditMode(true);
        }


        /// <summary>
        /// Removals are sent before additions. Both use the keys collected from the tree since the
        /// last load or save, converted to Guids. A key that is not a GUID string throws here. The
        /// errors of both are returned.
        /// </summary>
        public string SaveDevicePartitions(Guid partitionid)
        {
            DataSet dsPartition = new DataSet();
            QueryParamList qp = new QueryParamList();
            QueryParamList partitionremove = new QueryParamList();
            Guid id;

            // Each key adds another caObjectID parameter to one list. Example: two unchecked keys
            // send two caObjectID parameters in a single DeletePartition call.
            for (int i = 0; i < this.partitionListRemove.Count; i++)
            {				
                id = new Guid(this.partitionListRemove[i].ToString());
                partitionremove.AddParam("caObjectID", System.Data.DbType.Guid, id);
            }			

           string strTmp = ClientData.DeletePartition(partitionid, partitionremove, true);

            for (int i = 0; i < partitionList.Count; i++)
            {
                id = new Guid(partitionList[i].ToString());
                qp.AddParam("caObjectID", System.Data.DbType.Guid, id);
            }

            strTmp += ClientData.AddToPartition(partitionid, qp, System.Guid.Empty);
            // Runs a parameterless stored query after both changes; its result is not used.
            ClientData.GetResultSet("InsertDefaultValuesToAllPartition", new QueryParamList());
            return strTmp;
        }

        /// <summary>
        /// Rebuilds the current role's full partition list: each stored assignment with a non-empty
        /// PartitionID keeps its Restriction, and CurrentObjectId is appended with Restriction 0.
        /// The whole list is sent in one call and its message is returned.
        /// </summary>
        public string SaveRolesPartitions(Guid partitionid)
        {
            List<RolePartition> roleassignedpartitions = new List<RolePartition>();
            QueryParamList qp = new QueryParamList();
            qp.AddParam("RoleID", System.Data.DbType.Guid, ClientData.CurrentOperator.RoleId);
            DataSet objds = ClientData.GetResultSet("getassignedpartitionsbyroleid", qp);
            RolePartition assignedPartition = null;
            if (Telratix.Common.MiscUtils.GotData(objds))
            {
                foreach (DataRow objrow in objds.Tables[0].Rows)
                {
                    string assignedPartitionId = Telratix.Common.MiscUtils.CheckNull("PartitionID", objrow);
                    if (!string.IsNullOrEmpty(assignedPartitionId))
                    {
                        assignedPartition = new RolePartition() { PartitionId = System.Guid.Parse(assignedPartitionId), Restriction = Telratix.Common.MiscUtils.CheckIntNull("Restriction", objrow) };
                        roleassignedpartitions.Add(assignedPartition);
                    }
                }
            }
            assignedPartition = new RolePartition() { PartitionId = CurrentObjectId, Restriction = 0 };

            roleassignedpartitions.Add(assignedPartition);

            return ClientData.AddRemoveOperatorToFromRolePartitions(roleassignedpartitions, ClientData.CurrentOperator.RoleId);

        }

        /// <summary>
        /// Stops on a blank name, then on a duplicate name. Focus moves to the tree and the row
        /// edit ends, so the typed name reaches the data row. Device assignments, role assignments,
        /// grid reload and the server message all run only when SaveChanges succeeds.
        /// </summary>
        private void toolStripBtnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPartitionName.Text.Trim()))
            {
                MessageBox.Show("Enter Partition Name", LanguageLoader.GetText("String_Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            bool isPartitionExists = false;
            if (AddingNew)
            {
                // The duplicate check receives the untrimmed text, although the blank check above
                // trims it.
                isPartitionExists = CheckExistsPartitionName(txtPartitionName.Text);
            } 
            else if (!AddingNew && !_PreservedPartitionName.Equals(txtPartitionName.Text))
            {
                isPartitionExists = CheckExistsPartitionName(txtPartitionName.Text);
            }
            if (isPartitionExists)
            {
                MessageBox.Show("Duplicate partition name is not allowed.", LanguageLoader.GetText("String_Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string errString = null;
            // Moving focus off the text box lets the binding push its text into the data source
            // before the row's EndEdit.
            tvDevices.Focus();
            bc.WriteData.Data.Tables[0].Rows[0].EndEdit();

            if (SaveChanges(ref errString))
            {                                
                // errString now holds only the assignment messages, because SaveChanges succeeded
                // with an empty message.
                errString = SaveDevicePartitions(CurrentObjectId);
                // Role partitions are not written when the current operator's role has this one
                // fixed id.
                if (!ClientData.CurrentOperator.RoleId.Equals(Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139")))
                {
                    SaveRolesPartitions(CurrentObjectId);
                }                
                // Reloads the grid focused on the saved partition, then leaves edit mode and
                // clears AddingNew.
                SetupGrid(CurrentObjectId);
                tvDevices.Visible = (grdPartitions.Rows.Count > 0);
                SetupEditMode(false);
                AddingNew = false;
                // A new subscriber is created on every save. Its handlers are attached, it is
                // activated, and then it sends coded message 444 carrying the partition id.
                AlertObject = new VelriRex.Messaging.SubscriberObject("CardAccess_OperatorPartition");
                AlertObject.DataEvent -= new VelriRex.Messaging.DataEventHandler(alertSubscriber_DataEvent);
                AlertObject.DataEvent += new VelriRex.Messaging.DataEventHandler(alertSubscriber_DataEvent);
                AlertObject.DisconnectEvent -= new EventHandler(alertSubscriber_DisconnectEvent);
                AlertObject.DisconnectEvent += new EventHandler(alertSubscriber_DisconnectEvent);
                AlertObject.Active = true;
                caCodedMessageData obMsg = new caCodedMessageData();
                obMsg.CodedMessageId = 444;
                obMsg.CodedMessageStr = CurrentObjectId.ToString();
                obMsg.AcknowledgeCount = 0;
                obMsg.ackOperator = CurrentObjectId;
                AlertObject.SendToServer(1234, "", obMsg);
                // Pending assignments are dropped once the row is saved (a refused one is shown
                // below); a failed save keeps them.
                partitionList.Clear();
                partitionListRemove.Clear();
                if (!string.IsNullOrEmpty(errString))
                {
                    MessageBox.Show(errString, LanguageLoader.GetText("String_Error"));
                }
            }
            else
            {
                MessageBox.Show(errString, LanguageLoader.GetText("String_Error"));
            }
        }

        /// <summary>
        /// Reloads the partition of the grid's current row, which also resets CurrentObjectId
        /// through CurrentItem, and rebuilds both trees. Pending check lists and preserved names
        /// are discarded, and the view leaves edit mode.
        /// </summary>
        private void toolStripBtnCancel_Click(object sender, EventArgs e)
        {
            _partitionID = CurrentItem.ToString();
            LoadObjectFromId(CurrentItem);
            LoadPartitionGroup();
            FillTvDeviceInPartion();
            tvDevices.Visible = (grdPartitions.Rows.Count > 0);
            SetupEditMode(false);
            grdOwnedPartitions.DataSource = null;
            AddingNew = false;

            _PreservedPartitionName = String.Empty;
            _PreservedPartitionGroupName = String.Empty;
            partitionList.Clear();
            partitionListRemove.Clear();
        }

        /// <summary>
        /// The generic screen delete runs first; the partition-specific delete runs only if that
        /// returns no message. The first non-empty message is returned.
        /// </summary>
        public string DeleteItem(Guid pObjectId, bool isFullPartition)
        {
            string strMessage = ClientData.DeleteData(screenName, GetParameters(pObjectId));

            if (string.IsNullOrEmpty(strMessage))
            {
                strMessage = ClientData.DeletePartition(GetParameters(pObjectId), isFullPartition);
            }
            return strMessage;
        }

        /// <summary>
        /// Refuses the admin partition, needs a current row and a Yes answer, and deletes only when
        /// CheckPartitionForDelete returns true. The next row to focus comes from GetPrevItem
        /// before the grid reloads.
        /// </summary>
        private void toolStripBtnDelete_Click(object sender, EventArgs e)
        {
            if (bc != null && IsAdminPartition)
            {
                MessageBox.Show(
                    VelriRex.Languages.LanguageLoader.GetText("SetupPartitionForm_AdminPartition"),
                    VelriRex.Languages.LanguageLoader.GetText("String_Warning")
                    );
                return;
            }

            if (!CurrentItem.Equals(Guid.Empty))
            {
                if (MessageBox.Show(
                        VelriRex.Languages.LanguageLoader.GetText("String_DeletePrompt"),
                        VelriRex.Languages.LanguageLoader.GetText("String_Confirmation"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1).Equals(DialogResult.Yes))
                {
                    // CurrentItem is read again; the grid is unchanged since the check above, so
                    // it names the same row.
                    Guid objectIDToBeDel = CurrentItem;
                    string errString = null;

                    if (CheckPartitionForDelete(objectIDToBeDel, ref errString))
                    {                        
                        if (string.IsNullOrEmpty(errString))
                        {                            
                            errString = DeleteItem(objectIDToBeDel, true);
                            // GetPrevItem reads the pre-delete grid rows; SetupGrid then reloads
                            // and focuses that id, or the first row if the id is gone.
                            SetupGrid(GetPrevItem(keyFieldName));
                            SetupEditMode(false);
                            tvDevices.Visible = (grdPartitions.Rows.Count > 0);
                            AddingNew = false;
                        }
                    }
                    else
                    {

                        MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("SetupPartitionForm_PartitionIsNotEmpty"), 
                            VelriRex.Languages.LanguageLoader.GetText("String_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    if (!string.IsNullOrEmpty(errString))
                    {
                        MessageBox.Show(errString, VelriRex.Languages.LanguageLoader.GetText("String_Error"));
                    }
                }
            }
        }


        private void toolStripBtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Outside edit mode, the stored name becomes the preserved name. A case-insensitive
        /// difference from the stored name starts edit mode. Example: stored "Lobby", text "lobby"
        /// gives no edit mode; "Lobby2" starts it. Text set by the binding on load equals the
        /// stored name and changes nothing.
        /// </summary>
        private void txtPartitionName_TextChanged(object sender, EventArgs e)
        {
            if (!editMode && bc != null && Telratix.Common.MiscUtils.GotData(bc.WriteData.Data))
            {
                _PreservedPartitionName = bc.WriteData.Data.Tables[0].Rows[0]["PartitionName"].ToString();

                if (!String.Compare(bc.WriteData.Data.Tables[0].Rows[0]["PartitionName"].ToString(), txtPartitionName.Text, true).Equals(0))
                {
                    SetupEditMode(true);
                }
            }
        }

        /// <summary>
        /// Key column name used for grid cells, dataset lookups and query parameters.
        /// </summary>
        public string keyFieldName
        {
            get { return "PartitionID"; }
        }

        /// <summary>
        /// Sets the id, fetches the screen data into bc and rebinds the editors. Returns false when
        /// nothing was fetched, in which case SetDataBindings does nothing.
        /// </summary>
        public bool LoadObjectFromId(Guid pObjectId)
        {
            CurrentObjectId = pObjectId;
            bc = ClientData.GetData(screenName, GetParameters(pObjectId));
            SetDataBindings();
            return (bc != null);
        }

        public QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList Params = new QueryParamList();
            Params.AddParam(keyFieldName, System.Data.DbType.Guid, pObjectId);
            return Params;
        }

        /// <summary>
        /// Writes bc.WriteData. Only on an empty message does it also call AddToPartitionNoId for
        /// CurrentObjectId, whose message is not returned. It returns true when SetData's message
        /// is null or empty, and requires bc to be set.
        /// </summary>
        public bool SaveChanges(ref string pErrString)
        {
            pErrString = ClientData.SetData(bc.WriteData);
            if (string.IsNullOrEmpty(pErrString))
            {
                AddToPartitionNoId(CurrentObjectId);                
            }
            return string.IsNullOrEmpty(pErrString);
        }

        /// <summary>
        /// Sends an empty partition id and the object id under "id", together with the current
        /// operator id, to ClientData.AddToPartition.
        /// </summary>
        private string AddToPartitionNoId(Guid g)
        {
            Guid tmp = Guid.Empty;
            QueryParamList qp = new QueryParamList();
            qp.AddParam("id", System.Data.DbType.Guid, g);
            return ClientData.AddToPartition(tmp, qp, ClientData.CurrentOperator.OperatorId);
        }

        /// <summary>
        /// On success, writes a fresh Guid into the key column of the main table's first row, sets
        /// DeviceType to 0 when that column exists, and sets AddingNew and CurrentObjectId. On
        /// error, it shows the message and returns Guid.Empty.
        /// </summary>
        public Guid CreateNewDevice()
        {
            string errorMesg = null;
            bc = ClientData.AddNewPartition(ref errorMesg, DelayedLookups);
            Guid ignore;
            if (string.IsNullOrEmpty(errorMesg))
            {
                AddingNew = true;
                ignore = Guid.NewGuid();
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][keyFieldName] = ignore;
                if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Columns.Contains("DeviceType"))
                {
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DeviceType"] = 0;
                }
                CurrentObjectId = ignore;
            }
            else
            {
                ignore = Guid.Empty;
                PluginBase.ShowMessage(errorMesg);
            }
            return ignore;
        }

        /// <summary>
        /// Each read runs the "getpartitions" query for the current operator; nothing is cached.
        /// </summary>
        public DataSet GetGridResultSet
        {
            get
            {
                QueryParamList Params = new QueryParamList();
                Params.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                return VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("getpartitions", Params);
            }
        }

        /// <summary>
        /// Returns true when ClientData.PartitionExists reports false for this id with Guid.Empty
        /// as the second id; the conflict text is discarded.
        /// </summary>
        public bool CheckPartitionForDelete(Guid pCurrentItem, ref string pErrString)
        {
            string pConflictInfo = null;
            return !ClientData.PartitionExists(pCurrentItem, Guid.Empty, ref pConflictInfo);
        }

        /// <summary>
        /// Rebuilds the category nodes of tvDevices from the partition groups. AfterCheck is
        /// detached while nodes are cleared and added, so rebuilding records nothing in the pending
        /// lists. Categories start with no children; tvDevices_AfterSelect loads them on selection.
        /// </summary>
        private void LoadPartitionGroup()
        {
            tvDevices.Visible = (grdPartitions.Rows.Count > 0);
            tvDevices.AfterCheck -= tvDevices_AfterCheck;
            tvDevices.BeginUpdate();
            tvDevices.Nodes[0].Nodes.Clear();
            tvDevices.Nodes[1].Nodes.Clear();
            DataSet ObjDataSet = LoadPartitionGroups();

            if (Telratix.Common.MiscUtils.GotData(ObjDataSet))
            {
                LanguageLoader.TranslateTable(ObjDataSet.Tables[0], "String", "PartGroupName");
                foreach (DataRow dr in ObjDataSet.Tables[0].Rows)
                {
                    // The names are compared after TranslateTable, so the translated group names
                    // are what get matched.
                    if (!string.Compare("Format", dr["PartGroupName"].ToString(), true).Equals(0))
                    {
                        if (!string.Compare("ZENMEZO Server", dr["PartGroupName"].ToString(), true).Equals(0))
                        {
                            UltraTreeNode node = new UltraTreeNode();
                            node.Key = dr["DeviceType"].ToString();
                            // Group rows with DeviceType 18, 15 or 36 are skipped, matching the
                            // row filter used for the type combo.
                            if (!string.Compare(node.Key, "18", false).Equals(0))
                            {
                                if (!string.Compare(node.Key, "15", false).Equals(0))
                                {
                                    if (!string.Compare(node.Key, "36", false).Equals(0))
                                    {
                                        node.Text = dr["PartGroupName"].ToString();
                                        node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
                                        // Types listed in deviceTypes go under the Configuration
                                        // root and all others under the Device root. Example: type
                                        // 2 goes under Nodes[1] and type 7 under Nodes[0].
                                        if (Array.IndexOf(deviceTypes, Convert.ToInt32(node.Key)) < 0)
                                        {
                                            tvDevices.Nodes[0].Nodes.Add(node);
                                        }
                                        else
                                        {
                                            tvDevices.Nodes[1].Nodes.Add(node);
                                        }
                                        node.Override.NodeAppearance.Image = imglst.Images[0];
                                        node.Override.SelectedNodeAppearance.Image = imglst.Images[1];
                                    }
                                }
                            }
                        } 
                    }
                }
            }
            tvDevices.EndUpdate();
            tvDevices.ExpandAll();
            tvDevices.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(tvDevices_AfterCheck);
        }
        /// <summary>
        /// DeviceType codes placed under the second root node of both trees.
        /// </summary>
        private int[] deviceTypes = { (int)DeviceType.Panels, (int)DeviceType.Readers, (int)DeviceType.Inputs, (int)DeviceType.Relays, (int)DeviceType.DVR, 30, 31, 32, 33, 55 };


        /// <summary>
        /// Selecting a category (level 1) with no children fetches its available devices and the
        /// assigned ones for the current partition, adds one child per device and sets images and
        /// checks. Check events are detached while filling, so loaded states are not counted as
        /// edits. Selecting any other level fills the owned-partitions grid for that node's key.
        /// </summary>
        private void tvDevices_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            if (tvDevices.ActiveNode.Level.Equals(1))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    grdOwnedPartitions.DataSource = null;
                    if (tvDevices.ActiveNode.Nodes.Count.Equals(0))
                    {
                        tvDevices.AfterCheck -= tvDevices_AfterCheck;
                        tvDevices.BeforeCheck -= tvDevices_BeforeCheck;

                        tvDevices.BeginUpdate();
                        int key = Convert.ToInt32(tvDevices.ActiveNode.Key);
                        // Available devices are queried with Guid.Empty as the partition, while
                        // assigned devices use the current partition id.
                        DataSet dsAvail = LoadAvailableObjects(key, ClientData.CurrentOperator.OperatorId, Guid.Empty);

                        if (Telratix.Common.MiscUtils.GotTable(dsAvail))
                        {
                            Guid pid = new Guid();
                            if (this._partitionID == null)
                            {
                                pid = Guid.NewGuid();
                            }
                            else
                            {
                                pid = new Guid(this._partitionID);
                            }

                            DataSet dsAssign = LoadAssignedObjects(key, ClientData.CurrentOperator.OperatorId, pid);
                            bool setchstat = false;
                            // Example: 5 available and 5 assigned mark every child checked as it
                            // is created; 5 available and 3 assigned leave them unchecked, and
                            // PartitionInfoForDevices then checks the 3 matches.
                            if (dsAssign.Tables[0].Rows.Count == dsAvail.Tables[0].Rows.Count)
                            {
                                setchstat = true;
                            }
                            #region FillNodes
                            foreach (DataRow row in dsAvail.Tables[0].Rows)
                            {
                                var isTimeSchedule = false;
                                // For the TimeSchedules category, rows whose "key" column is 0 are
                                // left out of the tree.
                                isTimeSchedule = key.Equals((int)DeviceType.TimeSchedules);


                                if (isTimeSchedule)
                                {
                                    isTimeSchedule = Telratix.Common.MiscUtils.CheckIntNull("key", row).Equals(0);
                                }
                                if (!isTimeSchedule)
                                {
                                    UltraTreeNode child = new UltraTreeNode();
                                    // Column 1 is used as the node key and column 0 as its text,
                                    // by position.
                                    child.Key = row[1].ToString();
                                    child.Text = row[0].ToString();
                                    if (setchstat)
                                    {
                                        child.CheckedState = CheckState.Checked;
                                    }
                                    tvDevices.ActiveNode.Nodes.Add(child);
                                }
                            }
                            #endregion
                            PartitionInfoForDevices(key, tvDevices.ActiveNode, dsAvail, dsAssign, setchstat);
                        }

                        // Events are reattached only after EndUpdate, so the loaded check states
                        // are not recorded as edits.
                        tvDevices.ActiveNode.ExpandAll();
                        tvDevices.EndUpdate();

                        tvDevices.AfterCheck += tvDevices_AfterCheck;
                        tvDevices.BeforeCheck += tvDevices_BeforeCheck;
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                DataSet ownedPartitions = LoadDeviceOwnedPartitions(tvDevices.ActiveNode.Key);

                if (Telratix.Common.MiscUtils.GotData(ownedPartitions))
                {
                    grdOwnedPartitions.DataSource = ownedPartitions.Tables[0]; ;
                    grdOwnedPartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Header.Caption = LanguageLoader.GetText("SetupPartitionForm_OwnedPartitions");
                    grdOwnedPartitions.DisplayLayout.Bands[0].Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
                    grdOwnedPartitions.DisplayLayout.Bands[0].Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
                }
            }
            // Selecting in the tree does not count as a rename, so outside edit mode the current
            // text becomes the baseline for the duplicate check; a pending rename keeps its own.
            if (!editMode)
            {
                _PreservedPartitionName = txtPartitionName.Text;
            }
        }

        /// <summary>
        /// Parameterized query returning the names of every partition whose DevicePartitions rows
        /// include this device.
        /// </summary>
        private DataSet LoadDeviceOwnedPartitions(string pCaObjectID)
        {
            DataSet objDataSet = new DataSet();
            QueryParamList Params = new QueryParamList();
            String querystr = @"Select PartitionName from Partition Where PartitionID in (Select PartitionID FROM DevicePartitions Where caObjectID = @caObjectID)";
            Params.AddParam("caObjectID", System.Data.DbType.String, pCaObjectID);
            objDataSet = ClientData.SqlQuery(querystr, Params);

            return objDataSet;
        }

        /// <summary>
        /// Applies the same group filtering as LoadPartitionGroup, but adds a category only when
        /// the partition has devices in it, with its children already filled. Any exception leaves
        /// both roots empty.
        /// </summary>
        public void FillTvDeviceInPartion()
        {
            try
            {
                tvDevicesInPartition.Visible = (grdPartitions.Rows.Count > 0);
                tvDevicesInPartition.BeginUpdate();
                tvDevicesInPartition.Nodes[0].Nodes.Clear();
                tvDevicesInPartition.Nodes[1].Nodes.Clear();
                DataSet ObjDataSet = LoadPartitionGroups();
                if (Telratix.Common.MiscUtils.GotData(ObjDataSet))
                {// For Devices Name getting Once  Starts               
                    LanguageLoader.TranslateTable(ObjDataSet.Tables[0], "String", "PartGroupName");
                    foreach (DataRow dr in ObjDataSet.Tables[0].Rows)
                    {
                        if (!string.Compare("Format", dr["PartGroupName"].ToString(), true).Equals(0))
                        {
                            if (!string.Compare("ZENMEZO Server", dr["PartGroupName"].ToString(), true).Equals(0))
                            {
                                if (!string.Compare(dr["DeviceType"].ToString(), "18", false).Equals(0))
                                {
                                    if (!string.Compare(dr["DeviceType"].ToString(), "15", false).Equals(0))
                                    {
                                        if (!string.Compare(dr["DeviceType"].ToString(), "36", false).Equals(0))
                                        {
                                            // Runs one available query and one assigned query per
                                            // remaining category.
                                            DataTable deviceDs = LoadDevicesInPartitioin(Convert.ToInt32(dr["DeviceType"].ToString()));
                                            if (deviceDs.Rows.Count > 0)
                                            {
                                                UltraTreeNode node = new UltraTreeNode();
                                                node.Key = dr["DeviceType"].ToString();
                                                node.Text = dr["PartGroupName"].ToString();
                                                node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
                                                foreach (DataRow dr2 in deviceDs.Rows)
                                                {
                                                    UltraTreeNode childNode = new UltraTreeNode();
                                                    childNode.Key = dr2["caObjectID"].ToString();
                                                    childNode.Text = dr2["Name"].ToString();
                                                    node.Nodes.Add(childNode);
                                                    childNode.Override.NodeAppearance.Image = imglst.Images[2];
                                                }
                                                if (Array.IndexOf(deviceTypes, Convert.ToInt32(node.Key)) < 0)
                                                {
                                                    tvDevicesInPartition.Nodes[0].Nodes.Add(node);
                                                }
                                                else
                                                {
                                                    tvDevicesInPartition.Nodes[1].Nodes.Add(node);
                                                }
                                                node.Override.NodeAppearance.Image = imglst.Images[0];
                                                node.Override.SelectedNodeAppearance.Image = imglst.Images[1];
                                            }
                                        }
                                    }
                                }
                            } // For Devices Name getting Once END
                        }
                    }
                    // Sorting is refreshed after the batch update so the children follow the
                    // tree's ascending sort.
                    tvDevicesInPartition.EndUpdate();
                    tvDevicesInPartition.RefreshSort();
                    tvDevicesInPartition.Nodes[0].Expanded = true;
                    tvDevicesInPartition.Nodes[1].Expanded = true;
                }
            }
            catch
            {
                tvDevicesInPartition.Nodes[0].Nodes.Clear();
                tvDevicesInPartition.Nodes[1].Nodes.Clear();
            }
        }

        /// <summary>
        /// Joins available and assigned devices on caObjectID, read as Guid. Returns an empty table
        /// when there is no partition id or either result is empty. On any exception it returns the
        /// rows collected up to that point.
        /// </summary>
        public DataTable LoadDevicesInPartitioin(int Key)
        {
            DataTable dtblName = new DataTable();
            try
            {              
                dtblName.Columns.Add("Name");
                dtblName.Columns.Add("caObjectID");
                DataRow dtrowName = null;
                DataSet objDataSetAvailble = null;
                DataSet objDataSetAssigned = null;
                if (this._partitionID != null)
                {                    
                    Guid pid = new Guid(this._partitionID);

                    objDataSetAvailble = LoadAvailableObjects(Key, ClientData.CurrentOperator.OperatorId, pid);

                    if (objDataSetAvailble.Tables.Count > 0 && objDataSetAvailble.Tables[0].Rows.Count > 0)
                    {
                        objDataSetAssigned = LoadAssignedObjects(Key, ClientData.CurrentOperator.OperatorId, pid);
                        
                        if (objDataSetAssigned.Tables.Count > 0 && objDataSetAssigned.Tables[0].Rows.Count > 0)
                        {
                            var a = from table1 in objDataSetAvailble.Tables[0].AsEnumerable()
                                    join table2 in objDataSetAssigned.Tables[0].AsEnumerable()
                                               on table1.Field<Guid>("caObjectID")
                                               equals table2.Field<Guid>("caObjectID")
                                    select new { Name = table1.Field<string>("Name"), caObjectID = table1.Field<Guid>("caObjectID") } ;
                            // Anonymous types compare by the values of all their properties, so a
                            // device matched twice by the join still yields a single row.
                            foreach (var AssignedRow1 in (a.Distinct()))
                            {
                                dtrowName = dtblName.NewRow();
                                dtrowName["Name"] = AssignedRow1.Name;
                                dtrowName["caObjectID"] = AssignedRow1.caObjectID;
                                dtblName.Rows.Add(dtrowName);
                            }
                        }
                    }
                }
            }
            catch { }

            return dtblName;
        }

        /// <summary>
        /// Selecting a node expands its whole subtree.
        /// </summary>
        private void tvDevicesInPartition_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            tvDevicesInPartition.ActiveNode.ExpandAll();
        }
        private void grdOwnedPartitions_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Name used for this screen in security settings.
        /// </summary>
        public string SecurityScreenName
        {
            get { return "Device Partitions"; }
        }
        /// <summary>
        /// Raised only by a user choice. The chosen type is written into the row being created; an
        /// existing partition's type is not changed here.
        /// </summary>
        private void cboPartitionType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (AddingNew)
            {
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DeviceType"] = cboPartitionType.SelectedValue;
            }
        }

        /// <summary>
        /// Stores the chosen type for the LoadPartitionGroups filter. Only while adding does it
        /// rebuild the category tree at once. Otherwise the filter takes effect on the next
        /// rebuild, for example after a grid selection. Example: choosing type 4 limits the next
        /// rebuild to group rows with DeviceType 4.
        /// </summary>
        private void cboPartitionType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cboPartitionType.SelectedItem != null)
            {
                DataRow dr = ((DataRowView)cboPartitionType.SelectedItem).Row;
                this.selectedDeviceType = Convert.ToInt32(dr["DeviceType"]);

                if (AddingNew)
                {
                    LoadPartitionGroup();
                }
            }
        }
    }
}
