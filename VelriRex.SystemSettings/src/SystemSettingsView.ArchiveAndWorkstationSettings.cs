/*
 * Handles the archive, password-policy, workstation-sound, badge, directory and remote-control
 * sections of the system settings form. Archive settings flow from the client data handler into
 * four server and database combo boxes and two trackbars. They flow back out through
 * archiveServerDatabase, which both SaveArchiveSettings and RemoveArchiveDatabase use to build the
 * save parameters. Sound handling copies bundled files into the sounds folder, lists that folder
 * in five combo boxes, restores stored choices from the WorkstationSettings table and writes them
 * back. Edit.IgnoreChanges is raised around programmatic control updates so that
 * control_ValueChanged does not take them as user edits.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView
    {
        /// <summary>
        /// Load Archive Setting Data
        /// </summary>
        private void LoadArchiveSettings(bool isEdit)
        {
            // isEdit is used as the ignore flag while the controls are refilled. Reloads started
            // by the add and remove buttons pass true, so those reloads do not mark the form as
            // changed. The flag is cleared at the end whatever the query returned.
            Edit.IgnoreChanges = isEdit;
            // Runs before any combo selection is made, because the loop below matches saved names
            // against the combo value lists and checks dsdblist.
            LoadDatabaseList();
            System.Data.DataSet dsArchiveSettings = BL.ClientDataHandler.ClientData.GetArchiveSettings(BL.ClientDataHandler.ClientData.CompanyNumber);

            // When the query returns null, no tables or no rows, nothing is changed and the
            // controls keep their current contents.
            if ((dsArchiveSettings != null) && (dsArchiveSettings.Tables.Count > 0))
            {
                if (dsArchiveSettings.Tables[0].Rows.Count > 0)
                {
                    // Columns are read by position: 0 is the config server, 1 the config database,
                    // 2 the events server and 3 the events database. Each row overwrites the
                    // selections, so with several rows the last one wins. EventsToRetain and
                    // FullDBFileSize are taken from the first row only.
                    for (int i = 0; i < dsArchiveSettings.Tables[0].Rows.Count; i++)
                    {
                        // The config combos are set only while dsdblist holds at least one row;
                        // the events combos are set regardless.
                        if (dsdblist.Tables[0].Rows.Count > 0)
                        {
                            cboConfigArchiveServers.SelectedIndex = cboConfigArchiveServers.Items.ValueList.FindString(dsArchiveSettings.Tables[0].Rows[i][0].ToString());

                        }

                        cboEventsArchiveServers.SelectedIndex = cboEventsArchiveServers.Items.ValueList.FindString(dsArchiveSettings.Tables[0].Rows[i][2].ToString());

                        // Both server handlers are called by hand with null sender and arguments.
                        // They run after both server selections and before the database selections
                        // below, so the database combos are set only after the server handlers
                        // have run.
                        cboConfigArchiveServers_SelectionChanged(null, null);
                        cboEventsArchiveServers_SelectionChanged(null, null);

                        if (dsdblist.Tables[0].Rows.Count > 0)
                        {

                            cboConfigArchiveDatabases.SelectedIndex = cboConfigArchiveDatabases.Items.ValueList.FindString(dsArchiveSettings.Tables[0].Rows[i][1].ToString());

                        }
                        cboEventsArchiveDatabases.SelectedIndex = cboEventsArchiveDatabases.Items.ValueList.FindString(dsArchiveSettings.Tables[0].Rows[i][3].ToString());
                    }
                    // EventsToRetain is stored as a count of events, while the trackbar works in
                    // thousands. For example, 250000 shows as 250 in both the label and the
                    // trackbar. Integer division drops the remainder, so 1500 shows as 1. A stored
                    // 0 is shown and set as 1.
                    long value = dsArchiveSettings.Tables[0].Rows[0].Field<long>("EventsToRetain");
                    lbltkbValue.Text = Convert.ToInt32(value) != 0 ? (value / 1000).ToString() : "1";
                    tkbEventRange.Value = Convert.ToInt32(value) != 0 ? Convert.ToInt32(value) / 1000 : 1;
                    // FullDBFileSize is placed in the label and the trackbar unchanged, with no
                    // scaling.
                    lbltkbFullValue.Text = dsArchiveSettings.Tables[0].Rows[0].Field<int>("FullDBFileSize").ToString();
                    tkbFullArchDBSize.Value = Convert.ToInt32(dsArchiveSettings.Tables[0].Rows[0].Field<int>("FullDBFileSize"));
                }
            }
            Edit.IgnoreChanges = false;
        }

        /// <summary>
        /// Save Archive Setting Data
        /// </summary>
        private string SaveArchiveSettings()
        {
            // Stays empty when no server-and-database pair is fully selected, because in that case
            // no save call is made.
            string returnValue = string.Empty;
            KnownObjects.QueryParamList parameters = new KnownObjects.QueryParamList();

            bool isArchiveServersSelected = (cboConfigArchiveServers.SelectedItem != null);
            bool isArchiveDatabasesSelected = (cboConfigArchiveDatabases.SelectedItem != null);

            bool isEventArchiveServersSelected = (cboEventsArchiveServers.SelectedItem != null);
            bool isEventArchiveDatabasesSelected = (cboEventsArchiveDatabases.SelectedItem != null);
            // && binds tighter than ||, so the save runs when either the config pair or the events
            // pair has both of its combos selected. A half-filled pair is still sent, as empty
            // strings, alongside a complete one.
            if (isArchiveServersSelected && isArchiveDatabasesSelected || isEventArchiveServersSelected && isEventArchiveDatabasesSelected)
            {
                returnValue = BL.ClientDataHandler.ClientData.SetArchiveSettings(archiveServerDatabase());
            }
            return returnValue;
        }

        /// <summary>
        /// Builds the parameter list shared by SaveArchiveSettings and RemoveArchiveDatabase.
        /// Unselected combos become empty strings rather than nulls. EventsToRetain is multiplied
        /// by 1000, the inverse of the division on load: a trackbar value of 250 sends 250000.
        /// DBFileSize and EventsInArchiveDatabase are always sent as 2. The current workstation
        /// name and operator id are recorded with every save.
        /// </summary>
        private KnownObjects.QueryParamList archiveServerDatabase()
        {
            KnownObjects.QueryParamList parameters = new KnownObjects.QueryParamList();
            bool isArchiveServersSelected = (cboConfigArchiveServers.SelectedItem != null);
            bool isArchiveDatabasesSelected = (cboConfigArchiveDatabases.SelectedItem != null);
            parameters.AddParam("ArchiveConfigServer", System.Data.DbType.String, (isArchiveServersSelected ? cboConfigArchiveServers.SelectedItem.ToString() : ""));
            parameters.AddParam("ArchiveConfigDatabase", System.Data.DbType.String, (isArchiveDatabasesSelected ? cboConfigArchiveDatabases.SelectedItem.ToString() : ""));

            bool isEventsServersSelected = (cboEventsArchiveServers.SelectedItem != null);
            bool isEventsDatabasesSelected = (cboEventsArchiveDatabases.SelectedItem != null);
            parameters.AddParam("ArchiveEventsServer", System.Data.DbType.String, (isEventsServersSelected ? cboEventsArchiveServers.SelectedItem.ToString() : ""));
            parameters.AddParam("ArchiveEventsDatabase", System.Data.DbType.String, (isEventsDatabasesSelected ? cboEventsArchiveDatabases.SelectedItem.ToString() : ""));
            parameters.AddParam("DBFileSize", System.Data.DbType.Int32, 2);
            parameters.AddParam("FullDBFileSize", System.Data.DbType.Int32, tkbFullArchDBSize.Value);
            parameters.AddParam("EventsToRetain", System.Data.DbType.Int32, tkbEventRange.Value * 1000);
            parameters.AddParam("EventsInArchiveDatabase", System.Data.DbType.Int32, 2);
            parameters.AddParam("LastWorkStation", System.Data.DbType.String, BL.ClientDataHandler.ClientData.Settings.LocalMachineUNCName);
            parameters.AddParam("LastOperator", System.Data.DbType.Guid, BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);
            return parameters;
        }

        /// <summary>
        /// Method : Add Archive Database.
        /// </summary>
        private void btnAddArchiveDatabases_Click(object sender, EventArgs e)
        {
            // The dialog instance is kept in dbList and reused across clicks. It is closed and
            // dropped only after an OK with checked items, so the next click after that builds a
            // fresh list.
            if (dbList == null)
            {
                dbList = new DatabaseListForm();
            }
            dbList.ShowDialog();
            // An OK with nothing checked only shows a message. Cancel or closing the dialog does
            // nothing further, and the cached dialog is kept.
            if (dbList.chklstDatabases.CheckedItems.Count == 0)
            {
                if (dbList.DialogResult.ToString() == "OK")
                {
                    System.Windows.Forms.MessageBox.Show((Languages.LanguageLoader.GetText("String_no_item")), (Languages.LanguageLoader.GetText("SystemSettings_ArchiveSettings")));
                }
            }

            if (dbList.chklstDatabases.CheckedItems.Count > 0)
            {
                if (dbList.DialogResult.ToString() == "OK")
                {
                    // Rows whose fourth column reads True, compared case-insensitively, are the
                    // chosen ones. Their columns 0 to 2 are copied into dsdblist. They are also
                    // passed to UpdateDatabaseList with -1 as the third argument and column 2
                    // converted to int as the fourth.
                    foreach (System.Data.DataRow row in dbList.dataSet1.Tables[0].Rows)
                    {
                        if (row[3].ToString().ToUpper() == ("True").ToUpper())
                        {
                            System.Data.DataRow newrow = dsdblist.Tables[0].NewRow();
                            newrow[0] = row[0];
                            newrow[1] = row[1];
                            newrow[2] = row[2];
                            dsdblist.Tables[0].Rows.Add(newrow);
                            BL.ClientDataHandler.ClientData.UpdateDatabaseList(row[0].ToString(), row[1].ToString(), -1, Convert.ToInt32(row[2]));
                        }
                    }
                    dbList.Close();
                    dbList = null;
                    // Reloads with isEdit set to true, so refilling the combos is not counted as a
                    // user change.
                    LoadArchiveSettings(true);
                }
            }
        }

        /// <summary>
        /// Method : Remove Archive Database.
        /// </summary>
        private void btnRemoveArchivedatabase_Click(object sender, EventArgs e)
        {
            string srv = string.Empty;
            string db = string.Empty;
            string type = string.Empty;
            string cboactdb = string.Empty;
            string cboeventdb = string.Empty;
            // The currently chosen config and events databases are captured first. An empty string
            // stands for no selection, which allows any database of that type to be removed.
            if (cboConfigArchiveDatabases.SelectedItem != null)
            {
                cboactdb = cboConfigArchiveDatabases.SelectedItem.ToString();
            }
            if (cboEventsArchiveDatabases.SelectedItem != null)
            {
                cboeventdb = cboEventsArchiveDatabases.SelectedItem.ToString();
            }
            // Only the first selected grid row is acted on, and with no row selected the click
            // does nothing. Cells are read by position as server, database and type.
            Infragistics.Win.UltraWinGrid.SelectedRowsCollection selectedRows = grdActiveArchiveDatabaseList.Selected.Rows;
            if (selectedRows.Count > 0)
            {
                srv = selectedRows[0].Cells[0].Text;
                db = selectedRows[0].Cells[1].Text;
                type = selectedRows[0].Cells[2].Text;

                // Type 0 rows are checked against the config database combo and type 1 rows
                // against the events database combo. A database currently chosen in its matching
                // combo cannot be removed and triggers a warning instead. Any other type value is
                // ignored.
                switch (Convert.ToInt32(type))
                {
                    case 0:
                        if (!(db.Equals(cboactdb)))
                        {
                            RemoveArchiveDatabase(srv, db, type, cboactdb);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show((Languages.LanguageLoader.GetText("String_remove_currently_assigned")), (Languages.LanguageLoader.GetText("SystemSettings_ArchiveSettings")), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                    case 1:
                        if (!(db.Equals(cboeventdb)))
                        {
                            RemoveArchiveDatabase(srv, db, type, cboeventdb);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show((Languages.LanguageLoader.GetText("String_remove_currently_assigned")), (Languages.LanguageLoader.GetText("SystemSettings_ArchiveSettings")), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation first, and Cancel leaves everything untouched. On OK the entry is
        /// removed through the client data handler and then from dsdblist. All four combos are then
        /// emptied and refilled by LoadArchiveSettings, and finally the settings are saved again
        /// from the refilled combos.
        /// </summary>
        private void RemoveArchiveDatabase(string srv, string db, string type, string cboDatabase)
        {
            if (System.Windows.Forms.MessageBox.Show((srv + " - " + db + " removed from the Active Database List"), Languages.LanguageLoader.GetText("SystemSettings_ArchiveSettings"), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                BL.ClientDataHandler.ClientData.RemoveFromDatabaseList(srv, db, Convert.ToInt32(type));
                // Single quotes in the names are doubled so they stay literal inside the DataTable
                // filter expression. The type is inserted unquoted, as a number.
                var selectedRows = dsdblist.Tables[0].Select("ServerName='" + srv.Replace("'", "''") + "' AND DatabaseName='" + db.Replace("'", "''") + "' AND DatabaseType=" + type);
                if (selectedRows.Length > 0)
                {
                    foreach (var row in selectedRows)
                    {
                        dsdblist.Tables[0].Rows.Remove(row);
                        // AcceptChanges commits every pending change in the table, not only this
                        // removal.
                        dsdblist.Tables[0].AcceptChanges();
                        dsdblist.Tables[0].GetChanges();
                    }
                }
                cboConfigArchiveServers.Items.Clear();
                cboConfigArchiveDatabases.Items.Clear();
                cboEventsArchiveServers.Items.Clear();
                cboEventsArchiveDatabases.Items.Clear();
                LoadArchiveSettings(true);
                // IgnoreChanges is raised again because LoadArchiveSettings clears it on exit, and
                // the combo resets and the save below must not count as user edits.
                Edit.IgnoreChanges = true;
                if (db == cboDatabase)
                {
                    cboConfigArchiveServers.SelectedIndex = -1;
                    cboConfigArchiveDatabases.Items.Clear();
                }
                if (db == cboDatabase)
                {
                    cboEventsArchiveServers.SelectedIndex = -1;
                    cboEventsArchiveDatabases.Items.Clear();
                }
                // Saves whatever the refilled combos now hold, so the stored archive settings
                // follow the shortened list.
                BL.ClientDataHandler.ClientData.SetArchiveSettings(archiveServerDatabase());
                Edit.IgnoreChanges = false;

            }
        }

        /// <summary>
        /// Gets the security level.
        /// </summary>
        /// <param name="ctrlName">Name of the CTRL.</param>
        /// <returns></returns>
        private int GetSecurityLevel(string ctrlName)
        {
            // Looks up the custom button security level for a control name under the fixed screen
            // name returned by SecurityScreenName.
            return Plugin.Common.ToolbarHelper.GetCustomButtonSecurity(ctrlName, this.SecurityScreenName);
        }

        /// <summary>
        /// Saves the color of the alert priority.
        /// </summary>
        /// <param name="num">The num.</param>
        /// <param name="pColor">Color of the p.</param>
        private void SaveAlertPriorityColor(int num, System.Drawing.Color pColor)
        {
        }

        /// <summary>
        /// Handles the ColorChanged event of the cboColor1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cboColor1_ColorChanged(object sender, EventArgs e)
        {
            // Passes priority slot 1 and the newly chosen color to SaveAlertPriorityColor. The
            // handlers for cboColor2 to cboColor4 do the same for slots 2 to 4.
            SaveAlertPriorityColor(1, this.cboColor1.Color);
        }

        /// <summary>
        /// Handles the ColorChanged event of the cboColor2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cboColor2_ColorChanged(object sender, EventArgs e)
        {
            SaveAlertPriorityColor(2, this.cboColor2.Color);
        }

        /// <summary>
        /// Handles the ColorChanged event of the cboColor3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cboColor3_ColorChanged(object sender, EventArgs e)
        {
            SaveAlertPriorityColor(3, this.cboColor3.Color);
        }

        /// <summary>
        /// Handles the ColorChanged event of the cboColor4 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cboColor4_ColorChanged(object sender, EventArgs e)
        {
            SaveAlertPriorityColor(4, this.cboColor4.Color);
        }

        /// <summary>
        /// Handles the FormClosing event of the SystemSettingsView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs" /> instance containing the event data.</param>
        private void SystemSettingsView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A disabled Close tool is treated as unsaved changes pending, so closing is cancelled
            // and a warning is shown. Otherwise IgnoreChanges is raised so that value changes
            // raised while the form closes are not taken as edits.
            if (!this.tlbMgr.Tools["Close"].SharedProps.Enabled)
            {
                e.Cancel = true;
                Plugin.Common.PluginBase.ShowWarning(this.GetEditorCaption + Environment.NewLine + Languages.LanguageLoader.GetText("Warning_PleaseSaveOrCancelChangesBeforeClosing"), System.Windows.Forms.MessageBoxButtons.OK);
            }
            else
            {
                Edit.IgnoreChanges = true;
            }
        }

        #region Use strong password

        private void chkUseStrongPasswords_CheckedChanged(object sender, EventArgs e)
        {
            // Re-evaluates the policy controls on every toggle, so they follow the checkbox
            // immediately.
            SetupUseStrongPasswords(chkUseStrongPasswords.Checked);
        }

        private void SetupUseStrongPasswords(bool bEnabled)
        {
            // The password policy controls are enabled only when strong passwords are on and the
            // current operator is an admin. The non-short-circuit & evaluates both sides, so
            // CurrentOperator is read even when bEnabled is false.
            bool bIsAdmin = bEnabled & BL.ClientDataHandler.ClientData.CurrentOperator.IsAdmin;

            lblPasswordMaxLength.Enabled = bIsAdmin;
            lblPasswordMinLength.Enabled = bIsAdmin;
            lblPasswordMinNonAlphaChars.Enabled = bIsAdmin;
            lblPasswordRegEx.Enabled = bIsAdmin;
            nePasswordMaxLength.Enabled = bIsAdmin;
            nePasswordMinLength.Enabled = bIsAdmin;
            nePasswordMinNonAlphaChars.Enabled = bIsAdmin;
            cbPasswordRegExFilter.Enabled = bIsAdmin;
        }
        #endregion

        #region Workstation settings

        /// <summary>
        /// Gets the sounds directory.
        /// </summary>
        /// <returns></returns>
        private string GetSoundsDirectory()
        {
            // Files in the Sounds folder next to the executing assembly are copied into the target
            // folder, and a file already there under the same name is not overwritten. Any I/O
            // error, including a missing bundled folder, is swallowed and the target path is still
            // returned.
            string soundsDirectory = KnownObjects.FolderPath.GetSoundFilesPath();

            try
            {
                var soundFiles = System.IO.Directory.GetFiles(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Sounds"));
                foreach (var file in soundFiles)
                {
                    string target = System.IO.Path.Combine(soundsDirectory, System.IO.Path.GetFileName(file));
                    if (!System.IO.File.Exists(target))
                    {
                        System.IO.File.Copy(file, target);
                    }
                }
            }
            catch
            {
            }

            return soundsDirectory;
        }

        /// <summary>
        /// Loads the sound files.
        /// </summary>
        private void LoadSoundFiles()
        {
            // All five combos are rebuilt the same way: the localized None entry comes first at
            // index 0, followed by every file name in the sounds folder, whatever its extension.
            // btnAdd_Click and btnRemove_Click rely on this layout when they treat an item count
            // above 1 as at least one sound.
            this.cboSoundFile1.Items.Clear();
            this.cboSoundFile2.Items.Clear();
            this.cboSoundFile3.Items.Clear();
            this.cboSoundFile4.Items.Clear();
            this.cboResposeSound.Items.Clear();

            this.cboSoundFile1.Items.Add(Languages.LanguageLoader.GetText("String_None"));
            this.cboSoundFile2.Items.Add(Languages.LanguageLoader.GetText("String_None"));
            this.cboSoundFile3.Items.Add(Languages.LanguageLoader.GetText("String_None"));
            this.cboSoundFile4.Items.Add(Languages.LanguageLoader.GetText("String_None"));
            this.cboResposeSound.Items.Add(Languages.LanguageLoader.GetText("String_None"));

            // Unlike the copying in GetSoundsDirectory, this listing is not wrapped in try/catch,
            // so an error reading the folder reaches the caller.
            string[] soundFiles = System.IO.Directory.GetFiles(GetSoundsDirectory());
            foreach (var soundFile in soundFiles)
            {
                string fileName = System.IO.Path.GetFileName(soundFile);
                this.cboSoundFile1.Items.Add(fileName);
                this.cboSoundFile2.Items.Add(fileName);
                this.cboSoundFile3.Items.Add(fileName);
                this.cboSoundFile4.Items.Add(fileName);
                this.cboResposeSound.Items.Add(fileName);
            }
        }

        /// <summary>
        /// Does the workstation save changes.
        /// </summary>
        /// <returns></returns>
        private bool DoWorkstationSaveChanges()
        {
            // Writes the five combo texts into the single WorkstationSettings row of bc.WriteData,
            // adding that row if the table is empty. When the table is absent nothing is written,
            // but SetData still runs.
            System.Data.DataTable dt = this.bc.WriteData.Data.Tables["WorkstationSettings"];
            if (dt != null)
            {
                if (dt.Rows.Count < 1)
                {
                    System.Data.DataRow dr = dt.NewRow();
                    dr["AlertSoundName1"] = this.cboSoundFile1.Text;
                    dr["AlertSoundName2"] = this.cboSoundFile2.Text;
                    dr["AlertSoundName3"] = this.cboSoundFile3.Text;
                    dr["AlertSoundName4"] = this.cboSoundFile4.Text;
                    dr["ResponseSoundName"] = this.cboResposeSound.Text;
                    dt.Rows.Add(dr);
                }
                else
                {
                    dt.Rows[0]["AlertSoundName1"] = this.cboSoundFile1.Text;
                    dt.Rows[0]["AlertSoundName2"] = this.cboSoundFile2.Text;
                    dt.Rows[0]["AlertSoundName3"] = this.cboSoundFile3.Text;
                    dt.Rows[0]["AlertSoundName4"] = this.cboSoundFile4.Text;
                    dt.Rows[0]["ResponseSoundName"] = this.cboResposeSound.Text;
                }
            }

            string result = string.Empty;

            // An empty or null result from SetData counts as success. Any other text is shown to
            // the user and false is returned.
            result = BL.ClientDataHandler.ClientData.SetData(bc.WriteData);
            bool retflag = string.IsNullOrEmpty(result);
            if (!retflag)
            {
                Plugin.Common.PluginBase.ShowMessage(result);
            }
            return retflag;
        }

        /// <summary>
        /// Resets the sound files.
        /// </summary>
        private void ResetSoundFiles()
        {
            // Restores each combo from the stored row only when the stored name is still one of
            // the combo items. Otherwise, for example after a file was removed from the folder or
            // when the value is DBNull, the combo shows the None entry. Does nothing when the
            // table is missing or empty.
            System.Data.DataTable dt = this.bc.WriteData.Data.Tables["WorkstationSettings"];
            if (dt != null && dt.Rows.Count > 0)
            {
                if (this.cboSoundFile1.Items.Contains(dt.Rows[0]["AlertSoundName1"]))
                    this.cboSoundFile1.Text = Convert.ToString(dt.Rows[0]["AlertSoundName1"]);
                else
                    this.cboSoundFile1.Text = Languages.LanguageLoader.GetText("String_None");

                if (this.cboSoundFile2.Items.Contains(dt.Rows[0]["AlertSoundName2"]))
                    this.cboSoundFile2.Text = Convert.ToString(dt.Rows[0]["AlertSoundName2"]);
                else
                    this.cboSoundFile2.Text = Languages.LanguageLoader.GetText("String_None");

                if (this.cboSoundFile3.Items.Contains(dt.Rows[0]["AlertSoundName3"]))
                    this.cboSoundFile3.Text = Convert.ToString(dt.Rows[0]["AlertSoundName3"]);
                else
                    this.cboSoundFile3.Text = Languages.LanguageLoader.GetText("String_None");

                if (this.cboSoundFile4.Items.Contains(dt.Rows[0]["AlertSoundName4"]))
                    this.cboSoundFile4.Text = Convert.ToString(dt.Rows[0]["AlertSoundName4"]);
                else
                    this.cboSoundFile4.Text = Languages.LanguageLoader.GetText("String_None");

                if (this.cboResposeSound.Items.Contains(dt.Rows[0]["ResponseSoundName"]))
                    this.cboResposeSound.Text = Convert.ToString(dt.Rows[0]["ResponseSoundName"]);
                else
                    this.cboResposeSound.Text = Languages.LanguageLoader.GetText("String_None");
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAdd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The Sounds folder beside the assembly is created if it is missing, because the file
            // dialog opens there. Chosen files are copied into the folder returned by
            // GetSoundsDirectory.
            string startDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            startDirectory = System.IO.Path.Combine(startDirectory, "Sounds");
            if (!System.IO.Directory.Exists(startDirectory))
            {
                System.IO.Directory.CreateDirectory(startDirectory);
            }

            string soundsDirectory = GetSoundsDirectory();

            System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();
            openFile.Filter = "Sound (*.WAV) | *.wav";
            openFile.InitialDirectory = startDirectory;
            openFile.Multiselect = true;

            if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (var fileName in openFile.FileNames)
                {
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        try
                        {
                            // Reads the fixed-size start of a WAV header in order: chunk id, size,
                            // format tag, fmt id, fmt size, format code, channels and sample rate.
                            // Byte rate and block align are then skipped, and bit depth is read
                            // last. Each file is opened read-only with shared read access.
                            using (var br = new System.IO.BinaryReader(new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read)))
                            {
                            int chunkID = br.ReadInt32();
                            long fileSize = br.ReadInt32();
                            int riffType = br.ReadInt32();
                            int fmtID = br.ReadInt32();
                            int fmtSize = br.ReadInt32();
                            int fmtCode = br.ReadInt16();
                            int channels = br.ReadInt16();
                            int sampleRate = br.ReadInt32();
                            br.ReadInt32();
                            br.ReadInt16();
                            int bitDepth = br.ReadInt16();

                            // A file is rejected unless the three identifier fields match their
                            // fixed constants and the declared size plus 8 fits in the real file
                            // length. The fmt chunk must also be 16 bytes with code 1, and the
                            // audio must be mono or stereo, 8000 to 48000 Hz, 8 or 16 bit.
                            // Example: a stereo 16-bit file at 44100 Hz with fmt size 16 passes,
                            // while a 96000 Hz file is reported with the message and its file
                            // name.
                            if ((chunkID != 1179011410) ||
                                (fileSize + 8 > new System.IO.FileInfo(fileName).Length) ||
                                (riffType != 1163280727) ||
                                (fmtID != 544501094) ||
                                (fmtSize != 16) || (fmtCode != 1) ||
                                ((channels != 1) && (channels != 2)) ||
                                ((sampleRate < 8000) || (sampleRate > 48000)) ||
                                ((bitDepth != 8) && (bitDepth != 16)))
                            {
                                System.Windows.Forms.MessageBox.Show(Languages.LanguageLoader.GetText("String_Not_PCM") + fileName);

                            }
                            else
                            {
                                // A file already present under the same name is skipped silently.
                                if (!System.IO.File.Exists(System.IO.Path.Combine(soundsDirectory, System.IO.Path.GetFileName(fileName))))
                                {
                                    System.IO.File.Copy(fileName, System.IO.Path.Combine(soundsDirectory, System.IO.Path.GetFileName(fileName)));
                                }
                            }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A read failure, such as a file shorter than the header, shows the
                            // exception message and the file name, and processing moves on to the
                            // next file.
                            System.Windows.Forms.MessageBox.Show(ex.Message + " " + fileName);
                        }
                    }
                }

                // The lists are rebuilt once after all files are handled, and the stored choices
                // are then reapplied from WorkstationSettings.
                LoadSoundFiles();
                ResetSoundFiles();
            }
            // Remove is enabled only when a sound exists besides the None entry. This also runs
            // when the dialog was cancelled.
            this.btnRemove.Enabled = this.cboSoundFile1.Items.Count > 1;
        }

        /// <summary>
        /// Handles the Click event of the btnRemove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Only a Yes result from the dialog leads to further work. The lists are then rebuilt,
            // stored choices are reapplied (falling back to None for files now gone) and the
            // result is saved at once. IgnoreChanges is held meanwhile so these updates are not
            // counted as edits.
            SoundFileList ListOfSounds = new SoundFileList();

            var result = ListOfSounds.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                Edit.IgnoreChanges = true;
                LoadSoundFiles();
                ResetSoundFiles();
                DoWorkstationSaveChanges();
                Edit.IgnoreChanges = false;
            }
            this.btnRemove.Enabled = this.cboSoundFile1.Items.Count > 1;
        }

        private void chkEnableFacilityBadgeConcatenation_AfterCheckStateChanged(object sender, EventArgs e)
        {
            // When the box becomes checked and UsePIV returns above 0, the check is undone with a
            // message unless isFacBadgeConcat is set. Without PIV, the check is undone unless max
            // badge digits is 11. isFacBadgeConcat is cleared after every state change, so it
            // exempts a single change only.
            if (this.chkEnableFacilityBadgeConcatenation.Checked)
            {
                if (BL.ClientDataHandler.ClientData.UsePIV()>0)
                {
                    if (isFacBadgeConcat == false)
                    {
                        System.Windows.Forms.MessageBox.Show(Languages.LanguageLoader.GetText("SystemSettingsView_NoFacBadgeWithPIV"));
                        this.chkEnableFacilityBadgeConcatenation.Checked = false;
                    }
                }
                else
                {
                    if (Convert.ToInt32(cboMaxBadgeDigits.Value) != 11)
                    {
                        System.Windows.Forms.MessageBox.Show(Languages.LanguageLoader.GetText("SystemSettingsView_MaxDigits11"),
                            Languages.LanguageLoader.GetText("String_System_Settings"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information
                              );
                        this.chkEnableFacilityBadgeConcatenation.Checked = false;

                    }
                }
            }
            isFacBadgeConcat = false;
        }

        private void cboMaxBadgeDigits_ValueChanged(object sender, EventArgs e)
        {
            // Enforces the same rule from the other side: while concatenation is checked, any
            // value other than 11 is reset to 11 after a message. Setting Value raises this
            // handler again, but then the value is 11 and nothing further happens.
            if (Convert.ToInt32(cboMaxBadgeDigits.Value) != 11 && this.chkEnableFacilityBadgeConcatenation.Checked == true)
            {
                System.Windows.Forms.MessageBox.Show(Languages.LanguageLoader.GetText("SystemSettingsView_MaxDigits11"),
                      Languages.LanguageLoader.GetText("String_System_Settings"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information
                             );
                cboMaxBadgeDigits.Value = 11;
            }
        }
        /// <summary>
        /// Plays the sound.
        /// </summary>
        /// <param name="soundFileName">Name of the sound file.</param>
        private void PlaySound(string soundFileName)
        {
            // Plays a file from the sounds folder by name. The None entry, or any name not found
            // there, returns silently, and load or playback errors are swallowed.
            string file = System.IO.Path.Combine(GetSoundsDirectory(), soundFileName);

            if (!System.IO.File.Exists(file))
                return;

            try
            {
                using (System.Media.SoundPlayer player = new System.Media.SoundPlayer(file))
                {
                    player.Play();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Each play button plays the file named in its own combo; BtnPlay5 plays the response
        /// sound.
        /// </summary>
        private void BtnPlay1_Click(object sender, EventArgs e)
        {
            this.PlaySound(cboSoundFile1.Text);
        }

        private void BtnPlay2_Click(object sender, EventArgs e)
        {
            this.PlaySound(cboSoundFile2.Text);
        }

        private void BtnPlay3_Click(object sender, EventArgs e)
        {
            this.PlaySound(cboSoundFile3.Text);
        }

        private void BtnPlay4_Click(object sender, EventArgs e)
        {
            this.PlaySound(cboSoundFile4.Text);

        }

        private void BtnPlay5_Click(object sender, EventArgs e)
        {
            this.PlaySound(cboResposeSound.Text);
        }

        private void cboSoundFile1_TextChanged(object sender, EventArgs e)
        {
            // A play button is disabled while its combo shows the localized None text and enabled
            // for any other text, including one typed by hand.
            this.BtnPlay1.Enabled = !cboSoundFile1.Text.Equals(Languages.LanguageLoader.GetText("String_None"));
        }

        private void cboSoundFile2_TextChanged(object sender, EventArgs e)
        {
            this.BtnPlay2.Enabled = !cboSoundFile2.Text.Equals(Languages.LanguageLoader.GetText("String_None"));
        }

        private void cboSoundFile3_TextChanged(object sender, EventArgs e)
        {
            this.BtnPlay3.Enabled = !cboSoundFile3.Text.Equals(Languages.LanguageLoader.GetText("String_None"));
        }

        private void cboSoundFile4_TextChanged(object sender, EventArgs e)
        {
            this.BtnPlay4.Enabled = !cboSoundFile4.Text.Equals(Languages.LanguageLoader.GetText("String_None"));
        }

        private void cboResposeSound_TextChanged(object sender, EventArgs e)
        {
            this.BtnPlay5.Enabled = !cboResposeSound.Text.Equals(Languages.LanguageLoader.GetText("String_None"));
        }

        private void control_ValueChanged(object sender, EventArgs e)
        {
            // Marks the form as having unsaved user changes only while isLoadData is true and no
            // programmatic update has raised IgnoreChanges.
            if (!Edit.IgnoreChanges && isLoadData)
            {
                raiseinfo = true;
            }
        }

        /// <summary>
        /// Gets the name of the security screen.
        /// </summary>
        /// <value>The name of the security screen.</value>
        public string SecurityScreenName
        {
            get
            {
                // Fixed name that GetSecurityLevel passes to the toolbar helper for per-button
                // security.
                return "System Settings";
            }
        }

        private void btnVerifyPath_Click(object sender, EventArgs e)
        {
            try
            {
                bool ldapFlag;
                // LDAPPathValidate sets ldapFlag from the trimmed, upper-cased path before the
                // blank check. When the flag is set, the AD user and the password must both be
                // filled before any connection attempt.
                LDAPPathValidate(teNetworkPath.Text.Trim().ToUpper(), out ldapFlag);

                string sPath = teNetworkPath.Text.Trim().ToUpper();
                if (string.IsNullOrEmpty(sPath))
                {
                    MessageBox.Show(Languages.LanguageLoader.GetText("LDAP_blank"), Languages.LanguageLoader.GetText("GUI_APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (ldapFlag)
                {
                    if (string.IsNullOrEmpty(txtADUser.Text) || string.IsNullOrEmpty(txtADPassword.Text))
                    {
                        MessageBox.Show((Languages.LanguageLoader.GetText("String_AD_User_Password")), Languages.LanguageLoader.GetText("GUI_APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Error
                                    );
                        return;
                    }
                }

                if (ldapFlag)
                {
                    sPath = sPath.Replace("LDAPS://", "LDAP://");
                }
                // On success the text box is normalized to the upper-cased path and a message is
                // shown. A false result shows nothing. Any exception, including one from
                // LDAPPathValidate, shows the cannot-verify message.
                if (System.DirectoryServices.DirectoryEntry.Exists(sPath))
                {
                    teNetworkPath.Text = teNetworkPath.Text.Trim().ToUpper();
                    MessageBox.Show((Languages.LanguageLoader.GetText("LDAP_connected")), Languages.LanguageLoader.GetText("GUI_APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }                
            }
            catch (Exception)
            {
                MessageBox.Show((Languages.LanguageLoader.GetText("LDAP_Cannot_verify")), Languages.LanguageLoader.GetText("GUI_APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkUseAD_CheckedChanged(object sender, EventArgs e)
        {
            // Authorization can be ticked only while authentication is ticked, and unticking
            // authentication also clears authorization. The AD group box is enabled when either
            // integration or authentication is checked.
            chkUseADAuthorization.Enabled = chkUseADAuthentication.Checked;

            if (!chkEnableADUsersIntegration.Checked && !chkUseADAuthentication.Checked)
            {
                gbADConfiguration.Enabled = false;
            }
            else
            {
                gbADConfiguration.Enabled = true;
            }

            if (!chkUseADAuthentication.Checked)
            {
                chkUseADAuthorization.Checked = false;
            }
        }

        private void tkbEventRange_ValueChanged(object sender, EventArgs e)
        {
            // The label and tooltip show the raw trackbar value, which is in thousands of events;
            // archiveServerDatabase multiplies it by 1000 when saving.
            tltLimit.SetToolTip(tkbEventRange, tkbEventRange.Value.ToString());
            lbltkbValue.Text = tkbEventRange.Value.ToString();
        }

        private void tkbEventRange_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            tltLimit.SetToolTip(tkbEventRange, tkbEventRange.Value.ToString());
        }

        private void tkbEventRange_MouseHover(object sender, EventArgs e)
        {
            tltLimit.SetToolTip(tkbEventRange, tkbEventRange.Value.ToString());
        }

        /// <summary>
        /// Method : Change skin based on user selection.
        /// </summary>
        private void cboViewStyle_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected index picks the .isl file at that position in the Styles folder
                // listing. Any failure is swallowed and the current style stays.
                int val = cboViewStyle.SelectedIndex;
                var files = System.IO.Directory.GetFiles(System.IO.Path.GetFullPath(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Styles\\"), "*.isl");
                if (files.Length >= val)
                {
                    Infragistics.Win.AppStyling.StyleManager.Load(files[val]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Method : From Device When selecting check box configure Remote Controller.
        /// </summary>
        private void chkUseRemoteCtrl_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box rebuilds the port list with None at index 0 and COM 1 to COM 256
            // after it, 257 items in all, and selects None. It also binds a fresh one-row command
            // table with an empty name and string, which replaces any rows entered before.
            // Unchecking only hides the group and leaves the grid and port list as they were.
            if (chkUseRemoteCtrl.Checked)
            {
                cboRmtCtrl.Items.Clear();
                for (int i = 0; i <= 256; i++)
                {
                    if (i == 0)
                        cboRmtCtrl.Items.Add(Languages.LanguageLoader.GetText("String_None"));
                    else
                        cboRmtCtrl.Items.Add(("COM ") + i);

                }
                cboRmtCtrl.SelectedIndex = 0;
                gbRemoteControl.Visible = true;
                System.Data.DataTable remCtrlConfig = new System.Data.DataTable();
                remCtrlConfig.Columns.Add("CommandName", typeof(System.String));
                remCtrlConfig.Columns.Add("CommandString", typeof(System.String));
                remCtrlConfig.Rows.Add("", "");
                grdRemoteCtrl.DataSource = remCtrlConfig;

                grdRemoteCtrl.DisplayLayout.Bands[0].Columns["CommandName"].Hidden = false;
                grdRemoteCtrl.DisplayLayout.Bands[0].Columns["CommandName"].Header.Caption = "Command Name";
                grdRemoteCtrl.DisplayLayout.Bands[0].Columns["CommandName"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                grdRemoteCtrl.DisplayLayout.Bands[0].Columns["CommandName"].Width = 170;
                grdRemoteCtrl.DisplayLayout.Bands[0].Columns["CommandString"].Hidden = false;
                grdRemoteCtrl.DisplayLayout.Bands[0].Columns["CommandString"].Header.Caption = "Command String";
                grdRemoteCtrl.DisplayLayout.Bands[0].Columns["CommandString"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                grdRemoteCtrl.DisplayLayout.Bands[0].Columns["CommandString"].Width = 265;
                // Lists the caret codes that may be typed into command strings and the control
                // characters they stand for.
                lblCode.Text = "^B = STX \r\n^C = ETX \r\n^J = LF \r\n^H = Hex On/Off \r\n^M = CR \r\n^W = Delay";
            }
            else
            {
                gbRemoteControl.Visible = false;
            }
        }
    }
    #endregion
}
