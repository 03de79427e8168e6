/*
 * Runs the plugins and partitions tabs of the role setup form: it moves plugins and partitions
 * between paired available and assigned grids and then saves the role. Every move edits the
 * DataTables bound to those grids and first switches the form into edit mode. DoSave validates the
 * role name and commits the pending row edit. It then calls SetPlugins to copy the plugin grids
 * into bc's roleplugins table and SaveChanges to write the role, its partition membership and its
 * privileges, and only then updates the role partitions from AssignedPartitionIDs. The partition
 * grids are filtered by availPartGroups, which GetAvailPartGroups rebuilds from the assigned
 * plugins each time the tab changes, before both partition grids are reloaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Win.Misc;
using Telratix.Common;

namespace VelriRex.OperatorManagement
{
    public partial class SetupRolesForm : Form
    {
        /// <summary>
        /// Column that holds a partition's restriction value. AddRow, the AssignedPartitionIDs
        /// reader and the assigned grid's column setup all use it, so they read and write the same
        /// field.
        /// </summary>
        private const string RolePartitionRestrictionFieldName = "Restriction";
        /// <summary>
        /// Column compared against availPartGroups in CheckAvailPartGroupsForAssignAvail to drop
        /// partitions whose device type no assigned plugin lists.
        /// </summary>
        private const string DeviceTypeColumnName = "DeviceType";
        /// <summary>
        /// Loads the device-type-to-group-name map on first read and caches it in partitionGroups.
        /// When the query returns no data the field stays null, so the property returns null and
        /// queries again on the next read. A repeated DeviceType value makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<int, string> PartitionGroups
        {
            get
            {
                if (partitionGroups == null)
                {
                    var dt = ClientData.SqlQuery(string.Format("Select [DeviceType],[PartGroupName] from PartitionGroup  Order By DeviceType"));
                    if (MiscUtils.GotData(dt))
                    {
                        partitionGroups = new Dictionary<int, string>();
                        foreach (DataRow dr in dt.Tables[0].Rows)
                        {
                            partitionGroups.Add(MiscUtils.NullableIntToInt(dr["DeviceType"]), dr["PartGroupName"].ToString());
                        }
                    }
                }
                return partitionGroups;
            }
        }

        /// <summary>
        /// Copies each selected row of pGrid into the table bound to pDestGrid, then deletes it
        /// from pGrid. All rows are copied before any is deleted, because deleting a row takes it
        /// out of Selected. That is also why the delete loop keeps removing index 0 until the
        /// collection is empty.
        /// </summary>
        void DoMoveOne(UltraGrid pGrid, UltraGrid pDestGrid)
        {
            if (!editMode)
            {
                SetupEditMode(true);
            }

            foreach (UltraGridRow row in pGrid.Selected.Rows)
            {
                // An empty or malformed PluginId makes new Guid throw a FormatException, which
                // leaves the rows copied before it in the destination.
                AddRow(((DataTable)(pDestGrid.DataSource)), row.Cells["displayname"].Value.ToString(),
                    row.Cells["pluginAssembly"].Value.ToString(), new Guid(row.Cells["PluginId"].Value.ToString()), row.Cells["availPartGroups"].Value.ToString());
            }

            // Delete(false) removes the row without asking the user to confirm.
            while (pGrid.Selected.Rows.Count > 0)
            {
                pGrid.Selected.Rows[0].Delete(false);
            }

            FocusFirstRow(pGrid);
            FocusFirstRow(pDestGrid);
        }

        /// <summary>
        /// Works like DoMoveOne but takes every row of pGrid regardless of selection, leaving the
        /// source grid empty.
        /// </summary>
        void DoMoveAll(UltraGrid pGrid, UltraGrid pDestGrid)
        {
            if (!editMode)
            {
                SetupEditMode(true);
            }

            foreach (UltraGridRow row in pGrid.Rows)
            {
                AddRow((DataTable)(pDestGrid.DataSource), row.Cells["displayname"].Value.ToString(),
                    row.Cells["pluginAssembly"].Value.ToString(), new Guid(row.Cells["PluginId"].Value.ToString()), row.Cells["availPartGroups"].Value.ToString());
            }

            // Index 0 is deleted repeatedly because each delete shifts the remaining rows down;
            // deleting by a rising index would skip rows.
            while (pGrid.Rows.Count > 0)
            {
                pGrid.Rows[0].Delete(false);
            }

            FocusFirstRow(pGrid);
            FocusFirstRow(pDestGrid);
        }

        /// <summary>
        /// A non-empty message from CheckPartitioConfigured is shown with the lose-partition
        /// warning, and answering No cancels the removal. An empty message moves the selected rows
        /// without asking.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            string msg = CheckPartitioConfigured(grdAssignedPlugins, grdAvailablePlugins);
            if (!string.IsNullOrEmpty(msg))
            {
                if (MessageBox.Show(LanguageLoader.GetText("String_Roles_LosePartition") + " : " + Environment.NewLine + msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            DoMoveOne(grdAssignedPlugins, grdAvailablePlugins);
        }

        /// <summary>
        /// The double-click is ignored when the role is ObmelorAdminRole, when it is the current
        /// operator's own role, or when sub-level security is read-only. Otherwise it follows the
        /// same confirm-then-move path as btnRemove_Click.
        /// </summary>
        private void grdAssignedPlugins_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (CurrentObjectId == ObmelorAdminRole || CurrentObjectId == currOperatorRoleId || subSecurityLevel == (int)FieldSecurityLevel.ReadOnly)
            {
                return;
            }

            string msg = CheckPartitioConfigured(grdAssignedPlugins, grdAvailablePlugins);
            if (!string.IsNullOrEmpty(msg))
            {
                if (MessageBox.Show(LanguageLoader.GetText("String_Roles_LosePartition") + " : " + Environment.NewLine + msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            DoMoveOne(grdAssignedPlugins, grdAvailablePlugins);
        }

        /// <summary>
        /// Assigning by double-click is blocked for the same two roles; the read-only security
        /// level is not checked here.
        /// </summary>
        private void grdAvailablePlugins_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (CurrentObjectId == ObmelorAdminRole || CurrentObjectId == currOperatorRoleId)
            {
                return;
            }

            DoMoveOne(grdAvailablePlugins, grdAssignedPlugins);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            DoMoveOne(grdAvailablePlugins, grdAssignedPlugins);
        }

        /// <summary>
        /// Add All and Remove All move every row without the lose-partition confirmation that
        /// btnRemove_Click shows.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            DoMoveAll(grdAvailablePlugins, grdAssignedPlugins);
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            DoMoveAll(grdAssignedPlugins, grdAvailablePlugins);
        }

        /// <summary>
        /// Rejects a blank role name and a name that is already taken. When adding, the name is
        /// checked against all roles; when editing, it is checked against every role other than
        /// CurrentObjectId. Partition membership is updated only after SaveChanges returns true.
        /// </summary>
        private void DoSave()
        {
            string error = null;

            // The trimmed text is written back to the box, so a name made only of spaces becomes
            // empty and is rejected by the next check.
            txtRoleName.Text = txtRoleName.Text.Trim();
            if (string.IsNullOrEmpty(txtRoleName.Text))
            {
                MessageBox.Show(LanguageLoader.GetText("RolesForm_RoleNameCannotBeBlank"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Check if the role name has already exists.
            if (AddingNew && ClientData.RoleNameExists(txtRoleName.Text) || !AddingNew && ClientData.RoleNameExists(txtRoleName.Text, CurrentObjectId))
            {
                MessageBox.Show(LanguageLoader.GetText("RolesForm_RoleNameAlreadyExists"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // EndEdit pushes any bound edit still in progress on the main row into the DataTable
            // so that SetData sees it. This assumes the main table has at least one row.
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0].EndEdit();

            // Copies the plugin grids into bc.WriteData's roleplugins table, so the plugin changes
            // are in place when SaveChanges writes bc.WriteData.
            SetPlugins((grdAssignedPlugins.DataSource as DataTable), (grdAvailablePlugins.DataSource as DataTable));

            bool isSaved = SaveChanges(ref error);

            if (isSaved)
            {
                try
                {
                    // The partition list is ordered with the primary partition first before being
                    // handed to the partition update. Any exception here is reported, and the grid
                    // refresh and leaving edit mode still run once the role itself has saved.
                    error = ClientData.AddRemoveOperatorToFromRolePartitions(AssignedPartitionIDs.OrderByDescending(od => od.IsPrimaryPartition).ToList(), CurrentObjectId);
                    if (!String.IsNullOrEmpty(error))
                        MessageBox.Show(error, LanguageLoader.GetText("String_Error"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, LanguageLoader.GetText("String_Error"));
                }
                // Reloads the grid for CurrentObjectId. Clearing AddingNew makes the next save use
                // the name check for an existing role.
                SetupGrid(CurrentObjectId);
                SetupEditMode(false);
                AddingNew = false;
            }
            else
            {
                // On failure the form stays in edit mode with its changes, so the user can correct
                // them and save again.
                MessageBox.Show(error, LanguageLoader.GetText("String_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parameter name that GetParameters uses to pass the role id to the screen query.
        /// </summary>
        public string keyFieldName
        {
            get { return ("RoleID"); }
        }

        /// <summary>
        /// Rebuilds the privilege table, fetches the screen data into bc, reads the sub-level
        /// security and binds the controls. It returns false when GetData yields null, but
        /// SetDataBindings has already run by then.
        /// </summary>
        public bool LoadObjectFromId(Guid pObjectId)
        {
            ResetScreenObjects(pObjectId);
            bc = ClientData.GetData(screenName, GetParameters(pObjectId));
            subSecurityLevel = GetSubLevelSecurity();
            SetDataBindings();
            return bc != null;
        }

        /// <summary>
        /// Unbinds the privileges tree and empties the cached privilege table, then refills it from
        /// the role's stored privileges. When none are stored, BuildAllScreenAndObjectsTable builds
        /// it instead. Copy() gives a table that is independent of the returned DataSet.
        /// </summary>
        void ResetScreenObjects(Guid pRoleID)
        {
            tvprivileges1.DataSource = null;
            tblAllScreenAndObjects.Rows.Clear();

            DataSet allPrivilegesByRoleIdDs = GetAllPrivilegesByRoleId(pRoleID);

            if (allPrivilegesByRoleIdDs.GotData())
            {
                tblAllScreenAndObjects = allPrivilegesByRoleIdDs.Tables[0].Copy();
                return;
            }

            BuildAllScreenAndObjectsTable(pRoleID);
        }

        public QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam(keyFieldName, DbType.Guid, pObjectId);
            return paramList;
        }

        /// <summary>
        /// Refuses to save a role with no assigned partitions, switching to the Partitions tab and
        /// returning false with a message. After SetData succeeds, the role id is read back from
        /// caObjectID on the main row, so Guid.Parse needs that column to hold a valid id. Any
        /// exception becomes the error text and the result is false.
        /// </summary>
        public bool SaveChanges(ref string pErrString)
        {
            bool returnValue = false;
            Guid currentRoleId;
            try
            {
                if (AssignedPartitionIDs.Count <= 0)
                {
                    pErrString = LanguageLoader.GetText("OperatorView_AtLeastOnePartition");

                    tbCtrlRoles.SelectedTab = tbCtrlRoles.Tabs["Partitions"];
                    return returnValue;
                }

                pErrString = ClientData.SetData(bc.WriteData);
                if (pErrString == null || pErrString == string.Empty)
                {
                    currentRoleId = Guid.Parse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"].ToString());
                    pErrString = AddToPartitionNoId(currentRoleId);

                    // Save Privileges
                    string privilegesError = SaveRolePrivileges(currentRoleId);
                    // SaveRolePrivileges runs even after a partition error. Only the first
                    // non-empty message is kept, with the partition error taking precedence.
                    if (string.IsNullOrEmpty(pErrString))
                        pErrString = privilegesError;
                    // Success requires the main SetData to succeed and the strings returned by
                    // AddToPartitionNoId and SaveRolePrivileges to be empty.
                    returnValue = string.IsNullOrEmpty(pErrString);
                }
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// Passes the role id as the "id" parameter and the current operator's id to
        /// ClientData.AddToPartition, together with the fixed partitionId. SaveChanges treats the
        /// returned string as error text, where null or empty means success.
        /// </summary>
        string AddToPartitionNoId(Guid g)
        {
            Guid partitionId = Guid.Empty;
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("id", DbType.Guid, g);
            return ClientData.AddToPartition(partitionId, qpl, ClientData.CurrentOperator.OperatorId);
        }

        /// <summary>
        /// When the role already has privilege rows, only the changed rows of
        /// tblAllScreenAndObjects are written, one SetData call each. Otherwise the whole table is
        /// merged into the fetched RolePrivileges data and written in a single call.
        /// </summary>
        string SaveRolePrivileges(Guid pRoleID)
        {
            var result = string.Empty;
            // Check the roleid is exists for the roleprivileges. 

            QueryParamList roleIDParam = new QueryParamList();
            roleIDParam.AddParam("RoleID", DbType.Guid, pRoleID);

            if (ClientData.GetResultSet("privilegeexistsbyroleid", roleIDParam).GotData())
            {
                // GetChanges returns null when no row has been added, modified or deleted since
                // the last AcceptChanges, so nothing is written in that case.
                DataTable roleTable = tblAllScreenAndObjects.GetChanges();
                if (roleTable != null)
                {
                    foreach (DataRow screenObject in roleTable.Rows)
                    {
                        QueryParamList qryParamsScreenObject = new QueryParamList();
                        qryParamsScreenObject.AddParam("RoleID", DbType.Guid, pRoleID);
                        qryParamsScreenObject.AddParam("ScreenID", DbType.Int32, Convert.ToInt32(screenObject["ScreenID"]));
                        qryParamsScreenObject.AddParam("ScreenObjectID", DbType.Int32, Convert.ToInt32(screenObject["ScreenObjectID"]));

                        BusinessLayerClass businessClass = ClientData.GetData("RolePrivileges", qryParamsScreenObject);
                        // When no stored row matches this role, screen and object, a new row is
                        // added, so the next block always has a row 0 to update.
                        if (businessClass.WriteData.Data.Tables[0].Rows.Count.Equals(0))
                        {
                            DataRow datarow = businessClass.WriteData.Data.Tables[0].NewRow();
                            datarow["RoleID"] = pRoleID;
                            datarow["ScreenID"] = screenObject["ScreenID"];
                            datarow["ScreenObjectID"] = screenObject["ScreenObjectID"];
                            businessClass.WriteData.Data.Tables[0].Rows.Add(datarow);
                        }
                        if (businessClass.WriteData.Data.Tables[0].Rows.Count > 0)
                        {
                            // The security level from the in-memory table overwrites the stored
                            // value, and EndEdit commits the change before it is written.
                            businessClass.WriteData.Data.Tables[0].Rows[0]["SecurityLevel"] = Convert.ToInt32(screenObject["SecurityLevel"]);
                            businessClass.WriteData.Data.Tables[0].Rows[0].EndEdit();
                            result = ClientData.SetData(businessClass.WriteData);
                        }
                    }
                }
            }
            else
            {
                QueryParamList qryParams = new QueryParamList();
                qryParams.AddParam("RoleID", DbType.Guid, pRoleID);
                qryParams.AddParam("ScreenID", DbType.Int32, 0);
                qryParams.AddParam("ScreenObjectID", DbType.Int32, 0);

                BusinessLayerClass businessClass = ClientData.GetData("RolePrivileges", qryParams);

                if (businessClass.WriteData.Data.Tables.Count > 0)
                {
                    // Merge adds the rows of tblAllScreenAndObjects to the fetched table, matching
                    // on the primary key when one is defined.
                    businessClass.WriteData.Data.Tables[0].Merge(tblAllScreenAndObjects);

                    return result = ClientData.SetData(businessClass.WriteData);
                }
            }

            return result;
        }



        /// <summary>
        /// Allows deletion only when ClientData.RoleExists returns false for the item.
        /// </summary>
        public bool CheckRoleForDelete(Guid pCurrentItem, ref string pErrString)
        {
            string job = null;
            return !ClientData.RoleExists(pCurrentItem, ref job);
        }

        /// <summary>
        /// Reconciles bc's roleplugins rows with the two grids and does nothing when the dataset
        /// has no roleplugins table. For example, with the table holding {A, B}, Assigned {B, C}
        /// and Available {A}, the first pass deletes A. The second pass keeps B and adds C with
        /// RoleId, PluginId and a UTC LastUpdated.
        /// </summary>
        public void SetPlugins(DataTable pAssignedData, DataTable pAvailData)
        {
            DataTable _pluginData = bc.WriteData.Data.Tables["roleplugins"];

            if (_pluginData != null)
            {
                // First pass thru.  Remove any plugins that are no longer in the Assigned list
                foreach (DataRow availPluginDr in pAvailData.Rows)
                {
                    // Reading a field of a row in Deleted state throws, so grid rows that were
                    // deleted are skipped.
                    if (availPluginDr.RowState != DataRowState.Deleted)
                    {
                        Guid _currPluginId = new Guid(availPluginDr["pluginId"].ToString());

                        // DataTable.Select leaves out rows that are already deleted, so each
                        // plugin's row is deleted at most once.
                        string filter = "pluginId='" + _currPluginId.ToString() + "'";

                        DataRow[] _drs = _pluginData.Select(filter);

                        if (_drs.Length != 0)
                            _drs[0].Delete();
                    }
                }

                // Second pass thru.  Add Assigned plugins that aren't already in the list
                foreach (DataRow assignedPluginDr in pAssignedData.Rows)
                {
                    if (assignedPluginDr.RowState != DataRowState.Deleted)
                    {
                        Guid _currPluginId = new Guid(assignedPluginDr["pluginId"].ToString());

                        string filter = "pluginId='" + _currPluginId.ToString() + "'";

                        // A plugin is added only when no current row carries its id, so repeated
                        // saves keep one row per plugin.
                        if (_pluginData.Select(filter).Length.Equals(0))
                        {
                            DataRow dr = _pluginData.NewRow();

                            dr["RoleId"] = CurrentObjectId;
                            dr["PluginId"] = _currPluginId;
                            dr["LastUpdated"] = DateTime.UtcNow;

                            _pluginData.Rows.Add(dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds availPartGroups as the union of the comma-separated group ids in each assigned
        /// plugin's availPartGroups cell. For example, "1,2" and "2,3" give [1,2,3]. An empty cell
        /// adds nothing, while a non-numeric entry makes int.Parse throw.
        /// </summary>
        private List<int> GetAvailPartGroups()
        {
            AssignedPlugins.Clear();
            availPartGroups.Clear();
            if (grdAssignedPlugins != null)
            {
                foreach (UltraGridRow row in grdAssignedPlugins.Rows)
                {
                    AssignedPlugins.Add(row.Cells["pluginAssembly"].Value.ToString(), row.Cells["availPartGroups"].Value.ToString());
                }
            }

            if (AssignedPlugins != null)
            {
                foreach (var item in AssignedPlugins)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        availPartGroups = availPartGroups.Union(Array.ConvertAll(item.Value.Split(','), int.Parse).ToList()).ToList();
                    }
                }
            }
            return availPartGroups;
        }

        protected virtual List<RolePartition> AssignedPartitionIDs
        {
            get
            {
                // The list is rebuilt from the assigned partitions grid on every read, so callers
                // always see the current grid contents. Any error is passed on to the caller
                // rather than returning a partial list.
                assignedPartitionIDs.Clear();
                try
                {
                    DataTable dt = grdAssignedPartitions.DataSource as DataTable;
                    // A new role's grid has no data source until its partitions are loaded, so it
                    // has no partitions yet.
                    if (dt == null)
                        return assignedPartitionIDs;
                    RolePartition _partition = null;

                    foreach (DataRow row in dt.Rows)
                    {
                        // A PartitionID that Guid.Parse rejects throws out of this property.
                        string partitionId = MiscUtils.CheckNull("PartitionID", row);
                        // CheckPrimaryPartition runs several queries per row, so each read of this
                        // property costs database round trips proportional to the number of
                        // partitions.
                        bool _isPrimaryPartition = CheckPrimaryPartition(partitionId);
                        _partition = new RolePartition
                        {
                            PartitionId = Guid.Parse(partitionId),
                            Restriction = MiscUtils.CheckIntNull(RolePartitionRestrictionFieldName, row),
                            IsPrimaryPartition = _isPrimaryPartition
                        };
                        assignedPartitionIDs.Add(_partition);
                    }
                }
                catch
                {
                    throw;
                }

                return assignedPartitionIDs;
            }
        }

        /// <summary>
        /// Plugin groups are recomputed first because both partition loaders filter by
        /// availPartGroups. Both partition grids are then rebound to newly loaded tables on every
        /// tab change.
        /// </summary>
        private void tbGeneral_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
        {
            GetAvailPartGroups();
            LoadAvailablePartitions();
            LoadAssignedPartitions();
        }

        /// <summary>
        /// A Tag greater than zero selects the move-all variant, so one handler serves both the Add
        /// and Add All buttons.
        /// </summary>
        private void btnAddPartition_Click(object sender, System.EventArgs e)
        {
            if (MiscUtils.NullableIntToInt((sender as UltraButton).Tag) > 0)
            {
                DoMoveAllPartitions(grdAvailablePartitions, grdAssignedPartitions);
            }
            else
            {
                DoMovePartitionOne(grdAvailablePartitions, grdAssignedPartitions);
            }
        }

        /// <summary>
        /// Removal is refused when any affected assigned partition is primary for an operator in
        /// the role. Remove All checks the rows in turn and stops at the first primary partition,
        /// and each check costs CheckPrimaryPartition's queries.
        /// </summary>
        private void btnRemovePartition_Click(object sender, System.EventArgs e)
        {
            if (MiscUtils.NullableIntToInt((sender as UltraButton).Tag) > 0)
            {
                var hasPrimary = false;
                foreach (UltraGridRow row in grdAssignedPartitions.Rows)
                {
                    if (CheckPrimaryPartition(row.Cells["PartitionID"].Value.ToString()))
                    {
                        hasPrimary = true;
                        break;
                    }
                }

                if (hasPrimary)
                {
                    MessageBox.Show(LanguageLoader.GetText("String_CanNot_Able_UnAssigned_Primary_Partition")
                        , LanguageLoader.GetText("String_Information"));
                    return;
                }
                DoMoveAllPartitions(grdAssignedPartitions, grdAvailablePartitions);
            }
            else
            {
                foreach (UltraGridRow row in grdAssignedPartitions.Selected.Rows)
                {
                    if (CheckPrimaryPartition(row.Cells["PartitionID"].Value.ToString()))
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_CanNot_Able_UnAssigned_Primary_Partition")
                            , LanguageLoader.GetText("String_Information"));
                        return;
                    }
                }
                DoMovePartitionOne(grdAssignedPartitions, grdAvailablePartitions);
            }
        }

        /// <summary>
        /// Loads the operators in CurrentObjectId's role, then each operator's primary partitions,
        /// stopping at the first match. That costs one query plus one per operator checked, and the
        /// result is false when the role has no operators. qpl is cleared before reuse, so the
        /// RoleID parameter is not sent with the per-operator query.
        /// </summary>
        bool CheckPrimaryPartition(string partitionId)
        {
            var result = false;
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("RoleID", DbType.Guid, CurrentObjectId);
            DataSet operatorIds = ClientData.GetResultSet("getoperatorsbyroleid", qpl);
            if (MiscUtils.GotData(operatorIds))
            {
                // Every operator returned for the role is consulted, so the partition counts as
                // primary when it is the primary partition of any of them.
                foreach (DataRow operatorRow in operatorIds.Tables[0].Rows)
                {
                    qpl.Clear();
                    qpl.AddParam("OperatorId", DbType.String, MiscUtils.CheckNull("OperatorID", operatorRow));
                    var primaryPartition = ClientData.GetResultSet("getprimarypartitionbyoperator", qpl);
                    if (MiscUtils.GotData(primaryPartition))
                    {
                        // The Select filter compares the PartitionID column with the quoted
                        // partitionId text.
                        var findPartition = primaryPartition.Tables[0].Select("PartitionID='" + partitionId + "'");
                        if (findPartition != null && findPartition.Length > 0)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Selection type is widened from Single while the rows are deleted, because Single would
        /// let Selected hold only one row. After the delete it is restored.
        /// </summary>
        void DoMoveAllPartitions(UltraGrid pGrid, UltraGrid pDestGrid)
        {
            if (!editMode)
            {
                SetupEditMode(true);
            }

            foreach (UltraGridRow row in pGrid.Rows)
            {
                AddRow((DataTable)(pDestGrid.DataSource), new Guid(row.Cells["PartitionID"].Value.ToString()), row.Cells["PartitionName"].Value.ToString());
            }

            pGrid.DisplayLayout.Override.SelectTypeRow = SelectType.Default;
            pGrid.Selected.Rows.AddRange((UltraGridRow[])pGrid.Rows.All);
            pGrid.DeleteSelectedRows(false);
            pGrid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;

            ((DataTable)(pGrid.DataSource)).AcceptChanges();
            FocusFirstRow(pGrid);
            FocusFirstRow(pDestGrid);
        }

        /// <summary>
        /// Moves only the selected rows. The same AcceptChanges step keeps deleted rows out of the
        /// source table.
        /// </summary>
        void DoMovePartitionOne(UltraGrid pGrid, UltraGrid pDestGrid)
        {
            if (!editMode)
            {
                SetupEditMode(true);
            }

            foreach (UltraGridRow row in pGrid.Selected.Rows)
            {
                AddRow((DataTable)(pDestGrid.DataSource), new Guid(row.Cells["PartitionID"].Value.ToString()), row.Cells["PartitionName"].Value.ToString());
            }

            while (pGrid.Selected.Rows.Count > 0)
            {
                pGrid.Selected.Rows[0].Delete(false);
            }

            ((DataTable)(pGrid.DataSource)).AcceptChanges();

            FocusFirstRow(pGrid);
            FocusFirstRow(pDestGrid);
        }

        /// <summary>
        /// The new row's Restriction starts at 0. Both partition tables need PartitionID,
        /// PartitionName and Restriction columns, because rows move in either direction.
        /// </summary>
        void AddRow(DataTable pData, Guid pPartitionID, string pPartitionName)
        {
            DataRow dr = pData.NewRow();

            dr["PartitionID"] = pPartitionID;
            dr["PartitionName"] = pPartitionName;
            dr[RolePartitionRestrictionFieldName] = 0;

            pData.Rows.Add(dr);
        }

        /// <summary>
        /// Loads the partitions visible to the current operator, removes those already assigned to
        /// the role, then drops those whose device type no assigned plugin lists. It binds the
        /// result with only PartitionName shown and the first row selected.
        /// </summary>
        void LoadAvailablePartitions()
        {
            try
            {
                var operatorPartitions = LoadAvailableOperatorPartitionsData(ClientData.CurrentOperator.OperatorId);
                if (operatorPartitions.GotTable() && operatorPartitions.GotData())
                {
                    var assignedPartitions = LoadAssignedPartitionsData(CurrentObjectId);
                    foreach (DataRow row in operatorPartitions.Tables[0].Rows)
                    {
                        // Each operator partition is looked up in the role's assigned partitions
                        // with a Select on the PartitionID text.
                        var partition = assignedPartitions.Tables[0].Select("PartitionID = '" + row["PartitionID"].ToString() + "'").FirstOrDefault();
                        if (partition != null)
                        {
                            row.Delete();
                        }
                    }
                    // Turns the rows deleted above into real removals, so the bound table holds
                    // only unassigned partitions.
                    operatorPartitions.Tables[0].AcceptChanges();
                }

                CheckAvailPartGroupsForAssignAvail(operatorPartitions.Tables[0]);
                grdAvailablePartitions.DataSource = operatorPartitions.Tables[0];
                foreach (UltraGridColumn col in (grdAvailablePartitions.DisplayLayout.Rows.Band.Columns))
                {
                    col.Hidden = true;
                }

                if (grdAvailablePartitions.DisplayLayout.Bands[0].Columns.IndexOf("PartitionName") > -1)
                {
                    grdAvailablePartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Hidden = false;
                    grdAvailablePartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Header.Caption = LanguageLoader.GetText("SetupPartitionForm_PartitionName");
                }

                if (grdAvailablePartitions.Rows.Count > 0)
                {
                    grdAvailablePartitions.Rows[0].Selected = true;
                }

                TranslateColumns("OperatorView", grdAvailablePartitions);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Binds the role's assigned partitions after the device-type filter. The Restriction
        /// column is edited through the cboPrivilege dropdown, and an invalid entry reverts to the
        /// previous value.
        /// </summary>
        void LoadAssignedPartitions()
        {
            try
            {
                var newAssignedPartitions = LoadAssignedPartitionsData(CurrentObjectId);
                
                CheckAvailPartGroupsForAssignAvail(newAssignedPartitions.Tables[0]);
                grdAssignedPartitions.DataSource = newAssignedPartitions.Tables[0];
                foreach (UltraGridColumn col in (grdAssignedPartitions.DisplayLayout.Rows.Band.Columns))
                {
                    col.Hidden = true;
                }

                if (grdAssignedPartitions.DisplayLayout.Bands[0].Columns.IndexOf("PartitionName") > -1)
                {
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Hidden = false;
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Header.Caption = LanguageLoader.GetText("SetupPartitionForm_PartitionName");
                }
                if (grdAssignedPartitions.DisplayLayout.Bands[0].Columns.IndexOf(RolePartitionRestrictionFieldName) > -1)
                {
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns[RolePartitionRestrictionFieldName].Hidden = false;
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns[RolePartitionRestrictionFieldName].Header.Caption = LanguageLoader.GetText("String_Sub_Privilege_Level");
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns[RolePartitionRestrictionFieldName].CellActivation = Activation.AllowEdit;
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns[RolePartitionRestrictionFieldName].EditorComponent = cboPrivilege;
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns[RolePartitionRestrictionFieldName].ButtonDisplayStyle = ButtonDisplayStyle.Always;
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns[RolePartitionRestrictionFieldName].Width = 200;
                    grdAssignedPartitions.DisplayLayout.Bands[0].Columns[RolePartitionRestrictionFieldName].InvalidValueBehavior = InvalidValueBehavior.RevertValue;
                }

                if (grdAssignedPartitions.Rows.Count > 0)
                {
                    grdAssignedPartitions.Rows[0].Selected = true;
                }
                TranslateColumns("OperatorView", grdAssignedPartitions);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing when availPartGroups contains 0. Otherwise it deletes rows whose DeviceType
        /// is above zero and not in availPartGroups. For example, with groups [1,3], device types
        /// 0, 1, 2 and 3 keep 0, 1 and 3 and drop 2. AcceptChanges then removes the dropped rows,
        /// so they are absent from the grid and from AssignedPartitionIDs.
        /// </summary>
        void CheckAvailPartGroupsForAssignAvail(DataTable dt)
        {
            if (dt != null && !availPartGroups.Contains(0))
            {
                foreach (DataRow item in dt.Rows)
                {
                    if (MiscUtils.NullableIntToInt(item[DeviceTypeColumnName]) > 0 && !availPartGroups.Contains(MiscUtils.NullableIntToInt(item[DeviceTypeColumnName])))
                    {
                        item.Delete();
                    }
                }
                dt.AcceptChanges();
            }
        }
    }
}
