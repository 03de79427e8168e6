/*
 * Lays out the configuration settings panel and the create/update tabs for configuration, events
 * and COMDB databases, and wires their click, selection and authentication handlers.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.Database;
using VelriRex.Logging;
using Microsoft.SqlServer.Server;
using Microsoft.Win32;
using CardAccess.Settings;


namespace caDBUtils30
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Button images come from the form's resource file, so each name passed to GetObject must
		/// match a resource entry.
		/// </summary>
		private void InitializeComponentPart2()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));    

			//			
			// ugrpbxConfigSettings.Panel
			//
			this.ugrpbxConfigSettings.Controls.Add(this.txtPWD);
			this.ugrpbxConfigSettings.Controls.Add(this.txtUID);
			this.ugrpbxConfigSettings.Controls.Add(this.lblPWD);
			this.ugrpbxConfigSettings.Controls.Add(this.lblUID);
			this.ugrpbxConfigSettings.Controls.Add(this.lblconfigdb);
			this.ugrpbxConfigSettings.Controls.Add(this.cboConfigServers);
			this.ugrpbxConfigSettings.Controls.Add(this.label1);
			this.ugrpbxConfigSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugrpbxConfigSettings.Location = new System.Drawing.Point(3, 19);
			this.ugrpbxConfigSettings.Name = "ugrpbxConfigSettings";
			this.ugrpbxConfigSettings.Size = new System.Drawing.Size(531, 229);
			this.ugrpbxConfigSettings.TabIndex = 0;
			//
			// buttonLiveConfigVer
			//
			this.buttonLiveConfigVer.Image = ((System.Drawing.Image)(resources.GetObject("buttonLiveConfigVer.Image")));
			this.buttonLiveConfigVer.Location = new System.Drawing.Point(498, 116);
			this.buttonLiveConfigVer.Name = "buttonLiveConfigVer";
			this.buttonLiveConfigVer.Size = new System.Drawing.Size(30, 25);
			this.buttonLiveConfigVer.TabIndex = 65;
			this.buttonLiveConfigVer.Tag = "";
			this.buttonLiveConfigVer.UseVisualStyleBackColor = true;
			this.buttonLiveConfigVer.Click += new System.EventHandler(this.buttonLiveConfigVer_Click);
			//
			// btnConnectionRefreshLiveConfigDB
			//
			this.btnConnectionRefreshLiveConfigDB.Image = ((System.Drawing.Image)(resources.GetObject("btnConnectionRefreshLiveConfigDB.Image")));
			this.btnConnectionRefreshLiveConfigDB.Location = new System.Drawing.Point(469, 116);
			this.btnConnectionRefreshLiveConfigDB.Name = "btnConnectionRefreshLiveConfigDB";
			this.btnConnectionRefreshLiveConfigDB.Size = new System.Drawing.Size(30, 25);
			this.btnConnectionRefreshLiveConfigDB.TabIndex = 65;
			this.btnConnectionRefreshLiveConfigDB.Tag = "";
			this.btnConnectionRefreshLiveConfigDB.UseVisualStyleBackColor = true;
			this.btnConnectionRefreshLiveConfigDB.Click += new System.EventHandler(this.btnConnectionRefreshLiveConfigDB_Click);
			//
			// cboConfigDatabases
			//
			this.cboConfigDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboConfigDatabases.FormattingEnabled = true;
			this.cboConfigDatabases.Location = new System.Drawing.Point(111, 119);
			this.cboConfigDatabases.Name = "cboConfigDatabases";
			this.cboConfigDatabases.Size = new System.Drawing.Size(352, 21);
			this.cboConfigDatabases.TabIndex = 11;
			//
			// btnConfigSaveSettings
			//
			this.btnConfigSaveSettings.Location = new System.Drawing.Point(291, 152);
			this.btnConfigSaveSettings.Name = "btnConfigSaveSettings";
			this.btnConfigSaveSettings.Size = new System.Drawing.Size(172, 34);
			this.btnConfigSaveSettings.TabIndex = 10;
			this.btnConfigSaveSettings.Text = "Save Settings";
			this.btnConfigSaveSettings.UseVisualStyleBackColor = true;
			this.btnConfigSaveSettings.Click += new System.EventHandler(this.btnConfigSaveSettings_Click);
			//
			// rdoConfigSQL
			//
			this.rdoConfigSQL.AutoSize = true;
			this.rdoConfigSQL.Checked = true;
			this.rdoConfigSQL.Location = new System.Drawing.Point(268, 45);
			this.rdoConfigSQL.Name = "rdoConfigSQL";
			this.rdoConfigSQL.Size = new System.Drawing.Size(150, 17);
			this.rdoConfigSQL.TabIndex = 9;
			this.rdoConfigSQL.TabStop = true;
			this.rdoConfigSQL.Text = "SQL Server authentication";
			this.rdoConfigSQL.UseVisualStyleBackColor = true;
			//
			// rdoConfigWinAuth
			//
			this.rdoConfigWinAuth.AutoSize = true;
			this.rdoConfigWinAuth.Location = new System.Drawing.Point(111, 45);
			this.rdoConfigWinAuth.Name = "rdoConfigWinAuth";
			this.rdoConfigWinAuth.Size = new System.Drawing.Size(139, 17);
			this.rdoConfigWinAuth.TabIndex = 8;
			this.rdoConfigWinAuth.Text = "Windows authentication";
			this.rdoConfigWinAuth.UseVisualStyleBackColor = true;
			//
			// txtPWD
			//
			this.txtPWD.Location = new System.Drawing.Point(268, 92);
			this.txtPWD.Name = "txtPWD";
			this.txtPWD.PasswordChar = '*';
			this.txtPWD.Size = new System.Drawing.Size(195, 20);
			this.txtPWD.TabIndex = 7;
			//
			// txtUID
			//
			this.txtUID.Enabled = false;
			this.txtUID.Location = new System.Drawing.Point(268, 68);
			this.txtUID.Name = "txtUID";
			this.txtUID.Size = new System.Drawing.Size(195, 20);
			this.txtUID.TabIndex = 6;
			this.txtUID.Text = "solvetra";
			//
			// lblPWD
			//
			this.lblPWD.AutoSize = true;
			this.lblPWD.Location = new System.Drawing.Point(184, 95);
			this.lblPWD.Name = "lblPWD";
			this.lblPWD.Size = new System.Drawing.Size(59, 13);
			this.lblPWD.TabIndex = 5;
			this.lblPWD.Text = "Password :";
			//
			// lblUID
			//
			this.lblUID.AutoSize = true;
			this.lblUID.Location = new System.Drawing.Point(185, 71);
			this.lblUID.Name = "lblUID";
			this.lblUID.Size = new System.Drawing.Size(64, 13);
			this.lblUID.TabIndex = 4;
			this.lblUID.Text = "User name :";
			//
			// lblconfigdb
			//
			this.lblconfigdb.AutoSize = true;
			this.lblconfigdb.Location = new System.Drawing.Point(28, 122);
			this.lblconfigdb.Name = "lblconfigdb";
			this.lblconfigdb.Size = new System.Drawing.Size(59, 13);
			this.lblconfigdb.TabIndex = 2;
			this.lblconfigdb.Text = "Database :";
			//
			// cboConfigServers
			//
			this.cboConfigServers.FormattingEnabled = true;
			this.cboConfigServers.Location = new System.Drawing.Point(111, 16);
			this.cboConfigServers.Name = "cboConfigServers";
			this.cboConfigServers.Size = new System.Drawing.Size(352, 21);
			this.cboConfigServers.TabIndex = 1;
			this.cboConfigServers.SelectedIndexChanged += new System.EventHandler(this.cboConfigServers_SelectedIndexChanged);
			this.cboConfigServers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(28, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "SQL Server :";
			//			
			// tpCreateUpdate
			//			
			this.tpCreateUpdate.Controls.Add(this.tcEvents);
			this.tpCreateUpdate.Controls.Add(this.tcConfig);
			this.tpCreateUpdate.Location = new System.Drawing.Point(4, 22);
			this.tpCreateUpdate.Name = "tpCreateUpdate";
			this.tpCreateUpdate.Padding = new System.Windows.Forms.Padding(3);
			this.tpCreateUpdate.Size = new System.Drawing.Size(543, 607);
			this.tpCreateUpdate.TabIndex = 6;
			this.tpCreateUpdate.Text = "Database Create/Update";
			this.tpCreateUpdate.UseVisualStyleBackColor = true;
			//			
			// tcEvents			
			//			
			this.tcEvents.Controls.Add(this.tpEventsCreate);
			this.tcEvents.Controls.Add(this.tpEventsUpdate);
			this.tcEvents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcEvents.Location = new System.Drawing.Point(3, 299);
			this.tcEvents.Name = "tcEvents";
			this.tcEvents.SelectedIndex = 0;
			this.tcEvents.Size = new System.Drawing.Size(537, 305);
			this.tcEvents.TabIndex = 1;
			//			
			// tpEventsCreate
			//			
			this.tpEventsCreate.Controls.Add(this.ugrpbxEventsCreate);
			this.tpEventsCreate.Location = new System.Drawing.Point(4, 22);
			this.tpEventsCreate.Name = "tpEventsCreate";
			this.tpEventsCreate.Padding = new System.Windows.Forms.Padding(3);
			this.tpEventsCreate.Size = new System.Drawing.Size(529, 279);
			this.tpEventsCreate.TabIndex = 0;
			this.tpEventsCreate.Text = "Create Events Database";
			this.tpEventsCreate.UseVisualStyleBackColor = true;
			//			
			// ugrpbxEventsCreate		
			//			
			this.ugrpbxEventsCreate.Controls.Add(this.ugrpbxEventsCreate1);
			this.ugrpbxEventsCreate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugrpbxEventsCreate.ExpandedSize = new System.Drawing.Size(523, 273);
			this.ugrpbxEventsCreate.Location = new System.Drawing.Point(3, 3);
			this.ugrpbxEventsCreate.Name = "ugrpbxEventsCreate";
			this.ugrpbxEventsCreate.Size = new System.Drawing.Size(523, 273);
			this.ugrpbxEventsCreate.TabIndex = 3;
			this.ugrpbxEventsCreate.Text = "Create Events Database";
			//			
			// ugrpbxEventsCreate1.Panel		
			//			
			this.ugrpbxEventsCreate1.Controls.Add(this.label46);
			this.ugrpbxEventsCreate1.Controls.Add(this.label47);
			this.ugrpbxEventsCreate1.Controls.Add(this.txtCreateEventsPwd);
			this.ugrpbxEventsCreate1.Controls.Add(this.txtCreateEventsUser);
			this.ugrpbxEventsCreate1.Controls.Add(this.label48);
			this.ugrpbxEventsCreate1.Controls.Add(this.rdoBtnCreateEventsWinAuth);
			this.ugrpbxEventsCreate1.Controls.Add(this.rdoBtnCreateEventsSQLAuth);
			this.ugrpbxEventsCreate1.Controls.Add(this.btnEventsBrowse);
			this.ugrpbxEventsCreate1.Controls.Add(this.pgEvents);
			this.ugrpbxEventsCreate1.Controls.Add(this.lblEventsStatus);
			this.ugrpbxEventsCreate1.Controls.Add(this.btnCreateEventsDB);
			this.ugrpbxEventsCreate1.Controls.Add(this.label5);
			this.ugrpbxEventsCreate1.Controls.Add(this.txtEventsDBPath);
			this.ugrpbxEventsCreate1.Controls.Add(this.txtArchiveEventsDBName);
			this.ugrpbxEventsCreate1.Controls.Add(this.txtLiveEventsDBName);
			this.ugrpbxEventsCreate1.Controls.Add(this.chkArchiveEvents);
			this.ugrpbxEventsCreate1.Controls.Add(this.chkLiveEvents);
			this.ugrpbxEventsCreate1.Controls.Add(this.cboEventsServer1);
			this.ugrpbxEventsCreate1.Controls.Add(this.label10);
			this.ugrpbxEventsCreate1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugrpbxEventsCreate1.Location = new System.Drawing.Point(3, 19);
			this.ugrpbxEventsCreate1.Name = "ugrpbxEventsCreate1";
			this.ugrpbxEventsCreate1.Size = new System.Drawing.Size(517, 251);
			this.ugrpbxEventsCreate1.TabIndex = 0;
			//			
			// label46		
			//			
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(280, 138);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(83, 13);
			this.label46.TabIndex = 55;
			this.label46.Text = "SQL Password :";
			//			
			// label47		
			//			
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(29, 134);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(90, 13);
			this.label47.TabIndex = 54;
			this.label47.Text = "SQL User Name :";
			//			
			// txtCreateEventsPwd		
			//			
			this.txtCreateEventsPwd.Enabled = false;
			this.txtCreateEventsPwd.Location = new System.Drawing.Point(368, 134);
			this.txtCreateEventsPwd.Name = "txtCreateEventsPwd";
			this.txtCreateEventsPwd.PasswordChar = '*';
			this.txtCreateEventsPwd.Size = new System.Drawing.Size(95, 20);
			this.txtCreateEventsPwd.TabIndex = 52;
			//			
			// txtCreateEventsUser		
			//			
			this.txtCreateEventsUser.Enabled = false;
			this.txtCreateEventsUser.Location = new System.Drawing.Point(172, 134);
			this.txtCreateEventsUser.Name = "txtCreateEventsUser";
			this.txtCreateEventsUser.Size = new System.Drawing.Size(100, 20);
			this.txtCreateEventsUser.TabIndex = 51;
			//			
			// label48		
			//			
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(29, 111);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(75, 13);
			this.label48.TabIndex = 53;
			this.label48.Text = "Authentication";
			//			
			// rdoBtnCreateEventsWinAuth		
			//			
			this.rdoBtnCreateEventsWinAuth.AutoSize = true;
			this.rdoBtnCreateEventsWinAuth.Location = new System.Drawing.Point(347, 111);
			this.rdoBtnCreateEventsWinAuth.Name = "rdoBtnCreateEventsWinAuth";
			this.rdoBtnCreateEventsWinAuth.Size = new System.Drawing.Size(140, 17);
			this.rdoBtnCreateEventsWinAuth.TabIndex = 50;
			this.rdoBtnCreateEventsWinAuth.TabStop = true;
			this.rdoBtnCreateEventsWinAuth.Text = "Windows Authentication";
			this.rdoBtnCreateEventsWinAuth.UseVisualStyleBackColor = true;
			this.rdoBtnCreateEventsWinAuth.CheckedChanged += new System.EventHandler(this.rdoBtnCreateEventsWinAuth_CheckedChanged);
			//			
			// rdoBtnCreateEventsSQLAuth		
			//			
			this.rdoBtnCreateEventsSQLAuth.AutoSize = true;
			this.rdoBtnCreateEventsSQLAuth.Location = new System.Drawing.Point(172, 111);
			this.rdoBtnCreateEventsSQLAuth.Name = "rdoBtnCreateEventsSQLAuth";
			this.rdoBtnCreateEventsSQLAuth.Size = new System.Drawing.Size(158, 17);
			this.rdoBtnCreateEventsSQLAuth.TabIndex = 49;
			this.rdoBtnCreateEventsSQLAuth.Text = "SQL Authentication (default)";
			this.rdoBtnCreateEventsSQLAuth.UseVisualStyleBackColor = true;
			this.rdoBtnCreateEventsSQLAuth.CheckedChanged += new System.EventHandler(this.rdoBtnCreateEventsSQLAuth_CheckedChanged);
			//			
			// btnEventsBrowse		
			//			
			this.btnEventsBrowse.Location = new System.Drawing.Point(468, 80);
			this.btnEventsBrowse.Name = "btnEventsBrowse";
			this.btnEventsBrowse.Size = new System.Drawing.Size(32, 23);
			this.btnEventsBrowse.TabIndex = 14;
			this.btnEventsBrowse.Text = "...";
			this.btnEventsBrowse.UseVisualStyleBackColor = true;
			this.btnEventsBrowse.Click += new System.EventHandler(this.btnEventsBrowse_Click);
			//			
			// pgEvents		
			//			
			this.pgEvents.Location = new System.Drawing.Point(32, 184);
			this.pgEvents.Name = "pgEvents";
			this.pgEvents.Size = new System.Drawing.Size(431, 23);
			this.pgEvents.TabIndex = 13;
			//			
			// lblEventsStatus		
			//			
			this.lblEventsStatus.AutoSize = true;
			this.lblEventsStatus.Location = new System.Drawing.Point(36, 168);
			this.lblEventsStatus.Name = "lblEventsStatus";
			this.lblEventsStatus.Size = new System.Drawing.Size(61, 13);
			this.lblEventsStatus.TabIndex = 12;
			this.lblEventsStatus.Text = "Status Text";
			//			
			// btnCreateEventsDB		
			//			
			this.btnCreateEventsDB.Location = new System.Drawing.Point(291, 212);
			this.btnCreateEventsDB.Name = "btnCreateEventsDB";
			this.btnCreateEventsDB.Size = new System.Drawing.Size(172, 34);
			this.btnCreateEventsDB.TabIndex = 11;
			this.btnCreateEventsDB.Text = "Create Database(s)";
			this.btnCreateEventsDB.UseVisualStyleBackColor = true;
			this.btnCreateEventsDB.Click += new System.EventHandler(this.btnCreateEventsDB_Click);
			//			
			// label5		
			//			
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(28, 85);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Database Path :";
			//			
			// txtEventsDBPath		
			//			
			this.txtEventsDBPath.Location = new System.Drawing.Point(171, 82);
			this.txtEventsDBPath.Name = "txtEventsDBPath";
			this.txtEventsDBPath.Size = new System.Drawing.Size(292, 20);
			this.txtEventsDBPath.TabIndex = 8;
			//			
			// txtArchiveEventsDBName		
			//			
			this.txtArchiveEventsDBName.Enabled = false;
			this.txtArchiveEventsDBName.Location = new System.Drawing.Point(171, 56);
			this.txtArchiveEventsDBName.MaxLength = 50;
			this.txtArchiveEventsDBName.Name = "txtArchiveEventsDBName";
			this.txtArchiveEventsDBName.Size = new System.Drawing.Size(292, 20);
			this.txtArchiveEventsDBName.TabIndex = 7;
			//			
			// txtLiveEventsDBName		
			//			
			this.txtLiveEventsDBName.Enabled = false;
			this.txtLiveEventsDBName.Location = new System.Drawing.Point(171, 28);
			this.txtLiveEventsDBName.MaxLength = 50;
			this.txtLiveEventsDBName.Name = "txtLiveEventsDBName";
			this.txtLiveEventsDBName.Size = new System.Drawing.Size(292, 20);
			this.txtLiveEventsDBName.TabIndex = 6;
			//			
			// chkArchiveEvents		
			//			
			this.chkArchiveEvents.AutoSize = true;
			this.chkArchiveEvents.Location = new System.Drawing.Point(31, 57);
			this.chkArchiveEvents.Name = "chkArchiveEvents";
			this.chkArchiveEvents.Size = new System.Drawing.Size(98, 17);
			this.chkArchiveEvents.TabIndex = 5;
			this.chkArchiveEvents.Text = "Archive Events";
			this.chkArchiveEvents.UseVisualStyleBackColor = true;
			//			
			// chkLiveEvents		
			//			
			this.chkLiveEvents.AutoSize = true;
			this.chkLiveEvents.Location = new System.Drawing.Point(31, 28);
			this.chkLiveEvents.Name = "chkLiveEvents";
			this.chkLiveEvents.Size = new System.Drawing.Size(82, 17);
			this.chkLiveEvents.TabIndex = 4;
			this.chkLiveEvents.Text = "Live Events";
			this.chkLiveEvents.UseVisualStyleBackColor = true;
			//			
			// cboEventsServer1		
			//			
			this.cboEventsServer1.FormattingEnabled = true;
			this.cboEventsServer1.Location = new System.Drawing.Point(110, 1);
			this.cboEventsServer1.Name = "cboEventsServer1";
			this.cboEventsServer1.Size = new System.Drawing.Size(353, 21);
			this.cboEventsServer1.TabIndex = 3;
			this.cboEventsServer1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
			//			
			// label10		
			//			
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(28, 5);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "SQL Server :";
			//			
			// tpEventsUpdate		
			//			
			this.tpEventsUpdate.Controls.Add(this.ugrpbxEventsUpdate);
			this.tpEventsUpdate.Location = new System.Drawing.Point(4, 22);
			this.tpEventsUpdate.Name = "tpEventsUpdate";
			this.tpEventsUpdate.Padding = new System.Windows.Forms.Padding(3);
			this.tpEventsUpdate.Size = new System.Drawing.Size(529, 279);
			this.tpEventsUpdate.TabIndex = 1;
			this.tpEventsUpdate.Text = "Update Events Database";
			this.tpEventsUpdate.UseVisualStyleBackColor = true;
			//			
			// ugrpbxEventsUpdate		
			//			
			this.ugrpbxEventsUpdate.Controls.Add(this.ultraExpandableGroupBoxPanel4);
			this.ugrpbxEventsUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugrpbxEventsUpdate.ExpandedSize = new System.Drawing.Size(523, 273);
			this.ugrpbxEventsUpdate.Location = new System.Drawing.Point(3, 3);
			this.ugrpbxEventsUpdate.Name = "ugrpbxEventsUpdate";
			this.ugrpbxEventsUpdate.Size = new System.Drawing.Size(523, 273);
			this.ugrpbxEventsUpdate.TabIndex = 4;
			this.ugrpbxEventsUpdate.Text = "Update Events Database ";
			//			
			// ultraExpandableGroupBoxPanel4.Panel			
			//			
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.btnEventDbVer);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.btnUpdateEventDbRefresh);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.label51);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.label52);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.txtUpdateEventsPwd);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.txtUpdateEventsUser);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.label53);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.rdoBtnUpdateEventsWinAuth);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.rdoBtnUpdateEventsSQLAuth);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.pgEvents1);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.lblEventsStatus1);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.btnEventsUpdate);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.cboEventsDatabase1);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.label11);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.cboEventsServer2);
			this.ultraExpandableGroupBoxPanel4.Controls.Add(this.label16);
			this.ultraExpandableGroupBoxPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(3, 19);
			this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
			this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(517, 251);
			this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
			//
			// btnEventDbVer
			//
			this.btnEventDbVer.Image = ((System.Drawing.Image)(resources.GetObject("btnEventDbVer.Image")));
			this.btnEventDbVer.Location = new System.Drawing.Point(475, 51);
			this.btnEventDbVer.Name = "btnEventDbVer";
			this.btnEventDbVer.Size = new System.Drawing.Size(30, 25);
			this.btnEventDbVer.TabIndex = 71;
			this.btnEventDbVer.Tag = "";
			this.btnEventDbVer.UseVisualStyleBackColor = true;
			this.btnEventDbVer.Click += new System.EventHandler(this.btnEventDbVer_Click);
			//			
			// btnUpdateEventDbRefresh		
			//			
			this.btnUpdateEventDbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateEventDbRefresh.Image")));
			this.btnUpdateEventDbRefresh.Location = new System.Drawing.Point(445, 51);
			this.btnUpdateEventDbRefresh.Name = "btnUpdateEventDbRefresh";
			this.btnUpdateEventDbRefresh.Size = new System.Drawing.Size(30, 25);
			this.btnUpdateEventDbRefresh.TabIndex = 70;
			this.btnUpdateEventDbRefresh.Tag = "";
			this.btnUpdateEventDbRefresh.UseVisualStyleBackColor = true;
			this.btnUpdateEventDbRefresh.Click += new System.EventHandler(this.btnUpdateEventDbRefresh_Click);
			this.btnUpdateEventDbRefresh.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnUpdateEventDbRefresh_MouseClick);
			//			
			// label51		
			//			
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(280, 127);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(83, 13);
			this.label51.TabIndex = 69;
			this.label51.Text = "SQL Password :";
			//			
			// label52		
			//			
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(29, 123);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(90, 13);
			this.label52.TabIndex = 68;
			this.label52.Text = "SQL User Name :";
			//			
			// txtUpdateEventsPwd		
			//			
			this.txtUpdateEventsPwd.Location = new System.Drawing.Point(368, 123);
			this.txtUpdateEventsPwd.Name = "txtUpdateEventsPwd";
			this.txtUpdateEventsPwd.PasswordChar = '*';
			this.txtUpdateEventsPwd.Size = new System.Drawing.Size(95, 20);
			this.txtUpdateEventsPwd.TabIndex = 66;
			//			
			// txtUpdateEventsUser		
			//			
			this.txtUpdateEventsUser.Enabled = false;
			this.txtUpdateEventsUser.Location = new System.Drawing.Point(172, 123);
			this.txtUpdateEventsUser.Name = "txtUpdateEventsUser";
			this.txtUpdateEventsUser.Size = new System.Drawing.Size(100, 20);
			this.txtUpdateEventsUser.TabIndex = 65;
			this.txtUpdateEventsUser.Text = "solvetra";
			//			
			// label53		
			//			
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(29, 100);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(75, 13);
			this.label53.TabIndex = 67;
			this.label53.Text = "Authentication";
			//			
			// rdoBtnUpdateEventsWinAuth		
			//			
			this.rdoBtnUpdateEventsWinAuth.AutoSize = true;
			this.rdoBtnUpdateEventsWinAuth.Location = new System.Drawing.Point(307, 100);
			this.rdoBtnUpdateEventsWinAuth.Name = "rdoBtnUpdateEventsWinAuth";
			this.rdoBtnUpdateEventsWinAuth.Size = new System.Drawing.Size(140, 17);
			this.rdoBtnUpdateEventsWinAuth.TabIndex = 64;
			this.rdoBtnUpdateEventsWinAuth.Text = "Windows Authentication";
			this.rdoBtnUpdateEventsWinAuth.UseVisualStyleBackColor = true;
			this.rdoBtnUpdateEventsWinAuth.CheckedChanged += new System.EventHandler(this.rdoBtnUpdateEventsWinAuth_CheckedChanged);
			//			
			// rdoBtnUpdateEventsSQLAuth		
			//			
			this.rdoBtnUpdateEventsSQLAuth.AutoSize = true;
			this.rdoBtnUpdateEventsSQLAuth.Location = new System.Drawing.Point(172, 100);
			this.rdoBtnUpdateEventsSQLAuth.Name = "rdoBtnUpdateEventsSQLAuth";
			this.rdoBtnUpdateEventsSQLAuth.Size = new System.Drawing.Size(117, 17);
			this.rdoBtnUpdateEventsSQLAuth.TabIndex = 63;
			this.rdoBtnUpdateEventsSQLAuth.Text = "SQL Authentication";
			this.rdoBtnUpdateEventsSQLAuth.UseVisualStyleBackColor = true;
			this.rdoBtnUpdateEventsSQLAuth.CheckedChanged += new System.EventHandler(this.rdoBtnUpdateEventsSQLAuth_CheckedChanged);
			//			
			// pgEvents1		
			//			
			this.pgEvents1.Location = new System.Drawing.Point(31, 171);
			this.pgEvents1.Name = "pgEvents1";
			this.pgEvents1.Size = new System.Drawing.Size(445, 23);
			this.pgEvents1.TabIndex = 15;
			//			
			// lblEventsStatus1		
			//			
			this.lblEventsStatus1.AutoSize = true;
			this.lblEventsStatus1.Location = new System.Drawing.Point(35, 155);
			this.lblEventsStatus1.Name = "lblEventsStatus1";
			this.lblEventsStatus1.Size = new System.Drawing.Size(61, 13);
			this.lblEventsStatus1.TabIndex = 14;
			this.lblEventsStatus1.Text = "Status Text";
			//			
			// btnEventsUpdate		
			//			
			this.btnEventsUpdate.Location = new System.Drawing.Point(305, 200);
			this.btnEventsUpdate.Name = "btnEventsUpdate";
			this.btnEventsUpdate.Size = new System.Drawing.Size(172, 34);
			this.btnEventsUpdate.TabIndex = 10;
			this.btnEventsUpdate.Text = "Update Database";
			this.btnEventsUpdate.UseVisualStyleBackColor = true;
			this.btnEventsUpdate.Click += new System.EventHandler(this.btnEventsUpdate_Click);
			//			
			// cboEventsDatabase1		
			//			
			this.cboEventsDatabase1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEventsDatabase1.FormattingEnabled = true;
			this.cboEventsDatabase1.Location = new System.Drawing.Point(111, 54);
			this.cboEventsDatabase1.Name = "cboEventsDatabase1";
			this.cboEventsDatabase1.Size = new System.Drawing.Size(333, 21);
			this.cboEventsDatabase1.TabIndex = 3;
			//			
			// label11		
			//			
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(28, 57);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(59, 13);
			this.label11.TabIndex = 2;
			this.label11.Text = "Database :";
			//			
			// cboEventsServer2		
			//			
			this.cboEventsServer2.FormattingEnabled = true;
			this.cboEventsServer2.Location = new System.Drawing.Point(111, 16);
			this.cboEventsServer2.Name = "cboEventsServer2";
			this.cboEventsServer2.Size = new System.Drawing.Size(364, 21);
			this.cboEventsServer2.TabIndex = 1;
			this.cboEventsServer2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
			//			
			// label16		
			//			
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(28, 19);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(68, 13);
			this.label16.TabIndex = 0;
			this.label16.Text = "SQL Server :";			
			//			
			// tcConfig			
			//			
			this.tcConfig.Controls.Add(this.tpConfigCreate);
			this.tcConfig.Controls.Add(this.tpConfigUpdate);
			this.tcConfig.Dock = System.Windows.Forms.DockStyle.Top;
			this.tcConfig.Location = new System.Drawing.Point(3, 3);
			this.tcConfig.Name = "tcConfig";
			this.tcConfig.SelectedIndex = 0;
			this.tcConfig.Size = new System.Drawing.Size(537, 296);
			this.tcConfig.TabIndex = 0;
			//			
			// tpConfigCreate			
			//			
			this.tpConfigCreate.Controls.Add(this.ugrpConfigCreate);
			this.tpConfigCreate.Location = new System.Drawing.Point(4, 22);
			this.tpConfigCreate.Name = "tpConfigCreate";
			this.tpConfigCreate.Padding = new System.Windows.Forms.Padding(3);
			this.tpConfigCreate.Size = new System.Drawing.Size(529, 270);
			this.tpConfigCreate.TabIndex = 0;
			this.tpConfigCreate.Text = "Create Configuration Database";
			this.tpConfigCreate.UseVisualStyleBackColor = true;
			//			
			// ugrpConfigCreate		
			//			
			this.ugrpConfigCreate.Controls.Add(this.ugrpbxConfigCreate);
			this.ugrpConfigCreate.Dock = System.Windows.Forms.DockStyle.Top;
			this.ugrpConfigCreate.ExpandedSize = new System.Drawing.Size(523, 262);
			this.ugrpConfigCreate.Location = new System.Drawing.Point(3, 3);
			this.ugrpConfigCreate.Name = "ugrpConfigCreate";
			this.ugrpConfigCreate.Size = new System.Drawing.Size(523, 262);
			this.ugrpConfigCreate.TabIndex = 2;
			this.ugrpConfigCreate.Text = "Create Configuration Database";
			//			
			// ugrpbxConfigCreate.Panel			
			//			
			this.ugrpbxConfigCreate.Controls.Add(this.label40);
			this.ugrpbxConfigCreate.Controls.Add(this.label42);
			this.ugrpbxConfigCreate.Controls.Add(this.txtCreateConfigPwd);
			this.ugrpbxConfigCreate.Controls.Add(this.txtCreateConfigUser);
			this.ugrpbxConfigCreate.Controls.Add(this.label44);
			this.ugrpbxConfigCreate.Controls.Add(this.rdoBtnCreateConfigWinAuth);
			this.ugrpbxConfigCreate.Controls.Add(this.rdoBtnCreateConfigSQLAuth);
			this.ugrpbxConfigCreate.Controls.Add(this.label4);
			this.ugrpbxConfigCreate.Controls.Add(this.btnConfigBrowse);
			this.ugrpbxConfigCreate.Controls.Add(this.pgConfigcreate);
			this.ugrpbxConfigCreate.Controls.Add(this.lblConfigStatus);
			this.ugrpbxConfigCreate.Controls.Add(this.btnCreateConfigDB);
			this.ugrpbxConfigCreate.Controls.Add(this.label3);
			this.ugrpbxConfigCreate.Controls.Add(this.txtConfigDBPath);
			this.ugrpbxConfigCreate.Controls.Add(this.txtArchiveConfigDBName);
			this.ugrpbxConfigCreate.Controls.Add(this.txtLiveConfigDBName);
			this.ugrpbxConfigCreate.Controls.Add(this.chkArchiveConfig);
			this.ugrpbxConfigCreate.Controls.Add(this.chkLiveConfig);
			this.ugrpbxConfigCreate.Controls.Add(this.cboConfigServers1);
			this.ugrpbxConfigCreate.Controls.Add(this.label2);
			this.ugrpbxConfigCreate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugrpbxConfigCreate.Location = new System.Drawing.Point(3, 19);
			this.ugrpbxConfigCreate.Name = "ugrpbxConfigCreate";
			this.ugrpbxConfigCreate.Size = new System.Drawing.Size(517, 240);
			this.ugrpbxConfigCreate.TabIndex = 0;
			//			
			// label40		
			//			
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(279, 137);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(83, 13);
			this.label40.TabIndex = 48;
			this.label40.Text = "SQL Password :";
			//			
			// label42		
			//			
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(28, 133);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(90, 13);
			this.label42.TabIndex = 47;
			this.label42.Text = "SQL User Name :";
			//			
			// txtCreateConfigPwd		
			//			
			this.txtCreateConfigPwd.Enabled = false;
			this.txtCreateConfigPwd.Location = new System.Drawing.Point(367, 133);
			this.txtCreateConfigPwd.Name = "txtCreateConfigPwd";
			this.txtCreateConfigPwd.PasswordChar = '*';
			this.txtCreateConfigPwd.Size = new System.Drawing.Size(96, 20);
			this.txtCreateConfigPwd.TabIndex = 45;
			//			
			// txtCreateConfigUser		
			//			
			this.txtCreateConfigUser.Enabled = false;
			this.txtCreateConfigUser.Location = new System.Drawing.Point(171, 133);
			this.txtCreateConfigUser.Name = "txtCreateConfigUser";
			this.txtCreateConfigUser.Size = new System.Drawing.Size(100, 20);
			this.txtCreateConfigUser.TabIndex = 44;
			//			
			// label44		
			//			
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(28, 110);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(75, 13);
			this.label44.TabIndex = 46;
			this.label44.Text = "Authentication";
			//			
			// rdoBtnCreateConfigWinAuth		
			//			
			this.rdoBtnCreateConfigWinAuth.AutoSize = true;
			this.rdoBtnCreateConfigWinAuth.Location = new System.Drawing.Point(346, 110);
			this.rdoBtnCreateConfigWinAuth.Name = "rdoBtnCreateConfigWinAuth";
			this.rdoBtnCreateConfigWinAuth.Size = new System.Drawing.Size(140, 17);
			this.rdoBtnCreateConfigWinAuth.TabIndex = 43;
			this.rdoBtnCreateConfigWinAuth.TabStop = true;
			this.rdoBtnCreateConfigWinAuth.Text = "Windows Authentication";
			this.rdoBtnCreateConfigWinAuth.UseVisualStyleBackColor = true;
			this.rdoBtnCreateConfigWinAuth.CheckedChanged += new System.EventHandler(this.rdoBtnCreateConfigWinAuth_CheckedChanged);
			//			
			// rdoBtnCreateConfigSQLAuth		
			//			
			this.rdoBtnCreateConfigSQLAuth.AutoSize = true;
			this.rdoBtnCreateConfigSQLAuth.Location = new System.Drawing.Point(171, 110);
			this.rdoBtnCreateConfigSQLAuth.Name = "rdoBtnCreateConfigSQLAuth";
			this.rdoBtnCreateConfigSQLAuth.Size = new System.Drawing.Size(158, 17);
			this.rdoBtnCreateConfigSQLAuth.TabIndex = 42;
			this.rdoBtnCreateConfigSQLAuth.Text = "SQL Authentication (default)";
			this.rdoBtnCreateConfigSQLAuth.UseVisualStyleBackColor = true;
			this.rdoBtnCreateConfigSQLAuth.CheckedChanged += new System.EventHandler(this.rdoBtnCreateConfigSQLAuth_CheckedChanged);
			//			
			// label4		
			//			
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(28, 158);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 13);
			this.label4.TabIndex = 15;
			this.label4.Text = "Status:";
			//			
			// btnConfigBrowse		
			//			
			this.btnConfigBrowse.Location = new System.Drawing.Point(468, 80);
			this.btnConfigBrowse.Name = "btnConfigBrowse";
			this.btnConfigBrowse.Size = new System.Drawing.Size(32, 23);
			this.btnConfigBrowse.TabIndex = 14;
			this.btnConfigBrowse.Text = "...";
			this.btnConfigBrowse.UseVisualStyleBackColor = true;
			this.btnConfigBrowse.Click += new System.EventHandler(this.btnConfigBrowse_Click);
			//			
			// pgConfigcreate		
			//			
			this.pgConfigcreate.Location = new System.Drawing.Point(31, 174);
			this.pgConfigcreate.Name = "pgConfigcreate";
			this.pgConfigcreate.Size = new System.Drawing.Size(432, 23);
			this.pgConfigcreate.TabIndex = 13;
			//			
			// lblConfigStatus		
			//			
			this.lblConfigStatus.AutoSize = true;
			this.lblConfigStatus.Location = new System.Drawing.Point(81, 158);
			this.lblConfigStatus.Name = "lblConfigStatus";
			this.lblConfigStatus.Size = new System.Drawing.Size(61, 13);
			this.lblConfigStatus.TabIndex = 12;
			this.lblConfigStatus.Text = "Status Text";
			//			
			// btnCreateConfigDB		
			//			
			this.btnCreateConfigDB.Location = new System.Drawing.Point(291, 202);
			this.btnCreateConfigDB.Name = "btnCreateConfigDB";
			this.btnCreateConfigDB.Size = new System.Drawing.Size(172, 34);
			this.btnCreateConfigDB.TabIndex = 11;
			this.btnCreateConfigDB.Text = "Create Database(s)";
			this.btnCreateConfigDB.UseVisualStyleBackColor = true;
			this.btnCreateConfigDB.Click += new System.EventHandler(this.btnCreateConfigDB_Click);
			//			
			// label3		
			//			
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(28, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(84, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Database Path :";
			//			
			// txtConfigDBPath		
			//			
			this.txtConfigDBPath.Location = new System.Drawing.Point(171, 81);
			this.txtConfigDBPath.Name = "txtConfigDBPath";
			this.txtConfigDBPath.Size = new System.Drawing.Size(292, 20);
			this.txtConfigDBPath.TabIndex = 8;
			//			
			// txtArchiveConfigDBName		
			//			
			this.txtArchiveConfigDBName.Enabled = false;
			this.txtArchiveConfigDBName.Location = new System.Drawing.Point(171, 55);
			this.txtArchiveConfigDBName.MaxLength = 50;
			this.txtArchiveConfigDBName.Name = "txtArchiveConfigDBName";
			this.txtArchiveConfigDBName.Size = new System.Drawing.Size(292, 20);
			this.txtArchiveConfigDBName.TabIndex = 7;
			//			
			// txtLiveConfigDBName		
			//			
			this.txtLiveConfigDBName.Enabled = false;
			this.txtLiveConfigDBName.Location = new System.Drawing.Point(171, 29);
			this.txtLiveConfigDBName.MaxLength = 50;
			this.txtLiveConfigDBName.Name = "txtLiveConfigDBName";
			this.txtLiveConfigDBName.Size = new System.Drawing.Size(292, 20);
			this.txtLiveConfigDBName.TabIndex = 6;
			//			
			// chkArchiveConfig		
			//			
			this.chkArchiveConfig.AutoSize = true;
			this.chkArchiveConfig.Location = new System.Drawing.Point(31, 56);
			this.chkArchiveConfig.Name = "chkArchiveConfig";
			this.chkArchiveConfig.Size = new System.Drawing.Size(127, 17);
			this.chkArchiveConfig.TabIndex = 5;
			this.chkArchiveConfig.Text = "Archive Configuration";
			this.chkArchiveConfig.UseVisualStyleBackColor = true;
			//			
			// chkLiveConfig		
			//			
			this.chkLiveConfig.AutoSize = true;
			this.chkLiveConfig.Location = new System.Drawing.Point(31, 29);
			this.chkLiveConfig.Name = "chkLiveConfig";
			this.chkLiveConfig.Size = new System.Drawing.Size(111, 17);
			this.chkLiveConfig.TabIndex = 4;
			this.chkLiveConfig.Text = "Live Configuration";
			this.chkLiveConfig.UseVisualStyleBackColor = true;
			//			
			// cboConfigServers1		
			//			
			this.cboConfigServers1.FormattingEnabled = true;
			this.cboConfigServers1.Location = new System.Drawing.Point(110, 2);
			this.cboConfigServers1.Name = "cboConfigServers1";
			this.cboConfigServers1.Size = new System.Drawing.Size(353, 21);
			this.cboConfigServers1.TabIndex = 3;
			this.cboConfigServers1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
			//			
			// label2		
			//			
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(28, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "SQL Server :";
			//			
			// tpConfigUpdate			
			//			
			this.tpConfigUpdate.Controls.Add(this.ugrpbxConfigUpdate);
			this.tpConfigUpdate.Location = new System.Drawing.Point(4, 22);
			this.tpConfigUpdate.Name = "tpConfigUpdate";
			this.tpConfigUpdate.Padding = new System.Windows.Forms.Padding(3);
			this.tpConfigUpdate.Size = new System.Drawing.Size(529, 270);
			this.tpConfigUpdate.TabIndex = 1;
			this.tpConfigUpdate.Text = "Update Configuration Database";
			this.tpConfigUpdate.UseVisualStyleBackColor = true;
			//			
			// ugrpbxConfigUpdate		
			//			
			this.ugrpbxConfigUpdate.Controls.Add(this.ultraExpandableGroupBoxPanel1);
			this.ugrpbxConfigUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugrpbxConfigUpdate.ExpandedSize = new System.Drawing.Size(523, 264);
			this.ugrpbxConfigUpdate.Location = new System.Drawing.Point(3, 3);
			this.ugrpbxConfigUpdate.Name = "ugrpbxConfigUpdate";
			this.ugrpbxConfigUpdate.Size = new System.Drawing.Size(523, 264);
			this.ugrpbxConfigUpdate.TabIndex = 3;
			this.ugrpbxConfigUpdate.Text = "Update Configuration Database ";
			//			
			// ultraExpandableGroupBoxPanel1.Panel			
			//			
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.btnConfigDbVer);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.btnUpdateConfigDbRefresh);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.label24);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.label49);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.txtUpdateConfigPwd);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.txtUpdateConfigUser);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.label50);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.rdoBtnUpdateConfigWinAuth);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.rdoBtnUpdateConfigSQLAuth);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.pgconfigupdate);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblconfigupdate);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.btnUpdateConfig);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.cboConfigDatabases1);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.label6);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.cboConfigServers2);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.label7);
			this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 19);
			this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
			this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(517, 242);
			this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
			//
			// btnConfigDbVer
			//
			this.btnConfigDbVer.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigDbVer.Image")));
			this.btnConfigDbVer.Location = new System.Drawing.Point(476, 52);
			this.btnConfigDbVer.Name = "btnConfigDbVer";
			this.btnConfigDbVer.Size = new System.Drawing.Size(30, 25);
			this.btnConfigDbVer.TabIndex = 66;
			this.btnConfigDbVer.Tag = "";
			this.btnConfigDbVer.UseVisualStyleBackColor = true;
			this.btnConfigDbVer.Click += new System.EventHandler(this.btnConfigDbVer_Click);
			//			
			// btnUpdateConfigDbRefresh		
			//			
			this.btnUpdateConfigDbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateConfigDbRefresh.Image")));
			this.btnUpdateConfigDbRefresh.Location = new System.Drawing.Point(446, 52);
			this.btnUpdateConfigDbRefresh.Name = "btnUpdateConfigDbRefresh";
			this.btnUpdateConfigDbRefresh.Size = new System.Drawing.Size(30, 25);
			this.btnUpdateConfigDbRefresh.TabIndex = 64;
			this.btnUpdateConfigDbRefresh.Tag = "";
			this.btnUpdateConfigDbRefresh.UseVisualStyleBackColor = true;
			this.btnUpdateConfigDbRefresh.Click += new System.EventHandler(this.btnUpdateConfigDbRefresh_Click);
			this.btnUpdateConfigDbRefresh.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnUpdateConfigDbRefresh_MouseClick);
			//			
			// label24		
			//			
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(292, 119);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(83, 13);
			this.label24.TabIndex = 62;
			this.label24.Text = "SQL Password :";
			//			
			// label49		
			//			
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(41, 115);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(90, 13);
			this.label49.TabIndex = 61;
			this.label49.Text = "SQL User Name :";
			//			
			// txtUpdateConfigPwd		
			//			
			this.txtUpdateConfigPwd.Location = new System.Drawing.Point(380, 115);
			this.txtUpdateConfigPwd.Name = "txtUpdateConfigPwd";
			this.txtUpdateConfigPwd.PasswordChar = '*';
			this.txtUpdateConfigPwd.Size = new System.Drawing.Size(95, 20);
			this.txtUpdateConfigPwd.TabIndex = 59;
			//			
			// txtUpdateConfigUser		
			//			
			this.txtUpdateConfigUser.Enabled = false;
			this.txtUpdateConfigUser.Location = new System.Drawing.Point(184, 115);
			this.txtUpdateConfigUser.Name = "txtUpdateConfigUser";
			this.txtUpdateConfigUser.Size = new System.Drawing.Size(100, 20);
			this.txtUpdateConfigUser.TabIndex = 58;
			this.txtUpdateConfigUser.Text = "solvetra";
			//			
			// label50		
			//			
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(41, 92);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(75, 13);
			this.label50.TabIndex = 60;
			this.label50.Text = "Authentication";
			//			
			// rdoBtnUpdateConfigWinAuth		
			//			
			this.rdoBtnUpdateConfigWinAuth.AutoSize = true;
			this.rdoBtnUpdateConfigWinAuth.Location = new System.Drawing.Point(319, 92);
			this.rdoBtnUpdateConfigWinAuth.Name = "rdoBtnUpdateConfigWinAuth";
			this.rdoBtnUpdateConfigWinAuth.Size = new System.Drawing.Size(140, 17);
			this.rdoBtnUpdateConfigWinAuth.TabIndex = 57;
			this.rdoBtnUpdateConfigWinAuth.Text = "Windows Authentication";
			this.rdoBtnUpdateConfigWinAuth.UseVisualStyleBackColor = true;
			this.rdoBtnUpdateConfigWinAuth.CheckedChanged += new System.EventHandler(this.rdoBtnUpdateConfigWinAuth_CheckedChanged);
			//			
			// rdoBtnUpdateConfigSQLAuth		
			//			
			this.rdoBtnUpdateConfigSQLAuth.AutoSize = true;
			this.rdoBtnUpdateConfigSQLAuth.Location = new System.Drawing.Point(184, 92);
			this.rdoBtnUpdateConfigSQLAuth.Name = "rdoBtnUpdateConfigSQLAuth";
			this.rdoBtnUpdateConfigSQLAuth.Size = new System.Drawing.Size(117, 17);
			this.rdoBtnUpdateConfigSQLAuth.TabIndex = 56;
			this.rdoBtnUpdateConfigSQLAuth.Text = "SQL Authentication";
			this.rdoBtnUpdateConfigSQLAuth.UseVisualStyleBackColor = true;
			this.rdoBtnUpdateConfigSQLAuth.CheckedChanged += new System.EventHandler(this.rdoBtnUpdateConfigSQLAuth_CheckedChanged);
			//			
			// pgconfigupdate		
			//			
			this.pgconfigupdate.Location = new System.Drawing.Point(45, 161);
			this.pgconfigupdate.Name = "pgconfigupdate";
			this.pgconfigupdate.Size = new System.Drawing.Size(430, 23);
			this.pgconfigupdate.TabIndex = 15;
			//			
			// lblconfigupdate		
			//			
			this.lblconfigupdate.AutoSize = true;
			this.lblconfigupdate.Location = new System.Drawing.Point(49, 145);
			this.lblconfigupdate.Name = "lblconfigupdate";
			this.lblconfigupdate.Size = new System.Drawing.Size(61, 13);
			this.lblconfigupdate.TabIndex = 14;
			this.lblconfigupdate.Text = "Status Text";
			//			
			// btnUpdateConfig		
			//			
			this.btnUpdateConfig.Location = new System.Drawing.Point(304, 195);
			this.btnUpdateConfig.Name = "btnUpdateConfig";
			this.btnUpdateConfig.Size = new System.Drawing.Size(172, 34);
			this.btnUpdateConfig.TabIndex = 10;
			this.btnUpdateConfig.Text = "Update Database";
			this.btnUpdateConfig.UseVisualStyleBackColor = true;
			this.btnUpdateConfig.Click += new System.EventHandler(this.btnUpdateConfig_Click);
			//			
			// cboConfigDatabases1		
			//			
			this.cboConfigDatabases1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboConfigDatabases1.FormattingEnabled = true;
			this.cboConfigDatabases1.Location = new System.Drawing.Point(124, 54);
			this.cboConfigDatabases1.Name = "cboConfigDatabases1";
			this.cboConfigDatabases1.Size = new System.Drawing.Size(321, 21);
			this.cboConfigDatabases1.TabIndex = 3;
			//			
			// label6		
			//			
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(41, 57);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(59, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Database :";
			//			
			// cboConfigServers2		
			//			
			this.cboConfigServers2.FormattingEnabled = true;
			this.cboConfigServers2.Location = new System.Drawing.Point(123, 17);
			this.cboConfigServers2.Name = "cboConfigServers2";
			this.cboConfigServers2.Size = new System.Drawing.Size(352, 21);
			this.cboConfigServers2.TabIndex = 1;
			this.cboConfigServers2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
			//			
			// label7		
			//			
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(41, 21);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(68, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "SQL Server :";
			//			
			// tpcomdb			
			//			
			this.tpcomdb.Controls.Add(this.tcComDB);
			this.tpcomdb.Controls.Add(this.ugrpbxCOMDBSettings);
			this.tpcomdb.Location = new System.Drawing.Point(4, 22);
			this.tpcomdb.Name = "tpcomdb";
			this.tpcomdb.Padding = new System.Windows.Forms.Padding(3);
			this.tpcomdb.Size = new System.Drawing.Size(543, 607);
			this.tpcomdb.TabIndex = 2;
			this.tpcomdb.Text = "COMDB Database";
			this.tpcomdb.UseVisualStyleBackColor = true;
			//			
			// tcComDB			
			//			
			this.tcComDB.Controls.Add(this.tpComdbCreate);
			this.tcComDB.Controls.Add(this.tpComdbUpdate);
			this.tcComDB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcComDB.Location = new System.Drawing.Point(3, 253);
			this.tcComDB.Name = "tcComDB";
			this.tcComDB.SelectedIndex = 0;
			this.tcComDB.Size = new System.Drawing.Size(537, 351);
			this.tcComDB.TabIndex = 6;
			//			
			// tpComdbCreate			
			//			
			this.tpComdbCreate.Controls.Add(this.ugrpbxCOMDBCreate);
			this.tpComdbCreate.Location = new System.Drawing.Point(4, 22);
			this.tpComdbCreate.Name = "tpComdbCreate";
			this.tpComdbCreate.Padding = new System.Windows.Forms.Padding(3);
			this.tpComdbCreate.Size = new System.Drawing.Size(529, 325);
			this.tpComdbCreate.TabIndex = 0;
			this.tpComdbCreate.Text = "COMDB Create Database";
			this.tpComdbCreate.UseVisualStyleBackColor = true;
			//			
			// ugrpbxCOMDBCreate		
			//			
			this.ugrpbxCOMDBCreate.Controls.Add(this.ugrpbxCOMDBCreate1);
			this.ugrpbxCOMDBCreate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugrpbxCOMDBCreate.ExpandedSize = new System.Drawing.Size(523, 319);
			this.ugrpbxCOMDBCreate.Location = new System.Drawing.Point(3, 3);
			this.ugrpbxCOMDBCreate.Name = "ugrpbxCOMDBCreate";
			this.ugrpbxCOMDBCreate.Size = new System.Drawing.Size(523, 319);
			this.ugrpbxCOMDBCreate.TabIndex = 4;
			this.ugrpbxCOMDBCreate.Text = "Create COMDB Database";
			//			
			// ugrpbxCOMDBCreate1.Panel			
			//			
			this.ugrpbxCOMDBCreate1.Controls.Add(this.label54);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.rdoBtnCreateComWinAuth);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.rdoBtnCreateComSQLAuth);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.label55);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.label56);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.txtCreateComPwd);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.txtCreateComUser);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.btnCOMDBBrowse);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.pgCOMDB);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.lblCOMDBStatus);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.btnCreateCOMDB);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.label14);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.txtCOMDBPath);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.txtCOMDBName);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.chkCOMDB);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.cboCOMDBServers1);
			this.ugrpbxCOMDBCreate1.Controls.Add(this.label15);
			this.ugrpbxCOMDBCreate1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugrpbxCOMDBCreate1.Location = new System.Drawing.Point(3, 19);
			this.ugrpbxCOMDBCreate1.Name = "ugrpbxCOMDBCreate1";
			this.ugrpbxCOMDBCreate1.Size = new System.Drawing.Size(517, 297);
			this.ugrpbxCOMDBCreate1.TabIndex = 0;
			//			
			// label54		
			//			
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(28, 127);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(75, 13);
			this.label54.TabIndex = 62;
			this.label54.Text = "Authentication";
			//			
			// rdoBtnCreateComWinAuth		
			//			
			this.rdoBtnCreateComWinAuth.AutoSize = true;
			this.rdoBtnCreateComWinAuth.Location = new System.Drawing.Point(334, 126);
			this.rdoBtnCreateComWinAuth.Name = "rdoBtnCreateComWinAuth";
			this.rdoBtnCreateComWinAuth.Size = new System.Drawing.Size(140, 17);
			this.rdoBtnCreateComWinAuth.TabIndex = 57;
			this.rdoBtnCreateComWinAuth.TabStop = true;
			this.rdoBtnCreateComWinAuth.Text = "Windows Authentication";
			this.rdoBtnCreateComWinAuth.UseVisualStyleBackColor = true;
			this.rdoBtnCreateComWinAuth.CheckedChanged += new System.EventHandler(this.rdoBtnCreateComWinAuth_CheckedChanged);
			//			
			// rdoBtnCreateComSQLAuth		
			//			
			this.rdoBtnCreateComSQLAuth.AutoSize = true;
			this.rdoBtnCreateComSQLAuth.Location = new System.Drawing.Point(135, 125);
			this.rdoBtnCreateComSQLAuth.Name = "rdoBtnCreateComSQLAuth";
			this.rdoBtnCreateComSQLAuth.Size = new System.Drawing.Size(158, 17);
			this.rdoBtnCreateComSQLAuth.TabIndex = 56;
			this.rdoBtnCreateComSQLAuth.Text = "SQL Authentication (default)";
			this.rdoBtnCreateComSQLAuth.UseVisualStyleBackColor = true;
			this.rdoBtnCreateComSQLAuth.CheckedChanged += new System.EventHandler(this.rdoBtnCreateComSQLAuth_CheckedChanged);
			//			
			// label55		
			//			
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(260, 154);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(83, 13);
			this.label55.TabIndex = 61;
			this.label55.Text = "SQL Password :";
			//			
			// label56		
			//			
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(28, 154);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(90, 13);
			this.label56.TabIndex = 60;
			this.label56.Text = "SQL User Name :";
			//		
			// txtCreateComPwd		
			//			
			this.txtCreateComPwd.Enabled = false;
			this.txtCreateComPwd.Location = new System.Drawing.Point(349, 150);
			this.txtCreateComPwd.Name = "txtCreateComPwd";
			this.txtCreateComPwd.PasswordChar = '*';
			this.txtCreateComPwd.Size = new System.Drawing.Size(114, 20);
			this.txtCreateComPwd.TabIndex = 59;
			//			
			// txtCreateComUser		
			//			
			this.txtCreateComUser.Enabled = false;
			this.txtCreateComUser.Location = new System.Drawing.Point(135, 150);
			this.txtCreateComUser.Name = "txtCreateComUser";
			this.txtCreateComUser.Size = new System.Drawing.Size(100, 20);
			this.txtCreateComUser.TabIndex = 58;
			//			
			// btnCOMDBBrowse		
			//			
			this.btnCOMDBBrowse.Location = new System.Drawing.Point(468, 87);
			this.btnCOMDBBrowse.Name = "btnCOMDBBrowse";
			this.btnCOMDBBrowse.Size = new System.Drawing.Size(32, 23);
			this.btnCOMDBBrowse.TabIndex = 14;
			this.btnCOMDBBrowse.Text = "...";
			this.btnCOMDBBrowse.UseVisualStyleBackColor = true;
			this.btnCOMDBBrowse.Click += new System.EventHandler(this.btnCOMDBBrowse_Click);
			//			
			// pgCOMDB		
			//			
			this.pgCOMDB.Location = new System.Drawing.Point(32, 203);
			this.pgCOMDB.Name = "pgCOMDB";
			this.pgCOMDB.Size = new System.Drawing.Size(431, 23);
			this.pgCOMDB.TabIndex = 13;
			//			
			// lblCOMDBStatus		
			//			
			this.lblCOMDBStatus.AutoSize = true;
			this.lblCOMDBStatus.Location = new System.Drawing.Point(36, 187);
			this.lblCOMDBStatus.Name = "lblCOMDBStatus";
			this.lblCOMDBStatus.Size = new System.Drawing.Size(61, 13);
			this.lblCOMDBStatus.TabIndex = 12;
			this.lblCOMDBStatus.Text = "Status Text";
			//			
			// btnCreateCOMDB		
			//			
			this.btnCreateCOMDB.Location = new System.Drawing.Point(291, 239);
			this.btnCreateCOMDB.Name = "btnCreateCOMDB";
			this.btnCreateCOMDB.Size = new System.Drawing.Size(172, 34);
			this.btnCreateCOMDB.TabIndex = 11;
			this.btnCreateCOMDB.Text = "Create Database(s)";
			this.btnCreateCOMDB.UseVisualStyleBackColor = true;
			this.btnCreateCOMDB.Click += new System.EventHandler(this.btnCreateCOMDB_Click);
			//			
			// label14		
			//			
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(28, 92);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(84, 13);
			this.label14.TabIndex = 9;
			this.label14.Text = "Database Path :";
			//			
			// txtCOMDBPath	
			//			
			this.txtCOMDBPath.Location = new System.Drawing.Point(135, 89);
			this.txtCOMDBPath.Name = "txtCOMDBPath";
			this.txtCOMDBPath.Size = new System.Drawing.Size(328, 20);
			this.txtCOMDBPath.TabIndex = 8;
			//			
			// txtCOMDBName		
			//			
			this.txtCOMDBName.Enabled = false;
			this.txtCOMDBName.Location = new System.Drawing.Point(135, 57);
			this.txtCOMDBName.MaxLength = 50;
			this.txtCOMDBName.Name = "txtCOMDBName";
			this.txtCOMDBName.Size = new System.Drawing.Size(328, 20);
			this.txtCOMDBName.TabIndex = 6;
			//			
			// chkCOMDB		
			//			
			this.chkCOMDB.AutoSize = true;
			this.chkCOMDB.Location = new System.Drawing.Point(31, 57);
			this.chkCOMDB.Name = "chkCOMDB";
			this.chkCOMDB.Size = new System.Drawing.Size(88, 17);
			this.chkCOMDB.TabIndex = 4;
			this.chkCOMDB.Text = "Live COMDB";
			this.chkCOMDB.UseVisualStyleBackColor = true;
			//			
			// cboCOMDBServers1		
			//			
			this.cboCOMDBServers1.FormattingEnabled = true;
			this.cboCOMDBServers1.Location = new System.Drawing.Point(110, 18);
			this.cboCOMDBServers1.Name = "cboCOMDBServers1";
			this.cboCOMDBServers1.Size = new System.Drawing.Size(353, 21);
			this.cboCOMDBServers1.TabIndex = 3;
			this.cboCOMDBServers1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
			//			
			// label15		
			//			
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(28, 22);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(68, 13);
			this.label15.TabIndex = 2;
			this.label15.Text = "SQL Server :";
			//			
			// tpComdbUpdate			
			//			
			this.tpComdbUpdate.Controls.Add(this.ugrpbxCOMDBUpdate);
			this.tpComdbUpdate.Location = new System.Drawing.Point(4, 22);
			this.tpComdbUpdate.Name = "tpComdbUpdate";
			this.tpComdbUpdate.Padding = new System.Windows.Forms.Padding(3);
			this.tpComdbUpdate.Size = new System.Drawing.Size(529, 325);
			this.tpComdbUpdate.TabIndex = 1;
			this.tpComdbUpdate.Text = "COMDB Update Database";
			this.tpComdbUpdate.UseVisualStyleBackColor = true;
		}
	}
}
