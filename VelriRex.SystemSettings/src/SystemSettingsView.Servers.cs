/*
 * Saves the server-related system settings through ClientData and broadcasts coded START, STOP or
 * RESTART messages so the running scripting and TelratixInt servers follow what was saved. Each
 * Save method calls ClientData first and only then walks the same DataTable, reading each row's
 * RowState and Original version to decide which messages to send. The central station grid is
 * edited through CentralStationForm, and every add, edit or remove rebuilds Centralds as a copy of
 * the grid table, which the dialog and SpoofMacAddress check against. The archive database list is
 * loaded into dsdblist without the live events database, and it fills the server combos, which in
 * turn filter the database combos. Windows services are switched with ServiceController, and their
 * start mode is set through WMI's Win32_Service.ChangeStartMode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using VelriRex.Plugin.Common;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;

namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView
    {
        #region · Events · 

        #region · NotificationProviderCardAccessTabControl ·

        /// <summary>
        /// Creates the "System Settings" subscriber on first use and reuses it after that. It is
        /// switched on only for the length of one send, so each call turns it on again and turns it
        /// off at the end. cmdText is the command, and msgId plus msgStr travel as a
        /// caCodedMessageData broadcast to MessageIds.BroadcastAll.
        /// </summary>
        private void SendNotification(string cmdText, int msgId, string msgStr) {
            if (AlertObject == null) {
                AlertObject = new SubscriberObject("System Settings");
            }

            if (!AlertObject.Active) {
                AlertObject.Active = true;
            }

            var msgData = new caCodedMessageData();
            msgData.CodedMessageId = msgId;
            msgData.CodedMessageStr = msgStr;
            AlertObject.SendToServer(MessageIds.BroadcastAll, cmdText, msgData);

            AlertObject.Active = false;
        }

        private bool MailConfigChange {
            get { return mailConfigChange; }
            set {
                mailConfigChange = value;
            }
        }

        /// <summary>
        /// Loads the stored SMTP settings into the mail fields through ref parameters and throws
        /// away the user name. The password is stored encrypted, so it is decrypted here before
        /// use. mailConfigChange is then cleared because the fields now match what is stored.
        /// </summary>
        private void SetScriptingSetting() {
            string userName = string.Empty;
            ClientData.GetSMTPServerName(ref mailServer, ref mailFrom, ref mailPort, ref mailPassword, ref userName);
            mailPassword = EncryptionHelper.Decrypt(mailPassword);
            mailConfigChange = false;
        }

        /// <summary>
        /// Makes rows added locally to the write copy of tableName get keys that continue from the
        /// store. For example, if GetNextPrimary returns 41, the next three new rows get 41, 42 and
        /// 43. The table and column must already exist in bc.WriteData.Data.
        /// </summary>
        private void SetAutoIncrement(string tableName, string columnName) {
            var nextPrim = ClientData.GetNextPrimary(tableName, columnName);
            bc.WriteData.Data.Tables[tableName].Columns[columnName].AutoIncrement = true;
            bc.WriteData.Data.Tables[tableName].Columns[columnName].AutoIncrementSeed = nextPrim;
            bc.WriteData.Data.Tables[tableName].Columns[columnName].AutoIncrementStep = 1;
        }


        /// <summary>
        /// Every read has a side effect. The first read asks the store, and later reads only add
        /// one to the cached value, so the IDs handed out in one session run, for example, 12, 13,
        /// 14 without asking the store again. Zero means "not fetched yet", so if the store
        /// returned 0, the next read would ask the store again.
        /// </summary>
        private int GetNextTelratixWorkstationID {
            get {
                if (nextTelratixWorkstationID.Equals(0)) {
                    nextTelratixWorkstationID = ClientData.GetNextPrimary("napcoworkstations",
                        "workstationid");
                }
                else {
                    nextTelratixWorkstationID = nextTelratixWorkstationID + 1;
                }

                return nextTelratixWorkstationID;
            }
        }

        /// <summary>
        /// Unlike GetNextTelratixWorkstationID, this asks the store on every read and caches
        /// nothing. Two reads made before a save can therefore return the same ID.
        /// </summary>
        private int GetNextCustomFieldID {
            get { return ClientData.GetNextPrimary("UserFieldDef", "UserFieldID"); }
        }

        /// <summary>
        /// The messages go out after the save whatever string ClientData returned. They read the
        /// row states still held in pData.
        /// </summary>
        private string SaveTelratixWorkstations(DataTable pData)
        {
            var result = ClientData.SaveTelratixWorkstations(pData);
            StartTelratixServers(pData);
            return result;
        }

        /// <summary>
        /// Turns each row's change into a message of the form "CardAccess_TelratixInt|ACTION|name",
        /// all with id 77001. While chkUseTelratixPanels is checked, every row maps to one or two
        /// messages, including Unchanged rows, which get START. When it is unchecked, every row
        /// gets STOP. An exception ends the loop silently, so later rows send nothing.
        /// </summary>
        private void StartTelratixServers(DataTable pData) {
            try {
                foreach (DataRow dataRow in pData.Rows) {
                    if (chkUseTelratixPanels.Checked) {
                        if (dataRow.RowState == DataRowState.Deleted) {
                            // A deleted row has no Current version, so its name can only be read
                            // from the Original version.
                            var oldName = dataRow["pollingUncName", DataRowVersion.Original].ToString();
                            SendNotification("TelratixInt Server Deleted", 77001, "CardAccess_TelratixInt|STOP|" + oldName);
                        }
                        else if (dataRow.RowState == DataRowState.Added) {
                            var newName = MiscUtils.CheckNull("pollingUncName", dataRow);
                            SendNotification("TelratixInt Server Added", 77001, "CardAccess_TelratixInt|START|" + newName);
                        }
                        else if (dataRow.RowState == DataRowState.Modified) {
                            var oldName = dataRow["pollingUncName", DataRowVersion.Original].ToString();
                            var newName = MiscUtils.CheckNull("pollingUncName", dataRow);
                            // For example, renaming SRV1 to SRV2 sends STOP|SRV1 and then
                            // START|SRV2. Keeping the same name sends a single RESTART|SRV1.
                            if (oldName != newName) {
                                SendNotification("TelratixInt Server Deleted", 77001, "CardAccess_TelratixInt|STOP|" + oldName);
                                SendNotification("TelratixInt Server Added", 77001, "CardAccess_TelratixInt|START|" + newName);
                            }
                            else {
                                SendNotification("TelratixInt Server Added", 77001, "CardAccess_TelratixInt|RESTART|" + newName);
                            }
                        }
                        else {
                            // Reached for Unchanged rows, so turning the option on starts every
                            // listed server, not only those edited.
                            var serverName = MiscUtils.CheckNull("pollingUncName", dataRow);
                            SendNotification("TelratixInt Server Enabled", 77001, "CardAccess_TelratixInt|START|" + serverName);
                        }
                    }
                    else {
                        // Added rows have no Original version, and Deleted rows have no Current
                        // version. Reading Current only for Added rows keeps both cases readable,
                        // and Modified rows are stopped under the name that was running.
                        var serverName = dataRow["pollingUncName", dataRow.RowState == DataRowState.Added ? DataRowVersion.Current : DataRowVersion.Original].ToString();
                        SendNotification("TelratixInt Server Disabled", 77001, "CardAccess_TelratixInt|STOP|" + serverName);
                    }
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Works like SaveTelratixWorkstations: it saves first, then sends messages from the rows'
        /// pending states and returns the save result.
        /// </summary>
        private string SaveScriptingServers(DataTable pData) {
            var result = string.Empty;
            result = ClientData.SaveScriptingServers(pData);

            StartScriptingServers(pData);

            return result;
        }

        /// <summary>
        /// The same mapping as StartTelratixServers, but driven by chkUseScripting and using the
        /// "CardAccess_Scripting" prefix. An exception stops the remaining rows without any
        /// message.
        /// </summary>
        private void StartScriptingServers(DataTable pData) {
            try {
                foreach (DataRow dataRow in pData.Rows) {
                    if (chkUseScripting.Checked) {
                        if (dataRow.RowState == DataRowState.Deleted) {
                            var oldName = dataRow["pollingUncName", DataRowVersion.Original].ToString();
                            SendNotification("Scripting Server Deleted", 77001, "CardAccess_Scripting|STOP|" + oldName);
                        }
                        else if (dataRow.RowState == DataRowState.Added) {
                            var newName = MiscUtils.CheckNull("pollingUncName", dataRow);
                            SendNotification("Scripting Server Added", 77001, "CardAccess_Scripting|START|" + newName);
                        }
                        else if (dataRow.RowState == DataRowState.Modified) {
                            var oldName = dataRow["pollingUncName", DataRowVersion.Original].ToString();
                            var newName = MiscUtils.CheckNull("pollingUncName", dataRow);
                            if (oldName != newName) {
                                SendNotification("Scripting Server Deleted", 77001, "CardAccess_Scripting|STOP|" + oldName);
                                SendNotification("Scripting Server Added", 77001, "CardAccess_Scripting|START|" + newName);
                            }
                            else {
                                SendNotification("Scripting Server Added", 77001, "CardAccess_Scripting|RESTART|" + newName);
                            }
                        }
                        else {
                            var serverName = MiscUtils.CheckNull("pollingUncName", dataRow);
                            SendNotification("Scripting Server Enabled", 77001, "CardAccess_Scripting|START|" + serverName);
                        }
                    }
                    else {
                        var serverName = dataRow["pollingUncName", dataRow.RowState == DataRowState.Added ? DataRowVersion.Current : DataRowVersion.Original].ToString();
                        SendNotification("Scripting Server Disabled", 77001, "CardAccess_Scripting|STOP|" + serverName);
                    }
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// This save and the three below it pass straight through to ClientData and send no
        /// notifications.
        /// </summary>
        private string SaveSnppProviders(DataTable pData) {
            return ClientData.SaveSnppProviders(pData);
        }

        private string SaveSmsProviders(DataTable pData) {
            return ClientData.SaveSmsProviders(pData);
        }

        private string SaveMessageTemplates(DataTable pData) {
            return ClientData.SaveMessageTemplates(pData);
        }

        private string SaveCustomMenus(DataTable pData) {
            return ClientData.SaveCustomMenus(pData);
        }


        /// <summary>
        /// Does nothing while bc is null. Otherwise every table in its write data goes through
        /// PluginBase.EndTableEdit before any save reads it.
        /// </summary>
        protected void EndEdit() {
            if (bc != null) {
                foreach (DataTable dataTable in bc.WriteData.Data.Tables)
                    PluginBase.EndTableEdit(dataTable);
            }
        }


        private string GetEditorCaption {
            get { return Languages.LanguageLoader.GetText("String_System_Settings"); }
        }


        private string GetDataItemName {
            get { return "workstationsettings"; }
        }

        /// <summary>
        /// The null check lets this be called when no handler is attached. Subscribers get this
        /// view as the sender and empty arguments.
        /// </summary>
        private void FireMenuEnabledEvent() {
            if (SystemSettingsChanged != null)
                SystemSettingsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only two transitions act: Running to not wanted, and Stopped to wanted. Any other
        /// status, such as a pending or paused one, leaves the service alone and returns true. The
        /// start mode is set to Automatic before Start, because Windows refuses to start a disabled
        /// service. Stop does not wait for the service to finish stopping.
        /// </summary>
        private bool ChangeServiceMode(string serviceName, bool startupState) {
            var isDone = true;
            var changing = false;

            try {
                using (var sc = new ServiceController(serviceName)) {

                if (sc.Status == ServiceControllerStatus.Running && startupState == false) {
                    changing = true;
                    sc.Stop();
                    isDone = SetServiceStartMode(serviceName, "Disabled");
                }

                // ServiceController caches Status until Refresh is called, so after Stop above
                // this test still sees Running and does not start the service again.
                if (sc.Status == ServiceControllerStatus.Stopped && startupState) {
                    changing = true;
                    isDone = SetServiceStartMode(serviceName, "Automatic");
                    sc.Start();
                }
                }
            }
            catch {
                // A stop or start that throws is a failure; a service whose status cannot be
                // read (one not installed here) is one only when it is to run.
                isDone = !changing && !startupState;
            }

            return isDone;
        }

        /// <summary>
        /// WMI's ChangeStartMode returns 0 on success, so only 0 gives true. Any non-zero code, or
        /// an exception such as an unknown service name, gives false. Mode is passed as given; the
        /// callers here use "Disabled" and "Automatic".
        /// </summary>
        private bool SetServiceStartMode(string ServiceName, string Mode) {
            var iReturnValue = 0;
            try {
                using (var service =
                    new ManagementObject(
                        new ManagementPath(string.Format("Win32_Service.Name='{0}'", ServiceName)))) {
                    iReturnValue = Convert.ToInt16(service.InvokeMethod("ChangeStartMode", new object[] { Mode }));
                }
            }
            catch (Exception) {
                iReturnValue = 1;
            }

            if (iReturnValue == 0) {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Immediately enables/disables all menu associated with this plugin.
        /// </summary>
        public event EventHandler SystemSettingsChanged;

        #endregion

        #endregion

        #region · Events · 

        /// <summary>
        /// A TelratixInt server row must be active, because the new central station takes that
        /// server's name. It then looks for the last central station row with the same name in
        /// column 1. If found, the dialog starts with that row's IP. The MAC from column 4 is
        /// passed through SpoofMacAddress only when that server is this workstation, and otherwise
        /// the MAC is left unset. With no match, the MAC comes from the local network card that
        /// carries the server's IP.
        /// </summary>
        private void btnAddCentralStation_Click(object sender, EventArgs e) {
            if (grdTelratix.ActiveRow == null) {
                Plugin.Common.PluginBase.ShowInformationMessage(Languages.LanguageLoader.GetText("String_Add_TELRATIX_Server"),Languages.LanguageLoader.GetText("String_Information"));
                return;
            }

            var cs = new CentralStationForm();
            cs.CentralStationDs = Centralds;
            cs.ServerName = grdTelratix.ActiveRow.Cells["pollingUNCName"].Value.ToString();
            var row = grdCentralStation.Rows.LastOrDefault(p => p.Cells[1].Text == cs.ServerName);
            if (row != null) {
                cs.IPAddress = row.Cells[2].Text;
                // WorkStationName is compared against the upper-cased server name, so the match
                // ignores the case of the grid value only.
                if (ClientData.WorkStationName == cs.ServerName.ToUpper()) {
                    cs.MACAddress = SpoofMacAddress(row.Cells[4].Text);
                }
            }
            else cs.MACAddress = GetMacAddress();

            // The account number is the last five characters of the MAC with dashes dropped. For
            // example, "001A2B3C4D5E" gives "C4D5E", and "00-1A-2B-3C-4D-5E" gives "4D5E".
            if (!string.IsNullOrEmpty(cs.MACAddress)) cs.AccountNumber = cs.MACAddress.Substring(cs.MACAddress.Length - 5, 5).Replace("-", "");
            var result = cs.ShowDialog();
            if (result == DialogResult.OK) {
                var dt = grdCentralStation.DataSource as DataTable;
                if (dt != null) {
                    var dr = dt.NewRow();
                    dr["DisplayMember"] = cs.ServerName;
                    // Each central station gets a new Guid as its ValueMember. SaveCentralStation
                    // ignores that value for added rows and sends Guid.Empty instead.
                    dr["ValueMember"] = Guid.NewGuid();
                    dr["IPAddress"] = cs.IPAddress;
                    dr["AccountNumber"] = cs.AccountNumber;
                    dr["macAddress"] = cs.MACAddress;
                    dt.Rows.Add(dr);
                    Edit.SetChangesMade();
                    var gIndex = grdCentralStation.Rows.Count - 1;
                    if (gIndex > -1) {
                        grdCentralStation.Rows[gIndex].Selected = true;
                        grdCentralStation.ActiveRow = grdCentralStation.Rows[gIndex];
                    }
                }

                // Rebuilds Centralds so the next dialog and SpoofMacAddress see the row just
                // added.
                SetCentralDataset(dt);
                btnRemoveCentralStation.Enabled = grdCentralStation.Rows.Count == 0 ? false : true;
                btnEditCentralStation.Enabled = grdCentralStation.Rows.Count == 0 ? false : true;
            }
        }

        /// <summary>
        /// If the MAC is already used by a row in Centralds, the hex digits are read as one number
        /// and one is added. For example, "00-1A-2B-3C-4D-5E" becomes "001A2B3C4D5F", as 12
        /// upper-case digits with no dashes. The result is not checked against Centralds again.
        /// Quotes are doubled so the value cannot break the Select filter.
        /// </summary>
        private string SpoofMacAddress(string mac) {
            var macAddress = mac;
            if (!string.IsNullOrEmpty(mac) && Centralds.Tables[0].Select("macAddress ='" + mac.Replace("'", "''") + "'").Length > 0) {
                ulong temp = Convert.ToUInt64(mac.Replace("-", String.Empty), 16);
                temp++;
                macAddress = temp.ToString("X").PadLeft(12, '0');
            }

            return
                macAddress;
        }

        /// <summary>
        /// Returns the physical address of the first Ethernet card whose unicast addresses include
        /// the active TelratixInt row's pollingIPAddress. It comes as 12 hex digits without
        /// separators. The result is null when no local Ethernet card holds that IP, and the caller
        /// then skips the account number.
        /// </summary>
        public string GetMacAddress() {
            String mac = null;
            string ipAddress = grdTelratix.ActiveRow.Cells["pollingIPAddress"].Value.ToString();
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces().Where(p => p.NetworkInterfaceType == NetworkInterfaceType.Ethernet).ToList()) {
                if (nic.GetIPProperties().UnicastAddresses.Any(p => p.Address.ToString() == ipAddress)) {
                    mac = nic.GetPhysicalAddress().ToString();
                    break;
                }
            }

            return mac;
        }

        /// <summary>
        /// The dialog is filled from the active row's cells by position: 0 is the guid, 1 the name,
        /// 2 the IP, 3 the account and 4 the MAC. This matches the column order of the bound table.
        /// After OK, the row is found again by its guid, with quotes doubled for the filter.
        /// </summary>
        private void btnEditCentralStation_Click(object sender, EventArgs e) {
            if (grdCentralStation.ActiveRow != null) {
                var cs = new CentralStationForm();
                cs.ServerName = grdCentralStation.ActiveRow.Cells[1].Text;
                cs.IPAddress = grdCentralStation.ActiveRow.Cells[2].Text;
                cs.AccountNumber = grdCentralStation.ActiveRow.Cells[3].Text;
                cs.MACAddress = grdCentralStation.ActiveRow.Cells[4].Text;
                var csguid = cs.CSGuid = grdCentralStation.ActiveRow.Cells[0].Text;
                cs.IsEdit = true;
                cs.CentralStationDs = Centralds;
                var result = cs.ShowDialog();
                if (result == DialogResult.OK) {
                    var dt = grdCentralStation.DataSource as DataTable;
                    if (dt != null) {
                        var dr = dt.Select("ValueMember = '" + csguid.Replace("'", "''") + "'");
                        if (dr != null) {
                            dr[0]["DisplayMember"] = cs.ServerName;
                            dr[0]["IPAddress"] = cs.IPAddress;
                            dr[0]["AccountNumber"] = cs.AccountNumber;
                            dr[0]["MacAddress"] = cs.MACAddress;
                            grdCentralStation.ActiveRow.Update();
                            Edit.SetChangesMade();
                        }
                    }

                    SetCentralDataset(dt);
                }
            }
        }

        /// <summary>
        /// Replaces Centralds rather than changing it, and holds a copy so changes in the dialog
        /// never touch the grid's table. The copy keeps row states, and Select skips Deleted rows
        /// by default, so a removed station's MAC no longer counts as taken.
        /// </summary>
        private void SetCentralDataset(DataTable dt) {
            Centralds = new DataSet();
            var temp = new DataTable();
            temp = dt.Copy();
            Centralds.Tables.Add(temp);
        }

        /// <summary>
        /// Asks for confirmation first. Delete(false) stops the grid from asking a second time, and
        /// changes are flagged only if the row was actually deleted. The edit and remove buttons
        /// then follow whether any rows are left.
        /// </summary>
        private void btnRemoveCentralStation_Click(object sender, EventArgs e) {
            if (grdCentralStation.ActiveRow != null) {
                if (Plugin.Common.PluginBase.ShowMessageYesNo(Languages.LanguageLoader.GetText("String_Choose_Yes_Delete"),Languages.LanguageLoader.GetText("String_Confirmation")) == DialogResult.No) return;
                if (grdCentralStation.ActiveRow.Delete(false)) Edit.SetChangesMade();
                var dt = grdCentralStation.DataSource as DataTable;
                SetCentralDataset(dt);
                btnRemoveCentralStation.Enabled = grdCentralStation.Rows.Count == 0 ? false : true;
                btnEditCentralStation.Enabled = grdCentralStation.Rows.Count == 0 ? false : true;
            }
            else {
                Plugin.Common.PluginBase.ShowMessage(Languages.LanguageLoader.GetText("SystemSettings_Script1"));
            }
        }

        /// <summary>
        /// A null table leaves the grid as it is. Otherwise the grid is bound and Centralds is
        /// taken from the same table. Every column is hidden, and then only the name, IP, account
        /// number and MAC columns are shown, with localized captions.
        /// </summary>
        private void SetupCentralStation(DataTable pData) {
            if (pData != null) {
                grdCentralStation.DataSource = pData;
                SetCentralDataset(pData);
                grdCentralStation.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
                foreach (var col in grdCentralStation.DisplayLayout.Bands[0].Columns) {
                    col.Hidden = true;
                }

                grdCentralStation.DisplayLayout.Bands[0].Columns["DisplayMember"].Hidden = false;
                grdCentralStation.DisplayLayout.Bands[0].Columns["DisplayMember"].Header.Caption =
                    Languages.LanguageLoader.GetText("String_CentralStationServerName");

                grdCentralStation.DisplayLayout.Bands[0].Columns["ipAddress"].Hidden = false;
                grdCentralStation.DisplayLayout.Bands[0].Columns["ipAddress"].Header.Caption =
                    Languages.LanguageLoader.GetText("String_IP_Address");

                grdCentralStation.DisplayLayout.Bands[0].Columns["accountNumber"].Hidden = false;
                grdCentralStation.DisplayLayout.Bands[0].Columns["accountNumber"].Header.Caption =
                    Languages.LanguageLoader.GetText("String_AccountNumber");

                grdCentralStation.DisplayLayout.Bands[0].Columns["macAddress"].Hidden = false;
                grdCentralStation.DisplayLayout.Bands[0].Columns["macAddress"].Width = 120;
                grdCentralStation.DisplayLayout.Bands[0].Columns["macAddress"].Header.Caption =
                    Languages.LanguageLoader.GetText("String_MACAddress");
                btnEditCentralStation.Enabled = grdCentralStation.Rows.Count == 0 ? false : true;
                btnRemoveCentralStation.Enabled = grdCentralStation.Rows.Count == 0 ? false : true;
            }
        }

        /// <summary>
        /// Saves one row at a time and stops at the first non-empty result, which is what gets
        /// returned. An empty string means every row went through. Unchanged rows are skipped.
        /// Added rows are sent with Guid.Empty and true, and Modified rows with their own
        /// ValueMember and false, both through AddCentralStation.
        /// </summary>
        private string SaveCentralStation(DataTable pData) {
            var result = string.Empty;
            if (pData != null && pData.Rows.Count > 0) {
                foreach (DataRow dataRow in pData.Rows) {
                    switch (dataRow.RowState) {
                        case DataRowState.Deleted:
                            var csguid = dataRow["ValueMember", DataRowVersion.Original].ToString();
                            var csname = string.Empty;

                            if (dataRow["ValueMember", DataRowVersion.Original] != DBNull.Value) {
                                csname =
                                    dataRow["DisplayMember", DataRowVersion.Original].ToString();
                            }

                            // A deleted row whose original guid is DBNull gives an empty string
                            // here, so no delete call is made for it.
                            if (!string.IsNullOrEmpty(csguid)) {
                                result = ClientData.DeleteCentralStation(new Guid(csguid), csname);
                            }

                            break;

                        case DataRowState.Added:
                            var csName = MiscUtils.CheckNull("DisplayMember", dataRow);
                            var csIp = MiscUtils.CheckNull("IPAddress", dataRow);
                            var csAcct = MiscUtils.CheckNull("AccountNumber", dataRow);
                            var csMac = MiscUtils.CheckNull("macAddress", dataRow);
                            var csDeleted = Guid.Empty;
                            result = ClientData.AddCentralStation(csName,csIp,csAcct,csMac,csDeleted.ToString(),true);
                            break;
                        case DataRowState.Modified:
                            result = ClientData.AddCentralStation(MiscUtils.CheckNull("DisplayMember", dataRow),
                                MiscUtils.CheckNull("IPAddress", dataRow), MiscUtils.CheckNull("AccountNumber", dataRow),MiscUtils.CheckNull("macAddress",dataRow), dataRow["ValueMember"].ToString(),false);

                            break;
                    }

                    if (!string.IsNullOrEmpty(result)) {
                        break;
                    }
                }
            }

            return result;
        }

        private void cboEventsArchiveDatabases_Click(object sender, EventArgs e) {
           
        }

        private void cboConfigArchiveDatabases_Click(object sender, EventArgs e) {
           
        }

        /// <summary>
        /// Database type 1 rows feed the events combos, and type 0 rows feed the config combos. The
        /// list is rebuilt from the rows for the chosen server, with the database name taken from
        /// column 1. Setting SelectedIndex inside the loop leaves the first database selected
        /// whenever at least one matches, and the combo stays empty when none do.
        /// </summary>
        private void cboEventsArchiveServers_SelectionChanged(object sender, EventArgs e) {
            if (cboEventsArchiveServers.SelectedItem != null && dsdblist != null &&
                dsdblist.Tables.Count > 0 && dsdblist.Tables[0].Rows.Count > 0) {
                var rows =
                    dsdblist.Tables[0].Select("DatabaseType =1 AND ServerName = '" +
                                              cboEventsArchiveServers.SelectedItem.DataValue.ToString().Replace("'", "''") + "'");
                string dbName = string.Empty;
                cboEventsArchiveDatabases.Items.Clear();
                foreach (var dr in rows) {
                    dbName = dr[1].ToString();
                    cboEventsArchiveDatabases.Items.Add(dbName);
                    cboEventsArchiveDatabases.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The same as the events handler, but it filters DatabaseType 0 into the config database
        /// combo.
        /// </summary>
        private void cboConfigArchiveServers_SelectionChanged(object sender, EventArgs e) {
            if (cboConfigArchiveServers.SelectedItem != null && dsdblist != null &&
                dsdblist.Tables.Count > 0 && dsdblist.Tables[0].Rows.Count > 0) {
                var rows =
                    dsdblist.Tables[0].Select("DatabaseType =0 AND ServerName = '" +
                                              cboConfigArchiveServers.SelectedItem.DataValue.ToString().Replace("'", "''") + "'");
                string dbName = string.Empty;
                cboConfigArchiveDatabases.Items.Clear();
                foreach (var dr in rows) {
                    dbName = dr[1].ToString();
                    cboConfigArchiveDatabases.Items.Add(dbName);
                    cboConfigArchiveDatabases.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reads the company's databases and removes the row for the live events database, so it
        /// never shows up as an archive. A null live server or database name is matched as an empty
        /// string. The grid and combos are filled only after that removal.
        /// </summary>
        private void LoadDatabaseList() {
            dsdblist = ClientData.GetDatabaseList(ClientData.CompanyNumber);
            var rows = dsdblist.Tables[0].Select("DatabaseType =1 AND ServerName = '" +
                                                 (ClientData.LiveEventsServer ?? string.Empty).Replace("'", "''") + "' AND DatabaseName='" + (ClientData.LiveEventsDatabase ?? string.Empty).Replace("'", "''") + "'");
            if (rows != null && rows.Length > 0) {
                foreach (var dr in rows) {
                    dsdblist.Tables[0].Rows.Remove(dr);
                    dsdblist.AcceptChanges();
                }
            }
            grdActiveArchiveDatabaseList.DataSource = dsdblist;
            SetLanguageToArchiveDBGrid();
            LoadDropDownList();
        }
        
        /// <summary>
        /// Each combo is cleared and then refilled with distinct server names, using ToTable(true,
        /// "ServerName"). CopyToDataTable throws when the filter matches no rows, so a database
        /// type with no rows leaves its combo empty. Each try block keeps the events list
        /// independent of a failure in the config list.
        /// </summary>
        private void LoadDropDownList() {
            if (dsdblist != null && dsdblist.Tables.Count > 0 && dsdblist.Tables[0].Rows.Count > 0) {
                cboConfigArchiveServers.Items.Clear();
                try {
                    var configs = dsdblist.Tables[0].Select("DatabaseType =0")
                        .CopyToDataTable()
                        .DefaultView.ToTable(true, "ServerName");

                    string dbName = string.Empty;
                    foreach (var drs in configs.Rows) {
                        dbName = ((DataRow)drs)[0].ToString();
                        // A second check on display text, so a server name already in the combo is
                        // not added twice.
                        if (cboConfigArchiveServers.Items.Count > 0) {
                            var found = false;
                            for (int i = 0; i < cboConfigArchiveServers.Items.Count; i++) {
                                if (cboConfigArchiveServers.Items[i].DisplayText == dbName) {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found) {
                                cboConfigArchiveServers.Items.Add(dbName);
                            }
                        }
                        else {
                            cboConfigArchiveServers.Items.Add(dbName);
                        }
                    }
                }
                catch (Exception er) {
                }
                cboEventsArchiveServers.Items.Clear();
                try {
                    var events = dsdblist.Tables[0].Select("DatabaseType =1")
                         .CopyToDataTable()
                         .DefaultView.ToTable(true,"ServerName");

                    foreach (var dre in events.Rows) {
                        var dbname = ((DataRow)dre)[0].ToString();
                        if (cboEventsArchiveServers.Items.Count > 0) {
                            var found = false;
                            for (int i = 0; i < cboEventsArchiveServers.Items.Count; i++) {
                                if (cboEventsArchiveServers.Items[i].DisplayText == dbname) {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found) {
                                cboEventsArchiveServers.Items.Add(dbname);
                            }
                        }
                        else {
                            cboEventsArchiveServers.Items.Add(dbname);
                        }
                    }
                }
                catch (Exception er) {
                }
            }
        }

        /// <summary>
        /// The captions are set by column key. If any expected column is missing, the exception is
        /// caught and the remaining captions are not set.
        /// </summary>
        private void SetLanguageToArchiveDBGrid()
        {
            try {
                grdActiveArchiveDatabaseList.DisplayLayout.Bands[0].Columns["ServerName"].Header.Caption =
                    Languages.LanguageLoader.GetText("DVR_ServerName");

                grdActiveArchiveDatabaseList.DisplayLayout.Bands[0].Columns["DatabaseName"].Header.Caption =
                    Languages.LanguageLoader.GetText("SystemSettings_DatabaseName");

                grdActiveArchiveDatabaseList.DisplayLayout.Bands[0].Columns["DatabaseType"].Header.Caption =
                    Languages.LanguageLoader.GetText("SystemSettings_DatabaseType");

                grdActiveArchiveDatabaseList.DisplayLayout.Bands[0].Columns["DateFrom"].Header.Caption =
                    Languages.LanguageLoader.GetText("String_Date_From");

                grdActiveArchiveDatabaseList.DisplayLayout.Bands[0].Columns["DateTo"].Header.Caption =
                    Languages.LanguageLoader.GetText("String_Date_To");
            } catch (Exception er) {

            }
        }

        private void LoadArchiveSettings() {
            LoadArchiveSettings(false);
        }
        #endregion
    }
}
