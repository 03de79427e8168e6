/*
 * Both tabs report the groups of the signed-in Windows account, whatever is typed on the form. The
 * LDAP tab passes textBox1's text to GetUserGroups, which calls the LdapHelper methods and shows
 * one block of text in textBox2. The LDAPS tab runs ValidateLDAPPath, then GetPrincipalContext,
 * then GetUserGroup, and fills lstGroups. The context options come from chkContextOptions, which
 * SetupContextOptions fills in the constructor. The reset path loads CardAccess settings and asks
 * for confirmation, then calls TestConnection, ClearActiveDirectoryConfig and ExecuteDataNoReturn
 * in that order. Nearly every step reports its own failure in a message box instead of throwing to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VelriRex.KnownObjects;

namespace VelriRex.CustomerService
{
    /// <summary>
    /// Support form with two tabs: the LDAP tab lists groups through LdapHelper, the LDAPS tab
    /// lists them through a PrincipalContext built from the checked context options. The reset
    /// button switches off directory sign-in and permission checks in the live configuration
    /// database.
    /// </summary>
    public class FormLdap : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox textBox2;
        /// <summary>
        /// Input for the LDAP tab; its trimmed text goes to GetUserGroups unchanged, with no
        /// upper-casing, unlike the LDAPS tab.
        /// </summary>
        private TextBox textBox1;
        private Button button1;
        private Button buttonReset;
        private Button buttonClose;
        private TabControl tabControl1;
        private TabPage tbLDAP;
        private TabPage tbLDAPS;
        private Label label2;
        private Button btnLDAPSGroups;
        private TextBox txtLDAPSPath;
        private GroupBox groupBox1;
        private TextBox txtPassword;
        private TextBox txtUserName;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Cleared at the start of each LDAPS lookup and refilled only when the lookup succeeds.
        /// </summary>
        private ListBox lstGroups;
        /// <summary>
        /// Holds boxed ContextOptions values rather than strings, so GetPrincipalContext can cast
        /// each checked item straight back to the enum.
        /// </summary>
        private CheckedListBox chkContextOptions;

        public FormLdap()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it fills chkContextOptions, which is
            // created there.
            SetupContextOptions();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // GetUserGroups turns its own failures into text, so lookup errors show up in
                // textBox2 and not in the message box below.
                string groups = GetUserGroups(textBox1.Text.Trim());
                textBox2.Text = groups;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the report text, or on any failure the user name followed by "|ERROR: " and the
        /// exception's ToString, which includes the stack trace, so it never throws.
        /// </summary>
        public string GetUserGroups(string LDAP_Path)
        {
            // The login name is kept in result so the report header at the end of the try block
            // can print it.
            string result = Environment.UserName;
            string domain = Environment.UserDomainName;

            List<string> groups = new List<string>();

            try
            {
                string tempGroup = string.Empty;

                // Looks up the signed-in Windows user, not a name typed on the form.
                SearchResult searchResult = LdapHelper.FindUserInLdap(LDAP_Path, Environment.UserName);
                // The header later reads usrName[0] and usrName[1]. If searchResult is null or the
                // name has fewer than two parts, the exception is caught below and returned as
                // error text.
                string[] usrName = LdapHelper.GetUserName(searchResult.Path);

                foreach (string grp in LdapHelper.GetUserGroup(searchResult, true))
                {
                    // Each group is prefixed with a newline and a tab. With no groups tempGroup
                    // stays empty and the report ends at "GROUPS:".
                    tempGroup += Environment.NewLine + "\t" + grp;
                }

                // Layout example: "CURRENT USER:", then tab + login name, then tab + the first two
                // parts from GetUserName, then "GROUPS:" with each group on its own tab-indented
                // line.
                result = "CURRENT USER:" + Environment.NewLine + "\t" + result + Environment.NewLine + "\t" + usrName[0] + " " + usrName[1] + Environment.NewLine;
                result += "GROUPS:" + tempGroup;

                return result;
            }
            catch (Exception exc)
            {
                return Environment.UserName + "|ERROR: " + exc;
            }
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            try
            {
                CardAccess.Settings.CardAccessSettings cSettings = new CardAccess.Settings.CardAccessSettings();
                // Settings are loaded before the confirmation prompt, so a load failure reaches
                // the outer catch even if the user would have answered No.
                cSettings.LoadEsfFileFrom("CardAccess.xml");

                // sysid keeps 0 only when the user answers No, and in that case nothing else in
                // the method runs.
                int sysid = 0;

                if (MessageBox.Show("Do you want to reset Active Directory settings for all workstations?", "Reset Active Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // -1 makes ClearActiveDirectoryConfig drop the WHERE clause, so every
                    // SystemSettings row is updated.
                    sysid = -1;

                    // Only the server and database names are required. Blank credentials are valid
                    // and select integrated security.
                    if (!string.IsNullOrEmpty(cSettings.LiveConfigurationServer) && !string.IsNullOrEmpty(cSettings.LiveConfigurationDatabase))
                    {
                        // isWin is true when DatabaseUserName is empty, so the test uses
                        // integrated security in that case, as ExecuteDataNoReturn does.
                        if (TestConnection(cSettings.LiveConfigurationServer, cSettings.LiveConfigurationDatabase, cSettings.DatabaseUserName, cSettings.DatabasePassword, string.IsNullOrEmpty(cSettings.DatabaseUserName)))
                        {
                            //reset active directory settings
                            if (this.ClearActiveDirectoryConfig(cSettings.LiveConfigurationServer, cSettings.LiveConfigurationDatabase, cSettings.DatabaseUserName, cSettings.DatabasePassword, sysid))
                            {
                                // ServiceNotification shows the box on the active desktop instead
                                // of as a child of this form.
                                MessageBox.Show("Active Directory settings reset successfully.", "Reset Active Directory", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                            }
                            else
                            {
                                // Reached when ClearActiveDirectoryConfig returns false, after
                                // ExecuteDataNoReturn has already shown its own error.
                                MessageBox.Show("Active Directory reset failed !!!", "Reset Active Directory", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                            }
                        }
                        else
                        {
                            // TestConnection has already shown the exception text, so a failed
                            // connection produces two message boxes.
                            MessageBox.Show("Cannot connect to database !!!");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Database is not configured.", "Reset Active Directory", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Reset Active Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// True only when the connection opens. Any failure is shown to the user and reported as
        /// false.
        /// </summary>
        private bool TestConnection(string server, string database, string user, string password, bool isWin)
        {
            try
            {
                string strConn = string.Empty;    //connection string

                // isWin picks integrated security and ignores user and password; otherwise the SQL
                // login goes into the string with each value in single quotes.
                if (isWin)
                {
                    //Windows Authentication
                    strConn = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, database);
                }
                else
                {
                    //SQL Authentication
                    strConn = "Data Source='" + server + "';Initial Catalog='" + database + "';user id='" + user + "';password='" + password + "' ";
                }

                // The using block closes the connection on every path, including the early return
                // of true.
                using (System.Data.SqlClient.SqlConnection theConn = new System.Data.SqlClient.SqlConnection(strConn))
                {
                    theConn.Open();
                    if (theConn != null && theConn.State == ConnectionState.Open)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TestConnection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after a caught exception, or if the opened connection reports a state other
            // than Open.
            return false;
        }

        /// <summary>
        /// The result is ExecuteDataNoReturn's return value: true when the UPDATE ran. Any wsid
        /// other than -1 limits the update to that SysId.
        /// </summary>
        private bool ClearActiveDirectoryConfig(string server, string database, string userid, string password, int wsid)
        {
            // Holds ExecuteDataNoReturn's result and stays false when an exception escapes that
            // call.
            bool hasError = false;     //has error flag
            string errMsg = string.Empty;
            string strSQL = "";

            // Example: wsid 5 builds an UPDATE ending in WHERE SysId='5', so the id is compared as
            // quoted text. Only -1 leaves out the WHERE clause.
            if (wsid == -1)
            {
                //Reset AD for all workstations
                strSQL = "UPDATE SystemSettings SET UseLDAPAuthentication='False', UseLDAPAuthorization='False'";
            }
            else
            {
                //reset AD for particular workstation
                strSQL = "UPDATE SystemSettings SET UseLDAPAuthentication='False', UseLDAPAuthorization='False' WHERE SysId='" + wsid.ToString() + "'";
            }
            try
            {
                // ExecuteDataNoReturn catches and shows its own errors, so this catch only handles
                // exceptions raised outside it.
                hasError = this.ExecuteDataNoReturn(strSQL, server, database, userid, password, ref errMsg);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Clear Active Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return hasError;
        }

        #region Live database data access

        /// <summary>
        /// To issue a query that returns no data
        /// </summary>
        /// <param name="Query">query to execute</param>
        /// <param name="errMsg">error message, empty on success</param>
        /// <returns>true on success</returns>
        public bool ExecuteDataNoReturn(string Query, string liveserver, string livedatabase, string UID, string PWD, ref string errMsg)
        {
            try
            {
                // The connection is created empty, and its connection string is set only after the
                // authentication mode is chosen below.
                using (System.Data.SqlClient.SqlConnection theConn = new System.Data.SqlClient.SqlConnection())
                {
                string strConnection = string.Empty;
                // An empty UID selects integrated security and ignores PWD, matching the isWin
                // rule used by buttonReset_Click.
                if (string.IsNullOrEmpty(UID))
                    strConnection = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True",
                                                     liveserver, livedatabase);
                else
                    strConnection = string.Format(
                        "Data Source={0};Initial Catalog={1};Integrated Security=False;Persist Security Info=True;User ID={2};Password={3}",
                        liveserver, livedatabase, UID, PWD);

                theConn.ConnectionString = strConnection;
                theConn.Open();
                using (System.Data.SqlClient.SqlCommand SQLComm = new System.Data.SqlClient.SqlCommand(Query, theConn))
                {
                // 0 means no command timeout, so an update on a large or locked table waits as
                // long as it takes.
                SQLComm.CommandTimeout = 0;
                // The affected-row count is discarded, so success means only that the statement
                // ran. An UPDATE that matches zero rows, such as an unknown SysId, still returns
                // true.
                SQLComm.ExecuteNonQuery();
                theConn.Close();
                SQLComm.Connection.Close();
                // Empties every SqlClient pool in the process, not only the pool for this
                // connection string.
                System.Data.SqlClient.SqlConnection.ClearAllPools();
                // errMsg is reset only on success. On failure it carries ex.Message from the catch
                // below.
                errMsg = string.Empty;
                return true;
                }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                // The error is shown here as well as returned, so callers do not need to display
                // it again.
                MessageBox.Show(ex.Message, "ExecuteDataNoReturn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region  LDAP/LDAPS
        /// <summary>
        /// To hold LDAPS options
        /// </summary>
        private void SetupContextOptions()
        {
            // Insertion order fixes the indexes used by SetItemChecked below: 0 is Negotiate and 2
            // is SecureSocketLayer, which are checked by default.
            this.chkContextOptions.Items.Insert(0, ContextOptions.Negotiate);
            this.chkContextOptions.Items.Insert(1, ContextOptions.SimpleBind);
            this.chkContextOptions.Items.Insert(2, ContextOptions.SecureSocketLayer);
            this.chkContextOptions.Items.Insert(3, ContextOptions.Signing);
            this.chkContextOptions.Items.Insert(4, ContextOptions.Sealing);
            this.chkContextOptions.Items.Insert(5, ContextOptions.ServerBind);
            this.chkContextOptions.SetItemChecked(0, true);
            this.chkContextOptions.SetItemChecked(2, true);
        }

        /// <summary>
        /// To retrieve the groups of user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLDAPSGroups_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means a rejected path or a failed bind leaves the list empty
                // rather than showing stale groups.
                lstGroups.Items.Clear();

                // ValidateLDAPPath shows its own message for each rejection, so a false result
                // needs no further handling here.
                if (this.ValidateLDAPPath())
                {
                    // The path is upper-cased because the scheme checks in ValidateLDAPPath and
                    // GetPrincipalContext are case-sensitive. Username and password are trimmed
                    // here, but ValidateLDAPPath tests the untrimmed text.
                    using (PrincipalContext conn = GetPrincipalContext(this.txtLDAPSPath.Text.Trim().ToUpper(), this.txtUserName.Text.Trim(), this.txtPassword.Text.Trim()))

                    if (conn.ConnectedServer != null)
                    {
                        // The entered credentials are used only to bind. The account that is
                        // looked up is always the signed-in Windows user.
                        using (UserPrincipal up = UserPrincipal.FindByIdentity(conn, Environment.UserName))

                        if (up != null)
                        {
                            List<string> groups = new List<string>();
                            // The wait cursor covers only the group enumeration, not the bind or
                            // the identity lookup above it.
                            Cursor.Current = Cursors.WaitCursor;
                            groups = GetUserGroup(up);
                            Cursor.Current = Cursors.Default;
                            // An empty group list leaves lstGroups blank with no message to the
                            // user.
                            if (groups.Count > 0)
                            {
                                foreach (string grp in groups)
                                {
                                    this.lstGroups.Items.Add(grp);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Bind, lookup and enumeration errors all end here. A failed context constructor
                // reaches this point because GetPrincipalContext rethrows.
                MessageBox.Show(ex.Message.ToString(), "CardAccess Customer Service Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private PrincipalContext GetPrincipalContext(string ldapPath, string UserName, string Password, bool isSecure = true)
        {
            PrincipalContext userConnection = null;
            string path = ldapPath.Replace("LDAP://", "").Replace("LDAPS://", "");

            try
            {
                // The enum is set to zero on the next step, so the value produced by new is never
                // used.
                ContextOptions contextOptions = new ContextOptions();
                // ContextOptions has no zero member. Starting from 0 makes the result exactly the
                // OR of the checked items.
                contextOptions = 0;

                foreach (var opt in this.chkContextOptions.CheckedItems)
                {
                    // Example: with the default checks, Negotiate and SecureSocketLayer, the
                    // result is Negotiate | SecureSocketLayer. Checking nothing passes 0.
                    contextOptions |= (ContextOptions)opt;
                }
                // A null container leaves the context at the default naming context of the server
                // or domain named by path.
                userConnection = new PrincipalContext(ContextType.Domain, path, null, contextOptions, UserName, Password);
            }
            catch (Exception)
            {
                throw;
            }
            // The caller owns the returned context and disposes it in its using statement.
            return userConnection;
        }

        /// <summary>
        /// To verify the ldap path, username etc
        /// </summary>
        /// <returns></returns>
        private bool ValidateLDAPPath()
        {
            bool isVerified = false;
            try
            {
                // The same trim and upper-case as the click handler, so both methods see the same
                // path.
                string ldapPath = this.txtLDAPSPath.Text.Trim().ToUpper();
                bool isSecure;
                // Only the isSecure flag is used here. isSecure is true only when the text before
                // "://" is exactly "LDAPS", which depends on the caller's upper-casing.
                LDAPPathValidate(ldapPath, out isSecure);

                // For empty text LDAPPathValidate skips the split because the length is not above
                // 7, so isSecure is false before this check runs.
                if (string.IsNullOrEmpty(ldapPath))
                {
                    MessageBox.Show("LDAPS cannot be empty", "CardAccess Customer Service Utility", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return isVerified;
                }

                if (isSecure)
                {
                    // A username and password are required only for LDAPS paths. Plain LDAP paths
                    // may leave them blank.
                    if (string.IsNullOrEmpty(txtUserName.Text) || string.IsNullOrEmpty(txtPassword.Text))
                    {
                        MessageBox.Show("Username or Password cannot be empty", "CardAccess Customer Service Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return isVerified;
                    }
                }

                if (isSecure)
                    ldapPath = ldapPath.Replace("LDAPS://", "LDAP://");

                // Exists takes no credentials, so this check binds as the signed-in Windows
                // account and not with the entered username.
                if (System.DirectoryServices.DirectoryEntry.Exists(ldapPath))
                    isVerified = true;

            }
            catch (Exception)
            {
                // Any exception, including an unreachable server during Exists, is reported here
                // and leaves the result false.
                MessageBox.Show("LDAPS verification failed", "CardAccess Customer Service Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return isVerified;
        }

        /// <summary>
        /// To validate and modify the ldap path
        /// Validatiion includes-LDAP/LDAPS
        /// </summary>
        /// <param name="inputText"></param>
        /// <param name="isSecure"></param>
        /// <returns></returns>
        private string LDAPPathValidate(string inputText, out bool isSecure)
        {
            //two cases
            //ldap://xxxx
            //xxxxx

            isSecure = false;

            string ldapPath = string.Empty;
            string ldapDefault = "LDAP://";

            if (inputText.Length > 7)
            {
                string[] splitText = Regex.Split(inputText, "://");
                if (splitText != null && splitText.Length > 0)
                {
                    if (splitText[0] == "LDAPS")
                        isSecure = true;

                    if (splitText[0] != "LDAPS" && splitText[0] != "LDAP")
                        ldapPath = ldapDefault + (splitText.Length > 1 ? splitText[1] : splitText[0]);
                    else
                        ldapPath = inputText;
                }
            }
            else
            {
                ldapPath = ldapDefault;
            }

            return ldapPath;
        }

        /// <summary>
        /// Static and reads no form state, so it depends only on the principal it is given.
        /// </summary>
        private static List<string> GetUserGroup(UserPrincipal userp)
        {
            List<string> groups = new List<string>();

            // A null user gives an empty list, not an exception.
            if (userp != null)
            {
                foreach (var item in userp.GetGroups())
                {
                    // Only GroupPrincipal entries are kept. Items returned by GetGroups of any
                    // other type are skipped.
                    if (item is GroupPrincipal)
                    {
                        // Adds the group's Name, not a distinguished name, and keeps the order and
                        // any repeats that GetGroups returns.
                        groups.Add(item.Name);
                    }
                }
            }

            return groups;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was assigned, and only on explicit disposal, not
            // from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires all four button Click events to their handlers.
        /// chkContextOptions is left empty here and filled by SetupContextOptions.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox2 = new TextBox();
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.buttonReset = new Button();
            this.buttonClose = new Button();
            this.tabControl1 = new TabControl();
            this.tbLDAP = new TabPage();
            this.tbLDAPS = new TabPage();
            this.chkContextOptions = new CheckedListBox();
            this.lstGroups = new ListBox();
            this.txtPassword = new TextBox();
            this.txtUserName = new TextBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.btnLDAPSGroups = new Button();
            this.txtLDAPSPath = new TextBox();
            this.groupBox1 = new GroupBox();
            this.tabControl1.SuspendLayout();
            this.tbLDAP.SuspendLayout();
            this.tbLDAPS.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(256, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Enter the LDAP address : Eg. LDAP//172.16.100.28";
            // 
            // textBox2
            // 
            this.textBox2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new Point(17, 60);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ScrollBars = ScrollBars.Vertical;
            this.textBox2.Size = new Size(399, 256);
            this.textBox2.TabIndex = 6;
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new Point(17, 30);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(325, 24);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = "LDAP://172.16.100.28";
            // 
            // button1
            // 
            this.button1.Location = new Point(348, 31);
            this.button1.Name = "button1";
            this.button1.Size = new Size(68, 24);
            this.button1.TabIndex = 4;
            this.button1.Text = "Groups";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new Point(9, 19);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new Size(98, 24);
            this.buttonReset.TabIndex = 4;
            this.buttonReset.Text = "Reset LDAP";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new Point(340, 19);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(68, 24);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbLDAP);
            this.tabControl1.Controls.Add(this.tbLDAPS);
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(460, 435);
            this.tabControl1.TabIndex = 8;
            // 
            // tbLDAP
            // 
            this.tbLDAP.Controls.Add(this.label1);
            this.tbLDAP.Controls.Add(this.button1);
            this.tbLDAP.Controls.Add(this.textBox2);
            this.tbLDAP.Controls.Add(this.textBox1);
            this.tbLDAP.Location = new Point(4, 22);
            this.tbLDAP.Name = "tbLDAP";
            this.tbLDAP.Padding = new Padding(3);
            this.tbLDAP.Size = new Size(452, 409);
            this.tbLDAP.TabIndex = 0;
            this.tbLDAP.Text = "LDAP";
            this.tbLDAP.UseVisualStyleBackColor = true;
            // 
            // tbLDAPS
            // 
            this.tbLDAPS.Controls.Add(this.chkContextOptions);
            this.tbLDAPS.Controls.Add(this.lstGroups);
            this.tbLDAPS.Controls.Add(this.txtPassword);
            this.tbLDAPS.Controls.Add(this.txtUserName);
            this.tbLDAPS.Controls.Add(this.label4);
            this.tbLDAPS.Controls.Add(this.label3);
            this.tbLDAPS.Controls.Add(this.label2);
            this.tbLDAPS.Controls.Add(this.btnLDAPSGroups);
            this.tbLDAPS.Controls.Add(this.txtLDAPSPath);
            this.tbLDAPS.Location = new Point(4, 22);
            this.tbLDAPS.Name = "tbLDAPS";
            this.tbLDAPS.Padding = new Padding(3);
            this.tbLDAPS.Size = new Size(452, 409);
            this.tbLDAPS.TabIndex = 1;
            this.tbLDAPS.Text = "LDAPS";
            this.tbLDAPS.UseVisualStyleBackColor = true;
            // 
            // chkContextOptions
            // 
            this.chkContextOptions.CheckOnClick = true;
            this.chkContextOptions.ColumnWidth = 150;
            this.chkContextOptions.FormattingEnabled = true;
            this.chkContextOptions.Location = new Point(23, 135);
            this.chkContextOptions.Margin = new Padding(10);
            this.chkContextOptions.MultiColumn = true;
            this.chkContextOptions.Name = "chkContextOptions";
            this.chkContextOptions.Size = new Size(322, 49);
            this.chkContextOptions.TabIndex = 24;
            // 
            // lstGroups
            // 
            this.lstGroups.FormattingEnabled = true;
            this.lstGroups.Location = new Point(20, 197);
            this.lstGroups.Name = "lstGroups";
            this.lstGroups.Size = new Size(325, 199);
            this.lstGroups.TabIndex = 23;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(110, 101);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(235, 20);
            this.txtPassword.TabIndex = 22;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(110, 69);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(235, 20);
            this.txtUserName.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 104);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Password";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 77);
            this.label3.Name = "label3";
            this.label3.Size = new Size(60, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "User Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(17, 16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(265, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Enter the LDAPS address : Eg. LDAPS//DOMAIN:636";
            // 
            // btnLDAPSGroups
            // 
            this.btnLDAPSGroups.Location = new Point(363, 35);
            this.btnLDAPSGroups.Name = "btnLDAPSGroups";
            this.btnLDAPSGroups.Size = new Size(68, 24);
            this.btnLDAPSGroups.TabIndex = 8;
            this.btnLDAPSGroups.Text = "Groups";
            this.btnLDAPSGroups.UseVisualStyleBackColor = true;
            this.btnLDAPSGroups.Click += new EventHandler(this.btnLDAPSGroups_Click);
            // 
            // txtLDAPSPath
            // 
            this.txtLDAPSPath.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtLDAPSPath.Location = new Point(20, 34);
            this.txtLDAPSPath.Name = "txtLDAPSPath";
            this.txtLDAPSPath.Size = new Size(325, 24);
            this.txtLDAPSPath.TabIndex = 11;
            this.txtLDAPSPath.Text = "LDAPS://CORP.EXAMPLE:636";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonReset);
            this.groupBox1.Controls.Add(this.buttonClose);
            this.groupBox1.Location = new Point(16, 444);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(452, 58);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // FormLdap
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(486, 517);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLdap";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "LDAP User Groups Check";
            this.tabControl1.ResumeLayout(false);
            this.tbLDAP.ResumeLayout(false);
            this.tbLDAP.PerformLayout();
            this.tbLDAPS.ResumeLayout(false);
            this.tbLDAPS.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
