/*
 * Manages a tree-based editor for user-defined tabs and their custom fields: loading them from two
 * data tables, editing them through the tree and a context menu, checking them, and writing the
 * changes back. SetupCustomFields fills customTabs, which is bound to treeCustomField, and the
 * menu and cell-edit handlers then change that list in place. Each tab and field carries a Changes
 * bit mask: 1 marks a row loaded from the store, 128 marks it new or edited, and 32 marks it
 * deleted. Deleted rows leave customTabs and are queued in dtCustomeTab and dtCustomeFields.
 * SaveCustomFields then inserts, updates and deletes from those flags and queues.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.SystemSettings
{
    partial class SystemSettingsView
    {
        #region Private Methods
        /// <summary>
        /// Writes every pending tab and field change and returns the first error message, or an
        /// empty string when all calls succeed. Tabs are written first and then their fields.
        /// Queued field deletes follow, and queued tab deletes come last. An error from any write
        /// stops the tab and field loops, but the queued deletes after the loop still run.
        /// </summary>
        private string SaveCustomFields()
        {
            string strError = string.Empty;
            // The operator ID is read once and stamped on every insert and update in this pass.
            Guid OperId = BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;
            foreach (UserTabDefs utDef in customTabs)
            {
                // Bit 32 marks a deleted tab. Such a tab is neither written nor are its fields
                // visited.
                if ((utDef.Changes & 32) != 32)
                {
                    // Bit 1 is set only for tabs loaded by SetupCustomFields, so a tab without it
                    // was created in this session and is inserted with its client-side ID.
                    if ((utDef.Changes & 1) != 1)
                    {
                        KnownObjects.QueryParamList qParams = new KnownObjects.QueryParamList();
                        qParams.AddParam("UserFieldTabId", System.Data.DbType.Int32, utDef.UserFieldTabID);
                        qParams.AddParam("UserFieldTabName", System.Data.DbType.String, utDef.UserFieldTabName);
                        qParams.AddParam("LastUpdated", System.Data.DbType.DateTime, System.DateTime.UtcNow);
                        qParams.AddParam("caObjectId", System.Data.DbType.String, Convert.ToString(utDef.caObjectID));
                        qParams.AddParam("LastOperator", System.Data.DbType.Guid, OperId);
                        qParams.AddParam("LastWorkStation", System.Data.DbType.String, KnownObjects.Constants.MachineName);
                        BL.ClientDataHandler.ClientData.AddUserFieldTab(qParams, ref strError);
                    }
                    else if ((utDef.Changes & 128) == 128)
                    {
                        // A loaded tab is updated only when bit 128 shows it was edited. A loaded
                        // tab without that bit is not written at all.
                        KnownObjects.QueryParamList qParams = new KnownObjects.QueryParamList();
                        qParams.AddParam("UserFieldTabName", System.Data.DbType.String, utDef.UserFieldTabName);
                        qParams.AddParam("LastUpdated", System.Data.DbType.DateTime, System.DateTime.UtcNow);
                        qParams.AddParam("LastOperator", System.Data.DbType.Guid, OperId);
                        qParams.AddParam("LastWorkStation", System.Data.DbType.String, KnownObjects.Constants.MachineName);
                        qParams.AddParam("UserFieldTabId", System.Data.DbType.Int32, utDef.UserFieldTabID);
                        BL.ClientDataHandler.ClientData.UpdateUserFieldTab(qParams, ref strError);
                    }

                    // A failed tab write stops before its fields are touched, and the outer check
                    // further down is not reached for this tab.
                    if (!string.IsNullOrEmpty(strError))
                        break;

                    foreach (UserFieldDefs ufDef in utDef.UserFieldDefs)
                    {
                        if ((ufDef.Changes & 32) != 32)
                        {
                            // This check runs before the change bits are tested, so it applies to
                            // every non-deleted field, loaded and unchanged ones included. A
                            // loaded field whose length was DBNull became 0 in SetupCustomFields
                            // and blocks the save here.
                            if (ufDef.UserFieldLength == 0)
                            {
                                strError = LanguageLoader.GetText("SystemSettings_CustomError1");
                                break;
                            }
                          
                            if ((ufDef.Changes & 1) != 1)
                            {
                                // A field without bit 1 is inserted. It is stored with its tab's
                                // caObjectID (utDef), not the field's own value.
                                KnownObjects.QueryParamList qParams = new KnownObjects.QueryParamList();
                                qParams.AddParam("UserFieldTabId", System.Data.DbType.Int32, ufDef.UserFieldTabID);
                                qParams.AddParam("UserFieldName", System.Data.DbType.String, ufDef.UserFieldName);
                                qParams.AddParam("UserFieldType", System.Data.DbType.Int32, ufDef.UserFieldType);
                                qParams.AddParam("UserFieldLength", System.Data.DbType.Int32, ufDef.UserFieldLength);
                                qParams.AddParam("LastUpdated", System.Data.DbType.DateTime, System.DateTime.UtcNow);
                                qParams.AddParam("caObjectId", System.Data.DbType.String, Convert.ToString(utDef.caObjectID));
                                qParams.AddParam("LastOperator", System.Data.DbType.Guid, OperId);
                                qParams.AddParam("LastWorkStation", System.Data.DbType.String, KnownObjects.Constants.MachineName);
                                BL.ClientDataHandler.ClientData.AddUserFieldDef(qParams, ref strError);
                            }
                            else if ((ufDef.Changes & 128) == 128)
                            {
                                // An edited loaded field is located by the tab ID and field ID
                                // pair, which are added as the last two parameters.
                                KnownObjects.QueryParamList qParams = new KnownObjects.QueryParamList();
                                qParams.AddParam("UserFieldName", System.Data.DbType.String, ufDef.UserFieldName);
                                qParams.AddParam("UserFieldType", System.Data.DbType.Int32, ufDef.UserFieldType);
                                qParams.AddParam("UserFieldLength", System.Data.DbType.Int32, ufDef.UserFieldLength);
                                qParams.AddParam("LastUpdated", System.Data.DbType.DateTime, System.DateTime.UtcNow);
                                qParams.AddParam("LastOperator", System.Data.DbType.Guid, OperId);
                                qParams.AddParam("LastWorkStation", System.Data.DbType.String, KnownObjects.Constants.MachineName);
                                qParams.AddParam("UserFieldTabId", System.Data.DbType.Int32, ufDef.UserFieldTabID);
                                qParams.AddParam("UserFieldId", System.Data.DbType.Int32, ufDef.UserFieldID);
                                BL.ClientDataHandler.ClientData.UpdateUserFieldDef(qParams, ref strError);
                            }

                            if (!string.IsNullOrEmpty(strError))
                                break;
                        }
                    }

                    // Repeats the error test because the break inside the field loop only leaves
                    // that inner loop.
                    if (!string.IsNullOrEmpty(strError))
                        break;

                    // Queued field deletes run here on the first tab that reaches this point. The
                    // queue is cleared afterwards, so later tabs find it empty.
                    if (dtCustomeFields.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtCustomeFields.Rows)
                        {
                            KnownObjects.QueryParamList qParams = new KnownObjects.QueryParamList();
                            qParams.AddParam("UserFieldTabId", System.Data.DbType.Int32, Convert.ToInt32(dr["UserFieldTabID"]));
                            qParams.AddParam("UserFieldId", System.Data.DbType.Int32, Convert.ToInt32(dr["UserFieldID"]));
                            BL.ClientDataHandler.ClientData.DeleteUserFieldDef(qParams, ref strError);
                        }
                        dtCustomeFields.Rows.Clear();
                    }
                }
            }

            // Runs the queued field deletes that the loop did not reach, for example when every
            // tab was skipped, the list was empty, or an error ended the loop.
            if (dtCustomeFields.Rows.Count > 0)
            {
                foreach (DataRow dr in dtCustomeFields.Rows)
                {
                    KnownObjects.QueryParamList qParams = new KnownObjects.QueryParamList();
                    qParams.AddParam("UserFieldTabId", System.Data.DbType.Int32, Convert.ToInt32(dr["UserFieldTabID"]));
                    qParams.AddParam("UserFieldId", System.Data.DbType.Int32, Convert.ToInt32(dr["UserFieldID"]));
                    BL.ClientDataHandler.ClientData.DeleteUserFieldDef(qParams, ref strError);
                }
                dtCustomeFields.Rows.Clear();
            }

            // Tab deletes run after all field deletes. Only the tab ID is sent, one call per
            // queued row.
            if (dtCustomeTab.Rows.Count > 0)
            {
                foreach (DataRow dr in dtCustomeTab.Rows)
                {
                    KnownObjects.QueryParamList qParams = new KnownObjects.QueryParamList();
                    qParams.AddParam("UserFieldTabId", System.Data.DbType.Int32, Convert.ToInt32(dr["UserFieldTabID"]));
                    BL.ClientDataHandler.ClientData.DeleteUserFieldTab(qParams, ref strError);
                }
                dtCustomeTab.Rows.Clear();
            }
            // Clears the flag so that the next tab delete asks for confirmation again.
            userDeleteWarning = false;
            return strError;
        }
        /// <summary>
        /// Compares an edited field against its stored values and returns a message, or an empty
        /// string when nothing conflicts or no stored rows exist for the field. A change of type
        /// takes precedence over a length problem.
        /// </summary>
        private string UserFieldTypeLengthCheck(DataSet dsFieldValue, UserFieldDefs fd)
        {
            string result = string.Empty;
            if (Telratix.Common.MiscUtils.GotData(dsFieldValue))
            {
                int UserFieldType = 0;
                int UserFieldLength = 0;
                string UserFieldValue = string.Empty;
                // Matches stored rows by field ID. When several rows match, the loop keeps only
                // the last row's type, length and value.
                DataRow[] dsrArr = dsFieldValue.Tables[0].Select("UserFieldID = " + fd.UserFieldID);
                if (dsrArr.Length > 0)
                {
                    foreach (DataRow dsr in dsrArr)
                    {
                        UserFieldType = Telratix.Common.MiscUtils.CheckIntNull("UserFieldType", dsr);
                        UserFieldLength = Telratix.Common.MiscUtils.CheckIntNull("UserFieldLength", dsr);
                        UserFieldValue = Telratix.Common.MiscUtils.CheckStringNull("UserFieldValue", dsr);
                    }

                    // Type 0 is named String and any other type Numeric. For example, a stored
                    // type 0 with a new type 1 gives "Name -> ... String to Numeric".
                    if (UserFieldType != fd.UserFieldType)
                    {
                        result = fd.UserFieldName + " -> " + LanguageLoader.GetText("String_changing_UserFieldType") +
                                (UserFieldType == 0 ? " String " : " Numeric ") + "to" +
                                (fd.UserFieldType == 0 ? " String " : " Numeric ");
                    }
                    else if (UserFieldValue.Length > fd.UserFieldLength)
                    {
                        // Reached only when the type is unchanged. For example, a stored value of
                        // 10 characters with a new length of 8 produces this message.
                        result = fd.UserFieldName + " -> " + LanguageLoader.GetText("String_changing_UserFieldLength");
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Formats a tab node. The tab ID and name columns are shown, and only the name is freely
        /// editable, with a localized header. The bookkeeping columns are hidden.
        /// </summary>
        private void SetupRootNode(Infragistics.Win.UltraWinTree.UltraTreeNode node)
        {
            node.DisplayColumnSetResolved.Columns["UserFieldTabID"].Visible = true;
            node.DisplayColumnSetResolved.Columns["UserFieldTabID"].AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ConditionalEditOnly;
            node.DisplayColumnSetResolved.Columns["UserFieldTabName"].Visible = true;
            node.DisplayColumnSetResolved.Columns["UserFieldTabName"].AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.AllowEdit;
            node.DisplayColumnSetResolved.Columns["UserFieldTabName"].Text = LanguageLoader.GetText("String_UserFieldTabName");
            node.DisplayColumnSetResolved.Columns["LastUpdated"].Visible = false;
            node.DisplayColumnSetResolved.Columns["caObjectID"].Visible = false;
            node.DisplayColumnSetResolved.Columns["LastOperator"].Visible = false;
            node.DisplayColumnSetResolved.Columns["LastWorkStation"].Visible = false;
            node.DisplayColumnSetResolved.Columns["Changes"].Visible = false;
            node.DisplayColumnSetResolved.Columns["UserFieldTabId"].Visible = true;
        }
        /// <summary>
        /// Formats a field node. Only the name, type and length columns are shown, each editable
        /// and with a localized header. The node is expanded.
        /// </summary>
        private void SetupChildNode(Infragistics.Win.UltraWinTree.UltraTreeNode child)
        {
            child.DisplayColumnSetResolved.Columns["UserFieldTabID"].Visible = false;
            child.DisplayColumnSetResolved.Columns["LastUpdated"].Visible = false;
            child.DisplayColumnSetResolved.Columns["caObjectID"].Visible = false;
            child.DisplayColumnSetResolved.Columns["LastOperator"].Visible = false;
            child.DisplayColumnSetResolved.Columns["LastWorkStation"].Visible = false;
            child.DisplayColumnSetResolved.Columns["Changes"].Visible = false;
            child.DisplayColumnSetResolved.Columns["UserFieldID"].Visible = false;
            child.DisplayColumnSetResolved.Columns["UserFieldName"].Visible = true;
            child.DisplayColumnSetResolved.Columns["UserFieldName"].Text = LanguageLoader.GetText("String_UserFieldName");
            child.DisplayColumnSetResolved.Columns["UserFieldType"].Visible = true;
            child.DisplayColumnSetResolved.Columns["UserFieldType"].Text = LanguageLoader.GetText("String_UserFieldType");
            child.DisplayColumnSetResolved.Columns["UserFieldLength"].Visible = true;
            child.DisplayColumnSetResolved.Columns["UserFieldLength"].Text = LanguageLoader.GetText("String_UserFieldLength");
            // Type cells edit through cboFieldType and length cells through spnFieldLength. Other
            // cells use the tree-wide teFieldName editor set in SetupCustomFields.
            child.DisplayColumnSetResolved.Columns["UserFieldType"].EditorComponent = cboFieldType;
            child.DisplayColumnSetResolved.Columns["UserFieldLength"].EditorComponent = spnFieldLength;
            child.DisplayColumnSetResolved.Columns["UserFieldName"].AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.AllowEdit;
            child.DisplayColumnSetResolved.Columns["UserFieldType"].AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.AllowEdit;
            child.DisplayColumnSetResolved.Columns["UserFieldLength"].AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.AllowEdit;
            child.Expanded = true;
        }
        /// <summary>
        /// Sets the new-tab counter past the number in a default tab name. With prefix P, the name
        /// "P7" sets _tabnewIndex to 8. The value is overwritten, not maximized, so the last
        /// matching row wins: "P7" then "P3" leaves 4. A non-numeric suffix throws and is ignored.
        /// </summary>
        private void SetlastTabNameIndex(DataRow dr)
        {
            try
            {
                if (dr["UserFieldTabName"].ToString().StartsWith(LanguageLoader.GetText("SystemSettings_NewTab")))
                {
                    string id = dr["UserFieldTabName"].ToString();
                    id = id.Replace(LanguageLoader.GetText("SystemSettings_NewTab"), "");
                    if (!string.IsNullOrEmpty(id))
                    {
                        _tabnewIndex = Convert.ToInt32(id);
                        _tabnewIndex++;
                    }
                }
            }
            catch 
            {
            }
        }
        /// <summary>
        /// Same scheme as SetlastTabNameIndex, applied to the default field-name prefix and
        /// _newFiledNameIndex.
        /// </summary>
        private void SetlastFieldNameIndex(DataRow dr)
        {
            try
            {
                if (dr["UserFieldName"].ToString().StartsWith(LanguageLoader.GetText("SystemSettings_NewField")))
                {
                    string id = dr["UserFieldName"].ToString();
                    id = id.Replace(LanguageLoader.GetText("SystemSettings_NewField"), "");
                    if (!string.IsNullOrEmpty(id))
                    {
                        _newFiledNameIndex = Convert.ToInt32(id);
                        _newFiledNameIndex++;
                    }
                }
            }
            catch
            {
            }
        }

               /// <summary>
               /// Rebuilds customTabs from the tab and field tables, marks each entry with Changes
               /// = 1, rebinds the tree, and formats every tab and field node. The default-name
               /// counters advance as rows are read.
               /// </summary>
               private void SetupCustomFields(DataTable dtTabs, DataTable dtFields)
        {
            customTabs = new UserCustomList();
            int iId = -1;
            UserTabDefs utDef = null;
            for (var i = 0; i < dtTabs.Rows.Count; i++)
            {
                DataRow dr = dtTabs.Rows[i];

                // A new UserTabDefs is created only when the ID differs from the previous row.
                // Consecutive rows with the same ID therefore write into one instance, and the
                // later row's values win.
                if (iId != Convert.ToInt32(dr["UserFieldTabID"]))
                {
                    utDef = new UserTabDefs();
                    iId = Convert.ToInt32(dr["UserFieldTabID"]);
                    SetlastTabNameIndex(dr);
                }
                utDef.UserFieldTabID = Convert.ToInt32(dr["UserFieldTabID"]);
                utDef.UserFieldTabName = dr["UserFieldTabName"].ToString();
                utDef.caObjectID = dr["caObjectID"].ToString();
                // Bit 1 marks the tab as already stored, so SaveCustomFields updates it instead of
                // inserting it.
                utDef.Changes = 1;
                customTabs.Add(utDef);
            }

            for (var i = 0; i < dtFields.Rows.Count; i++)
            {
                DataRow dr = dtFields.Rows[i];
                // Each field is attached to the first tab with the same ID. A field whose tab ID
                // matches no loaded tab is not kept.
                iId = Convert.ToInt32(dr["UserFieldTabId"]);
                foreach (UserTabDefs utDef1 in customTabs)
                {
                    if (utDef1.UserFieldTabID == iId)
                    {
                        UserFieldDefs ufDef = new UserFieldDefs();
                        ufDef.UserFieldName = dr["UserFieldName"].ToString();
                        ufDef.UserFieldTabID = Convert.ToInt32(dr["UserFieldTabID"]);
                        ufDef.UserFieldType = Convert.ToInt32(dr["UserFieldType"]);
                        // A DBNull length becomes 0, which SaveCustomFields later rejects.
                        ufDef.UserFieldLength = dr.IsNull("UserFieldLength") ? 0 : Convert.ToInt32(dr["UserFieldLength"]);
                        ufDef.caObjectID = dr["caObjectID"].ToString();
                        ufDef.Changes = 1;
                        ufDef.UserFieldID = Convert.ToInt32(dr["UserFieldID"]);
                        utDef1.UserFieldDefs.Add(ufDef);
                        SetlastFieldNameIndex(dr);
                        break;
                    }
                }
            }                       

            // The data source is detached and the nodes cleared before rebinding, so no nodes from
            // the previous list remain.
            treeCustomField.DataSource = null;
            treeCustomField.Nodes.Clear();
            treeCustomField.DataSource = customTabs;

            // Nodes created by binding are formatted here. Tabs and fields added later are
            // formatted by the add-menu handlers.
            foreach (var node in treeCustomField.Nodes)
            {
                SetupRootNode(node);
                foreach (var child in node.Nodes)
                {
                    SetupChildNode(child);
                }
            }
            treeCustomField.Override.EditorComponent = teFieldName;
            treeCustomField.Override.CellClickAction = Infragistics.Win.UltraWinTree.CellClickAction.Edit;
            treeCustomField.Override.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
            treeCustomField.ExpandAll(Infragistics.Win.UltraWinTree.ExpandAllType.OnlyNodesWithChildren);
        }
        /// <summary>
        /// Asks the store, once per field across all tabs, whether each field name already exists.
        /// If any do, it shows them comma-separated and returns true. An exception ends the check
        /// silently and returns result as it stood at that point.
        /// </summary>
        private bool CheckCustomFieldExists()
        {
            bool result = false;
            try
            {
                List<string> lstFieldNames = new List<string>();
                if (customTabs != null)
                {
                    // Flattens every tab's field list into one list, so loaded fields are checked
                    // as well as new ones.
                    List<UserFieldDefs> allList = customTabs.SelectMany(d => d.UserFieldDefs).ToList();
                    if (allList != null)
                    {
                        foreach (UserFieldDefs fd in allList)
                        {
                            KnownObjects.QueryParamList qp = new VelriRex.KnownObjects.QueryParamList();
                            qp.AddParam("UserFieldName", System.Data.DbType.String, fd.UserFieldName);
                            DataSet retSet = BL.ClientDataHandler.ClientData.GetResultSet("CheckCustomFieldExists", qp);
                            if (Telratix.Common.MiscUtils.GotData(retSet))
                            {
                                // Each query overwrites result. When no name is collected, every
                                // answer was false, so the method returns false unless an
                                // exception intervened.
                                result = Telratix.Common.MiscUtils.CheckBooleanNull("result", retSet.Tables[0].Rows[0]);
                                if (result)
                                {
                                    lstFieldNames.Add(fd.UserFieldName);
                                }
                            }
                        }
                    }

                }
                if (lstFieldNames.Count > 0)
                {
                    result = true;
                    Plugin.Common.PluginBase.ShowInformationMessage(
                                string.Format("{0}\n{1}",
                                 LanguageLoader.GetText("String_Check_Field_Names_Exists"),
                                 string.Join(",", lstFieldNames)),
                                 LanguageLoader.GetText("String_Information"));
                }
            }
            catch 
            {
            }
            return result;
        }
        /// <summary>
        /// Checks every field marked with bit 128 against the stored values and reports all
        /// conflicts in one dialog. Returns true when at least one field conflicts.
        /// </summary>
        private bool CheckUserFieldTypeLength()
        {
            bool result = false;
            // All stored field values are fetched once and passed to each check, rather than
            // queried per field.
            DataSet dsUserFieldValue = BL.ClientDataHandler.ClientData.GetResultSet("userFieldValues");
            string strError = string.Empty;
            foreach (UserTabDefs utDef in customTabs)
            {
                foreach (UserFieldDefs fd in utDef.UserFieldDefs)
                {
                    // Any field with bit 128 is checked: new ones, edited ones and those entered
                    // for editing.
                    if ((fd.Changes & 128) != 0)
                    {
                        string strCheck = UserFieldTypeLengthCheck(dsUserFieldValue, fd);
                        if (!string.IsNullOrEmpty(strCheck))
                        {
                            // Each line reads tab, then field, then message. For example: "Tab1 ->
                            // Field2 -> ...".
                            strError += utDef.UserFieldTabName + " -> " + strCheck + "\n";
                            result = true;
                        }
                    }
                }
            }
            if (result)
            {
                Plugin.Common.PluginBase.ShowInformationMessage(
                                    string.Format("{0}\n{1}",
                                     LanguageLoader.GetText("String_Check_UserField_Value_Length"),
                                     string.Join(",", strError)),
                                     LanguageLoader.GetText("String_Information"));
            }
            return result;
        }
        #endregion
        #region ContextMenu
        /// <summary>
        /// While a cell is active, any typed character that appears in the punctuation literal is
        /// swallowed and never reaches the editor.
        /// </summary>
        private void treeCustomField_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (treeCustomField.ActiveCell != null)
            {
                if (e.KeyChar.ToString().IndexOfAny("!@#$%^&*({[-=+,|\\;//]<>}):'\"?".ToCharArray()) >= 0)
                {
                    e.Handled = true;
                }

            }
        }
        /// <summary>
        /// A right-click updates the menu items and selects the node under the pointer before the
        /// context menu opens.
        /// </summary>
        private void treeCustomField_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetContextMenu();
            }
        }
        #region Menu Methods
        /// <summary>
        /// Returns the smallest positive ID that no tab uses and no pending tab delete holds. After each hit the scan starts again
        /// with the next number, so IDs 1, 2 and 4 give 3.
        /// </summary>
        private int GetNextTabId()
        {
            int nextTabId = 1;
            while (customTabs.Any(t => t.UserFieldTabID == nextTabId) ||
                   dtCustomeTab.Rows.Cast<DataRow>().Any(r => Convert.ToInt32(r["UserFieldTabID"]) == nextTabId))
                nextTabId++;
            return nextTabId;
        }
        /// <summary>
        /// Adds a tab with a free ID, a default numbered name and a new caObjectID. Bit 128 is set
        /// and bit 1 left clear, so SaveCustomFields inserts it.
        /// </summary>
        private void tsAddTab_Click(object sender, EventArgs e)
        {
            UserTabDefs utDef = new UserTabDefs();
            utDef.UserFieldTabID = GetNextTabId();
            // Post-increment: this tab takes the current counter and the next tab gets the
            // following number.
            utDef.UserFieldTabName = LanguageLoader.GetText("SystemSettings_NewTab") + _tabnewIndex++;
            utDef.caObjectID = Guid.NewGuid().ToString();
            utDef.Changes |= 128;
            customTabs.Add(utDef);
            Edit.SetChangesMade();
            // The first tab in an empty list was not formatted by SetupCustomFields. This relies
            // on the bound tree already showing a node for it at index 0.
            if (customTabs.Count == 1) //for add first one
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = treeCustomField.Nodes[0];
                if (node != null)
                {
                    SetupRootNode(node);
                }
            }
        }

        /// <summary>
        /// Removes the active tab from customTabs and queues its ID for deletion on save. The user
        /// is asked only before the first delete since the last save. Declining returns at once.
        /// </summary>
        private void tsDeleteTab_Click(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode node = treeCustomField.ActiveNode;

            if (node != null && node.IsRootLevelNode == true)
            {
                // userDeleteWarning stays true until SaveCustomFields resets it, so later deletes
                // in the same session skip the dialog.
                if (!userDeleteWarning)
                {
                    if (Plugin.Common.PluginBase.ShowMessageYesNo(LanguageLoader.GetText("SystemSettingsView_UserFieldsDelete"),

                                LanguageLoader.GetText("String_Confirmation")) != DialogResult.Yes)
                        return;
                    userDeleteWarning = true;
                }
                int id = Convert.ToInt32(node.Cells["UserFieldTabID"].Value);
                foreach (UserTabDefs utDef in customTabs)
                {
                    if (utDef.UserFieldTabID == id)
                    {
                        // Only the tab ID is queued; its fields are not added to dtCustomeFields
                        // here. The column is written as "UserFieldTabId" and later read as
                        // "UserFieldTabID", which works because DataRow lookups by column name
                        // ignore case when no exact match exists.
                        utDef.Changes |= (32 | 128);
                        DataRow dr = dtCustomeTab.NewRow();
                        dr["UserFieldTabId"] = utDef.UserFieldTabID;
                        dtCustomeTab.Rows.Add(dr);

                        customTabs.Remove(utDef);

                        break;
                    }
                }
            }
            rtbMemo.Focus();
            Edit.SetChangesMade();
        }

        /// <summary>
        /// Adds a default field to the tab of the active node. When a field node is active, the new
        /// field goes to that field's parent tab.
        /// </summary>
        private void tsAddField_Click(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode node = treeCustomField.ActiveNode;
            if (node != null)
            {
                UserFieldDefs ufDef = new UserFieldDefs();
                ufDef.UserFieldName = LanguageLoader.GetText("SystemSettings_NewField") + _newFiledNameIndex++;
                ufDef.UserFieldType = 0; 
                // New fields start as type 0 (String) with length 32, which matches the value the
                // type-exit handler restores for type 0.
                ufDef.UserFieldLength = 32;
                ufDef.caObjectID = Guid.NewGuid().ToString();
                ufDef.Changes |= 128;
                // A root node is a tab, so its own tab ID is used. Otherwise the ID comes from the
                // parent tab node.
                if (node.IsRootLevelNode)
                {
                    ufDef.UserFieldTabID = Convert.ToInt32(node.Cells["UserFieldTabID"].Value);
                }
                else
                {
                    ufDef.UserFieldTabID = Convert.ToInt32(node.Parent.Cells["UserFieldTabID"].Value);
                }
                foreach (UserTabDefs utDef in customTabs)
                {
                    if (utDef.UserFieldTabID == ufDef.UserFieldTabID)
                    {
                        utDef.UserFieldDefs.Add(ufDef);
                        break;
                    }
                }
                Edit.SetChangesMade();
                // True only when the active tab had no fields before. That first child gets field
                // formatting here. A field node normally has no children, so this branch is
                // skipped.
                if (node.Nodes.Count == 1)//for add first one
                {
                    SetupChildNode(node.Nodes[0]);
                }
                node.ExpandAll();
            }
        }

        /// <summary>
        /// Removes the active field from its tab and queues its field and tab IDs for deletion on
        /// save. Tab nodes are ignored.
        /// </summary>
        private void tsDeleteField_Click(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode node = treeCustomField.ActiveNode;
            if (node != null && node.IsRootLevelNode == false)
            {
                int tabID = Convert.ToInt32(node.Cells["UserFieldTabID"].Value);
                int id = Convert.ToInt32(node.Cells["UserFieldID"].Value);
                foreach (UserTabDefs utDef in customTabs)
                {
                    if (utDef.UserFieldTabID == tabID)
                    {
                        foreach (UserFieldDefs ufDef in utDef.UserFieldDefs)
                        {
                            if (ufDef.UserFieldID == id)
                            {
                                // Bits 32 and 128 are set before removal. The queued row carries
                                // both IDs because DeleteUserFieldDef needs the pair.
                                ufDef.Changes |= (32 | 128);
                                DataRow dr = dtCustomeFields.NewRow();
                                dr["UserFieldId"] = ufDef.UserFieldID;
                                dr["UserFieldTabId"] = ufDef.UserFieldTabID;
                                dtCustomeFields.Rows.Add(dr);
                                utDef.UserFieldDefs.Remove(ufDef);
                                Edit.SetChangesMade();
                                rtbMemo.Focus();
                                // Returns right after Remove, so both loops end before the changed
                                // list would be enumerated again.
                                return;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Selects the node under the mouse pointer and shows only the actions that fit it. The
        /// matching toolbar buttons are enabled or disabled to mirror the menu.
        /// </summary>
        private void SetContextMenu()
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode mouseOnNode = treeCustomField.GetNodeFromPoint(treeCustomField.PointToClient(Control.MousePosition));
            if (mouseOnNode != null)
            {
                treeCustomField.ContextMenuStrip = popupmenu;
                treeCustomField.ActiveNode = mouseOnNode;
                treeCustomField.ActiveNode.Selected = true;
                // On a tab node: add tab, delete tab and add field are offered, and delete field
                // is hidden.
                if (mouseOnNode.IsRootLevelNode)
                {
                    tsAddTab.Visible = true;
                    tsDeleteTab.Visible = true;
                    tsAddField.Visible = true;
                    tsDeleteField.Visible = false;

                    btnAddTab.Enabled = true;
                    btnDeleteTab.Enabled = true;
                    btnAddField.Enabled = true;
                    btnDeleteField.Enabled = false;
                }
                else
                {
                    // On a field node only field actions are offered. btnAddTab is not set in this
                    // branch and keeps its previous state.
                    tsAddTab.Visible = false;
                    tsDeleteTab.Visible = false;
                    tsAddField.Visible = true;
                    tsDeleteField.Visible = true;

                    btnDeleteTab.Enabled = false;
                    btnAddField.Enabled = true;
                    btnDeleteField.Enabled = true;
                }
            }
            else
            {
                // On empty space only adding a tab is offered.
                treeCustomField.ContextMenuStrip = popupmenu;
                tsAddTab.Visible = true;
                tsDeleteTab.Visible = false;
                tsAddField.Visible = false;
                tsDeleteField.Visible = false;

                btnAddTab.Enabled = true;
                btnDeleteTab.Enabled = false;
                btnAddField.Enabled = false;
                btnDeleteField.Enabled = false;
            }
        }
        #endregion
        #region UltraTree events
        /// <summary>
        /// Entering edit mode sets bit 128 on the node even if the value is not changed, so the row
        /// is later updated and checked by CheckUserFieldTypeLength.
        /// </summary>
        private void treeCustomField_AfterCellEnterEditMode(object sender, Infragistics.Win.UltraWinTree.AfterCellEnterEditModeEventArgs e)
        {
            SetContextMenu();
            e.Cell.Node.Cells["Changes"].Value = (int)e.Cell.Node.Cells["Changes"].Value | 128;
            Edit.SetChangesMade();
            if (e.Cell.Node.IsRootLevelNode == false)
            {
                // For a non-zero (Numeric) type, the length cell is locked and forced to
                // int.MaxValue.ToString().Length. That is 10, the number of digits in 2147483647.
                if (e.Cell.Key == "UserFieldLength" && Convert.ToInt32(e.Node.Cells["UserFieldType"].Value) != 0)
                {
                    e.Cell.AllowEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ConditionalEditOnly;
                    e.Cell.Value = int.MaxValue.ToString().Length;
                }
            }
        }
        /// <summary>
        /// Keeps the length cell consistent with the type after any field cell edit. Exceptions,
        /// for example from a type value that cannot be converted, are ignored.
        /// </summary>
        private void treeCustomField_AfterCellExitEditMode(object sender, Infragistics.Win.UltraWinTree.AfterCellExitEditModeEventArgs e)
        {
            if (e.Cell.Node.IsRootLevelNode == false)
            {
                try
                {
                    // The length lock is lifted on every cell exit. The enter-edit handler locks
                    // it again for Numeric fields.
                    e.Cell.Node.Cells["UserFieldLength"].AllowEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.AllowEdit;
                    if (e.Cell.Key == "UserFieldType" && Convert.ToInt32(e.Cell.Value) != 0)
                    {
                        e.Cell.Node.Cells["UserFieldLength"].AllowEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ConditionalEditOnly;
                        e.Cell.Node.Cells["UserFieldLength"].Value = int.MaxValue.ToString().Length;
                    }
                    // Switching back to type 0 resets the length to the default 32 used for new
                    // fields.
                    if (e.Cell.Key == "UserFieldType" && Convert.ToInt32(e.Cell.Value) == 0)
                    {
                        e.Cell.Node.Cells["UserFieldLength"].Value = 32;
                    }
                }
                catch
                {
                }
            }
        }
        private void treeCustomField_ColumnSetGenerated(object sender, Infragistics.Win.UltraWinTree.ColumnSetGeneratedEventArgs e)
        {
        }
        private void treeCustomField_CellValidationError(object sender, Infragistics.Win.UltraWinTree.CellValidationErrorEventArgs e)
        {
            e.RaiseDataErrorEvent = false; //Don't raise Error message after ESC press
            e.RestoreOriginalValue = true; //Restore original cell value after ESC press               
        }
        #endregion
        #region EnsureExBC
        /// <summary>
        /// Creates and loads cafile only on the first call. Later calls reuse the loaded instance.
        /// </summary>
        private void EnsureBCExists()
        {
            if (cafile == null)
            {
                cafile = new CardAccess.Settings.CardAccessSettings();
                cafile.LoadEsfFile();
            }
        }
        #endregion
    }
}
