/*
 * Collects the host and ZENMEZO database server details, checks both logins and then creates a
 * linked server on each side pointing at the other. On load it fills the passwords and the ZENMEZO
 * server name from the stored settings. It then fills the host server list on a worker thread.
 * Create tests both connections with one shared DatabaseHelper and adds the two links only when
 * both tests pass. Every failure path, and a No answer to the Cancel prompt, sets DialogResult
 * back to None so the dialog stays open for another try.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CardAccess.Settings;
using VelriRex.Database;
using VelriRex.KnownObjects;

namespace caAutoCreateUpdateDB
{
  /// <summary>
  /// Dialog that tests the host and ZENMEZO logins, then links each database server to the other. The
  /// passwords and the ZENMEZO server name come from the stored settings.
  /// </summary>
  public class LinkServerForm : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label lblHostDatabaseServer;
    private System.Windows.Forms.ComboBox comboHostDatabaseServer;
    private System.Windows.Forms.RadioButton rdbtnHostWindowsAuthentication;
    private System.Windows.Forms.RadioButton rdbtnHostSqlAuthentication;
    private System.Windows.Forms.Label lblHostUserName;
    private System.Windows.Forms.Label lblHostAuthentication;
    private System.Windows.Forms.TextBox txtHostUserName;
    private System.Windows.Forms.TextBox txtHostPassword;
    private System.Windows.Forms.Label lblHostPassword;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox txtZENMEZOPassword;
    private System.Windows.Forms.Label lblZenmezoPassword;
    private System.Windows.Forms.TextBox txtZenmezoUserName;
    private System.Windows.Forms.Label lblZENMEZOUserName;
    private System.Windows.Forms.Label lblHCSAAuthentication;
    private System.Windows.Forms.Label lblZENMEZODatabaseServer;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnCreate;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.RadioButton rdbtnZENMEZOWindowsAuthentication;
    private System.Windows.Forms.RadioButton rdbtnZENMEZOSqlAuthentication;
    /// <summary>
    /// Holds the ZENMEZO server name. The designer disables this box, so Load is the only place
    /// that fills it, and Create uses its Text both for the second test and as one end of each
    /// link.
    /// </summary>
    private System.Windows.Forms.TextBox ebHCSdbServer;

    public LinkServerForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    private void LinkServerForm_Load(object sender, EventArgs e)
    {
      // The ZENMEZO server box is disabled, so its name always comes from these settings.
      CardAccessSettings settings = new CardAccessSettings();
      settings.LoadEsfFile();

      // The stored passwords go into the SQL-authentication boxes, which are the default choice in
      // both panels, so the user usually only picks the host server.
      txtHostPassword.Text = settings.DatabasePassword;
      txtZENMEZOPassword.Text = settings.ComDatabasePassword;

      ebHCSdbServer.Text = settings.LiveCOMDBServer;

      // The server list fills in later, after this handler has returned.
      LoadDatabaseServers();

    }

    private void LoadDatabaseServers()
    {
      // The cursor goes back to normal only in the completion handler. BackgroundWorker raises
      // that handler whether DoWork returned or threw.
      this.Cursor = Cursors.WaitCursor;

      // Server discovery runs on a worker thread so the form stays responsive. DoWork must not
      // touch any controls.
      BackgroundWorker bw = new BackgroundWorker();
      bw.DoWork += delegate(object sender, DoWorkEventArgs e)
        {
          SQLHelper oSQLHelper = new SQLHelper();

          // An exception thrown here does not reach the form directly. BackgroundWorker stores it
          // in e.Error for the completion handler.
          ArrayList itemArray = oSQLHelper.GetNetworkSQLServers();
          ArrayList sqlservicesArray = oSQLHelper.GetSQLServerServices();
          // Servers found on the network come first, then local services. Duplicates are kept.
          itemArray.AddRange(sqlservicesArray);

          e.Result = itemArray;
        };
      // This runs on the UI thread because the worker was started from it, so controls can be
      // updated here.
      bw.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
        {
          // Reading e.Result when e.Error is set would throw, so the error is checked first. A
          // failed discovery simply leaves the list empty.
          ArrayList itemArray = (e.Error == null ? e.Result as ArrayList : null);
          comboHostDatabaseServer.Items.Clear();
          if (itemArray != null)
          {
            comboHostDatabaseServer.Items.AddRange(itemArray.ToArray());
          }
          // When no server was found, the box stays empty with nothing selected.
          if (comboHostDatabaseServer.Items.Count > 0)
          {
            // Selecting the first entry also sets the combo's Text, which is the value Create
            // reads as the host server.
            comboHostDatabaseServer.SelectedIndex = 0;
          }

          this.Cursor = Cursors.Default;
        };
      bw.RunWorkerAsync();
    }

    /// <summary>
    /// Both radio buttons share this handler, so it runs twice per switch. It reads only the
    /// Windows button, so both runs agree. The user name box stays disabled either way.
    /// </summary>
    private void rdbtnHostAuthentication_CheckedChanged(object sender, System.EventArgs e)
    {
      // These disabled states only change if the Windows button becomes checked in code, because
      // the designer disables that button.
      lblHostUserName.Enabled = !rdbtnHostWindowsAuthentication.Checked;
      lblHostPassword.Enabled = !rdbtnHostWindowsAuthentication.Checked;
      txtHostPassword.Enabled = !rdbtnHostWindowsAuthentication.Checked;

      if (rdbtnHostWindowsAuthentication.Checked)
      {
        txtHostUserName.Text = "";
        txtHostPassword.Text = "";
      }
      else
      {
        // Switching back restores the fixed user name but not the cleared password.
        txtHostUserName.Text = "solvetra";
      }
    }
    /// <summary>
    /// Mirrors the host handler for the ZENMEZO panel, with the same double run per switch and the
    /// same fixed user name.
    /// </summary>
    private void rdbtnZENMEZOAuthentication_CheckedChanged(object sender, System.EventArgs e)
    {
      lblZENMEZOUserName.Enabled = !rdbtnZENMEZOWindowsAuthentication.Checked;
      lblZenmezoPassword.Enabled = !rdbtnZENMEZOWindowsAuthentication.Checked;
      txtZENMEZOPassword.Enabled = !rdbtnZENMEZOWindowsAuthentication.Checked;

      if (rdbtnZENMEZOWindowsAuthentication.Checked)
      {
        txtZenmezoUserName.Text = "";
        txtZENMEZOPassword.Text = "";
      }
      else
      {
        txtZenmezoUserName.Text = "solvetra";
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      // Only a Yes answer lets the button's Cancel result close the dialog.
      if (MessageBox.Show("Linked Servers are required for ZENMEZO Server operation. Are you sure, you want to cancel ?",
                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
      {
        // The Cancel button carries DialogResult.Cancel. Resetting it to None keeps the dialog
        // open when the user answers No.
        DialogResult = System.Windows.Forms.DialogResult.None;
      }
    }
    private void btnCreate_Click(object sender, System.EventArgs e)
    {
      bool bHostLinkConnect = false;
      bool bZENMEZOLinkConnect = false;
      string msg = "";
      // Text is read rather than SelectedItem, so a typed name is accepted. If discovery has not
      // finished and nothing was typed, this is empty and the host test runs against an empty
      // server name.
      string hostdatabaseServer = comboHostDatabaseServer.Text;
      DatabaseHelper oDatabase = new DatabaseHelper();

      // Both logins are tested before any decision, so the message can report every failure at
      // once.
      bHostLinkConnect =  oDatabase.TestConnection(hostdatabaseServer, txtHostUserName.Text.Trim(), txtHostPassword.Text,
                                                    rdbtnHostWindowsAuthentication.Checked);
      // The host failure text is added first, so a double failure lists the host line above the
      // ZENMEZO line.
      if (!bHostLinkConnect)
      {
        // This drops the last character of the exception message before adding the server name, so
        // the message must be non-empty.
        msg = msg + oDatabase.ExceptionMessage.Substring(0, oDatabase.ExceptionMessage.Length - 1) +
              " to " + hostdatabaseServer + "." + Environment.NewLine;
      }

      bZENMEZOLinkConnect = oDatabase.TestConnection(ebHCSdbServer.Text, txtZenmezoUserName.Text.Trim(), txtZENMEZOPassword.Text,
                                                    rdbtnZENMEZOWindowsAuthentication.Checked);
      if (!bZENMEZOLinkConnect)
      {
        // The same helper is reused, so ExceptionMessage now belongs to the ZENMEZO test. For
        // example, "Cannot connect." with server SRV1 becomes "Cannot connect to SRV1." plus a
        // newline.
        msg = msg + oDatabase.ExceptionMessage.Substring(0, oDatabase.ExceptionMessage.Length - 1) +
               " to " + ebHCSdbServer.Text + "." + Environment.NewLine;
      }

      // The links are attempted only when both logins work. Otherwise no link is created on either
      // server.
      if (bHostLinkConnect && bZENMEZOLinkConnect)
      {
        // Links are created in both directions so that each server can query the other.
        bool lnkResult = oDatabase.AddLinkServer(hostdatabaseServer, ebHCSdbServer.Text, 
                                      txtHostUserName.Text.Trim(), txtHostPassword.Text, txtZenmezoUserName.Text.Trim(), txtZENMEZOPassword.Text);
        // The arguments are swapped so the ZENMEZO server receives a link back to the host, with
        // each side's own credentials first.
        bool lnkResult1 = oDatabase.AddLinkServer(ebHCSdbServer.Text, hostdatabaseServer,
                                      txtZenmezoUserName.Text.Trim(), txtZENMEZOPassword.Text, txtHostUserName.Text.Trim(), txtHostPassword.Text);
        // Both results must be true. If the first link succeeded and the second failed, the first
        // is not removed here, and the user sees the error message.
        if (lnkResult && lnkResult1)
        {
          MessageBox.Show("Linked Servers successfully created", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show("Linked Servers could not be created", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
          // Setting None keeps the dialog open so the caller does not receive OK.
          DialogResult = System.Windows.Forms.DialogResult.None;
        }
      }
      else
      {
        // At least one test failed on this path, so msg holds one or two lines.
        MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        // The Create button carries OK. Setting None keeps the dialog open for corrections.
        DialogResult = System.Windows.Forms.DialogResult.None;
      }
     }

    protected override void Dispose(bool disposing)
    {
      // InitializeComponent never assigns components, so it is null here.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. Both Windows radio buttons are disabled and the SQL buttons start
    /// checked. The SQL buttons are checked before their CheckedChanged handlers are attached, so
    /// the handlers do not run during setup and the user name boxes keep their designer text.
    /// Create is the AcceptButton and Cancel is the CancelButton, so Enter and Esc go through the
    /// same click handlers and confirmations.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblHostDatabaseServer = new System.Windows.Forms.Label();
      this.comboHostDatabaseServer = new System.Windows.Forms.ComboBox();
      this.rdbtnHostWindowsAuthentication = new System.Windows.Forms.RadioButton();
      this.rdbtnHostSqlAuthentication = new System.Windows.Forms.RadioButton();
      this.lblHostUserName = new System.Windows.Forms.Label();
      this.lblHostAuthentication = new System.Windows.Forms.Label();
      this.txtHostUserName = new System.Windows.Forms.TextBox();
      this.txtHostPassword = new System.Windows.Forms.TextBox();
      this.lblHostPassword = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.txtZENMEZOPassword = new System.Windows.Forms.TextBox();
      this.lblZenmezoPassword = new System.Windows.Forms.Label();
      this.txtZenmezoUserName = new System.Windows.Forms.TextBox();
      this.lblZENMEZOUserName = new System.Windows.Forms.Label();
      this.lblHCSAAuthentication = new System.Windows.Forms.Label();
      this.lblZENMEZODatabaseServer = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnCreate = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.rdbtnZENMEZOWindowsAuthentication = new System.Windows.Forms.RadioButton();
      this.rdbtnZENMEZOSqlAuthentication = new System.Windows.Forms.RadioButton();
      this.ebHCSdbServer = new System.Windows.Forms.TextBox();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblHostDatabaseServer
      // 
      this.lblHostDatabaseServer.AutoSize = true;
      this.lblHostDatabaseServer.Location = new System.Drawing.Point(13, 13);
      this.lblHostDatabaseServer.Name = "lblHostDatabaseServer";
      this.lblHostDatabaseServer.Size = new System.Drawing.Size(115, 13);
      this.lblHostDatabaseServer.TabIndex = 0;
      this.lblHostDatabaseServer.Text = "Host Database Server:";
      // 
      // comboHostDatabaseServer
      // 
      this.comboHostDatabaseServer.FormattingEnabled = true;
      this.comboHostDatabaseServer.Location = new System.Drawing.Point(134, 10);
      this.comboHostDatabaseServer.Name = "comboHostDatabaseServer";
      this.comboHostDatabaseServer.Size = new System.Drawing.Size(414, 21);
      this.comboHostDatabaseServer.TabIndex = 2;
      // 
      // rdbtnHostWindowsAuthentication
      // 
      this.rdbtnHostWindowsAuthentication.AutoSize = true;
      this.rdbtnHostWindowsAuthentication.Enabled = false;
      this.rdbtnHostWindowsAuthentication.Location = new System.Drawing.Point(13, 5);
      this.rdbtnHostWindowsAuthentication.Name = "rdbtnHostWindowsAuthentication";
      this.rdbtnHostWindowsAuthentication.Size = new System.Drawing.Size(140, 17);
      this.rdbtnHostWindowsAuthentication.TabIndex = 3;
      this.rdbtnHostWindowsAuthentication.Text = "Windows Authentication";
      this.rdbtnHostWindowsAuthentication.UseVisualStyleBackColor = true;
      this.rdbtnHostWindowsAuthentication.CheckedChanged += new System.EventHandler(this.rdbtnHostAuthentication_CheckedChanged);
      // 
      // rdbtnHostSqlAuthentication
      // 
      this.rdbtnHostSqlAuthentication.AutoSize = true;
      this.rdbtnHostSqlAuthentication.Checked = true;
      this.rdbtnHostSqlAuthentication.Location = new System.Drawing.Point(157, 5);
      this.rdbtnHostSqlAuthentication.Name = "rdbtnHostSqlAuthentication";
      this.rdbtnHostSqlAuthentication.Size = new System.Drawing.Size(145, 17);
      this.rdbtnHostSqlAuthentication.TabIndex = 4;
      this.rdbtnHostSqlAuthentication.TabStop = true;
      this.rdbtnHostSqlAuthentication.Text = "Sql Server Authentication";
      this.rdbtnHostSqlAuthentication.UseVisualStyleBackColor = true;
      this.rdbtnHostSqlAuthentication.CheckedChanged += new System.EventHandler(this.rdbtnHostAuthentication_CheckedChanged);
      // 
      // lblHostUserName
      // 
      this.lblHostUserName.AutoSize = true;
      this.lblHostUserName.Location = new System.Drawing.Point(131, 69);
      this.lblHostUserName.Name = "lblHostUserName";
      this.lblHostUserName.Size = new System.Drawing.Size(61, 13);
      this.lblHostUserName.TabIndex = 6;
      this.lblHostUserName.Text = "User name:";
      // 
      // lblHostAuthentication
      // 
      this.lblHostAuthentication.AutoSize = true;
      this.lblHostAuthentication.Location = new System.Drawing.Point(13, 39);
      this.lblHostAuthentication.Name = "lblHostAuthentication";
      this.lblHostAuthentication.Size = new System.Drawing.Size(78, 13);
      this.lblHostAuthentication.TabIndex = 5;
      this.lblHostAuthentication.Text = "Authentication:";
      // 
      // txtHostUserName
      // 
      this.txtHostUserName.Enabled = false;
      this.txtHostUserName.Location = new System.Drawing.Point(198, 66);
      this.txtHostUserName.Name = "txtHostUserName";
      this.txtHostUserName.Size = new System.Drawing.Size(227, 20);
      this.txtHostUserName.TabIndex = 7;
      this.txtHostUserName.Text = "solvetra";
      // 
      // txtHostPassword
      // 
      this.txtHostPassword.Location = new System.Drawing.Point(198, 92);
      this.txtHostPassword.Name = "txtHostPassword";
      this.txtHostPassword.PasswordChar = '*';
      this.txtHostPassword.Size = new System.Drawing.Size(227, 20);
      this.txtHostPassword.TabIndex = 9;
      // 
      // lblHostPassword
      // 
      this.lblHostPassword.AutoSize = true;
      this.lblHostPassword.Location = new System.Drawing.Point(131, 95);
      this.lblHostPassword.Name = "lblHostPassword";
      this.lblHostPassword.Size = new System.Drawing.Size(56, 13);
      this.lblHostPassword.TabIndex = 8;
      this.lblHostPassword.Text = "Password:";
      // 
      // label5
      // 
      this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label5.Location = new System.Drawing.Point(16, 121);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(532, 2);
      this.label5.TabIndex = 10;
      // 
      // label6
      // 
      this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label6.Location = new System.Drawing.Point(14, 241);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(532, 2);
      this.label6.TabIndex = 20;
      // 
      // txtZENMEZOPassword
      // 
      this.txtZENMEZOPassword.Location = new System.Drawing.Point(196, 212);
      this.txtZENMEZOPassword.Name = "txtZENMEZOPassword";
      this.txtZENMEZOPassword.PasswordChar = '*';
      this.txtZENMEZOPassword.Size = new System.Drawing.Size(227, 20);
      this.txtZENMEZOPassword.TabIndex = 19;
      // 
      // lblZenmezoPassword
      // 
      this.lblZenmezoPassword.AutoSize = true;
      this.lblZenmezoPassword.Location = new System.Drawing.Point(129, 215);
      this.lblZenmezoPassword.Name = "lblZenmezoPassword";
      this.lblZenmezoPassword.Size = new System.Drawing.Size(56, 13);
      this.lblZenmezoPassword.TabIndex = 18;
      this.lblZenmezoPassword.Text = "Password:";
      // 
      // txtZenmezoUserName
      // 
      this.txtZenmezoUserName.Enabled = false;
      this.txtZenmezoUserName.Location = new System.Drawing.Point(196, 186);
      this.txtZenmezoUserName.Name = "txtZenmezoUserName";
      this.txtZenmezoUserName.Size = new System.Drawing.Size(227, 20);
      this.txtZenmezoUserName.TabIndex = 17;
      this.txtZenmezoUserName.Text = "solvetra";
      // 
      // lblZENMEZOUserName
      // 
      this.lblZENMEZOUserName.AutoSize = true;
      this.lblZENMEZOUserName.Location = new System.Drawing.Point(129, 189);
      this.lblZENMEZOUserName.Name = "lblZENMEZOUserName";
      this.lblZENMEZOUserName.Size = new System.Drawing.Size(61, 13);
      this.lblZENMEZOUserName.TabIndex = 16;
      this.lblZENMEZOUserName.Text = "User name:";
      // 
      // lblHCSAAuthentication
      // 
      this.lblHCSAAuthentication.AutoSize = true;
      this.lblHCSAAuthentication.Location = new System.Drawing.Point(11, 159);
      this.lblHCSAAuthentication.Name = "lblHCSAAuthentication";
      this.lblHCSAAuthentication.Size = new System.Drawing.Size(78, 13);
      this.lblHCSAAuthentication.TabIndex = 15;
      this.lblHCSAAuthentication.Text = "Authentication:";
      // 
      // lblZENMEZODatabaseServer
      // 
      this.lblZENMEZODatabaseServer.AutoSize = true;
      this.lblZENMEZODatabaseServer.Location = new System.Drawing.Point(11, 133);
      this.lblZENMEZODatabaseServer.Name = "lblZENMEZODatabaseServer";
      this.lblZENMEZODatabaseServer.Size = new System.Drawing.Size(115, 13);
      this.lblZENMEZODatabaseServer.TabIndex = 11;
      this.lblZENMEZODatabaseServer.Text = "ZENMEZO Database Server:";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(392, 263);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 21;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnCreate
      // 
      this.btnCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnCreate.Location = new System.Drawing.Point(473, 263);
      this.btnCreate.Name = "btnCreate";
      this.btnCreate.Size = new System.Drawing.Size(75, 23);
      this.btnCreate.TabIndex = 22;
      this.btnCreate.Text = "Create";
      this.btnCreate.UseVisualStyleBackColor = true;
      this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.Transparent;
      this.panel1.Controls.Add(this.rdbtnHostWindowsAuthentication);
      this.panel1.Controls.Add(this.rdbtnHostSqlAuthentication);
      this.panel1.Location = new System.Drawing.Point(123, 34);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(423, 32);
      this.panel1.TabIndex = 23;
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.Transparent;
      this.panel2.Controls.Add(this.rdbtnZENMEZOWindowsAuthentication);
      this.panel2.Controls.Add(this.rdbtnZENMEZOSqlAuthentication);
      this.panel2.Location = new System.Drawing.Point(123, 153);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(423, 32);
      this.panel2.TabIndex = 24;
      // 
      // rdbtnZENMEZOWindowsAuthentication
      // 
      this.rdbtnZENMEZOWindowsAuthentication.AutoSize = true;
      this.rdbtnZENMEZOWindowsAuthentication.Enabled = false;
      this.rdbtnZENMEZOWindowsAuthentication.Location = new System.Drawing.Point(13, 5);
      this.rdbtnZENMEZOWindowsAuthentication.Name = "rdbtnZENMEZOWindowsAuthentication";
      this.rdbtnZENMEZOWindowsAuthentication.Size = new System.Drawing.Size(140, 17);
      this.rdbtnZENMEZOWindowsAuthentication.TabIndex = 3;
      this.rdbtnZENMEZOWindowsAuthentication.Text = "Windows Authentication";
      this.rdbtnZENMEZOWindowsAuthentication.UseVisualStyleBackColor = true;
      this.rdbtnZENMEZOWindowsAuthentication.CheckedChanged += new System.EventHandler(this.rdbtnZENMEZOAuthentication_CheckedChanged);
      // 
      // rdbtnZENMEZOSqlAuthentication
      // 
      this.rdbtnZENMEZOSqlAuthentication.AutoSize = true;
      this.rdbtnZENMEZOSqlAuthentication.Checked = true;
      this.rdbtnZENMEZOSqlAuthentication.Location = new System.Drawing.Point(157, 5);
      this.rdbtnZENMEZOSqlAuthentication.Name = "rdbtnZENMEZOSqlAuthentication";
      this.rdbtnZENMEZOSqlAuthentication.Size = new System.Drawing.Size(145, 17);
      this.rdbtnZENMEZOSqlAuthentication.TabIndex = 4;
      this.rdbtnZENMEZOSqlAuthentication.TabStop = true;
      this.rdbtnZENMEZOSqlAuthentication.Text = "Sql Server Authentication";
      this.rdbtnZENMEZOSqlAuthentication.UseVisualStyleBackColor = true;
      this.rdbtnZENMEZOSqlAuthentication.CheckedChanged += new System.EventHandler(this.rdbtnZENMEZOAuthentication_CheckedChanged);
      // 
      // ebHCSdbServer
      // 
      this.ebHCSdbServer.Enabled = false;
      this.ebHCSdbServer.Location = new System.Drawing.Point(137, 129);
      this.ebHCSdbServer.Name = "ebHCSdbServer";
      this.ebHCSdbServer.Size = new System.Drawing.Size(409, 20);
      this.ebHCSdbServer.TabIndex = 25;
      // 
      // LinkServerForm
      // 
      this.AcceptButton = this.btnCreate;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(556, 298);
      this.ControlBox = false;
      this.Controls.Add(this.ebHCSdbServer);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.btnCreate);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.txtZENMEZOPassword);
      this.Controls.Add(this.lblZenmezoPassword);
      this.Controls.Add(this.txtZenmezoUserName);
      this.Controls.Add(this.lblZENMEZOUserName);
      this.Controls.Add(this.lblHCSAAuthentication);
      this.Controls.Add(this.lblZENMEZODatabaseServer);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.txtHostPassword);
      this.Controls.Add(this.lblHostPassword);
      this.Controls.Add(this.txtHostUserName);
      this.Controls.Add(this.lblHostUserName);
      this.Controls.Add(this.lblHostAuthentication);
      this.Controls.Add(this.comboHostDatabaseServer);
      this.Controls.Add(this.lblHostDatabaseServer);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LinkServerForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "ZENMEZO Server - Create Linked Servers";
      this.Load += new System.EventHandler(this.LinkServerForm_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
