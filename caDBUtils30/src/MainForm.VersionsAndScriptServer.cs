/*
 * These handlers are WinForms button, checkbox and radio handlers that check database versions and
 * rename scripting or Telratix servers. Each version button takes a server, database, user and
 * password from its own tab's controls, asks SQLHelper for the version and shows it in a message
 * box. The server rename path lists servers from the live configuration database into
 * cboOrgScriptServerName, checks the new name against that list, writes the change through
 * dbhelper, then reloads the list. rdoScript picks which server category both the listing and the
 * rename use.
 */
using System;
using System.Windows.Forms;
using VelriRex.Logging;
using CardAccess.Settings;
using VelriRex.Database;
using System.Data.SqlClient;
using VelriRex.KnownObjects;
using System.Data;
using System.Security.Policy;


namespace caDBUtils30
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reports the live configuration database version using the credentials typed on the
        /// update tab.
        /// </summary>
        private void btnConfigDbVer_Click(object sender, System.EventArgs e)
        {
            try
            {
                // If either the server or the database box is empty, the click does nothing and
                // shows no message.
                if (!string.IsNullOrEmpty(cboConfigServers2.Text) && !string.IsNullOrEmpty(cboConfigDatabases1.Text))
                {
                    int iVersionLog = 0;
                    SQLHelper helper = new SQLHelper();
                    // Only the returned integer is shown; the value passed by ref is not read
                    // afterwards.
                    int iVersion = helper.GetCardAccessVersion(cboConfigServers2.Text, cboConfigDatabases1.Text, txtUpdateConfigUser.Text, txtUpdateConfigPwd.Text, ref iVersionLog, true);
                    MessageBox.Show(string.Format("Live Configuration : Ver {0}", iVersion.ToString()), "Database Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            { 
                // Any failure, including connection or login errors, is shown as the bare
                // exception message.
                MessageBox.Show(ex.Message); 
            }
        }

        /// <summary>
        /// Same steps as the configuration check, but for the events server and database and the
        /// events credentials.
        /// </summary>
        private void btnEventDbVer_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(cboEventsServer2.Text) && !string.IsNullOrEmpty(cboEventsDatabase1.Text))
                {
                    int iVersionLog = 0;
                    SQLHelper helper = new SQLHelper();
                    int iVersion = helper.GetCardAccessVersion(cboEventsServer2.Text, cboEventsDatabase1.Text, txtUpdateEventsUser.Text, txtUpdateEventsPwd.Text, ref iVersionLog, true);
                    MessageBox.Show(string.Format("Live Events : Ver {0}", iVersion.ToString()), "Database Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            { 
                MessageBox.Show(ex.Message); 
            }
        }

        /// <summary>
        /// Reloads the COM database list by calling its click handler directly, with null sender
        /// and args.
        /// </summary>
        private void btnUpdateComDbRefresh2_Click(object sender, System.EventArgs e)
        {
            // isForceRefresh is true only while that call runs and is reset right after it returns
            // normally.
            isForceRefresh = true;
            cboCOMDBDatabases_Click(null, null);
            isForceRefresh = false;
        }

        /// <summary>
        /// Version check for the COM database using the COMDB tab's server, database and login
        /// boxes.
        /// </summary>
        private void btnComdbVer_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(cboCOMDBServers.Text) && !string.IsNullOrEmpty(cboCOMDBDatabases.Text))
                {
                    int iVersionLog = 0;
                    SQLHelper helper = new SQLHelper();
                    int iVersion = helper.GetCardAccessVersion(cboCOMDBServers.Text, cboCOMDBDatabases.Text, txtCOMDBUID.Text, txtCOMDBPWD.Text, ref iVersionLog, true);
                    MessageBox.Show(string.Format("Com Database : Ver {0}", iVersion.ToString()), "Database Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            { 
                MessageBox.Show(ex.Message); 
            }
        }

        /// <summary>
        /// Same check as btnComdbVer_Click, but it reads the second set of COM server, database and
        /// credential controls.
        /// </summary>
        private void btnComdbVer2_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(cboCOMDBServers2.Text) && !string.IsNullOrEmpty(cboCOMDBDatabases1.Text))
                {
                    int iVersionLog = 0;
                    SQLHelper helper = new SQLHelper();
                    int iVersion = helper.GetCardAccessVersion(cboCOMDBServers2.Text, cboCOMDBDatabases1.Text, txtUpdateComUser.Text, txtUpdateComPwd.Text, ref iVersionLog, true);
                    MessageBox.Show(string.Format("Com Database : Ver {0}", iVersion.ToString()), "Database Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            { 
                MessageBox.Show(ex.Message); 
            }
        }

        private void chkAssignThisPc2_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking the box fills in this machine's name; unchecking clears the field, so a
            // name typed by hand is lost.
            if (chkAssignThisPc2.Checked)
            {
                txtNewScriptSvrName.Text = System.Environment.MachineName.Trim();
            }
            else
            {
                txtNewScriptSvrName.Text = "";
            }
        }

        private void buttonChangeScriptServer_Click(object sender, System.EventArgs e)
        {
            string szMsgTitle;
            // The Script radio button chooses the wording here and the filter string used for the
            // database update.
            string szIdentify = (rdoScript.Checked == true ? "Script" : "Telratix");
            szMsgTitle = "Change " + szIdentify + " Server UNC name";

            if (cboOrgScriptServerName.SelectedIndex < 0)
            {
                MessageBox.Show("Please select the " + szIdentify + " Server to change.", szMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (string.IsNullOrEmpty(txtNewScriptSvrName.Text))
            {
                MessageBox.Show("Please enter new " + szIdentify + " Server name.", szMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The list is the DataTable bound by cboOrgScriptServerName_DropDown. Names are
            // trimmed and then compared by exact case, so " SRV1" matches "SRV1" but "srv1" does
            // not.
            foreach (DataRow dr in ((DataTable)cboOrgScriptServerName.DataSource).Rows)
            {
                if (dr["pollingUNCName"].ToString().Trim() == txtNewScriptSvrName.Text.Trim())
                {
                    MessageBox.Show("Server name already configured, Can't apply changes !", szMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Nothing is written unless the user answers Yes.
            if (MessageBox.Show("Do you want to change the UNC name of selected " + szIdentify + " server to " + txtNewScriptSvrName.Text + " ?", szMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string szFilter = (rdoScript.Checked == true ? "ScriptingServers" : "TelratixWorkstations");
                // The old name is the combo's display text, which is the selected row's
                // pollingUNCName. The new name is trimmed before it is stored.
                if (!dbhelper.ChangeServerList(settingsfile.LiveConfigurationServer, settingsfile.LiveConfigurationDatabase, settingsfile.DatabaseUserName, settingsfile.DatabasePassword, cboOrgScriptServerName.Text, txtNewScriptSvrName.Text.Trim(), szFilter))
                {
                    MessageBox.Show("Change " + szIdentify + " Server name failed !!!", szMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    txtNewScriptSvrName.Text = ""; 
                    // Rebinds the combo so the renamed entry appears in place of the old name.
                    cboOrgScriptServerName_DropDown(null,null);
                    MessageBox.Show("Change " + szIdentify + " Server name completed.", szMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // Runs after the confirmation whether the answer was Yes or No, but not after the
            // early returns above. If the box was checked, unchecking it also clears the new name
            // field through its CheckedChanged handler.
            chkAssignThisPc2.Checked = false;
        }

        private void cboOrgScriptServerName_DropDown(object sender, System.EventArgs e)
        {
            try
            {
                // Unbinding first means a null result or an exception leaves the combo empty
                // instead of showing the previous list.
                cboOrgScriptServerName.DataSource = null;
                string szFilter = (rdoScript.Checked == true ? "ScriptingServers" : "TelratixWorkstations");
                DataTable data = dbhelper.GetServerList(settingsfile.LiveConfigurationServer, settingsfile.LiveConfigurationDatabase, settingsfile.DatabaseUserName, settingsfile.DatabasePassword, szFilter);
                if (data != null)
                {
                    // DisplayMember is set before DataSource so that the rows show the UNC name
                    // column.
                    cboOrgScriptServerName.DisplayMember = "pollingUNCName";
                    cboOrgScriptServerName.DataSource = data;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void rdoScript_CheckedChanged(object sender, System.EventArgs e)
        {
            // Switching between Script and Telratix reloads the combo from the matching category
            // at once.
            cboOrgScriptServerName_DropDown(null, null);
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
