/*
 * Provides the data access and screen logic for editing operators: it reads devices, screens,
 * screen objects, privileges, roles and badge holders through ClientData, and writes privilege
 * rows and partition membership back. Overrides of the base plugin lifecycle (AddNew,
 * CreateNewDevice, PostSave, PostDelete) set defaults, enable or disable controls and reset the
 * adding and insert flags. The privilege tree handlers keep the levels stored on the bound
 * ScreenClass and ScreenObjectClass objects in step with the node icons, and call SetChangesMade
 * so the pending edits are registered. Shared state includes CurrentObjectId, AddingNew,
 * InsertMode, changedByUser and the password flags.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Languages;
using Infragistics.Win.Misc;

namespace VelriRex.OperatorManagement
{
    public partial class OperatorManagementView : PluginGridNoNameTabBase
    {
        #region properties

        /// <summary>
        /// Each access runs the "rolelookup" query again through ClientData; nothing is cached
        /// here.
        /// </summary>
        private DataSet RolesLookup
        {
            get { return ClientData.GetResultSet("rolelookup"); }
        }

        #endregion

        #region Member -- delayed lookups and loads

        /// For each Card Reader, find its related Controller
        private DataSet LoadDevicesForComServer(int ID)
        {
            // Only the panels are filtered by ID; readers, inputs, relays and links are read in
            // full. Each result is merged into a new DataTable because a DataTable can belong to
            // only one DataSet, and the query's own set still holds the original.
            DataSet ds = ClientData.SqlQuery("Select PanelName as Name,caObjectID,PnlNo From Panel Where ZenmezoNo = " + ID);
            DataTable dtablepanel = new DataTable();
            dtablepanel.Merge(ds.Tables[0]);
            DataSet ds1 = ClientData.SqlQuery("Select ReaderName as Name,caObjectID,RdrNo,PnlRef From Reader ");
            DataTable dtablereader = new DataTable();
            dtablereader.Merge(ds1.Tables[0]);
            DataSet ds2 = ClientData.SqlQuery("Select InputName as Name,caObjectID,InpNo,PnlRef From Input ");
            DataTable dtableinput = new DataTable();
            dtableinput.Merge(ds2.Tables[0]);
            DataSet ds3 = ClientData.SqlQuery("Select RelayName as Name,caObjectID,RelNo,PnlRef From Relay ");
            DataTable dtablerely = new DataTable();
            dtablerely.Merge(ds3.Tables[0]);
            DataSet ds4 = ClientData.SqlQuery("Select LinkName as Name,caObjectID,ProgNo,PnlRef From Link ");
            DataTable dtablelink = new DataTable();
            dtablelink.Merge(ds4.Tables[0]);
            DataSet ret = new DataSet();
            ret.Tables.Add(dtablepanel);
            ret.Tables.Add(dtablereader);
            ret.Tables.Add(dtableinput);
            ret.Tables.Add(dtablerely);
            ret.Tables.Add(dtablelink);

            // Relations are built by column position: column 2 of the panels (PnlNo) against
            // column 3 (PnlRef) of each child table, so the column order in the SELECTs must stay
            // as it is. These Add overloads also create a unique constraint on PnlNo and foreign
            // keys on PnlRef, so panel numbers must be unique and each child PnlRef must match a
            // loaded panel.
            ret.Relations.Add("PnlRdr", ret.Tables[0].Columns[2], ret.Tables[1].Columns[3]);
            ret.Relations.Add("PnlInp", ret.Tables[0].Columns[2], ret.Tables[2].Columns[3]);
            ret.Relations.Add("PnlRely", ret.Tables[0].Columns[2], ret.Tables[3].Columns[3]);
            ret.Relations.Add("PnlLink", ret.Tables[0].Columns[2], ret.Tables[4].Columns[3]);

            return ret;
        }

        /// <summary>
        /// Fetches the OperatorPrivileges record for CurrentObjectId, screen and screen object. If
        /// the table is empty, a row keyed by those three values is added first. The level is then
        /// stored in row 0 and written with SetData, whose string is returned; if there are no
        /// tables, an empty string is returned. Example: screen 3, object 7, level 2 with no stored
        /// row gives one new row at level 2.
        /// </summary>
        private string SaveOperatorPrivileges(int ScreenID, int ScreenObjectID, int SecurityLevel)
        {
            string ret = string.Empty;

            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("OperatorID", DbType.Guid, CurrentObjectId);
            qpl.AddParam("ScreenID", DbType.Int32, ScreenID);
            qpl.AddParam("ScreenObjectID", DbType.Int32, ScreenObjectID);
            BusinessLayerClass bc = ClientData.GetData("OperatorPrivileges", qpl);
            // figure out from structure
            if (bc.WriteData.Data.Tables.Count > 0)
            {
                if (bc.WriteData.Data.Tables[0].Rows.Count.Equals(0))
                {
                    DataRow dr = bc.WriteData.Data.Tables[0].NewRow();
                    dr["OperatorID"] = CurrentObjectId;
                    dr["ScreenID"] = ScreenID;
                    dr["ScreenObjectID"] = ScreenObjectID;
                    bc.WriteData.Data.Tables[0].Rows.Add(dr);
                }
                // This is true whenever the insert above ran, and only the first row is updated
                // even if the query returned several.
                if (bc.WriteData.Data.Tables[0].Rows.Count > 0)
                {
                    bc.WriteData.Data.Tables[0].Rows[0]["SecurityLevel"] = SecurityLevel;
                    // Commits the pending edit on the row before the set is passed to SetData.
                    bc.WriteData.Data.Tables[0].Rows[0].EndEdit();
                    ret = ClientData.SetData(bc.WriteData);
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies dt into a table named SaveData, reads the partition and operator GUIDs from the
        /// first row only, collects one caObjectID parameter per row and calls AddToPartition once.
        /// The result is null for an empty table or for any exception, such as a value that new
        /// Guid rejects, and is otherwise whatever AddToPartition returns.
        /// </summary>
        private string SaveOperatorAndPartitions(DataTable dt)
        {
            string s = null;
            try
            {
                DataTable saveTable = new DataTable("SaveData");
                QueryParamList qplist = new QueryParamList();
                saveTable.Merge(dt);
                if (saveTable.Rows.Count > 0)
                {
                    Guid Pguid = new Guid(saveTable.Rows[0]["PartitionID"].ToString());
                    Guid Oguid = new Guid(saveTable.Rows[0]["OperatorID"].ToString());
                    // Every row adds a parameter under the same name "caObjectID"; the PartitionID
                    // and OperatorID of later rows are never read.
                    for (int j = 0; j < saveTable.Rows.Count; j++)
                    {
                        Guid caguid = new Guid(saveTable.Rows[j]["caObjectID"].ToString());
                        qplist.AddParam("caObjectID", DbType.Guid, caguid);
                    }
                    s = ClientData.AddToPartition(Pguid, qplist, Oguid);
                    return s;
                }
                else
                {
                    return s;
                }
            }//try
            catch
            {
                return s;
            }//catch
        }

        /// <summary>
        /// After base.AddNew, the password boxes and the login, personal and event-viewing groups
        /// are enabled only while adding, and the invalidate button only for an existing record.
        /// Field security is applied after these settings, and OverrideControlsSecurityPriv runs
        /// last.
        /// </summary>
        public override void AddNew()
        {
            base.AddNew();

            txtPassword.Enabled = AddingNew;
            txtConfirmPwd.Enabled = AddingNew;
            btnInvalidatePassword.Enabled = !AddingNew;
            gboLoginInfo.Enabled = gbPersonal.Enabled = gboEventViewing.Enabled = AddingNew;
            this.fieldSecurityComponent.ApplySecurity();
            this.fieldSecurityComponent.ApplySecurityAfter();
            OverrideControlsSecurityPriv();

            // The admin box is narrowed only if security left it visible and enabled. It then
            // stays enabled only when adding and the logged-on operator is an admin.
            if (this.chkAdmin.Visible && this.chkAdmin.Enabled)
            {
                this.chkAdmin.Enabled = AddingNew && VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.IsAdmin;
            }
        }

        /// <summary>
        /// Because AddNew calls this after ApplySecurity, these controls end up hidden whatever
        /// security set.
        /// </summary>
        protected override void OverrideControlsSecurityPriv()
        {
            chkLegacyMode.Visible = false;
            cboPartitionGroups.Visible = false;
            lblPartition.Visible = false;
        }
        #endregion Member -- delayed lookups and loads

        #region Member -- Crud
        /// create a new record
        protected override Guid CreateNewDevice()
        {
            // AddNewOperator reports failure by filling ret with a message, so a null or empty ret
            // means success.
            string ret = null;

            bc = ClientData.AddNewOperator(ref ret, DelayedLookups);
            // new Guid() is Guid.Empty, and only the success branch replaces it.
            Guid guid = new Guid();

            if (string.IsNullOrEmpty(ret))
            {
                NewPriviledge = true;
                guid = Guid.NewGuid();

                // On success the new GUID becomes both the row's OperatorID and CurrentObjectId,
                // and the defaults are written to row 0 of the main table.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["OperatorID"] = guid;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AutoAckTime"] = 5; // default auto ack 5 second
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LogOffTime"] = 5; // default logoff 5 second
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UseLegacyDisplay"] = true;
                CurrentObjectId = guid;
                txtPassword.Text = string.Empty;
                txtConfirmPwd.Text = string.Empty;
                chkLegacyMode.Checked = false;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["EventCount"] = 100;
            }
            else
            {
                // On failure the message is shown and Guid.Empty is returned.
                guid = Guid.Empty;
                VelriRex.Plugin.Common.PluginBase.ShowMessage(ret);
            }

            return guid;
        }
        #endregion Member -- Crud

        #region Member -- Security screen LoadComplete

        /// <summary>
        /// The DataSet created first is replaced by the query result, so callers get whatever
        /// "getoperatorprivileges" returns, not a set with this name.
        /// </summary>
        private DataSet LoadOperatorPrivileges(Guid OperatorID, int ScreenID, int ScreenObjectID)
        {
            DataSet ds = new DataSet("OperatorPrivileges");

            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("OperatorID", DbType.Guid, OperatorID);
            qpl.AddParam("ScreenID", DbType.Int32, ScreenID);
            qpl.AddParam("ScreenObjectID", DbType.Int32, ScreenObjectID);
            ds = ClientData.GetResultSet("getoperatorprivileges", qpl);

            return ds;
        }

        /// <summary>
        /// Same pattern as LoadOperatorPrivileges, keyed only by operator and using
        /// "getalloperatorprivilegesfieldchanged".
        /// </summary>
        private DataSet LoadAllOperatorPrivilegesFieldChanged(Guid OperatorID)
        {
            DataSet ds = new DataSet("OperatorPrivileges");

            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("OperatorID", DbType.Guid, OperatorID);
            ds = ClientData.GetResultSet("getalloperatorprivilegesfieldchanged", qpl);

            return ds;
        }

        /// <summary>
        /// Same pattern, keyed only by operator and using "getalloperatorprivileges".
        /// </summary>
        private DataSet LoadAllOperatorPrivileges(Guid OperatorID)
        {
            DataSet ds = new DataSet("OperatorPrivileges");

            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("OperatorID", DbType.Guid, OperatorID);
            ds = ClientData.GetResultSet("getalloperatorprivileges", qpl);

            return ds;
        }

        /// <summary>
        /// Returns only screens that have at least one entry in ScreenObjects, sorted by screen
        /// name.
        /// </summary>
        private DataSet DoLoadScreens()
        {
            DataSet ds = new DataSet();
            QueryParamList qpl = new QueryParamList();
            ds = ClientData.SqlQuery("SELECT s.ScreenID, s.ScreenName, s.PluginAssembly From Screens s where s.ScreenID in (select ScreenID from ScreenObjects) order by screenname");

            return ds;
        }

        /// <summary>
        /// ScreenID is passed as Int32 to the "getscreenobjects" query, and its result set is
        /// returned.
        /// </summary>
        private DataSet LoadScreenObjects(int ScreenID)
        {
            DataSet ds = new DataSet();
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("ScreenID", DbType.Int32, ScreenID);
            ds = ClientData.GetResultSet("getscreenobjects", qpl);
            return ds;
        }

        /// <summary>
        /// The WHERE join leaves out persons with no badge and lists a person once for each badge,
        /// ordered by badge.
        /// </summary>
        private DataSet LoadImportPersonInfo()
        {
            DataSet ds = new DataSet();
            string sqlQuery = "Select B.Badge,B.Facility, P.LastName,P.FrstName from Person P,Badge B Where B.PersonID = P.PersonID Order By Badge";
            QueryParamList qpl = new QueryParamList();

            ds = ClientData.SqlQuery(sqlQuery);

            return ds;
        }

        #endregion Member -- Security screen LoadComplete

        #region Event Handlers

        /// <summary>
        /// After the base save, the adding and insert flags are cleared so the record is treated as
        /// existing, then the partition lists are cleared.
        /// </summary>
        protected override void PostSave()
        {
            // perform base func to save record.
            base.PostSave();

            if (AddingNew == true)
            {
                AddingNew = false;
            }
            if (InsertMode == true)
            {
                InsertMode = false;
            }
            
            ClearPartitionLists();
        }

        /// <summary>
        /// Tabs stay enabled only while the grid has rows. Delete stays enabled only if rows remain
        /// and it was already enabled; for example, deleting the last row leaves 0 rows and
        /// disables it.
        /// </summary>
        protected override void PostDelete()
        {
            base.PostDelete();
            if (caGrid != null)
            {
                EnableAllTabs(caGrid.Rows.Count > 0);
                // Addded to appy logic of disabling of Delete Button if there is no data in grid
                this.DeleteButtonState = ((caGrid.Rows.Count > 0) && (DeleteButtonState == MenuItemDisplayState.Enabled)) ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Disabled;
            }
        }

        #region ##U00c3####U00a2#### only this screen will not show up the right Context Menu.
        /// <summary>
        /// Always returns true.
        /// </summary>
        public override bool NoContextMenu
        {
            get { return true; }
        }
        #endregion ##U00c3####U00a2#### only this screen will not show up the right Context Menu.

        /// <summary>
        /// Acts only while changedByUser is set. CheckedIndex is stored directly as the object's
        /// PrivilegeLevel, so the order of the option items defines the level numbers. The node
        /// icon is updated, then the parent's icon is recalculated from its children.
        /// </summary>
        private void opPrivilegeLevel_ValueChanged(object sender, EventArgs e)
        {
            if (changedByUser)
            {
                if (tvprivileges1.ActiveNode != null && opPrivilegeLevel.CheckedIndex >= 0)
                {
                    ScreenObjectClass scrObjClass = tvprivileges1.ActiveNode.ListObject as ScreenObjectClass;
                    if (scrObjClass != null)
                    {
                        scrObjClass.PrivilegeLevel = opPrivilegeLevel.CheckedIndex;

                        tvprivileges1.ActiveNode.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(scrObjClass.PrivilegeLevel);
                        ChangeParentMenuIconOnChildChanged(tvprivileges1.ActiveNode.Parent);
                        SetChangesMade();
                    }
                }
            }
        }

        /// <summary>
        /// For a screen node the level comes from the item's DataValue, not its index, and the icon
        /// uses the level minus 3. Children are reset only when the level is 4 or less. Example:
        /// level 4 gives 1, which maps to child level 1; level 3 gives 0. Above 4 the children keep
        /// their levels.
        /// </summary>
        private void opPrivilegeLevelControl_ValueChanged(object sender, EventArgs e)
        {
            if (!changedByUser)
                return;
            if (tvprivileges1.ActiveNode != null && opPrivilegeLevelControl.CheckedIndex >= 0)
            {
                ScreenClass scrClass = tvprivileges1.ActiveNode.ListObject as ScreenClass;
                if (null != scrClass)
                {
                    scrClass.PrivilegeLevel = int.Parse(opPrivilegeLevelControl.Items[opPrivilegeLevelControl.CheckedIndex].DataValue.ToString());
                    tvprivileges1.ActiveNode.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(tvprivileges1.ActiveNode.Cells["ScreenName"].Text, false);
                    tvprivileges1.ActiveNode.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(scrClass.PrivilegeLevel - 3);
                    if ((tvprivileges1.ActiveNode.Nodes.Count > 0) && (scrClass.PrivilegeLevel <= 4))
                    {
                        var x = tvprivileges1.ActiveNode.Nodes.GetEnumerator();
                        while (x.MoveNext())
                        {
                            UltraTreeNode node = x.Current;
                            // A direct cast, so every child node must be bound to a
                            // ScreenObjectClass or this throws InvalidCastException.
                            ScreenObjectClass obj = (ScreenObjectClass)node.ListObject;
                            obj.PrivilegeLevel = GetScreenObjectPrivilegeLevel(scrClass.PrivilegeLevel - 3);
                            node.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(obj.PrivilegeLevel);
                            // Set only when at least one child was updated.
                            isScreenPrivLevelchanged = true;
                        }
                    }

                    SetChangesMade();
                }
            }
        }
        #region search the SCR and SCR_OBJ privilege code
        /// <summary>
        /// Maps 4, 5 and 8 to 1 and returns every other value unchanged; for example 5 gives 1 and
        /// 2 gives 2. From opPrivilegeLevelControl_ValueChanged it only receives values of 1 or
        /// less.
        /// </summary>
        public int GetScreenObjectPrivilegeLevel(int ScreenPrivilegeLevel)
        {
            int ScreenObjPrivilegeLevel = 0;
            switch (ScreenPrivilegeLevel)
            {
                case 4:
                case 5:
                case 8:
                    ScreenObjPrivilegeLevel = 1;
                    break;
                default:
                    ScreenObjPrivilegeLevel = ScreenPrivilegeLevel;
                    break;
            }
            return ScreenObjPrivilegeLevel;
        }
        #endregion
        /// <summary>
        /// Only passes through to the base implementation.
        /// </summary>
        public override void LoadComplete(string caObjectIdStr, string[] filterAct)
        {
            base.LoadComplete(caObjectIdStr, filterAct);
        }

        /// <summary>
        /// Sends a FORCE_OPERATOR_LOGOFF notification through the add-in singleton, with the
        /// operator name as the item string; the shell side that receives it performs the logoff.
        /// </summary>
        private void ForceLogoffOfOperator (string operatorName)
        {
            ShellNotifyEventArgs shellNotifyEventArgs;
            shellNotifyEventArgs = new ShellNotifyEventArgs();
            shellNotifyEventArgs.ShellNotify = "FORCE_OPERATOR_LOGOFF";    // Special plugin to shell notification event
            shellNotifyEventArgs.ItemString = operatorName;     // The send parameter of the plugin
            OperatorManagementAddIn.Instance.FireShellNotify(shellNotifyEventArgs);
            
        }
        #region Button
        /// <summary>
        /// Yes enables password entry, focuses it and clears isPswInvalidate. No sets
        /// isPswInvalidate without enabling the boxes. Cancel changes nothing; both other answers
        /// call SetChangesMade.
        /// </summary>
        private void btnInvalidatePassword_Click(object sender, EventArgs e)
        {
            DialogResult result = VelriRex.Plugin.Common.PluginBase.ShowMessageYesNoCancel(LanguageLoader.GetText("String_Invalidate_Password"),
                                                                                            LanguageLoader.GetText("String_InvalidatePassword"));
            switch (result)
            {
                case DialogResult.Yes:
                    SetChangesMade();
                    txtPassword.Enabled = true;
                    txtConfirmPwd.Enabled = true;
                    txtPassword.Focus();
                    isPswInvalidate = false;
                    break;

                case DialogResult.No:
                    SetChangesMade();
                    isPswInvalidate = true;
                    break;
            }
        }

        /// <summary>
        /// Editing either password box sets PasswordIsChanged; nothing in these handlers resets it.
        /// </summary>
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            PasswordIsChanged = true;
        }

        private void txtConfirmPwd_TextChanged(object sender, EventArgs e)
        {
            PasswordIsChanged = true;
        }
        #endregion

        #region Toolbar
        /// <summary>
        /// The fixed name under which this screen's security rights are looked up.
        /// </summary>
        public override string SecurityScreenName
        {
            get { return "Operators"; }
        }
        #endregion

        #region Event Viewing Event Handlers

        /// <summary>
        /// The SMS group's enabled state follows the checkbox; the bare throw rethrows with the
        /// original stack trace.
        /// </summary>
        private void chkEnableSMS_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkEnableSMS.Checked)
                {
                    this.gboSMS.Enabled = true;
                }
                else
                {
                    this.gboSMS.Enabled = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only a right click by an admin with a role selected opens the menu, and it is built anew
        /// on each click. Item 0 opens the role's privileges and item 1 its partitions, through
        /// ShowRoles(0) and ShowRoles(1).
        /// </summary>
        private void cboRole_MouseDown(object sender, MouseEventArgs e)
        {
            if ((null == VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator)
                || (!VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.IsAdmin)
                || (cboRole.SelectedItem == null))
                return;
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu cmenu = new ContextMenu();
                cmenu.MenuItems.Add(LanguageLoader.GetText("String_Show_Privileges"));
                cmenu.MenuItems[0].Click += new System.EventHandler(cboRole_MenuClickPriv);
                cmenu.MenuItems.Add(LanguageLoader.GetText("String_Show_Partitions"));
                cmenu.MenuItems[1].Click += new System.EventHandler(cboRole_MenuClickPart);
                cmenu.Show(cboRole, e.Location);
            }
        }

        private void cboRole_MenuClickPriv(System.Object sender, System.EventArgs e)
        {
            ShowRoles(0);
        }

        private void cboRole_MenuClickPart(System.Object sender, System.EventArgs e)
        {
            ShowRoles(1);
        }

        /// <summary>
        /// Checks admin rights again before opening the form. The selected role's DataValue is
        /// passed as a string together with type, and the form is shown modally.
        /// </summary>
        private void ShowRoles(int type)
        {
            if ((null == VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator)
                || (!VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.IsAdmin))
                return;
            try
            {
                if (cboRole.SelectedItem != null)
                {
                    string sRoleId = cboRole.SelectedItem.DataValue.ToString();
                    SetupRolesForm frm = new SetupRolesForm(SecurityLevel);
                    frm.ShowRoles(sRoleId, type);
                    frm.ShowDialog();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Disposes the designer components only when disposing is true, then always calls
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
