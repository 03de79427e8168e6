/*
 * Binds setting tables to the grids on the system settings form, and handles adding and removing
 * workstation rows in the grdTelratix grid. Each Setup method does nothing when given a null
 * table. Otherwise it binds the table, turns on multi-column header sorting and whole-row extended
 * selection, hides every column, then shows a few columns with localized captions. Several Setup
 * methods also enable or disable their buttons from the row count. The two provider setups seed
 * the key column's auto-increment from ClientData before binding. The add and remove handlers edit
 * the bound DataTable directly, flag the form through Edit.SetChangesMade, and recompute the
 * button states with the same row-count rules as SetupTelratixWorkstations.
 */
using System;
using System.Data;
using System.Net;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Linq;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using SelectType = Infragistics.Win.UltraWinGrid.SelectType;
using CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.BL;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using Telratix.Common;
using VelriRex.Languages;





namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView : System.Windows.Forms.Form
    {
    
        #region User Variables
            #region SNPP Users
                #region UltraGridControlLoad
                /// <summary>
                /// Binds the workstation table to grdTelratix and shows only the pollingUNCName and
                /// pollingIPAddress columns, both editable. It sets the add, remove and edit
                /// buttons from the loaded row count, and the click handlers below repeat those
                /// same expressions after every change.
                /// </summary>
                private void SetupTelratixWorkstations(DataTable pData)
                {
                    if (pData != null)
                    {
                        grdTelratix.DataSource = pData;
                        grdTelratix.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;                        
                        grdTelratix.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
                        grdTelratix.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

                        // All columns are hidden first, so only the columns unhidden below appear,
                        // whatever else the table holds.
                        foreach (UltraGridColumn col in grdTelratix.DisplayLayout.Bands[0].Columns)
                        {
                            col.Hidden = true;
                        }
                        grdTelratix.DisplayLayout.Bands[0].Columns["pollingUNCName"].Hidden = false;
                        
                        grdTelratix.DisplayLayout.Bands[0].Columns["pollingUNCName"].Header.Caption = LanguageLoader.GetText("SystemSettings_Workstation_Name");
                        grdTelratix.DisplayLayout.Bands[0].Columns["pollingUNCName"].CellActivation = Activation.AllowEdit;

                        grdTelratix.DisplayLayout.Bands[0].Columns["pollingIPAddress"].Hidden = false;

                        grdTelratix.DisplayLayout.Bands[0].Columns["pollingIPAddress"].Header.Caption = LanguageLoader.GetText("String_IP_Address");
                        grdTelratix.DisplayLayout.Bands[0].Columns["pollingIPAddress"].CellActivation = Activation.AllowEdit;

                        // Add is disabled at exactly four rows, which matches the four
                        // workstationID values that GetNextPrimary can hand out. Remove and Edit
                        // need at least one row, so with zero rows only Add stays enabled.
                        btnAddTelratixServer.Enabled = (grdTelratix.Rows.Count == 4 ? false : true);
                        btnRemoveTelratixServer.Enabled = btnEditTelratixServer.Enabled = (grdTelratix.Rows.Count == 0 ? false : true);

                        
                    }
                }


                /// <summary>
                /// Works like SetupTelratixWorkstations but shows only the pollingUNCName column.
                /// Its Add button is disabled at exactly ten rows, and Remove is disabled when the
                /// grid is empty.
                /// </summary>
                private void SetupScriptingServers(System.Data.DataTable pData)
                {
                    if (pData != null)
                    {
                        grdSS.DataSource = pData;
                        grdSS.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;                        
                        grdSS.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
                        grdSS.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

                        foreach (UltraGridColumn col in grdSS.DisplayLayout.Bands[0].Columns)
                        {
                            col.Hidden = true;
                        }
                        grdSS.DisplayLayout.Bands[0].Columns["pollingUNCName"].Hidden = false;

                        grdSS.DisplayLayout.Bands[0].Columns["pollingUNCName"].Header.Caption = LanguageLoader.GetText("SystemSettings_Workstation_Name");
                        grdSS.DisplayLayout.Bands[0].Columns["pollingUNCName"].CellActivation = Activation.AllowEdit;

                        btnSSAdd.Enabled = (grdSS.Rows.Count == 10 ? false : true);
                        btnSSRemove.Enabled = (grdSS.Rows.Count == 0 ? false : true);
                    }
                }
                

                /// <summary>
                /// Binds the SNPP provider table and shows its host name, port and server columns,
                /// all editable.
                /// </summary>
                private void SetupSnppProviders(DataTable pData)
                {
                    if (pData != null)
                    {
                        //setup auto increment
                        string tableName = "snppProviders";
                        string colName = "snppHostID";

                        // The snppHostID column auto-increments from the next primary key value
                        // that ClientData reports for snppProviders. Rows added in the grid then
                        // get keys that continue the stored sequence. For example, a value of 7
                        // gives new rows 7, 8 and 9. This is set on the table before it is bound
                        // to the grid.
                        int nextPrimary = ClientData.GetNextPrimary(tableName, colName);

                        pData.Columns[colName].AutoIncrement = true;
                        pData.Columns[colName].AutoIncrementSeed = nextPrimary;
                        pData.Columns[colName].AutoIncrementStep = 1;

                        grdSNPP.DataSource = pData;
                        grdSNPP.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;                        
                        grdSNPP.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
                        grdSNPP.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

                        foreach (UltraGridColumn col in grdSNPP.DisplayLayout.Bands[0].Columns)
                        {
                            col.Hidden = true;
                        }
                        grdSNPP.DisplayLayout.Bands[0].Columns["snppHostName"].Hidden = false;

                        grdSNPP.DisplayLayout.Bands[0].Columns["snppHostName"].Header.Caption = LanguageLoader.GetText("SystemSettings_ProviderName");
                        grdSNPP.DisplayLayout.Bands[0].Columns["snppHostName"].CellActivation = Activation.AllowEdit;

                        grdSNPP.DisplayLayout.Bands[0].Columns["snppPort"].Hidden = false;

                        grdSNPP.DisplayLayout.Bands[0].Columns["snppPort"].Header.Caption = LanguageLoader.GetText("String_Port");
                        grdSNPP.DisplayLayout.Bands[0].Columns["snppPort"].CellActivation = Activation.AllowEdit;

                        grdSNPP.DisplayLayout.Bands[0].Columns["snppServer"].Hidden = false;

                        grdSNPP.DisplayLayout.Bands[0].Columns["snppServer"].Header.Caption = LanguageLoader.GetText("SystemSettings_ServerURL");
                        grdSNPP.DisplayLayout.Bands[0].Columns["snppServer"].CellActivation = Activation.AllowEdit;
                    }
                }
                #endregion
            #endregion

            #region SMS Users
                #region UltraGridControlLoad

                /// <summary>
                /// Same pattern as SetupSnppProviders for the smsProviders table, keyed on
                /// smsHostID. Only the host name and server columns are shown, and there is no port
                /// column.
                /// </summary>
                private void SetupSmsProviders(DataTable pData)
                {
                    if (pData != null)
                    {
                        //setup auto increment
                        string tableName = "smsProviders";
                        string colName = "smsHostID";

                        // New grid rows take smsHostID values that start at the value ClientData
                        // returns and go up by one per row.
                        int nextPrimary = ClientData.GetNextPrimary(tableName, colName);

                        pData.Columns[colName].AutoIncrement = true;
                        pData.Columns[colName].AutoIncrementSeed = nextPrimary;
                        pData.Columns[colName].AutoIncrementStep = 1;

                        grdSMS.DataSource = pData;
                        grdSMS.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;                        
                        grdSMS.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
                        grdSMS.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

                        foreach (UltraGridColumn col in grdSMS.DisplayLayout.Bands[0].Columns)
                        {
                            col.Hidden = true;
                        }
                        grdSMS.DisplayLayout.Bands[0].Columns["smsHostName"].Hidden = false;

                        grdSMS.DisplayLayout.Bands[0].Columns["smsHostName"].Header.Caption = LanguageLoader.GetText("SystemSettings_ProviderName");
                        grdSMS.DisplayLayout.Bands[0].Columns["smsHostName"].CellActivation = Activation.AllowEdit;

                        grdSMS.DisplayLayout.Bands[0].Columns["smsServer"].Hidden = false;

                        grdSMS.DisplayLayout.Bands[0].Columns["smsServer"].Header.Caption = LanguageLoader.GetText("SystemSettings_ServerURL");
                        grdSMS.DisplayLayout.Bands[0].Columns["smsServer"].CellActivation = Activation.AllowEdit;
                    }
                }
                #endregion
            #endregion
            
            #region Templates

                /// <summary>
                /// Records the highest templateID in _MaxMessageTemplateID, then binds the template
                /// grid, showing templateID as read-only and subject as editable.
                /// </summary>
                private void SetupMessageTemplates(DataTable pData)
                {
                    if (pData != null)
                    {
                        // Max is taken over boxed column values, so for an empty table it yields
                        // null and Convert.ToInt32 turns that into 0. For IDs 1, 4 and 9 the field
                        // becomes 9.
                        _MaxMessageTemplateID = Convert.ToInt32(pData.AsEnumerable().Max(row => row["templateID"]));

                        grdMT.DataSource = pData;
                        grdMT.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;                        
                        grdMT.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
                        grdMT.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

                        foreach (UltraGridColumn col in grdMT.DisplayLayout.Bands[0].Columns)
                        {
                            col.Hidden = true;
                        }
                        grdMT.DisplayLayout.Bands[0].Columns["templateID"].Hidden = false;

                        grdMT.DisplayLayout.Bands[0].Columns["templateID"].Header.Caption = LanguageLoader.GetText("String_MessageTemplates_TemplateID");

                        grdMT.DisplayLayout.Bands[0].Columns["subject"].Hidden = false;

                        grdMT.DisplayLayout.Bands[0].Columns["subject"].Header.Caption = LanguageLoader.GetText("SystemSettings_MessageSubject");
                        grdMT.DisplayLayout.Bands[0].Columns["subject"].CellActivation = Activation.AllowEdit;
                    }
                }
            #endregion

            #region Scripts
            /// <summary>
            /// Runs a plain select over alarmLink_scripts and returns the first result table. It
            /// returns an empty new DataTable when MiscUtils.GotData reports no data, and also when
            /// the query throws, after showing the exception message in a message box. So a caller
            /// always gets a non-null table.
            /// </summary>
            internal DataTable getScripts()
            {
                DataTable rData = new DataTable();

                string cmd = "\r\nselect * from alarmLink_scripts\r\n";

                try
                {
                    DataSet ds = ClientData.SqlQuery(cmd);
                    if (MiscUtils.GotData(ds))
                    {
                        rData = ds.Tables[0];
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ex.Message: " + ex.Message);
                }

                return rData;
            }
            #endregion

            #region Customize Menu
                /// <summary>
                /// Binds the custom menu table and shows the editable DisplayName and
                /// ApplicationPath columns, widening the path column to 350. Only the Remove button
                /// is tied to the row count here.
                /// </summary>
                private void SetupCustomizeMenus(DataTable pData)
                {
                    if (pData != null)
                    {
                        grdCustomizeMenu.DataSource = pData;
                        grdCustomizeMenu.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;                        
                        grdCustomizeMenu.DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
                        grdCustomizeMenu.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

                        foreach (UltraGridColumn col in grdCustomizeMenu.DisplayLayout.Bands[0].Columns)
                        {
                            col.Hidden = true;
                        }
                        grdCustomizeMenu.DisplayLayout.Bands[0].Columns["DisplayName"].Hidden = false;

                        grdCustomizeMenu.DisplayLayout.Bands[0].Columns["DisplayName"].Header.Caption = LanguageLoader.GetText("String_ApplicationName");
                        grdCustomizeMenu.DisplayLayout.Bands[0].Columns["DisplayName"].CellActivation = Activation.AllowEdit;

                        grdCustomizeMenu.DisplayLayout.Bands[0].Columns["ApplicationPath"].Hidden = false;

                        grdCustomizeMenu.DisplayLayout.Bands[0].Columns["ApplicationPath"].Header.Caption = LanguageLoader.GetText("String_ApplicationPath");
                        grdCustomizeMenu.DisplayLayout.Bands[0].Columns["ApplicationPath"].CellActivation = Activation.AllowEdit;

                        grdCustomizeMenu.DisplayLayout.Bands[0].Columns["ApplicationPath"].Width = 350;

                        btnRemoveMenu.Enabled = (grdCustomizeMenu.Rows.Count == 0 ? false : true);
                    }

                    
                }

                
                /// <summary>
                /// Reports whether any grid row's DisplayName text equals the given name exactly.
                /// The comparison is case-sensitive and does not trim. It scans the grid rows, not
                /// the underlying table, and stops at the first match.
                /// </summary>
                private bool DuplicateCustomMenuDisplayName(string pDisplayName)
                {
                    bool bFound = false;

                    for (int i = 0; i < grdCustomizeMenu.Rows.Count; i++)
                    {
                        if (grdCustomizeMenu.Rows[i].Cells["DisplayName"].Value.ToString() == pDisplayName)
                        {
                            return true;
                        }
                    }

                    return bFound;
                }

            #endregion

            #region Telratix Servers
                /// <summary>
                /// Reports whether any grid row's pollingUNCName text equals ServerName exactly.
                /// The add handler passes an upper-cased, trimmed name and also stores names in
                /// that form, so names it adds are compared consistently.
                /// </summary>
                private bool DuplicateTelratixServer(string ServerName)
                {
                    bool bFound = false;

                    for (int i = 0; i < grdTelratix.Rows.Count; i++)
                    {
                        if (grdTelratix.Rows[i].Cells["pollingUNCName"].Value.ToString() == ServerName)
                        {
                            return true;
                        }
                    }

                    return bFound;
                }

                /// <summary>
                /// Returns the lowest workstationID from 1 to 4 that no current row uses, which
                /// lets freed IDs be reused. For example, rows holding 1, 2 and 4 give 3. When all
                /// four are taken it throws, which the Add button's four-row limit is meant to
                /// prevent.
                /// </summary>
                private int GetNextPrimary(DataTable dt)
                {
                    //workstationID is an integer
                    for (int i = 1; i <= 4; i++)
                    {
                        string expr = string.Format(@"workstationID = {0}", i);
                        // DataTable.Select by default looks only at current rows, so IDs of rows
                        // deleted in the grid count as free again.
                        if (dt.Select(expr).Length == 0)
                            return i;
                    }

                    throw new Exception("Exceed the limit of workstationID");
                }
                /// <summary>
                /// Only opens the workstation dialog while the grid has fewer rows than
                /// ClientData.TelratixServerCount() returns; otherwise it shows the count-exceeded
                /// message. The dialog starts with the machine name and a detected IP address. A
                /// new row is added only for a non-blank name that is not already in the grid.
                /// </summary>
                private void btnAddTelratixServer_Click(object sender, EventArgs e)
                {
                    if (grdTelratix.Rows.Count < ClientData.TelratixServerCount())
                    {

                        string ServerName = string.Empty;
                        TelratixServerForm frm = new TelratixServerForm();
                        frm.ServerName = Constants.MachineName;

                        try
                        {
                            // Uses the second address the local host name resolves to. If the
                            // lookup fails or returns fewer than two addresses, the exception is
                            // caught and the loopback address is offered instead.
                            frm.IPAddress = Dns.GetHostEntry(Dns.GetHostName()).AddressList[1].ToString();
                        }
                        catch
                        {
                            frm.IPAddress = "127.0.0.1";
                        }

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The name is trimmed, and a name that is blank after trimming adds
                            // nothing. The button states are still recomputed below.
                            ServerName = frm.ServerName.Trim();
                            if (!string.IsNullOrEmpty(ServerName.Trim()))
                            {
                                // Names longer than 255 characters are cut to their first 255
                                // before the duplicate check and the store.
                                if (ServerName.Length > 255)
                                    ServerName = ServerName.Substring(0, 255);

                                DataTable dt = grdTelratix.DataSource as DataTable;
                                // New rows go into the bound DataTable rather than through the
                                // grid, so the grid picks them up through its binding. When the
                                // grid is not bound to a DataTable, nothing is added and no
                                // message is shown.
                                if (dt != null && DuplicateTelratixServer(ServerName.Trim().ToUpper()) == false)
                                {
                                    DataRow dr = dt.NewRow();

                                    // The name is stored trimmed and upper-cased, the same form
                                    // DuplicateTelratixServer was given, so a second add of the
                                    // same name in any case is caught.
                                    dr["pollingUNCName"] = ServerName.Trim().ToUpper();

                                    // for Integration
                                    dr["workStationID"] = GetNextPrimary(dt);
                                    dr["pollingIPAddress"] = frm.IPAddress;
                                    //end - Integration

                                    dt.Rows.Add(dr);

                                    // Flags the form as having unsaved changes after the row is
                                    // added.
                                    Edit.SetChangesMade();

                                    // set new row active
                                    int i = grdTelratix.Rows.Count - 1;
                                    // Selects and activates the last grid row, so that row becomes
                                    // the one Remove acts on.
                                    if (i > -1)
                                    {
                                        grdTelratix.Rows[i].Selected = true;
                                        grdTelratix.ActiveRow = grdTelratix.Rows[i];
                                    }
                                }
                                else if (dt != null && DuplicateTelratixServer(ServerName.Trim().ToUpper()) == true)
                                {
                                    // for Integration
                                    PluginBase.ShowMessage(LanguageLoader.GetText("String_DuplicateUNCName"));
                                    //end - Integration
                                }
                            }                            

                            // Same button rules as SetupTelratixWorkstations, reapplied because
                            // the row count may have changed.
                            btnAddTelratixServer.Enabled = (grdTelratix.Rows.Count == 4 ? false : true);
                            btnRemoveTelratixServer.Enabled = btnEditTelratixServer.Enabled = (grdTelratix.Rows.Count == 0 ? false : true);
                        }
                    }
                    else
                    {
                        PluginBase.ShowMessage(LanguageLoader.GetText("Licensing_TelratixWorkstationCountExceeded"), LanguageLoader.GetText("String_Information"));
                    }
                }

                /// <summary>
                /// Deletes the active workstation row after a Yes/No confirmation, then flags
                /// unsaved changes and recomputes the button states. With no active row, it only
                /// shows a message.
                /// </summary>
                private void btnRemoveTelratixServer_Click(object sender, EventArgs e)
                {
                    if (grdTelratix.ActiveRow != null)
                    {
                        if (PluginBase.ShowMessageYesNo(LanguageLoader.GetText("String_Choose_Yes_Delete")
                            , LanguageLoader.GetText("String_Confirmation")) == DialogResult.No)
                        {
                            return;
                        }

                        // The false argument skips the grid's own delete prompt, since the user
                        // has already confirmed above.
                        grdTelratix.ActiveRow.Delete(false);
                        Edit.SetChangesMade();

                        btnAddTelratixServer.Enabled = (grdTelratix.Rows.Count == 4 ? false : true);
                        btnRemoveTelratixServer.Enabled = btnEditTelratixServer.Enabled = (grdTelratix.Rows.Count == 0 ? false : true);
                    }
                    else
                    {
                        PluginBase.ShowMessage(LanguageLoader.GetText("SystemSettings_Script1"));
                        return;
                    }
                }
                #endregion
        #endregion
    }
}
