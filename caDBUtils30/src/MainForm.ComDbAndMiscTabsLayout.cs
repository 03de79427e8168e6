using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using VelriRex.Database;
using VelriRex.Logging;
using VelriRex.KnownObjects;
using System.Security.Permissions;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using CardAccess.Settings;

namespace caDBUtils30
{
    public partial class MainForm : Form
    {

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (MainForm));
            this.ugrpbxCOMDBUpdate.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.ugrpbxCOMDBUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrpbxCOMDBUpdate.ExpandedSize = new System.Drawing.Size(523, 319);
            this.ugrpbxCOMDBUpdate.Location = new System.Drawing.Point(3, 3);
            this.ugrpbxCOMDBUpdate.Name = "ugrpbxCOMDBUpdate";
            this.ugrpbxCOMDBUpdate.Size = new System.Drawing.Size(523, 319);
            this.ugrpbxCOMDBUpdate.TabIndex = 5;
            this.ugrpbxCOMDBUpdate.Text = "Update COMDB Database ";
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.btnComdbVer2);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.btnUpdateComDbRefresh);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.label57);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.rdoBtnUpdateComWinAuth);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.rdoBtnUpdateComSQLAuth);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.label58);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.label59);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.txtUpdateComPwd);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.txtUpdateComUser);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.pgCOMDB1);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblCOMDBStatus1);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.btnCOMDBUpdate);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.cboCOMDBDatabases1);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.label18);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.cboCOMDBServers2);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.label19);
            this.ultraExpandableGroupBoxPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(517, 297);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            // 
            // btnComdbVer2
            // 
            this.btnComdbVer2.Image =
                ((System.Drawing.Image) (resources.GetObject("btnComdbVer2.Image")));
            this.btnComdbVer2.Location = new System.Drawing.Point(475, 57);
            this.btnComdbVer2.Name = "btnComdbVer2";
            this.btnComdbVer2.Size = new System.Drawing.Size(30, 25);
            this.btnComdbVer2.TabIndex = 67;
            this.btnComdbVer2.Tag = "";
            this.btnComdbVer2.UseVisualStyleBackColor = true;
            this.btnComdbVer2.Click += new System.EventHandler(this.btnComdbVer2_Click);
            // 
            // btnUpdateComDbRefresh
            // 
            this.btnUpdateComDbRefresh.Image =
                ((System.Drawing.Image) (resources.GetObject("btnUpdateComDbRefresh.Image")));
            this.btnUpdateComDbRefresh.Location = new System.Drawing.Point(446, 57);
            this.btnUpdateComDbRefresh.Name = "btnUpdateComDbRefresh";
            this.btnUpdateComDbRefresh.Size = new System.Drawing.Size(30, 25);
            this.btnUpdateComDbRefresh.TabIndex = 63;
            this.btnUpdateComDbRefresh.Tag = "";
            this.btnUpdateComDbRefresh.UseVisualStyleBackColor = true;
            this.btnUpdateComDbRefresh.Click += new System.EventHandler(this.btnUpdateComDbRefresh_Click);
            this.btnUpdateComDbRefresh.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.btnUpdateComDbRefresh_MouseClick);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(37, 105);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(75, 13);
            this.label57.TabIndex = 62;
            this.label57.Text = "Authentication";
            // 
            // rdoBtnUpdateComWinAuth
            // 
            this.rdoBtnUpdateComWinAuth.AutoSize = true;
            this.rdoBtnUpdateComWinAuth.Location = new System.Drawing.Point(298, 105);
            this.rdoBtnUpdateComWinAuth.Name = "rdoBtnUpdateComWinAuth";
            this.rdoBtnUpdateComWinAuth.Size = new System.Drawing.Size(140, 17);
            this.rdoBtnUpdateComWinAuth.TabIndex = 57;
            this.rdoBtnUpdateComWinAuth.Text = "Windows Authentication";
            this.rdoBtnUpdateComWinAuth.UseVisualStyleBackColor = true;
            this.rdoBtnUpdateComWinAuth.CheckedChanged +=
                new System.EventHandler(this.rdoBtnUpdateComWinAuth_CheckedChanged);
            // 
            // rdoBtnUpdateComSQLAuth
            // 
            this.rdoBtnUpdateComSQLAuth.AutoSize = true;
            this.rdoBtnUpdateComSQLAuth.Location = new System.Drawing.Point(139, 104);
            this.rdoBtnUpdateComSQLAuth.Name = "rdoBtnUpdateComSQLAuth";
            this.rdoBtnUpdateComSQLAuth.Size = new System.Drawing.Size(117, 17);
            this.rdoBtnUpdateComSQLAuth.TabIndex = 56;
            this.rdoBtnUpdateComSQLAuth.Text = "SQL Authentication";
            this.rdoBtnUpdateComSQLAuth.UseVisualStyleBackColor = true;
            this.rdoBtnUpdateComSQLAuth.CheckedChanged +=
                new System.EventHandler(this.rdoBtnUpdateComSQLAuth_CheckedChanged);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(281, 133);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(83, 13);
            this.label58.TabIndex = 61;
            this.label58.Text = "SQL Password :";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(37, 132);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(90, 13);
            this.label59.TabIndex = 60;
            this.label59.Text = "SQL User Name :";
            // 
            // txtUpdateComPwd
            // 
            this.txtUpdateComPwd.Location = new System.Drawing.Point(370, 129);
            this.txtUpdateComPwd.Name = "txtUpdateComPwd";
            this.txtUpdateComPwd.PasswordChar = '*';
            this.txtUpdateComPwd.Size = new System.Drawing.Size(102, 20);
            this.txtUpdateComPwd.TabIndex = 59;
            // 
            // txtUpdateComUser
            // 
            this.txtUpdateComUser.Enabled = false;
            this.txtUpdateComUser.Location = new System.Drawing.Point(139, 129);
            this.txtUpdateComUser.Name = "txtUpdateComUser";
            this.txtUpdateComUser.Size = new System.Drawing.Size(100, 20);
            this.txtUpdateComUser.TabIndex = 58;
            this.txtUpdateComUser.Text = "solvetra";
            // 
            // pgCOMDB1
            // 
            this.pgCOMDB1.Location = new System.Drawing.Point(40, 192);
            this.pgCOMDB1.Name = "pgCOMDB1";
            this.pgCOMDB1.Size = new System.Drawing.Size(432, 23);
            this.pgCOMDB1.TabIndex = 15;
            // 
            // lblCOMDBStatus1
            // 
            this.lblCOMDBStatus1.AutoSize = true;
            this.lblCOMDBStatus1.Location = new System.Drawing.Point(40, 176);
            this.lblCOMDBStatus1.Name = "lblCOMDBStatus1";
            this.lblCOMDBStatus1.Size = new System.Drawing.Size(61, 13);
            this.lblCOMDBStatus1.TabIndex = 14;
            this.lblCOMDBStatus1.Text = "Status Text";
            // 
            // btnCOMDBUpdate
            // 
            this.btnCOMDBUpdate.Location = new System.Drawing.Point(300, 229);
            this.btnCOMDBUpdate.Name = "btnCOMDBUpdate";
            this.btnCOMDBUpdate.Size = new System.Drawing.Size(172, 34);
            this.btnCOMDBUpdate.TabIndex = 10;
            this.btnCOMDBUpdate.Text = "Update Database";
            this.btnCOMDBUpdate.UseVisualStyleBackColor = true;
            this.btnCOMDBUpdate.Click += new System.EventHandler(this.btnCOMDBUpdate_Click);
            // 
            // cboCOMDBDatabases1
            // 
            this.cboCOMDBDatabases1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCOMDBDatabases1.FormattingEnabled = true;
            this.cboCOMDBDatabases1.Location = new System.Drawing.Point(120, 60);
            this.cboCOMDBDatabases1.Name = "cboCOMDBDatabases1";
            this.cboCOMDBDatabases1.Size = new System.Drawing.Size(320, 21);
            this.cboCOMDBDatabases1.TabIndex = 3;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(37, 63);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(59, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Database :";
            // 
            // cboCOMDBServers2
            // 
            this.cboCOMDBServers2.FormattingEnabled = true;
            this.cboCOMDBServers2.Location = new System.Drawing.Point(120, 24);
            this.cboCOMDBServers2.Name = "cboCOMDBServers2";
            this.cboCOMDBServers2.Size = new System.Drawing.Size(352, 21);
            this.cboCOMDBServers2.TabIndex = 1;
            this.cboCOMDBServers2.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(37, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(68, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "SQL Server :";
            // 
            // ugrpbxCOMDBSettings
            // 
            this.ugrpbxCOMDBSettings.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.ugrpbxCOMDBSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxCOMDBSettings.ExpandedSize = new System.Drawing.Size(537, 250);
            this.ugrpbxCOMDBSettings.Location = new System.Drawing.Point(3, 3);
            this.ugrpbxCOMDBSettings.Name = "ugrpbxCOMDBSettings";
            this.ugrpbxCOMDBSettings.Size = new System.Drawing.Size(537, 250);
            this.ugrpbxCOMDBSettings.TabIndex = 3;
            this.ugrpbxCOMDBSettings.Text = "COMDB Database Settings";
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.btnComdbVer);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.cboCOMDBDatabases);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.btnUpdateComDbRefresh2);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.btnCOMDBSaveSettings);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.rdoCOMDBSQLAuth);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.rdoCOMDBWinAuth);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.txtCOMDBPWD);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.txtCOMDBUID);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.lblCOMDBPWD);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.lblCOMDBUID);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.label12);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.cboCOMDBServers);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.label13);
            this.ultraExpandableGroupBoxPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(531, 228);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            // 
            // btnComdbVer
            // 
            this.btnComdbVer.Image =
                ((System.Drawing.Image) (resources.GetObject("btnComdbVer.Image")));
            this.btnComdbVer.Location = new System.Drawing.Point(482, 134);
            this.btnComdbVer.Name = "btnComdbVer";
            this.btnComdbVer.Size = new System.Drawing.Size(30, 25);
            this.btnComdbVer.TabIndex = 67;
            this.btnComdbVer.Tag = "";
            this.btnComdbVer.UseVisualStyleBackColor = true;
            this.btnComdbVer.Click += new System.EventHandler(this.btnComdbVer_Click);
            // 
            // cboCOMDBDatabases
            // 
            this.cboCOMDBDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCOMDBDatabases.FormattingEnabled = true;
            this.cboCOMDBDatabases.Location = new System.Drawing.Point(131, 135);
            this.cboCOMDBDatabases.Name = "cboCOMDBDatabases";
            this.cboCOMDBDatabases.Size = new System.Drawing.Size(316, 21);
            this.cboCOMDBDatabases.TabIndex = 11;
            // 
            // btnUpdateComDbRefresh2
            // 
            this.btnUpdateComDbRefresh2.Image =
                ((System.Drawing.Image) (resources.GetObject("btnUpdateComDbRefresh2.Image")));
            this.btnUpdateComDbRefresh2.Location = new System.Drawing.Point(453, 134);
            this.btnUpdateComDbRefresh2.Name = "btnUpdateComDbRefresh2";
            this.btnUpdateComDbRefresh2.Size = new System.Drawing.Size(30, 25);
            this.btnUpdateComDbRefresh2.TabIndex = 63;
            this.btnUpdateComDbRefresh2.Tag = "";
            this.btnUpdateComDbRefresh2.UseVisualStyleBackColor = true;
            this.btnUpdateComDbRefresh2.Click += new System.EventHandler(this.btnUpdateComDbRefresh2_Click);
            this.btnUpdateComDbRefresh2.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.btnUpdateComDbRefresh_MouseClick);
            // 
            // btnCOMDBSaveSettings
            // 
            this.btnCOMDBSaveSettings.Location = new System.Drawing.Point(311, 165);
            this.btnCOMDBSaveSettings.Name = "btnCOMDBSaveSettings";
            this.btnCOMDBSaveSettings.Size = new System.Drawing.Size(172, 34);
            this.btnCOMDBSaveSettings.TabIndex = 10;
            this.btnCOMDBSaveSettings.Text = "Save Settings";
            this.btnCOMDBSaveSettings.UseVisualStyleBackColor = true;
            this.btnCOMDBSaveSettings.Click += new System.EventHandler(this.btnCOMDBSaveSettings_Click);
            // 
            // rdoCOMDBSQLAuth
            // 
            this.rdoCOMDBSQLAuth.AutoSize = true;
            this.rdoCOMDBSQLAuth.Checked = true;
            this.rdoCOMDBSQLAuth.Location = new System.Drawing.Point(288, 58);
            this.rdoCOMDBSQLAuth.Name = "rdoCOMDBSQLAuth";
            this.rdoCOMDBSQLAuth.Size = new System.Drawing.Size(150, 17);
            this.rdoCOMDBSQLAuth.TabIndex = 9;
            this.rdoCOMDBSQLAuth.TabStop = true;
            this.rdoCOMDBSQLAuth.Text = "SQL Server authentication";
            this.rdoCOMDBSQLAuth.UseVisualStyleBackColor = true;
            // 
            // rdoCOMDBWinAuth
            // 
            this.rdoCOMDBWinAuth.AutoSize = true;
            this.rdoCOMDBWinAuth.Location = new System.Drawing.Point(131, 58);
            this.rdoCOMDBWinAuth.Name = "rdoCOMDBWinAuth";
            this.rdoCOMDBWinAuth.Size = new System.Drawing.Size(139, 17);
            this.rdoCOMDBWinAuth.TabIndex = 8;
            this.rdoCOMDBWinAuth.Text = "Windows authentication";
            this.rdoCOMDBWinAuth.UseVisualStyleBackColor = true;
            // 
            // txtCOMDBPWD
            // 
            this.txtCOMDBPWD.Location = new System.Drawing.Point(288, 105);
            this.txtCOMDBPWD.Name = "txtCOMDBPWD";
            this.txtCOMDBPWD.PasswordChar = '*';
            this.txtCOMDBPWD.Size = new System.Drawing.Size(195, 20);
            this.txtCOMDBPWD.TabIndex = 7;
            // 
            // txtCOMDBUID
            // 
            this.txtCOMDBUID.Enabled = false;
            this.txtCOMDBUID.Location = new System.Drawing.Point(288, 81);
            this.txtCOMDBUID.Name = "txtCOMDBUID";
            this.txtCOMDBUID.Size = new System.Drawing.Size(195, 20);
            this.txtCOMDBUID.TabIndex = 6;
            this.txtCOMDBUID.Text = "solvetra";
            // 
            // lblCOMDBPWD
            // 
            this.lblCOMDBPWD.AutoSize = true;
            this.lblCOMDBPWD.Location = new System.Drawing.Point(204, 108);
            this.lblCOMDBPWD.Name = "lblCOMDBPWD";
            this.lblCOMDBPWD.Size = new System.Drawing.Size(59, 13);
            this.lblCOMDBPWD.TabIndex = 5;
            this.lblCOMDBPWD.Text = "Password :";
            // 
            // lblCOMDBUID
            // 
            this.lblCOMDBUID.AutoSize = true;
            this.lblCOMDBUID.Location = new System.Drawing.Point(205, 84);
            this.lblCOMDBUID.Name = "lblCOMDBUID";
            this.lblCOMDBUID.Size = new System.Drawing.Size(64, 13);
            this.lblCOMDBUID.TabIndex = 4;
            this.lblCOMDBUID.Text = "User name :";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(48, 135);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Database :";
            // 
            // cboCOMDBServers
            // 
            this.cboCOMDBServers.FormattingEnabled = true;
            this.cboCOMDBServers.Location = new System.Drawing.Point(131, 29);
            this.cboCOMDBServers.Name = "cboCOMDBServers";
            this.cboCOMDBServers.Size = new System.Drawing.Size(352, 21);
            this.cboCOMDBServers.TabIndex = 1;
            this.cboCOMDBServers.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(48, 32);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(68, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "SQL Server :";
            // 
            // tpMisc
            // 
            this.tpMisc.Controls.Add(this.tabControl2);
            this.tpMisc.Location = new System.Drawing.Point(4, 22);
            this.tpMisc.Name = "tpMisc";
            this.tpMisc.Padding = new System.Windows.Forms.Padding(3);
            this.tpMisc.Size = new System.Drawing.Size(543, 607);
            this.tpMisc.TabIndex = 4;
            this.tpMisc.Text = "Misc";
            this.tpMisc.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(3, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(537, 601);
            this.tabControl2.TabIndex = 10;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ugrpbxDetachDB);
            this.tabPage1.Controls.Add(this.ugrpbxAttachDB);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(529, 575);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Attach/Detach Database";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ugrpbxDetachDB
            // 
            this.ugrpbxDetachDB.Controls.Add(this.ultraExpandableGroupBoxPanel10);
            this.ugrpbxDetachDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrpbxDetachDB.ExpandedSize = new System.Drawing.Size(523, 289);
            this.ugrpbxDetachDB.Location = new System.Drawing.Point(3, 283);
            this.ugrpbxDetachDB.Name = "ugrpbxDetachDB";
            this.ugrpbxDetachDB.Size = new System.Drawing.Size(523, 289);
            this.ugrpbxDetachDB.TabIndex = 1;
            this.ugrpbxDetachDB.Text = "Detach CardAccess 4K Database";
            // 
            // ultraExpandableGroupBoxPanel10
            // 
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.rdoDetachDbSqlAuth);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.rdoDetachDbWinAuth);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.txtDetachDbPWD);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.txtDetachDbUID);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lblDetachDbPWD);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lblDetachDbUID);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.btnDetachDbRefresh);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.btnDetachDatabase);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.cboDetachDatabases);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.label28);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.cboDetachServers);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.label29);
            this.ultraExpandableGroupBoxPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel10.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel10.Name = "ultraExpandableGroupBoxPanel10";
            this.ultraExpandableGroupBoxPanel10.Size = new System.Drawing.Size(517, 267);
            this.ultraExpandableGroupBoxPanel10.TabIndex = 0;
            // 
            // rdoDetachDbSqlAuth
            // 
            this.rdoDetachDbSqlAuth.AutoSize = true;
            this.rdoDetachDbSqlAuth.Location = new System.Drawing.Point(292, 111);
            this.rdoDetachDbSqlAuth.Name = "rdoDetachDbSqlAuth";
            this.rdoDetachDbSqlAuth.Size = new System.Drawing.Size(150, 17);
            this.rdoDetachDbSqlAuth.TabIndex = 72;
            this.rdoDetachDbSqlAuth.Text = "SQL Server authentication";
            this.rdoDetachDbSqlAuth.UseVisualStyleBackColor = true;
            this.rdoDetachDbSqlAuth.CheckedChanged += new System.EventHandler(this.rdoDetachDbSqlAuth_CheckedChanged);
            // 
            // rdoDetachDbWinAuth
            // 
            this.rdoDetachDbWinAuth.AutoSize = true;
            this.rdoDetachDbWinAuth.Checked = true;
            this.rdoDetachDbWinAuth.Location = new System.Drawing.Point(126, 111);
            this.rdoDetachDbWinAuth.Name = "rdoDetachDbWinAuth";
            this.rdoDetachDbWinAuth.Size = new System.Drawing.Size(139, 17);
            this.rdoDetachDbWinAuth.TabIndex = 71;
            this.rdoDetachDbWinAuth.TabStop = true;
            this.rdoDetachDbWinAuth.Text = "Windows authentication";
            this.rdoDetachDbWinAuth.UseVisualStyleBackColor = true;
            // 
            // txtDetachDbPWD
            // 
            this.txtDetachDbPWD.Enabled = false;
            this.txtDetachDbPWD.Location = new System.Drawing.Point(122, 158);
            this.txtDetachDbPWD.Name = "txtDetachDbPWD";
            this.txtDetachDbPWD.PasswordChar = '*';
            this.txtDetachDbPWD.Size = new System.Drawing.Size(195, 20);
            this.txtDetachDbPWD.TabIndex = 70;
            // 
            // txtDetachDbUID
            // 
            this.txtDetachDbUID.Enabled = false;
            this.txtDetachDbUID.Location = new System.Drawing.Point(122, 134);
            this.txtDetachDbUID.Name = "txtDetachDbUID";
            this.txtDetachDbUID.Size = new System.Drawing.Size(195, 20);
            this.txtDetachDbUID.TabIndex = 69;
            // 
            // lblDetachDbPWD
            // 
            this.lblDetachDbPWD.AutoSize = true;
            this.lblDetachDbPWD.Location = new System.Drawing.Point(38, 161);
            this.lblDetachDbPWD.Name = "lblDetachDbPWD";
            this.lblDetachDbPWD.Size = new System.Drawing.Size(59, 13);
            this.lblDetachDbPWD.TabIndex = 68;
            this.lblDetachDbPWD.Text = "Password :";
            // 
            // lblDetachDbUID
            // 
            this.lblDetachDbUID.AutoSize = true;
            this.lblDetachDbUID.Location = new System.Drawing.Point(39, 137);
            this.lblDetachDbUID.Name = "lblDetachDbUID";
            this.lblDetachDbUID.Size = new System.Drawing.Size(64, 13);
            this.lblDetachDbUID.TabIndex = 67;
            this.lblDetachDbUID.Text = "User name :";
            // 
            // btnDetachDbRefresh
            // 
            this.btnDetachDbRefresh.Image =
                ((System.Drawing.Image) (resources.GetObject("btnDetachDbRefresh.Image")));
            this.btnDetachDbRefresh.Location = new System.Drawing.Point(446, 74);
            this.btnDetachDbRefresh.Name = "btnDetachDbRefresh";
            this.btnDetachDbRefresh.Size = new System.Drawing.Size(30, 25);
            this.btnDetachDbRefresh.TabIndex = 66;
            this.btnDetachDbRefresh.UseVisualStyleBackColor = true;
            this.btnDetachDbRefresh.Click += new System.EventHandler(this.btnDetachDbRefresh_Click);
            // 
            // btnDetachDatabase
            // 
            this.btnDetachDatabase.Location = new System.Drawing.Point(294, 210);
            this.btnDetachDatabase.Name = "btnDetachDatabase";
            this.btnDetachDatabase.Size = new System.Drawing.Size(174, 34);
            this.btnDetachDatabase.TabIndex = 10;
            this.btnDetachDatabase.Text = "Detach Database";
            this.btnDetachDatabase.UseVisualStyleBackColor = true;
            this.btnDetachDatabase.Click += new System.EventHandler(this.btnDetachDatabase_Click);
            // 
            // cboDetachDatabases
            // 
            this.cboDetachDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDetachDatabases.FormattingEnabled = true;
            this.cboDetachDatabases.Location = new System.Drawing.Point(123, 77);
            this.cboDetachDatabases.Name = "cboDetachDatabases";
            this.cboDetachDatabases.Size = new System.Drawing.Size(317, 21);
            this.cboDetachDatabases.Sorted = true;
            this.cboDetachDatabases.TabIndex = 3;
            this.cboDetachDatabases.Click += new System.EventHandler(this.cboDetachDatabases_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(29, 80);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(59, 13);
            this.label28.TabIndex = 2;
            this.label28.Text = "Database :";
            // 
            // cboDetachServers
            // 
            this.cboDetachServers.FormattingEnabled = true;
            this.cboDetachServers.Location = new System.Drawing.Point(123, 43);
            this.cboDetachServers.Name = "cboDetachServers";
            this.cboDetachServers.Size = new System.Drawing.Size(352, 21);
            this.cboDetachServers.TabIndex = 1;
            this.cboDetachServers.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(29, 46);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(68, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "SQL Server :";
            // 
            // ugrpbxAttachDB
            // 
            this.ugrpbxAttachDB.Controls.Add(this.ultraExpandableGroupBoxPanel9);
            this.ugrpbxAttachDB.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxAttachDB.ExpandedSize = new System.Drawing.Size(523, 280);
            this.ugrpbxAttachDB.Location = new System.Drawing.Point(3, 3);
            this.ugrpbxAttachDB.Name = "ugrpbxAttachDB";
            this.ugrpbxAttachDB.Size = new System.Drawing.Size(523, 280);
            this.ugrpbxAttachDB.TabIndex = 0;
            this.ugrpbxAttachDB.Text = "Attach CardAccess 4K Database";
            // 
            // ultraExpandableGroupBoxPanel9
            // 
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.rdoAttachDbSqlAuth);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.rdoAttachDbWinAuth);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.txtAttachDbPWD);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.txtAttachDbUID);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.lblAttachDbPWD);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.lblAttachDbUID);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.label33);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.btnAttachBrowse);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.btnAttachDB);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.label25);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.txtAttachDBPath);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.txtAttachAs);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.cboAttachServers);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.label26);
            this.ultraExpandableGroupBoxPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel9.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel9.Name = "ultraExpandableGroupBoxPanel9";
            this.ultraExpandableGroupBoxPanel9.Size = new System.Drawing.Size(517, 258);
            this.ultraExpandableGroupBoxPanel9.TabIndex = 0;
            // 
            // rdoAttachDbSqlAuth
            // 
            this.rdoAttachDbSqlAuth.AutoSize = true;
            this.rdoAttachDbSqlAuth.Location = new System.Drawing.Point(294, 98);
            this.rdoAttachDbSqlAuth.Name = "rdoAttachDbSqlAuth";
            this.rdoAttachDbSqlAuth.Size = new System.Drawing.Size(150, 17);
            this.rdoAttachDbSqlAuth.TabIndex = 21;
            this.rdoAttachDbSqlAuth.Text = "SQL Server authentication";
            this.rdoAttachDbSqlAuth.UseVisualStyleBackColor = true;
            this.rdoAttachDbSqlAuth.CheckedChanged += new System.EventHandler(this.rdoAttachDbSqlAuth_CheckedChanged);
            // 
            // rdoAttachDbWinAuth
            // 
            this.rdoAttachDbWinAuth.AutoSize = true;
            this.rdoAttachDbWinAuth.Checked = true;
            this.rdoAttachDbWinAuth.Location = new System.Drawing.Point(128, 98);
            this.rdoAttachDbWinAuth.Name = "rdoAttachDbWinAuth";
            this.rdoAttachDbWinAuth.Size = new System.Drawing.Size(139, 17);
            this.rdoAttachDbWinAuth.TabIndex = 20;
            this.rdoAttachDbWinAuth.TabStop = true;
            this.rdoAttachDbWinAuth.Text = "Windows authentication";
            this.rdoAttachDbWinAuth.UseVisualStyleBackColor = true;
            this.rdoAttachDbWinAuth.CheckedChanged += new System.EventHandler(this.rdoAttachDbWinAuth_CheckedChanged_1);
            // 
            // txtAttachDbPWD
            // 
            this.txtAttachDbPWD.Enabled = false;
            this.txtAttachDbPWD.Location = new System.Drawing.Point(124, 145);
            this.txtAttachDbPWD.Name = "txtAttachDbPWD";
            this.txtAttachDbPWD.PasswordChar = '*';
            this.txtAttachDbPWD.Size = new System.Drawing.Size(195, 20);
            this.txtAttachDbPWD.TabIndex = 19;
            // 
            // txtAttachDbUID
            // 
            this.txtAttachDbUID.Enabled = false;
            this.txtAttachDbUID.Location = new System.Drawing.Point(124, 121);
            this.txtAttachDbUID.Name = "txtAttachDbUID";
            this.txtAttachDbUID.Size = new System.Drawing.Size(195, 20);
            this.txtAttachDbUID.TabIndex = 18;
            // 
            // lblAttachDbPWD
            // 
            this.lblAttachDbPWD.AutoSize = true;
            this.lblAttachDbPWD.Location = new System.Drawing.Point(40, 148);
            this.lblAttachDbPWD.Name = "lblAttachDbPWD";
            this.lblAttachDbPWD.Size = new System.Drawing.Size(59, 13);
            this.lblAttachDbPWD.TabIndex = 17;
            this.lblAttachDbPWD.Text = "Password :";
            // 
            // lblAttachDbUID
            // 
            this.lblAttachDbUID.AutoSize = true;
            this.lblAttachDbUID.Location = new System.Drawing.Point(41, 124);
            this.lblAttachDbUID.Name = "lblAttachDbUID";
            this.lblAttachDbUID.Size = new System.Drawing.Size(64, 13);
            this.lblAttachDbUID.TabIndex = 16;
            this.lblAttachDbUID.Text = "User name :";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(29, 44);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(58, 13);
            this.label33.TabIndex = 15;
            this.label33.Text = "Attach as :";
            // 
            // btnAttachBrowse
            // 
            this.btnAttachBrowse.Location = new System.Drawing.Point(444, 69);
            this.btnAttachBrowse.Name = "btnAttachBrowse";
            this.btnAttachBrowse.Size = new System.Drawing.Size(32, 23);
            this.btnAttachBrowse.TabIndex = 0;
            this.btnAttachBrowse.Text = "...";
            this.btnAttachBrowse.UseVisualStyleBackColor = true;
            this.btnAttachBrowse.Click += new System.EventHandler(this.btnAttachBrowse_Click);
            // 
            // btnAttachDB
            // 
            this.btnAttachDB.Location = new System.Drawing.Point(305, 198);
            this.btnAttachDB.Name = "btnAttachDB";
            this.btnAttachDB.Size = new System.Drawing.Size(172, 34);
            this.btnAttachDB.TabIndex = 11;
            this.btnAttachDB.Text = "Attach Database";
            this.btnAttachDB.UseVisualStyleBackColor = true;
            this.btnAttachDB.Click += new System.EventHandler(this.btnAttachDB_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(29, 74);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(84, 13);
            this.label25.TabIndex = 9;
            this.label25.Text = "Database Path :";
            // 
            // txtAttachDBPath
            // 
            this.txtAttachDBPath.Location = new System.Drawing.Point(123, 71);
            this.txtAttachDBPath.Name = "txtAttachDBPath";
            this.txtAttachDBPath.Size = new System.Drawing.Size(307, 20);
            this.txtAttachDBPath.TabIndex = 8;
            // 
            // txtAttachAs
            // 
            this.txtAttachAs.Location = new System.Drawing.Point(123, 41);
            this.txtAttachAs.Name = "txtAttachAs";
            this.txtAttachAs.Size = new System.Drawing.Size(353, 20);
            this.txtAttachAs.TabIndex = 6;
            // 
            // cboAttachServers
            // 
            this.cboAttachServers.FormattingEnabled = true;
            this.cboAttachServers.Location = new System.Drawing.Point(123, 10);
            this.cboAttachServers.Name = "cboAttachServers";
            this.cboAttachServers.Size = new System.Drawing.Size(353, 21);
            this.cboAttachServers.TabIndex = 3;
            this.cboAttachServers.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(29, 13);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(68, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "SQL Server :";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ugrpbxDropLink);
            this.tabPage2.Controls.Add(this.ugrpbxAddLink);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(529, 575);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Add/Drop LinkServer";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ugrpbxDropLink
            // 
            this.ugrpbxDropLink.Controls.Add(this.ultraExpandableGroupBoxPanel12);
            this.ugrpbxDropLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxDropLink.ExpandedSize = new System.Drawing.Size(523, 207);
            this.ugrpbxDropLink.Location = new System.Drawing.Point(3, 276);
            this.ugrpbxDropLink.Name = "ugrpbxDropLink";
            this.ugrpbxDropLink.Size = new System.Drawing.Size(523, 207);
            this.ugrpbxDropLink.TabIndex = 6;
            this.ugrpbxDropLink.Text = "Drop Link Servers";
            // 
            // ultraExpandableGroupBoxPanel12
            // 
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.btnLinkServer);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.label74);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.label73);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.txtPSWdropLink);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.txtUSRdropLink);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.btnDropLinkServer);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.cboDropLinkServer2);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.label35);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.cboDropLinkServer1);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.label36);
            this.ultraExpandableGroupBoxPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel12.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel12.Name = "ultraExpandableGroupBoxPanel12";
            this.ultraExpandableGroupBoxPanel12.Size = new System.Drawing.Size(517, 185);
            this.ultraExpandableGroupBoxPanel12.TabIndex = 0;
            // 
            // btnLinkServer
            // 
            this.btnLinkServer.Image =
                ((System.Drawing.Image) (resources.GetObject("btnLinkServer.Image")));
            this.btnLinkServer.Location = new System.Drawing.Point(441, 71);
            this.btnLinkServer.Name = "btnLinkServer";
            this.btnLinkServer.Size = new System.Drawing.Size(30, 25);
            this.btnLinkServer.TabIndex = 67;
            this.btnLinkServer.UseVisualStyleBackColor = true;
            this.btnLinkServer.Click += new System.EventHandler(this.btnLinkServer_Click);
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(299, 47);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(59, 13);
            this.label74.TabIndex = 57;
            this.label74.Text = "Password :";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(32, 47);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(64, 13);
            this.label73.TabIndex = 56;
            this.label73.Text = "User name :";
            // 
            // txtPSWdropLink
            // 
            this.txtPSWdropLink.Location = new System.Drawing.Point(375, 43);
            this.txtPSWdropLink.Name = "txtPSWdropLink";
            this.txtPSWdropLink.PasswordChar = '*';
            this.txtPSWdropLink.Size = new System.Drawing.Size(96, 20);
            this.txtPSWdropLink.TabIndex = 55;
            // 
            // txtUSRdropLink
            // 
            this.txtUSRdropLink.Enabled = false;
            this.txtUSRdropLink.Location = new System.Drawing.Point(127, 43);
            this.txtUSRdropLink.Name = "txtUSRdropLink";
            this.txtUSRdropLink.Size = new System.Drawing.Size(100, 20);
            this.txtUSRdropLink.TabIndex = 54;
            this.txtUSRdropLink.Text = "solvetra";
            // 
            // btnDropLinkServer
            // 
            this.btnDropLinkServer.Location = new System.Drawing.Point(304, 118);
            this.btnDropLinkServer.Name = "btnDropLinkServer";
            this.btnDropLinkServer.Size = new System.Drawing.Size(172, 34);
            this.btnDropLinkServer.TabIndex = 10;
            this.btnDropLinkServer.Text = "Drop Link Server";
            this.btnDropLinkServer.UseVisualStyleBackColor = true;
            this.btnDropLinkServer.Click += new System.EventHandler(this.btnDropLinkServer_Click);
            // 
            // cboDropLinkServer2
            // 
            this.cboDropLinkServer2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDropLinkServer2.FormattingEnabled = true;
            this.cboDropLinkServer2.Location = new System.Drawing.Point(124, 73);
            this.cboDropLinkServer2.Name = "cboDropLinkServer2";
            this.cboDropLinkServer2.Size = new System.Drawing.Size(314, 21);
            this.cboDropLinkServer2.Sorted = true;
            this.cboDropLinkServer2.TabIndex = 3;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(29, 76);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(67, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "Link Server :";
            // 
            // cboDropLinkServer1
            // 
            this.cboDropLinkServer1.FormattingEnabled = true;
            this.cboDropLinkServer1.Location = new System.Drawing.Point(124, 11);
            this.cboDropLinkServer1.Name = "cboDropLinkServer1";
            this.cboDropLinkServer1.Size = new System.Drawing.Size(352, 21);
            this.cboDropLinkServer1.TabIndex = 1;
            this.cboDropLinkServer1.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(29, 14);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(68, 13);
            this.label36.TabIndex = 0;
            this.label36.Text = "SQL Server :";
            // 
            // ugrpbxAddLink
            // 
            this.ugrpbxAddLink.Controls.Add(this.ultraExpandableGroupBoxPanel11);
            this.ugrpbxAddLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxAddLink.ExpandedSize = new System.Drawing.Size(523, 273);
            this.ugrpbxAddLink.Location = new System.Drawing.Point(3, 3);
            this.ugrpbxAddLink.Name = "ugrpbxAddLink";
            this.ugrpbxAddLink.Size = new System.Drawing.Size(523, 273);
            this.ugrpbxAddLink.TabIndex = 5;
            this.ugrpbxAddLink.Text = "Add Link Servers";
            // 
            // ultraExpandableGroupBoxPanel11
            // 
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.cboAddLinkServer2);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.label66);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.label61);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.txtPassAddLink);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.txtUserAddLink);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.label62);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.rdoWinAuthAddLink);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.rdoSqlAuthAddLink);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.btnAddLinkServer);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.label31);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.cboAddLinkServer1);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.label32);
            this.ultraExpandableGroupBoxPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel11.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel11.Name = "ultraExpandableGroupBoxPanel11";
            this.ultraExpandableGroupBoxPanel11.Size = new System.Drawing.Size(517, 251);
            this.ultraExpandableGroupBoxPanel11.TabIndex = 0;
            // 
            // cboAddLinkServer2
            // 
            this.cboAddLinkServer2.FormattingEnabled = true;
            this.cboAddLinkServer2.Location = new System.Drawing.Point(128, 57);
            this.cboAddLinkServer2.Name = "cboAddLinkServer2";
            this.cboAddLinkServer2.Size = new System.Drawing.Size(352, 21);
            this.cboAddLinkServer2.TabIndex = 55;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(292, 143);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(59, 13);
            this.label66.TabIndex = 54;
            this.label66.Text = "Password :";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(34, 143);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(64, 13);
            this.label61.TabIndex = 53;
            this.label61.Text = "User name :";
            // 
            // txtPassAddLink
            // 
            this.txtPassAddLink.Location = new System.Drawing.Point(368, 139);
            this.txtPassAddLink.Name = "txtPassAddLink";
            this.txtPassAddLink.PasswordChar = '*';
            this.txtPassAddLink.Size = new System.Drawing.Size(96, 20);
            this.txtPassAddLink.TabIndex = 51;
            // 
            // txtUserAddLink
            // 
            this.txtUserAddLink.Enabled = false;
            this.txtUserAddLink.Location = new System.Drawing.Point(138, 139);
            this.txtUserAddLink.Name = "txtUserAddLink";
            this.txtUserAddLink.Size = new System.Drawing.Size(100, 20);
            this.txtUserAddLink.TabIndex = 50;
            this.txtUserAddLink.Text = "solvetra";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(29, 97);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(75, 13);
            this.label62.TabIndex = 52;
            this.label62.Text = "Authentication";
            // 
            // rdoWinAuthAddLink
            // 
            this.rdoWinAuthAddLink.AutoSize = true;
            this.rdoWinAuthAddLink.Location = new System.Drawing.Point(337, 97);
            this.rdoWinAuthAddLink.Name = "rdoWinAuthAddLink";
            this.rdoWinAuthAddLink.Size = new System.Drawing.Size(140, 17);
            this.rdoWinAuthAddLink.TabIndex = 49;
            this.rdoWinAuthAddLink.Text = "Windows Authentication";
            this.rdoWinAuthAddLink.UseVisualStyleBackColor = true;
            this.rdoWinAuthAddLink.CheckedChanged += new System.EventHandler(this.rdoWinAuthAddLink_CheckedChanged);
            // 
            // rdoSqlAuthAddLink
            // 
            this.rdoSqlAuthAddLink.AutoSize = true;
            this.rdoSqlAuthAddLink.Checked = true;
            this.rdoSqlAuthAddLink.Location = new System.Drawing.Point(172, 97);
            this.rdoSqlAuthAddLink.Name = "rdoSqlAuthAddLink";
            this.rdoSqlAuthAddLink.Size = new System.Drawing.Size(158, 17);
            this.rdoSqlAuthAddLink.TabIndex = 48;
            this.rdoSqlAuthAddLink.TabStop = true;
            this.rdoSqlAuthAddLink.Text = "SQL Authentication (default)";
            this.rdoSqlAuthAddLink.UseVisualStyleBackColor = true;
            this.rdoSqlAuthAddLink.CheckedChanged += new System.EventHandler(this.rdoSqlAuthAddLink_CheckedChanged);
            // 
            // btnAddLinkServer
            // 
            this.btnAddLinkServer.Location = new System.Drawing.Point(304, 178);
            this.btnAddLinkServer.Name = "btnAddLinkServer";
            this.btnAddLinkServer.Size = new System.Drawing.Size(172, 34);
            this.btnAddLinkServer.TabIndex = 10;
            this.btnAddLinkServer.Text = "Add Link Server";
            this.btnAddLinkServer.UseVisualStyleBackColor = true;
            this.btnAddLinkServer.Click += new System.EventHandler(this.btnAddLinkServer_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(29, 62);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(67, 13);
            this.label31.TabIndex = 2;
            this.label31.Text = "Link Server :";
            // 
            // cboAddLinkServer1
            // 
            this.cboAddLinkServer1.FormattingEnabled = true;
            this.cboAddLinkServer1.Location = new System.Drawing.Point(128, 15);
            this.cboAddLinkServer1.Name = "cboAddLinkServer1";
            this.cboAddLinkServer1.Size = new System.Drawing.Size(352, 21);
            this.cboAddLinkServer1.TabIndex = 1;
            this.cboAddLinkServer1.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(29, 18);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(79, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Master Server :";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.ugrpbxRestoreDatabase);
            this.tabPage3.Controls.Add(this.ugrpbxBackupDatabase);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(529, 575);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Backup/Restore Database";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // ugrpbxRestoreDatabase
            // 
            this.ugrpbxRestoreDatabase.Controls.Add(this.ultraExpandableGroupBoxPanel14);
            this.ugrpbxRestoreDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrpbxRestoreDatabase.ExpandedSize = new System.Drawing.Size(523, 281);
            this.ugrpbxRestoreDatabase.Location = new System.Drawing.Point(3, 291);
            this.ugrpbxRestoreDatabase.Name = "ugrpbxRestoreDatabase";
            this.ugrpbxRestoreDatabase.Size = new System.Drawing.Size(523, 281);
            this.ugrpbxRestoreDatabase.TabIndex = 2;
            this.ugrpbxRestoreDatabase.Text = "Restore CardAccess 4K Database";
            // 
            // ultraExpandableGroupBoxPanel14
            // 
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.label68);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.panel1);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.btnRestoreDbRefresh);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.label71);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.txtRestoreDbPWD);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.txtRestoreDbUID);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.radioButtonExsistingDB);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.radioButtonNewDB);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.label23);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.btnInformation);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.pgrestore);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.lblresStatus);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.cboRestoreDatabases);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.label37);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.btnBrowseRestoreFile);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.btnRestoreDatabase);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.label38);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.txtRestoreFile);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.cboRestoreServers);
            this.ultraExpandableGroupBoxPanel14.Controls.Add(this.label39);
            this.ultraExpandableGroupBoxPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel14.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel14.Name = "ultraExpandableGroupBoxPanel14";
            this.ultraExpandableGroupBoxPanel14.Size = new System.Drawing.Size(517, 259);
            this.ultraExpandableGroupBoxPanel14.TabIndex = 0;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(274, 63);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(59, 13);
            this.label68.TabIndex = 67;
            this.label68.Text = "Password :";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoSQLRestoreDatabase);
            this.panel1.Controls.Add(this.rdoWinRestoreDatabase);
            this.panel1.Controls.Add(this.label72);
            this.panel1.Location = new System.Drawing.Point(32, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(447, 28);
            this.panel1.TabIndex = 66;
            // 
            // rdoSQLRestoreDatabase
            // 
            this.rdoSQLRestoreDatabase.AutoSize = true;
            this.rdoSQLRestoreDatabase.Checked = true;
            this.rdoSQLRestoreDatabase.Location = new System.Drawing.Point(140, 5);
            this.rdoSQLRestoreDatabase.Name = "rdoSQLRestoreDatabase";
            this.rdoSQLRestoreDatabase.Size = new System.Drawing.Size(158, 17);
            this.rdoSQLRestoreDatabase.TabIndex = 54;
            this.rdoSQLRestoreDatabase.TabStop = true;
            this.rdoSQLRestoreDatabase.Text = "SQL Authentication (default)";
            this.rdoSQLRestoreDatabase.UseVisualStyleBackColor = true;
            this.rdoSQLRestoreDatabase.CheckedChanged += new System.EventHandler(this.rdoSQLRestoreDatabase_CheckedChanged);
            // 
            // rdoWinRestoreDatabase
            // 
            this.rdoWinRestoreDatabase.AutoSize = true;
            this.rdoWinRestoreDatabase.Location = new System.Drawing.Point(305, 5);
            this.rdoWinRestoreDatabase.Name = "rdoWinRestoreDatabase";
            this.rdoWinRestoreDatabase.Size = new System.Drawing.Size(140, 17);
            this.rdoWinRestoreDatabase.TabIndex = 55;
            this.rdoWinRestoreDatabase.Text = "Windows Authentication";
            this.rdoWinRestoreDatabase.UseVisualStyleBackColor = true;
            this.rdoWinRestoreDatabase.CheckedChanged += new System.EventHandler(this.rdoWinRestoreDatabase_CheckedChanged);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(-3, 5);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(75, 13);
            this.label72.TabIndex = 58;
            this.label72.Text = "Authentication";
            // 
            // btnRestoreDbRefresh
            // 
            this.btnRestoreDbRefresh.Image =
                ((System.Drawing.Image) (resources.GetObject("btnRestoreDbRefresh.Image")));
            this.btnRestoreDbRefresh.Location = new System.Drawing.Point(447, 108);
            this.btnRestoreDbRefresh.Name = "btnRestoreDbRefresh";
            this.btnRestoreDbRefresh.Size = new System.Drawing.Size(30, 25);
            this.btnRestoreDbRefresh.TabIndex = 65;
            this.btnRestoreDbRefresh.UseVisualStyleBackColor = true;
            this.btnRestoreDbRefresh.Click += new System.EventHandler(this.btnRestoreDbRefresh_Click);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(29, 63);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(64, 13);
            this.label71.TabIndex = 59;
            this.label71.Text = "User name :";
            // 
            // txtRestoreDbPWD
            // 
            this.txtRestoreDbPWD.Location = new System.Drawing.Point(368, 61);
            this.txtRestoreDbPWD.Name = "txtRestoreDbPWD";
            this.txtRestoreDbPWD.PasswordChar = '*';
            this.txtRestoreDbPWD.Size = new System.Drawing.Size(96, 20);
            this.txtRestoreDbPWD.TabIndex = 57;
            // 
            // txtRestoreDbUID
            // 
            this.txtRestoreDbUID.Enabled = false;
            this.txtRestoreDbUID.Location = new System.Drawing.Point(128, 61);
            this.txtRestoreDbUID.Name = "txtRestoreDbUID";
            this.txtRestoreDbUID.Size = new System.Drawing.Size(100, 20);
            this.txtRestoreDbUID.TabIndex = 56;
            this.txtRestoreDbUID.Text = "solvetra";
            // 
            // radioButtonExsistingDB
            // 
            this.radioButtonExsistingDB.AutoSize = true;
            this.radioButtonExsistingDB.Location = new System.Drawing.Point(278, 88);
            this.radioButtonExsistingDB.Name = "radioButtonExsistingDB";
            this.radioButtonExsistingDB.Size = new System.Drawing.Size(110, 17);
            this.radioButtonExsistingDB.TabIndex = 23;
            this.radioButtonExsistingDB.Text = "Existing Database";
            this.radioButtonExsistingDB.UseVisualStyleBackColor = true;
            this.radioButtonExsistingDB.CheckedChanged += new System.EventHandler(this.radioButtonExsistingDB_CheckedChanged);
            // 
            // radioButtonNewDB
            // 
            this.radioButtonNewDB.AutoSize = true;
            this.radioButtonNewDB.Location = new System.Drawing.Point(126, 88);
            this.radioButtonNewDB.Name = "radioButtonNewDB";
            this.radioButtonNewDB.Size = new System.Drawing.Size(96, 17);
            this.radioButtonNewDB.TabIndex = 24;
            this.radioButtonNewDB.TabStop = true;
            this.radioButtonNewDB.Text = "New Database";
            this.radioButtonNewDB.UseVisualStyleBackColor = true;
            this.radioButtonNewDB.CheckedChanged += new System.EventHandler(this.radioButtonNewDB_CheckedChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(29, 90);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 13);
            this.label23.TabIndex = 22;
            this.label23.Text = "Restore To";
            // 
            // btnInformation
            // 
            this.btnInformation.Image = global::caDBUtils30.Properties.Resources.Information;
            this.btnInformation.Location = new System.Drawing.Point(447, 138);
            this.btnInformation.Name = "btnInformation";
            this.btnInformation.Size = new System.Drawing.Size(32, 23);
            this.btnInformation.TabIndex = 21;
            this.btnInformation.Text = "...";
            this.btnInformation.UseVisualStyleBackColor = false;
            this.btnInformation.Visible = false;
            this.btnInformation.Click += new System.EventHandler(this.btnInformation_Click);
            // 
            // pgrestore
            // 
            this.pgrestore.Location = new System.Drawing.Point(32, 215);
            this.pgrestore.Name = "pgrestore";
            this.pgrestore.Size = new System.Drawing.Size(263, 23);
            this.pgrestore.TabIndex = 20;
            // 
            // lblresStatus
            // 
            this.lblresStatus.AutoSize = true;
            this.lblresStatus.Location = new System.Drawing.Point(29, 199);
            this.lblresStatus.Name = "lblresStatus";
            this.lblresStatus.Size = new System.Drawing.Size(61, 13);
            this.lblresStatus.TabIndex = 19;
            this.lblresStatus.Text = "Status Text";
            // 
            // cboRestoreDatabases
            // 
            this.cboRestoreDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboRestoreDatabases.FormattingEnabled = true;
            this.cboRestoreDatabases.Location = new System.Drawing.Point(126, 111);
            this.cboRestoreDatabases.Name = "cboRestoreDatabases";
            this.cboRestoreDatabases.Size = new System.Drawing.Size(317, 21);
            this.cboRestoreDatabases.Sorted = true;
            this.cboRestoreDatabases.TabIndex = 16;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(29, 114);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(59, 13);
            this.label37.TabIndex = 15;
            this.label37.Text = "Database :";
            // 
            // btnBrowseRestoreFile
            // 
            this.btnBrowseRestoreFile.Location = new System.Drawing.Point(411, 138);
            this.btnBrowseRestoreFile.Name = "btnBrowseRestoreFile";
            this.btnBrowseRestoreFile.Size = new System.Drawing.Size(32, 23);
            this.btnBrowseRestoreFile.TabIndex = 0;
            this.btnBrowseRestoreFile.Text = "...";
            this.btnBrowseRestoreFile.UseVisualStyleBackColor = true;
            this.btnBrowseRestoreFile.Click += new System.EventHandler(this.btnBrowseRestoreFile_Click);
            // 
            // btnRestoreDatabase
            // 
            this.btnRestoreDatabase.Location = new System.Drawing.Point(309, 209);
            this.btnRestoreDatabase.Name = "btnRestoreDatabase";
            this.btnRestoreDatabase.Size = new System.Drawing.Size(168, 34);
            this.btnRestoreDatabase.TabIndex = 11;
            this.btnRestoreDatabase.Text = "Restore Database";
            this.btnRestoreDatabase.UseVisualStyleBackColor = true;
            this.btnRestoreDatabase.Click += new System.EventHandler(this.btnRestoreDatabase_Click);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(29, 142);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(63, 13);
            this.label38.TabIndex = 9;
            this.label38.Text = "Restore File";
            // 
            // txtRestoreFile
            // 
            this.txtRestoreFile.Location = new System.Drawing.Point(126, 139);
            this.txtRestoreFile.Name = "txtRestoreFile";
            this.txtRestoreFile.Size = new System.Drawing.Size(279, 20);
            this.txtRestoreFile.TabIndex = 8;
            // 
            // cboRestoreServers
            // 
            this.cboRestoreServers.FormattingEnabled = true;
            this.cboRestoreServers.Location = new System.Drawing.Point(126, 10);
            this.cboRestoreServers.Name = "cboRestoreServers";
            this.cboRestoreServers.Size = new System.Drawing.Size(351, 21);
            this.cboRestoreServers.TabIndex = 3;
            this.cboRestoreServers.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
        }

        #endregion
    }
}
