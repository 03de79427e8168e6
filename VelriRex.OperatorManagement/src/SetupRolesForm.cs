/*
 * Holds the role-setup dialog's state and its privilege logic. Roles are bound to a grid, and an
 * assigned plugin's screens fill a privilege tree. Each screen node has objects beneath it, and
 * each object's level is edited through two option sets: screen levels 3–8 and object levels 0–2.
 * Every edit is written into the in-memory table tblAllScreenAndObjects, keyed by ScreenID and
 * ScreenObjectID, where ScreenObjectID 0 stands for the screen itself. After each edit the node
 * icons are refreshed and the form enters edit mode. The constructor needs the shared screen list
 * loaded before anything that builds the tree or the table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.ControlLibrary;
using System.Linq;
using Telratix.Common;

namespace VelriRex.OperatorManagement
{
    public partial class SetupRolesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Compared against FieldSecurityLevel.ReadOnly when a plugin is selected; if it matches,
        /// the privilege option sets are disabled.
        /// </summary>
        private int subSecurityLevel;
        /// <summary>
        /// Filled by GetCurrentOperRole. A role equal to this id has its privilege option sets
        /// locked, so the logged-in operator's own role cannot be edited from here. It stays
        /// Guid.Empty when the lookup returns nothing.
        /// </summary>
        Guid currOperatorRoleId = Guid.Empty;
        string currOperatorRoleName = string.Empty;
        /// <summary>
        /// Set only when a screen-level change cascades to at least one child object node.
        /// </summary>
        public bool isScreenPrivLevelchanged = false;

        #region constructors
        /// <summary>
        /// Two-column table of ScreenObjectID (int) and ObjectName.
        /// </summary>
        private System.Data.DataTable tblScreenObjects;
        /// <summary>
        /// Working copy of one role's privileges, holding one row per screen and screen object.
        /// Rows with ScreenObjectID 0 carry the screen-level value (3–8). Other rows carry an
        /// object-level value (0–2).
        /// </summary>
        private System.Data.DataTable tblAllScreenAndObjects;
        private VelriRex.KnownObjects.BusinessLayerClass bc;

        /// <summary>
        /// Static, so the translated screen list is shared by every instance of this form.
        /// LoadScreens replaces it only when the query returns data.
        /// </summary>
        static DataTable dtScreens;
        ScreenViewList _screenviews;
        bool DelayedLookups = false;
        bool AddingNew = false;

        /// <summary>
        /// Selecting a plugin while this role is current disables the privilege option sets.
        /// </summary>
        Guid ObmelorAdminRole = Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139");
        Dictionary<int, string> partitionGroups;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer scPlugins;
        private UltraGrid grdAvailablePlugins;
        private System.Windows.Forms.SplitContainer scAssignedPlugins;
        private UltraButton btnRemove;
        private UltraButton btnAdd;
        private UltraGrid grdAssignedPlugins;
        private UltraButton btnRemoveAll;
        private UltraButton btnAddAll;
        private UltraButton btnClose;
        private UltraButton btnCancel;
        private UltraButton btnSave;
        private UltraTextEditor txtRoleName;
        private UltraButton btnDelete;
        private UltraButton btnNew;
        private UltraGrid grdRoles;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private UltraTree tvprivileges1;
        private UltraGroupBox grpbxPrivileges;
        private UltraOptionSet opPrivilegeLevelControl;
        private System.Windows.Forms.Label lblPriInfo;
        private UltraOptionSet opPrivilegeLevel;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private UltraPanel ultraPanel1;
        private UltraLabel lblOprPrivileges;
        private UltraTabControl tbCtrlRoles;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.SplitContainer scPartitions;
        private UltraGrid grdAvailablePartitions;
        private System.Windows.Forms.ListBox lbAvailablePartitions;
        private System.Windows.Forms.SplitContainer scAssignedPartitions;
        private UltraButton btnRemovePartition;
        private UltraButton btnAddPartition;
        private UltraGrid grdAssignedPartitions;
        private System.Windows.Forms.ListBox lbAssignedPartitions;
        private UltraButton btnRemoveAllPartitions;
        private UltraButton btnAddAllPartitions;
        private UltraComboEditor cboPrivilege;

        /// <summary>
        /// Lets code that fills the option sets clear this flag so that the ValueChanged handlers
        /// skip writing back into the tree and the table.
        /// </summary>
        private bool changedByUser = true;
        private ContextMenuStrip cmstripParent = new ContextMenuStrip();
        private ContextMenuStrip cmstripChild = new ContextMenuStrip();
        private string screenName = "Roles";
        private List<int> availPartGroups = new List<int>();
        protected List<RolePartition> assignedPartitionIDs = new List<RolePartition>();
        private Dictionary<string, string> AssignedPlugins = new Dictionary<string, string>();

        /// <summary>
        /// Edit mode is inferred from the Close button: the form counts as editing while Close is
        /// disabled.
        /// </summary>
        private bool editMode
        {
            get { return !btnClose.Enabled; }
        }

        public Guid CurrentObjectId { get; set; }

        public string KeyFieldName
        {
            get { return "RoleId"; }
        }

        private Guid CurrentItem
        {
            // Prefers the grid's active row and falls back to the first selected row; with
            // neither, it yields Guid.Empty. As a side effect it also sets CurrentObjectId. new
            // Guid throws if the RoleId cell does not hold a GUID string.
            get
            {
                Guid id = Guid.Empty;
                if (grdRoles.ActiveRow != null)
                    id = new Guid(grdRoles.ActiveRow.Cells[KeyFieldName].Value.ToString());
                else if (grdRoles.Selected.Rows.Count > 0)
                    id = new Guid(grdRoles.Selected.Rows[0].Cells[KeyFieldName].Value.ToString());
                CurrentObjectId = id;
                return id;
            }
        }

        public int SecurityLevel { get; set; }

        public SetupRolesForm(int securityLevel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Defines the column layout of both in-memory tables before any code adds rows to
            // them.
            tblScreenObjects = new DataTable();
            DataColumn dcScreenObjectID = new DataColumn();
            DataColumn dcObjectName = new DataColumn();
            dcScreenObjectID.Caption = "ScreenObjectID";
            dcScreenObjectID.ColumnName = "ScreenObjectID";
            dcScreenObjectID.DataType = typeof(int);
            dcObjectName.Caption = "Object Name";
            dcObjectName.ColumnName = "ObjectName";
            tblScreenObjects.Columns.AddRange(new DataColumn[] { dcScreenObjectID, dcObjectName });
            tblScreenObjects.TableName = "tblScreenObjects";

            tblAllScreenAndObjects = new DataTable();
            DataColumn dcRoleIDb = new DataColumn();
            DataColumn dcScreenIDa = new DataColumn();
            DataColumn dcScreenObjectIDa = new DataColumn();
            DataColumn dcSecurityLevela = new DataColumn();
            dcRoleIDb.ColumnName = "RoleID";
            dcRoleIDb.DataType = typeof(Guid);
            dcScreenIDa.ColumnName = "ScreenID";
            dcScreenIDa.DataType = typeof(int);
            dcScreenObjectIDa.ColumnName = "ScreenObjectID";
            dcScreenObjectIDa.DataType = typeof(int);
            dcSecurityLevela.ColumnName = "SecurityLevel";
            dcSecurityLevela.DataType = typeof(int);
            tblAllScreenAndObjects.Columns.AddRange(new DataColumn[]
                { dcRoleIDb, dcScreenIDa, dcScreenObjectIDa, dcSecurityLevela });
            tblAllScreenAndObjects.TableName = "tblAllScreenAndObjects";

            ClientData.GetResultSet("AllRoleAssignToAllPartition");

            // Screens are loaded into the static dtScreens here, which
            // BuildAllScreenAndObjectsTable reads later.
            LoadScreens();
            AddAllParentPrivilegeOptions();
            SecurityLevel = securityLevel;
            GetCurrentOperRole();
            SetLanguageResource();
            // Binds the roles grid with no role to focus (Guid.Empty).
            SetupGrid(Guid.Empty);
            SetupEditMode(false);
            tvprivileges1.NodeLevelOverrides[1].ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            tvprivileges1.NodeLevelOverrides[1].ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
        }
        #endregion constructors
        void SetupRolesForm_Load_1(object sender, EventArgs e)
        {
            // Runs when the form loads so a privilege node is already selected on first display.
            SelectDefaultPrivilegeNode();
        }

        #region Object methods
        private void GetCurrentOperRole()
        {
            // Two lookups in sequence: the login name gives the operator's RoleId, and that id
            // gives the role name. If either query has no data, the fields keep their earlier
            // values.
            QueryParamList pList = new QueryParamList();
            pList.AddParam("LoginName", DbType.String,
                ClientData.CurrentOperator.OperatorLoginName);
            DataSet ds = ClientData.GetResultSet("operatorLoginLookup", pList);
            if (ds.GotData())
            {
                currOperatorRoleId = Guid.Parse(ds.Tables[0].Rows[0]["RoleId"].ToString());
                pList = new QueryParamList();
                pList.AddParam("RoleID", DbType.Guid, currOperatorRoleId);
                ds = ClientData.GetResultSet("getrolebyid", pList);
                if (ds.GotData())
                {
                    currOperatorRoleName = ds.Tables[0].Rows[0]["RoleName"].ToString();
                }
            }
        }
        public DataSet GetGridResultSet
        {
            get
            {
                // Roles are requested for the current operator's id, so the grid lists whatever
                // the "getroles" result set returns for that operator.
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                DataSet ds = ClientData.GetResultSet("getroles", parameters);
                return ds;
            }
        }

        private void SetupGrid(Guid pCurrentObjectId)
        {
            // Binds the first table and focuses pCurrentObjectId. It then hides every column and
            // un-hides RoleName with a localized caption, so RoleName is the only visible column
            // whenever it exists.
            DataSet ds = GetGridResultSet;
            grdRoles.DataSource = ds.Tables[0];
            FocusCurrentItem(ds, pCurrentObjectId);
            foreach (UltraGridColumn col in (IEnumerable)grdRoles.DisplayLayout.Rows.Band.Columns)
                col.Hidden = true;
            if (grdRoles.DisplayLayout.Bands[0].Columns.Exists("RoleName"))
            {
                grdRoles.DisplayLayout.Bands[0].Columns["RoleName"].Hidden = false;
                grdRoles.DisplayLayout.Bands[0].Columns["RoleName"].Header.Caption =
                LanguageLoader.GetText("SetupRoleForm_RoleName");
            }
        }

        #region Screens Methods
        private void LoadScreens()
        {
            DataSet dsScreens = DoLoadScreens();
            // When no data comes back, dtScreens keeps any list loaded by an earlier instance,
            // because the field is static.
            if (dsScreens.GotData())
            {
                dtScreens = dsScreens.Tables[0];
                // Translates the ScreenName column in place, so the tree shows localized screen
                // names.
                LanguageLoader.TranslateTable(dtScreens, "String", "ScreenName");
            }
        }
        private DataSet DoLoadScreens()
        {
            // Only screens with at least one row in ScreenObjects are returned, sorted by name, so
            // a screen without objects never gets a tree node.
            return ClientData.SqlQuery("SELECT s.ScreenID, s.ScreenName, s.PluginAssembly From Screens s where s.ScreenID in (select ScreenID from ScreenObjects) order by screenname");
        }
        private DataSet LoadScreenObjects(int ScreenID)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("ScreenID", DbType.Int32, ScreenID);

            return ClientData.GetResultSet("getscreenobjects", parameters);
        }
        private DataSet LoadOperatorPrivileges(Guid OperatorID, int ScreenID, int ScreenObjectID)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("OperatorID", DbType.Guid, OperatorID);
            parameters.AddParam("ScreenID", DbType.Int32, ScreenID);
            parameters.AddParam("ScreenObjectID", DbType.Int32, ScreenObjectID);

            return ClientData.GetResultSet("getoperatorprivileges", parameters);
        }
        private DataSet GetAllPrivilegesByRoleId(Guid pRoleID)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("RoleID", DbType.Guid, pRoleID);

            return ClientData.GetResultSet("getallprivilegesbyroleid", parameters);
        }

        private void BuildAllScreenAndObjectsTable(Guid pRoleID)
        {
            // Seeds default privileges for pRoleID. Each screen gets a row with ScreenObjectID 0
            // at level 3, the value the parent Full Access menu uses. Each of its objects gets a
            // row at level 0, the value the child Full Access menu uses. Rows are appended; this
            // method does not clear the table.
            if (dtScreens != null)
            {
                foreach (DataRow dr in dtScreens.Rows)
                {
                    DataRow nr = tblAllScreenAndObjects.NewRow();
                    nr["RoleID"] = pRoleID;
                    nr["ScreenID"] = dr["ScreenID"];
                    nr["ScreenObjectID"] = 0;
                    nr["SecurityLevel"] = 3;
                    tblAllScreenAndObjects.Rows.Add(nr);

                    // Makes one "getscreenobjects" query per screen in dtScreens, so the number of
                    // round trips equals the number of screens.
                    DataSet dsScreenObjects = LoadScreenObjects(Convert.ToInt32(dr["ScreenID"]));
                    if (dsScreenObjects.GotData())
                    {
                        foreach (DataRow drScreenObject in dsScreenObjects.Tables[0].Rows)
                        {
                            nr = tblAllScreenAndObjects.NewRow();
                            nr["RoleID"] = pRoleID;
                            nr["ScreenID"] = drScreenObject["ScreenID"];
                            nr["ScreenObjectID"] = drScreenObject["ScreenObjectId"];
                            nr["SecurityLevel"] = 0;
                            tblAllScreenAndObjects.Rows.Add(nr);
                        }
                    }
                }
            }
        }


        #endregion Screens Methods


        #region Screen Tree Methods
        private void grdAssignedPlugins_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Nothing happens unless a row is active and its pluginAssembly cell is non-empty. The
            // tree is then rebuilt for that plugin, fully expanded, and given a default selection.
            if (grdAssignedPlugins.ActiveRow != null)
            {
                string PluginAssembly = grdAssignedPlugins.Rows[grdAssignedPlugins.ActiveRow.Index].Cells["pluginAssembly"].Value.ToString();

                if (!string.IsNullOrEmpty(PluginAssembly))
                {
                    //Load Screens to ScreenTree Control
                    LoadScreensToPrivilegeTreeByPluginAssembly(PluginAssembly);
                    tvprivileges1.ExpandAll(ExpandAllType.Always);
                    SelectDefaultPrivilegeNode();

                    // Privilege editing is disabled for the fixed role id, for the logged-in
                    // operator's own role, and when subSecurityLevel is read-only. The current
                    // role is read from CurrentObjectId.
                    if (CurrentObjectId == ObmelorAdminRole || CurrentObjectId == currOperatorRoleId || subSecurityLevel == (int)FieldSecurityLevel.ReadOnly)
                    {
                        opPrivilegeLevelControl.Enabled = opPrivilegeLevel.Enabled = false;
                    }
                }
            }
        }

        private void grdAssignedPlugins_AfterRowsDeleted(object sender, EventArgs e)
        {
            // Once the last assigned plugin is removed, the tree is unbound, so it no longer shows
            // screens from a removed plugin.
            if (grdAssignedPlugins.Rows.Count <= 0)
            {
                tvprivileges1.DataSource = null;
            }
        }

        private void tvprivileges1_AfterCollapse(object sender, NodeEventArgs e)
        {
            // The node type is tested by type name, so only screen-level nodes react to a
            // collapse.
            if (e.TreeNode.ListObject.GetType().Name =="ScreenClass")
            {
                e.TreeNode.Selected = true;
                // Both option sets are cleared to -1 so the screen-level set shows no choice until
                // LoadScreenValues refills it. The screen-level set is then brought to the front,
                // over the object-level set.
                opPrivilegeLevel.CheckedIndex = opPrivilegeLevelControl.CheckedIndex = -1;
                opPrivilegeLevelControl.BringToFront();
                
                LoadScreenValues(e.TreeNode);
            }
            
        }
        private void tvprivileges1_AfterSelect(object sender, SelectEventArgs e)
        {
            try
            {
                // Each newly selected node loads its values into the option sets; with several
                // nodes selected, the last one wins.
                foreach (UltraTreeNode tn in e.NewSelections)
                {
                    LoadScreenValues(tn);
                }
            }
            catch (Exception) { throw; }
        }

        private void tvprivileges1_BeforeExpand(object sender, CancelableNodeEventArgs e)
        {

            try
            {
                // Values are loaded before the node expands, so the option sets match the node
                // being opened.
                LoadScreenValues(e.TreeNode);

            }
            catch (Exception) { throw; }
        }
        private void tvprivileges1_ColumnSetGenerated(object sender, ColumnSetGeneratedEventArgs e)
        {
            if (e.ColumnSet.Columns.Count > 0)
            {
                // Column 0 is hidden. Column 1 gets no label and a minimum width of 450 pixels, so
                // long screen names stay readable.
                e.ColumnSet.Columns[0].Visible = false;
                e.ColumnSet.Columns[1].LayoutInfo.LabelPosition = NodeLayoutLabelPosition.None;
                e.ColumnSet.Columns[1].LayoutInfo.MinimumCellSize = new Size(450, 0);
            }
            e.ColumnSet.ColumnHeaderAppearance.FontData.Bold = DefaultableBoolean.True;
            e.ColumnSet.ColumnHeaderAppearance.FontData.Name = "Arial";
            e.ColumnSet.ColumnHeaderAppearance.FontData.SizeInPoints = 9;
            e.ColumnSet.ColumnHeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            e.ColumnSet.HeaderStyle = HeaderStyle.WindowsVista;
            tvprivileges1.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
            e.ColumnSet.BorderStyleCell = UIElementBorderStyle.None;
            // Headers are localized by column key, and keys not listed keep their generated text.
            foreach (UltraTreeNodeColumn tnc in e.ColumnSet.Columns)
            {
                if (tnc.Key == "ScreenName")
                {
                    tnc.Text = LanguageLoader.GetText("String_Screen_Name");
                }
                else if (tnc.Key == "PrivilegeLevel")
                {
                    tnc.Text = LanguageLoader.GetText("String_Privilege");
                }
                else if (tnc.Key == "ObjectName")
                {
                    tnc.Text = LanguageLoader.GetText("OperatorView_Object_Name");
                }
            }
        }
        #endregion Screen Tree Methods

        #region Privilege Methods

        private void opPrivilegeLevel_ValueChanged(object sender, System.EventArgs e)
        {
            // Object-level levels are the option index: 0 for full access, 1 for read-only and 2
            // for hidden, matching the child menu handlers. The handler acts only for user changes
            // with an active node and a real choice (index ≥ 0).
            if (changedByUser && tvprivileges1.ActiveNode != null && opPrivilegeLevel.CheckedIndex >= 0)
            {
                ScreenObjectClass sc = tvprivileges1.ActiveNode.ListObject as ScreenObjectClass;
                // A screen node's ListObject is not a ScreenObjectClass, so it is ignored here;
                // screen nodes go through opPrivilegeLevelControl instead.
                if (sc != null)
                {
                    sc.PrivilegeLevel = opPrivilegeLevel.CheckedIndex;

                    DataRow[] drs = null;
                    if (tblAllScreenAndObjects != null)
                        drs = tblAllScreenAndObjects.Select("ScreenID = " + sc.ScreenID + " AND ScreenObjectID = " + sc.ScreenObjectID);
                    if (drs != null && drs.Length > 0)
                    {
                        //Privilege set and will be updated
                        drs[0]["SecurityLevel"] = sc.PrivilegeLevel;
                    }
                    else if (drs != null && drs.Length == 0)
                    {
                        //Privilege not set and will added
                        DataRow dr = tblAllScreenAndObjects.NewRow();
                        dr["RoleID"] = CurrentItem;
                        dr["ScreenID"] = sc.ScreenID;
                        dr["ScreenObjectID"] = sc.ScreenObjectID;
                        dr["SecurityLevel"] = sc.PrivilegeLevel;
                        tblAllScreenAndObjects.Rows.Add(dr);
                    }

                    // Only the node's icon is refreshed here. The parent is then re-evaluated, so
                    // a screen at full access shows the reduced-privilege marker as soon as any
                    // child rises above 0.
                    tvprivileges1.ActiveNode.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(sc.PrivilegeLevel);

                    //change parent image according to privilege
                    ChangeParentMenuIconOnChildChanged(tvprivileges1.ActiveNode.Parent);

                    if (!editMode) SetupEditMode(true);
                }
            }
        }

        private void opPrivilegeLevelControl_ValueChanged(object sender, System.EventArgs e)
        {
            if (changedByUser && tvprivileges1.ActiveNode != null && opPrivilegeLevelControl.CheckedIndex >= 0)
            {
                ScreenClass sc = tvprivileges1.ActiveNode.ListObject as ScreenClass;
                if (sc != null)
                {
                    // Screen-level values come from the checked item's DataValue (3–8) rather than
                    // its index. Example: choosing the read-only item stores 4.
                    sc.PrivilegeLevel = int.Parse(opPrivilegeLevelControl.Items[opPrivilegeLevelControl.CheckedIndex].DataValue.ToString());

                    DataRow[] drs = null;
                    if (tblAllScreenAndObjects != null)
                        drs = tblAllScreenAndObjects.Select("ScreenID = " + sc.ScreenID + " AND ScreenObjectID = 0");
                    if (drs != null && drs.Length > 0)
                    {
                        //Privilege set and will be updated
                        drs[0]["SecurityLevel"] = sc.PrivilegeLevel;
                    }

                    // Strips any reduced-privilege marker from the label, because choosing a
                    // screen level resets the screen's state. The icon index is level − 3; for
                    // example, level 4 selects parent image 1.
                    tvprivileges1.ActiveNode.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(tvprivileges1.ActiveNode.Cells["ScreenName"].Text, false);
                    tvprivileges1.ActiveNode.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(sc.PrivilegeLevel - 3); ;
                    // Children are overwritten only for levels 3 and 4. Example: level 4 gives 4 −
                    // 3 = 1, and GetScreenObjectPrivilegeLevel(1) returns 1, so every object
                    // becomes read-only. Levels 5–8 leave child settings untouched.
                    if (tvprivileges1.ActiveNode.Nodes.Count > 0 && sc.PrivilegeLevel <= 4)
                    {
                        foreach (UltraTreeNode tn in tvprivileges1.ActiveNode.Nodes)
                        {
                            ScreenObjectClass sCls = (ScreenObjectClass)tn.ListObject;
                            // Each child is set to the same value and written to the table,
                            // updating or adding a row, so the table matches the tree after the
                            // cascade.
                            sCls.PrivilegeLevel = this.GetScreenObjectPrivilegeLevel(sc.PrivilegeLevel - 3);

                            drs = null;
                            if (tblAllScreenAndObjects != null)
                                drs = tblAllScreenAndObjects.Select("ScreenID = " + sCls.ScreenID + " AND ScreenObjectID = " + sCls.ScreenObjectID);
                            if (drs != null && drs.Length > 0)
                            {
                                //Privilege set and will be updated
                                drs[0]["SecurityLevel"] = sCls.PrivilegeLevel;
                            }
                            else if (drs != null && drs.Length == 0)
                            {
                                //Privilege not set and will added
                                DataRow dr = tblAllScreenAndObjects.NewRow();
                                dr["RoleID"] = CurrentItem;
                                dr["ScreenID"] = sCls.ScreenID;
                                dr["ScreenObjectID"] = sCls.ScreenObjectID;
                                dr["SecurityLevel"] = sCls.PrivilegeLevel;
                                tblAllScreenAndObjects.Rows.Add(dr);
                            }

                            tn.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(sCls.PrivilegeLevel);

                            isScreenPrivLevelchanged = true;
                        }
                    }

                    if (!editMode) SetupEditMode(true);
                }
            }
        }

        /// <summary>
        /// Maps a value to an object-level privilege. 4, 5 and 8 become 1 (read-only), and any
        /// other value passes through unchanged. Example: 0 returns 0 and 8 returns 1.
        /// </summary>
        public int GetScreenObjectPrivilegeLevel(int ScreenPrivilegeLevel)
        {
            int level = 0;
            switch (ScreenPrivilegeLevel)
            {
                case 4:
                case 5:
                case 8:
                    level = 1; //Set object to ReadOnly
                    break;
                default:
                    level = ScreenPrivilegeLevel; //Set object to same privilege level
                    break;
            }

            return level;
        }
        /// <summary>
        /// change parent screen icon based on child selection
        /// </summary>
        private void ChangeParentMenuIconOnChildChanged(UltraTreeNode pParentNode)
        {
            // Only full-access screens get a marker. The label and icon are first reset to the
            // plain state (image 0). The first child above 0 then switches them to the marked
            // label and image 6, and the loop stops. Screens at other levels are left as they are.
            if (pParentNode == null)
                return;
            if ((pParentNode.ListObject as ScreenClass).PrivilegeLevel == (int)ScreenSecurityLevel.FullAccess)
            {
                pParentNode.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(pParentNode.Cells["ScreenName"].Text, false);
                pParentNode.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(0); ;
                foreach (UltraTreeNode tn in pParentNode.Nodes)
                {
                    if ((tn.ListObject as ScreenObjectClass).PrivilegeLevel > 0)
                    {
                        pParentNode.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(pParentNode.Cells["ScreenName"].Text, true);
                        pParentNode.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(6); ;
                        break;
                    }
                }
            }
        }

        private string GetFieldChangedParentNodeText(string pText, bool isFieldChanged)
        {
            // The '*' character separates the screen name from any appended marker. With
            // isFieldChanged false, everything before the first '*' is returned. Example:
            // "Orders*x" becomes "Orders".
            string[] splitedText = pText.Split('*');
            if (!isFieldChanged)
                pText = splitedText[0];
            // The marker is appended only when the text has no '*' yet. Example: "Orders" with
            // isFieldChanged true becomes "Orders " plus the localized marker; text that already
            // contains '*' is returned unchanged.
            if (splitedText.Length <= 1 & isFieldChanged)
                pText = pText.Trim() + " " + LanguageLoader.GetText("OperatorView_Some_Child_With_Reduced_Privileges");
            return pText;
        }


        private void SetPrivilegelevelwithImage(int privLevel)
        {
            // With the screen node active, every child object gets the level and the screen's
            // marker is re-evaluated. With an object node active, only that node changes and its
            // parent is re-evaluated.
            if (tvprivileges1.ActiveNode != null)
            {
                if (tvprivileges1.ActiveNode.Nodes.Count > 0)
                {
                    foreach (UltraTreeNode tn in tvprivileges1.ActiveNode.Nodes)
                    {
                        DoSetPrivilegeWithImage(tn, privLevel);
                    }
                    ChangeParentMenuIconOnChildChanged(tvprivileges1.ActiveNode);
                }
                else
                {
                    DoSetPrivilegeWithImage(tvprivileges1.ActiveNode, privLevel);
                    ChangeParentMenuIconOnChildChanged(tvprivileges1.ActiveNode.Parent);
                }
                if (!editMode) SetupEditMode(true);
            }
        }

        private void DoSetPrivilegeWithImage(UltraTreeNode tn, int pLevel)
        {
            // Only object nodes are changed: their value and icon are updated and ReadFromDB is
            // set. The table is not touched here; the opPrivilegeLevel handler fired by the menu
            // writes it.
            ScreenObjectClass so = tn.ListObject as ScreenObjectClass;
            if (so != null)
            {
                so.PrivilegeLevel = pLevel;
                tn.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(so.PrivilegeLevel);
                so.ReadFromDB = true;
            }

        }

        void fullAccessMenuClick_Parent(object sender, EventArgs e)
        {
            if (MessageBox.Show(LanguageLoader.GetText("OperatorView_Privilege_Apply_To_Childern"),
                Application.ProductName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Assigning the value it already has would not raise ValueChanged. In that case
                // the handler is called directly so the full-access level is still pushed down to
                // every child.
                if (opPrivilegeLevelControl.Value.NullableIntToInt() == 3)
                {
                    opPrivilegeLevelControl_ValueChanged(null, null);
                }
                else
                    opPrivilegeLevelControl.Value = 3;
            }
        }


        void readOnlyMenuClick_Parent(object sender, EventArgs e)
        {
            if (MessageBox.Show(LanguageLoader.GetText("OperatorView_Privilege_Apply_To_Childern"),
                Application.ProductName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Same re-apply path as full access, for the read-only level 4.
                if (opPrivilegeLevelControl.Value.NullableIntToInt() == 4)
                {
                    opPrivilegeLevelControl_ValueChanged(null, null);
                }
                else
                    opPrivilegeLevelControl.Value = 4;
            }
        }
        void createOnlyMenuClick_Parent(object sender, EventArgs e)
        {
            // Levels 5–8 are set without asking for confirmation, because
            // opPrivilegeLevelControl_ValueChanged cascades only levels 3 and 4 to child objects.
            opPrivilegeLevelControl.Value = 5;
        }
        void editOnlyMenuClick_Parent(object sender, EventArgs e)
        {
            opPrivilegeLevelControl.Value = 6;
        }
        void createEditOnlyMenuClick_Parent(object sender, EventArgs e)
        {
            opPrivilegeLevelControl.Value = 7;
        }
        void disableMenuClick_Parent(object sender, EventArgs e)
        {
            opPrivilegeLevelControl.Value = 8;
        }
        void fullAccessMenuClick_Children(object sender, EventArgs e)
        {
            // The tree and icons are updated first. Setting CheckedIndex afterwards raises
            // opPrivilegeLevel_ValueChanged, which stores level 0 in the table when the active
            // node is an object.
            SetPrivilegelevelwithImage(0);
            opPrivilegeLevel.CheckedIndex = 0;
        }
        void readOnlyMenuClick_Children(object sender, EventArgs e)
        {
            // Same sequence for read-only (1): icons first, then the option set, which writes the
            // table for an object node.
            SetPrivilegelevelwithImage(1);
            opPrivilegeLevel.CheckedIndex = 1;
        }
        void hiddenMenuClick_Children(object sender, EventArgs e)
        {
            // Same sequence for hidden (2): icons first, then the option set.
            SetPrivilegelevelwithImage(2);
            opPrivilegeLevel.CheckedIndex = 2;
        }

        #endregion Privilege Methods
        #endregion Object methods
    }
}
