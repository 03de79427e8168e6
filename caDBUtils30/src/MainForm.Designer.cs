namespace caDBUtils30
{
    partial class MainForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            
            label39.Location = new System.Drawing.Point(29, 13);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(68, 13);
            label39.TabIndex = 2;
            label39.Text = "SQL Server :";
            // 
            // ugrpbxBackupDatabase
            // 
            ugrpbxBackupDatabase.Controls.Add(this.ultraExpandableGroupBoxPanel13);
            this.ugrpbxBackupDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxBackupDatabase.ExpandedSize = new System.Drawing.Size(523, 288);
            this.ugrpbxBackupDatabase.Location = new System.Drawing.Point(3, 3);
            this.ugrpbxBackupDatabase.Name = "ugrpbxBackupDatabase";
            this.ugrpbxBackupDatabase.Size = new System.Drawing.Size(523, 288);
            this.ugrpbxBackupDatabase.TabIndex = 1;
            this.ugrpbxBackupDatabase.Text = "Backup CardAccess 4K Database";
            // 
            // ultraExpandableGroupBoxPanel13
            // 
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.label67);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.btnBackupDbRefresh);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.label69);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.txtBackupDbPWD);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.txtBackupDbUID);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.label70);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.rdoWinBackupDatabase);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.rdoSQLBackupDatabase);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.pgbk);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.lblbkStatus);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.cboBackupDatabases);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.label27);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.btnBrowseBackupFile);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.btnBackupDatabase);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.label30);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.txtBackupFile);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.cboBackupServers);
            this.ultraExpandableGroupBoxPanel13.Controls.Add(this.label34);
            this.ultraExpandableGroupBoxPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel13.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel13.Name = "ultraExpandableGroupBoxPanel13";
            this.ultraExpandableGroupBoxPanel13.Size = new System.Drawing.Size(517, 266);
            this.ultraExpandableGroupBoxPanel13.TabIndex = 0;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(277, 70);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(59, 13);
            this.label67.TabIndex = 67;
            this.label67.Text = "Password :";
            // 
            // btnBackupDbRefresh
            // 
            this.btnBackupDbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnBackupDbRefresh.Image")));
            this.btnBackupDbRefresh.Location = new System.Drawing.Point(447, 99);
            this.btnBackupDbRefresh.Name = "btnBackupDbRefresh";
            this.btnBackupDbRefresh.Size = new System.Drawing.Size(30, 25);
            this.btnBackupDbRefresh.TabIndex = 66;
            this.btnBackupDbRefresh.UseVisualStyleBackColor = true;
            this.btnBackupDbRefresh.Click += new System.EventHandler(this.btnBackupDbRefresh_Click);
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(32, 70);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(64, 13);
            this.label69.TabIndex = 59;
            this.label69.Text = "User name :";
            // 
            // txtBackupDbPWD
            // 
            this.txtBackupDbPWD.Location = new System.Drawing.Point(347, 66);
            this.txtBackupDbPWD.Name = "txtBackupDbPWD";
            this.txtBackupDbPWD.PasswordChar = '*';
            this.txtBackupDbPWD.Size = new System.Drawing.Size(96, 20);
            this.txtBackupDbPWD.TabIndex = 57;
            this.txtBackupDbPWD.TextChanged += new System.EventHandler(this.txtBackupDbPWD_TextChanged);
            // 
            // txtBackupDbUID
            // 
            this.txtBackupDbUID.Enabled = false;
            this.txtBackupDbUID.Location = new System.Drawing.Point(144, 66);
            this.txtBackupDbUID.Name = "txtBackupDbUID";
            this.txtBackupDbUID.Size = new System.Drawing.Size(100, 20);
            this.txtBackupDbUID.TabIndex = 56;
            this.txtBackupDbUID.Text = "solvetra";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(29, 45);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(75, 13);
            this.label70.TabIndex = 58;
            this.label70.Text = "Authentication";
            // 
            // rdoWinBackupDatabase
            // 
            this.rdoWinBackupDatabase.AutoSize = true;
            this.rdoWinBackupDatabase.Location = new System.Drawing.Point(337, 45);
            this.rdoWinBackupDatabase.Name = "rdoWinBackupDatabase";
            this.rdoWinBackupDatabase.Size = new System.Drawing.Size(140, 17);
            this.rdoWinBackupDatabase.TabIndex = 55;
            this.rdoWinBackupDatabase.Text = "Windows Authentication";
            this.rdoWinBackupDatabase.UseVisualStyleBackColor = true;
            this.rdoWinBackupDatabase.CheckedChanged += new System.EventHandler(this.rdoWinBackupDatabase_CheckedChanged);
            // 
            // rdoSQLBackupDatabase
            // 
            this.rdoSQLBackupDatabase.AutoSize = true;
            this.rdoSQLBackupDatabase.Checked = true;
            this.rdoSQLBackupDatabase.Location = new System.Drawing.Point(172, 45);
            this.rdoSQLBackupDatabase.Name = "rdoSQLBackupDatabase";
            this.rdoSQLBackupDatabase.Size = new System.Drawing.Size(158, 17);
            this.rdoSQLBackupDatabase.TabIndex = 54;
            this.rdoSQLBackupDatabase.TabStop = true;
            this.rdoSQLBackupDatabase.Text = "SQL Authentication (default)";
            this.rdoSQLBackupDatabase.UseVisualStyleBackColor = true;
            this.rdoSQLBackupDatabase.CheckedChanged += new System.EventHandler(this.rdoSQLBackupDatabase_CheckedChanged);
            // 
            // pgbk
            // 
            this.pgbk.Location = new System.Drawing.Point(32, 210);
            this.pgbk.Name = "pgbk";
            this.pgbk.Size = new System.Drawing.Size(262, 23);
            this.pgbk.TabIndex = 18;
            // 
            // lblbkStatus
            // 
            this.lblbkStatus.AutoSize = true;
            this.lblbkStatus.Location = new System.Drawing.Point(29, 194);
            this.lblbkStatus.Name = "lblbkStatus";
            this.lblbkStatus.Size = new System.Drawing.Size(61, 13);
            this.lblbkStatus.TabIndex = 17;
            this.lblbkStatus.Text = "Status Text";
            // 
            // cboBackupDatabases
            // 
            this.cboBackupDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBackupDatabases.FormattingEnabled = true;
            this.cboBackupDatabases.Location = new System.Drawing.Point(143, 102);
            this.cboBackupDatabases.Name = "cboBackupDatabases";
            this.cboBackupDatabases.Size = new System.Drawing.Size(296, 21);
            this.cboBackupDatabases.Sorted = true;
            this.cboBackupDatabases.TabIndex = 16;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(29, 105);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(59, 13);
            this.label27.TabIndex = 15;
            this.label27.Text = "Database :";
            // 
            // btnBrowseBackupFile
            // 
            this.btnBrowseBackupFile.Location = new System.Drawing.Point(445, 132);
            this.btnBrowseBackupFile.Name = "btnBrowseBackupFile";
            this.btnBrowseBackupFile.Size = new System.Drawing.Size(32, 23);
            this.btnBrowseBackupFile.TabIndex = 0;
            this.btnBrowseBackupFile.Text = "...";
            this.btnBrowseBackupFile.UseVisualStyleBackColor = true;
            this.btnBrowseBackupFile.Click += new System.EventHandler(this.btnBrowseBackupFile_Click);
            // 
            // btnBackupDatabase
            // 
            this.btnBackupDatabase.Location = new System.Drawing.Point(309, 204);
            this.btnBackupDatabase.Name = "btnBackupDatabase";
            this.btnBackupDatabase.Size = new System.Drawing.Size(168, 34);
            this.btnBackupDatabase.TabIndex = 11;
            this.btnBackupDatabase.Text = "Backup Database";
            this.btnBackupDatabase.UseVisualStyleBackColor = true;
            this.btnBackupDatabase.Click += new System.EventHandler(this.btnBackupDatabase_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(29, 137);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(95, 13);
            this.label30.TabIndex = 9;
            this.label30.Text = "Backup File name:";
            // 
            // txtBackupFile
            // 
            this.txtBackupFile.Location = new System.Drawing.Point(143, 134);
            this.txtBackupFile.Name = "txtBackupFile";
            this.txtBackupFile.Size = new System.Drawing.Size(296, 20);
            this.txtBackupFile.TabIndex = 8;
            // 
            // cboBackupServers
            // 
            this.cboBackupServers.FormattingEnabled = true;
            this.cboBackupServers.Location = new System.Drawing.Point(143, 18);
            this.cboBackupServers.Name = "cboBackupServers";
            this.cboBackupServers.Size = new System.Drawing.Size(334, 21);
            this.cboBackupServers.TabIndex = 3;
            this.cboBackupServers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(29, 21);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(68, 13);
            this.label34.TabIndex = 2;
            this.label34.Text = "SQL Server :";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.btnBrowse);
            this.tabPage4.Controls.Add(this.txtDbBkDateTime);
            this.tabPage4.Controls.Add(this.lblDbBkDateTime);
            this.tabPage4.Controls.Add(this.cbDbBkHour);
            this.tabPage4.Controls.Add(this.btnSaveAutoBk);
            this.tabPage4.Controls.Add(this.lblBkTime);
            this.tabPage4.Controls.Add(this.chkBkNew);
            this.tabPage4.Controls.Add(this.txtDbBkInterval);
            this.tabPage4.Controls.Add(this.label88);
            this.tabPage4.Controls.Add(this.txtDbBkDir);
            this.tabPage4.Controls.Add(this.lblDbBkDir);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(529, 575);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Auto backup LiveConfigDB";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // txtDbBkDateTime
            // 
            this.txtDbBkDateTime.Enabled = false;
            this.txtDbBkDateTime.Location = new System.Drawing.Point(214, 248);
            this.txtDbBkDateTime.Name = "txtDbBkDateTime";
            this.txtDbBkDateTime.Size = new System.Drawing.Size(295, 20);
            this.txtDbBkDateTime.TabIndex = 10;
            // 
            // lblDbBkDateTime
            // 
            this.lblDbBkDateTime.AutoSize = true;
            this.lblDbBkDateTime.Location = new System.Drawing.Point(21, 251);
            this.lblDbBkDateTime.Name = "lblDbBkDateTime";
            this.lblDbBkDateTime.Size = new System.Drawing.Size(187, 13);
            this.lblDbBkDateTime.TabIndex = 9;
            this.lblDbBkDateTime.Text = "Last LiveConfigDB Backup DateTime:";
            // 
            // cbDbBkHour
            // 
            this.cbDbBkHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDbBkHour.FormattingEnabled = true;
            this.cbDbBkHour.Items.AddRange(new object[] {
            "00:00",
            "01:00",
            "02:00",
            "03:00",
            "04:00",
            "05:00",
            "06:00",
            "07:00",
            "08:00",
            "09:00",
            "10:00",
            "11:00",
            "12:00",
            "13:00",
            "14:00",
            "15:00",
            "16:00",
            "17:00",
            "18:00",
            "19:00",
            "20:00",
            "21:00",
            "22:00",
            "23:00"});
            this.cbDbBkHour.Location = new System.Drawing.Point(128, 206);
            this.cbDbBkHour.Name = "cbDbBkHour";
            this.cbDbBkHour.Size = new System.Drawing.Size(92, 21);
            this.cbDbBkHour.TabIndex = 8;
            // 
            // btnSaveAutoBk
            // 
            this.btnSaveAutoBk.Location = new System.Drawing.Point(199, 335);
            this.btnSaveAutoBk.Name = "btnSaveAutoBk";
            this.btnSaveAutoBk.Size = new System.Drawing.Size(87, 31);
            this.btnSaveAutoBk.TabIndex = 7;
            this.btnSaveAutoBk.Text = "Save";
            this.btnSaveAutoBk.UseVisualStyleBackColor = true;
            this.btnSaveAutoBk.Click += new System.EventHandler(this.btnSaveAutoBk_Click);
            // 
            // lblBkTime
            // 
            this.lblBkTime.AutoSize = true;
            this.lblBkTime.Location = new System.Drawing.Point(18, 209);
            this.lblBkTime.Name = "lblBkTime";
            this.lblBkTime.Size = new System.Drawing.Size(70, 13);
            this.lblBkTime.TabIndex = 5;
            this.lblBkTime.Text = "Backup Time";
            // 
            // chkBkNew
            // 
            this.chkBkNew.AutoSize = true;
            this.chkBkNew.Location = new System.Drawing.Point(28, 143);
            this.chkBkNew.Name = "chkBkNew";
            this.chkBkNew.Size = new System.Drawing.Size(114, 17);
            this.chkBkNew.TabIndex = 4;
            this.chkBkNew.Text = "Backup to new file";
            this.chkBkNew.UseVisualStyleBackColor = true;
            // 
            // txtDbBkInterval
            // 
            this.txtDbBkInterval.Location = new System.Drawing.Point(159, 91);
            this.txtDbBkInterval.Name = "txtDbBkInterval";
            this.txtDbBkInterval.Size = new System.Drawing.Size(84, 20);
            this.txtDbBkInterval.TabIndex = 3;
            this.txtDbBkInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDbBkInterval_KeyDown);
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(23, 94);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(117, 13);
            this.label88.TabIndex = 2;
            this.label88.Text = "Days between backup:";
            // 
            // txtDbBkDir
            // 
            this.txtDbBkDir.Location = new System.Drawing.Point(128, 47);
            this.txtDbBkDir.Name = "txtDbBkDir";
            this.txtDbBkDir.Size = new System.Drawing.Size(330, 20);
            this.txtDbBkDir.TabIndex = 1;
            // 
            // lblDbBkDir
            // 
            this.lblDbBkDir.AutoSize = true;
            this.lblDbBkDir.Location = new System.Drawing.Point(17, 50);
            this.lblDbBkDir.Name = "lblDbBkDir";
            this.lblDbBkDir.Size = new System.Drawing.Size(105, 13);
            this.lblDbBkDir.TabIndex = 0;
            this.lblDbBkDir.Text = "Backup file Directory";
            // 
            // tpdblist
            // 
            this.tpdblist.Controls.Add(this.ugrpbxDatabaseList);
            this.tpdblist.Location = new System.Drawing.Point(4, 22);
            this.tpdblist.Name = "tpdblist";
            this.tpdblist.Padding = new System.Windows.Forms.Padding(3);
            this.tpdblist.Size = new System.Drawing.Size(543, 607);
            this.tpdblist.TabIndex = 7;
            this.tpdblist.Text = "Database List";
            this.tpdblist.UseVisualStyleBackColor = true;
            // 
            // ugrpbxDatabaseList
            // 
            this.ugrpbxDatabaseList.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Justified;
            this.ugrpbxDatabaseList.Controls.Add(this.ultraExpandableGroupBoxPanel15);
            this.ugrpbxDatabaseList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrpbxDatabaseList.ExpandedSize = new System.Drawing.Size(537, 601);
            this.ugrpbxDatabaseList.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Top;
            appearance6.FontData.BoldAsString = "True";
            appearance6.FontData.Name = "Arial";
            appearance6.FontData.SizeInPoints = 9F;
            appearance6.ForeColor = System.Drawing.Color.Black;
            this.ugrpbxDatabaseList.HeaderAppearance = appearance6;
            this.ugrpbxDatabaseList.Location = new System.Drawing.Point(3, 3);
            this.ugrpbxDatabaseList.Name = "ugrpbxDatabaseList";
            this.ugrpbxDatabaseList.Size = new System.Drawing.Size(537, 601);
            this.ugrpbxDatabaseList.TabIndex = 2;
            this.ugrpbxDatabaseList.Text = "Archive Database Setup";
            this.ugrpbxDatabaseList.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraExpandableGroupBoxPanel15
            // 
            this.ultraExpandableGroupBoxPanel15.Controls.Add(this.label43);
            this.ultraExpandableGroupBoxPanel15.Controls.Add(this.toolstripdblist);
            this.ultraExpandableGroupBoxPanel15.Controls.Add(this.dgview);
            this.ultraExpandableGroupBoxPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel15.Location = new System.Drawing.Point(2, 19);
            this.ultraExpandableGroupBoxPanel15.Name = "ultraExpandableGroupBoxPanel15";
            this.ultraExpandableGroupBoxPanel15.Size = new System.Drawing.Size(533, 580);
            this.ultraExpandableGroupBoxPanel15.TabIndex = 0;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(14, 191);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(448, 13);
            this.label43.TabIndex = 13;
            this.label43.Text = "Following list displays list of Archive databases available to the above selected" +
    " Live database.";
            // 
            // toolstripdblist
            // 
            this.toolstripdblist.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolstripdblist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRemoveDatabases,
            this.btnAddDatabases});
            this.toolstripdblist.Location = new System.Drawing.Point(0, 224);
            this.toolstripdblist.Name = "toolstripdblist";
            this.toolstripdblist.Size = new System.Drawing.Size(533, 25);
            this.toolstripdblist.TabIndex = 12;
            this.toolstripdblist.Text = "toolStrip2";
            // 
            // btnRemoveDatabases
            // 
            this.btnRemoveDatabases.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRemoveDatabases.Image = global::caDBUtils30.Properties.Resources.Database_Remove;
            this.btnRemoveDatabases.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveDatabases.Name = "btnRemoveDatabases";
            this.btnRemoveDatabases.Size = new System.Drawing.Size(126, 22);
            this.btnRemoveDatabases.Text = "Remove Databases";
            this.btnRemoveDatabases.Click += new System.EventHandler(this.btnRemoveDatabases_Click);
            // 
            // btnAddDatabases
            // 
            this.btnAddDatabases.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAddDatabases.Image = global::caDBUtils30.Properties.Resources.Database_Add;
            this.btnAddDatabases.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddDatabases.Name = "btnAddDatabases";
            this.btnAddDatabases.Size = new System.Drawing.Size(148, 22);
            this.btnAddDatabases.Text = "Add Archive Databases";
            this.btnAddDatabases.Click += new System.EventHandler(this.btnAddDatabases_Click);
            // 
            // dgview
            // 
            this.dgview.AllowUserToAddRows = false;
            this.dgview.AllowUserToDeleteRows = false;
            this.dgview.AutoGenerateColumns = false;
            this.dgview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgview.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgview.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.serverNameDataGridViewTextBoxColumn,
            this.databaseNameDataGridViewTextBoxColumn,
            this.databaseTypeDataGridViewTextBoxColumn});
            this.dgview.DataMember = "tblDatabaseList";
            this.dgview.DataSource = this.dsDatabaseList;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgview.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgview.Location = new System.Drawing.Point(0, 249);
            this.dgview.MultiSelect = false;
            this.dgview.Name = "dgview";
            this.dgview.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgview.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgview.Size = new System.Drawing.Size(533, 331);
            this.dgview.TabIndex = 11;
            // 
            // serverNameDataGridViewTextBoxColumn
            // 
            this.serverNameDataGridViewTextBoxColumn.DataPropertyName = "ServerName";
            this.serverNameDataGridViewTextBoxColumn.HeaderText = "ServerName";
            this.serverNameDataGridViewTextBoxColumn.Name = "serverNameDataGridViewTextBoxColumn";
            this.serverNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // databaseNameDataGridViewTextBoxColumn
            // 
            this.databaseNameDataGridViewTextBoxColumn.DataPropertyName = "DatabaseName";
            this.databaseNameDataGridViewTextBoxColumn.HeaderText = "DatabaseName";
            this.databaseNameDataGridViewTextBoxColumn.Name = "databaseNameDataGridViewTextBoxColumn";
            this.databaseNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // databaseTypeDataGridViewTextBoxColumn
            // 
            this.databaseTypeDataGridViewTextBoxColumn.DataPropertyName = "DatabaseType";
            this.databaseTypeDataGridViewTextBoxColumn.HeaderText = "DatabaseType";
            this.databaseTypeDataGridViewTextBoxColumn.Name = "databaseTypeDataGridViewTextBoxColumn";
            this.databaseTypeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dsDatabaseList
            // 
            this.dsDatabaseList.DataSetName = "NewDataSet";
            this.dsDatabaseList.Tables.AddRange(new System.Data.DataTable[] {
            this.tblDatabaseList});
            // 
            // tblDatabaseList
            // 
            this.tblDatabaseList.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3});
            this.tblDatabaseList.TableName = "tblDatabaseList";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "ServerName";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "DatabaseName";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "DatabaseType";
            this.dataColumn3.DataType = typeof(int);
            // 
            // tpSQLPassword
            // 
            this.tpSQLPassword.Controls.Add(this.ugrpbxSQLPasswordCom);
            this.tpSQLPassword.Controls.Add(this.ugrpbxSQLPasswordEvents);
            this.tpSQLPassword.Controls.Add(this.ugrpbxSQLPasswordConfig);
            this.tpSQLPassword.Location = new System.Drawing.Point(4, 22);
            this.tpSQLPassword.Name = "tpSQLPassword";
            this.tpSQLPassword.Padding = new System.Windows.Forms.Padding(3);
            this.tpSQLPassword.Size = new System.Drawing.Size(543, 607);
            this.tpSQLPassword.TabIndex = 8;
            this.tpSQLPassword.Text = "SQL Password";
            this.tpSQLPassword.UseVisualStyleBackColor = true;
            // 
            // ugrpbxSQLPasswordCom
            // 
            this.ugrpbxSQLPasswordCom.Controls.Add(this.ultraExpandableGroupBoxCom);
            this.ugrpbxSQLPasswordCom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrpbxSQLPasswordCom.ExpandedSize = new System.Drawing.Size(537, 201);
            this.ugrpbxSQLPasswordCom.Location = new System.Drawing.Point(3, 403);
            this.ugrpbxSQLPasswordCom.Name = "ugrpbxSQLPasswordCom";
            this.ugrpbxSQLPasswordCom.Size = new System.Drawing.Size(537, 201);
            this.ugrpbxSQLPasswordCom.TabIndex = 5;
            this.ugrpbxSQLPasswordCom.Text = "COMDB Database Settings";
            // 
            // ultraExpandableGroupBoxCom
            // 
            this.ultraExpandableGroupBoxCom.Controls.Add(this.label83);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.txtSQLPasswordComPWD_OLD);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.lblSQLPasswordComPWD_OLD);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.txtSQLPasswordComPWD_NEW);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.txtSQLPasswordComUID);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.label41);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.lblSQLPasswordComPWD_NEW);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.btnChangePasswordCom);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.cboSQLPasswordComServer);
            this.ultraExpandableGroupBoxCom.Controls.Add(this.label45);
            this.ultraExpandableGroupBoxCom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxCom.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxCom.Name = "ultraExpandableGroupBoxCom";
            this.ultraExpandableGroupBoxCom.Size = new System.Drawing.Size(531, 179);
            this.ultraExpandableGroupBoxCom.TabIndex = 0;
            // 
            // label83
            // 
            this.label83.ForeColor = System.Drawing.Color.Red;
            this.label83.Location = new System.Drawing.Point(18, -1);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(494, 31);
            this.label83.TabIndex = 35;
            this.label83.Text = "If you change COM database SQL Server password and using the same SQL Server for " +
    "Configuration and Events databases, you need to change the password for Configur" +
    "ation and Events databases too.";
            // 
            // txtSQLPasswordComPWD_OLD
            // 
            this.txtSQLPasswordComPWD_OLD.Location = new System.Drawing.Point(162, 91);
            this.txtSQLPasswordComPWD_OLD.Name = "txtSQLPasswordComPWD_OLD";
            this.txtSQLPasswordComPWD_OLD.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordComPWD_OLD.TabIndex = 15;
            this.txtSQLPasswordComPWD_OLD.UseSystemPasswordChar = true;
            // 
            // lblSQLPasswordComPWD_OLD
            // 
            this.lblSQLPasswordComPWD_OLD.AutoSize = true;
            this.lblSQLPasswordComPWD_OLD.Location = new System.Drawing.Point(48, 94);
            this.lblSQLPasswordComPWD_OLD.Name = "lblSQLPasswordComPWD_OLD";
            this.lblSQLPasswordComPWD_OLD.Size = new System.Drawing.Size(78, 13);
            this.lblSQLPasswordComPWD_OLD.TabIndex = 34;
            this.lblSQLPasswordComPWD_OLD.Text = "Old Password :";
            // 
            // txtSQLPasswordComPWD_NEW
            // 
            this.txtSQLPasswordComPWD_NEW.Location = new System.Drawing.Point(162, 122);
            this.txtSQLPasswordComPWD_NEW.Name = "txtSQLPasswordComPWD_NEW";
            this.txtSQLPasswordComPWD_NEW.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordComPWD_NEW.TabIndex = 16;
            this.txtSQLPasswordComPWD_NEW.UseSystemPasswordChar = true;
            // 
            // txtSQLPasswordComUID
            // 
            this.txtSQLPasswordComUID.Enabled = false;
            this.txtSQLPasswordComUID.Location = new System.Drawing.Point(162, 63);
            this.txtSQLPasswordComUID.Name = "txtSQLPasswordComUID";
            this.txtSQLPasswordComUID.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordComUID.TabIndex = 14;
            this.txtSQLPasswordComUID.Text = "solvetra";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(48, 66);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(59, 13);
            this.label41.TabIndex = 31;
            this.label41.Text = "SQL User :";
            // 
            // lblSQLPasswordComPWD_NEW
            // 
            this.lblSQLPasswordComPWD_NEW.AutoSize = true;
            this.lblSQLPasswordComPWD_NEW.Location = new System.Drawing.Point(48, 125);
            this.lblSQLPasswordComPWD_NEW.Name = "lblSQLPasswordComPWD_NEW";
            this.lblSQLPasswordComPWD_NEW.Size = new System.Drawing.Size(84, 13);
            this.lblSQLPasswordComPWD_NEW.TabIndex = 30;
            this.lblSQLPasswordComPWD_NEW.Text = "New Password :";
            // 
            // btnChangePasswordCom
            // 
            this.btnChangePasswordCom.Location = new System.Drawing.Point(311, 145);
            this.btnChangePasswordCom.Name = "btnChangePasswordCom";
            this.btnChangePasswordCom.Size = new System.Drawing.Size(172, 34);
            this.btnChangePasswordCom.TabIndex = 17;
            this.btnChangePasswordCom.Text = "Change Password";
            this.btnChangePasswordCom.UseVisualStyleBackColor = true;
            this.btnChangePasswordCom.Click += new System.EventHandler(this.btnChangePasswordCom_Click);
            // 
            // cboSQLPasswordComServer
            // 
            this.cboSQLPasswordComServer.FormattingEnabled = true;
            this.cboSQLPasswordComServer.Location = new System.Drawing.Point(162, 34);
            this.cboSQLPasswordComServer.Name = "cboSQLPasswordComServer";
            this.cboSQLPasswordComServer.Size = new System.Drawing.Size(321, 21);
            this.cboSQLPasswordComServer.TabIndex = 13;
            this.cboSQLPasswordComServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(48, 38);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(68, 13);
            this.label45.TabIndex = 27;
            this.label45.Text = "SQL Server :";
            // 
            // ugrpbxSQLPasswordEvents
            // 
            this.ugrpbxSQLPasswordEvents.Controls.Add(this.ultraExpandableGroupBoxEvents);
            this.ugrpbxSQLPasswordEvents.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxSQLPasswordEvents.ExpandedSize = new System.Drawing.Size(537, 200);
            this.ugrpbxSQLPasswordEvents.Location = new System.Drawing.Point(3, 203);
            this.ugrpbxSQLPasswordEvents.Name = "ugrpbxSQLPasswordEvents";
            this.ugrpbxSQLPasswordEvents.Size = new System.Drawing.Size(537, 200);
            this.ugrpbxSQLPasswordEvents.TabIndex = 4;
            this.ugrpbxSQLPasswordEvents.Text = "SQL Password Events";
            // 
            // ultraExpandableGroupBoxEvents
            // 
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.label81);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.txtSQLPasswordEventsPWD_OLD);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.lblSQLPasswordEventsPWD_OLD);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.txtSQLPasswordEventsPWD_NEW);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.txtSQLPasswordEventsUID);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.lblSQLPasswordEventsUID);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.lblSQLPasswordEventsPWD_NEW);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.btnChangePasswordEvents);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.cboSQLPasswordEventsServer);
            this.ultraExpandableGroupBoxEvents.Controls.Add(this.lblSQLPasswordEventsServer);
            this.ultraExpandableGroupBoxEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxEvents.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxEvents.Name = "ultraExpandableGroupBoxEvents";
            this.ultraExpandableGroupBoxEvents.Size = new System.Drawing.Size(531, 178);
            this.ultraExpandableGroupBoxEvents.TabIndex = 0;
            // 
            // label81
            // 
            this.label81.ForeColor = System.Drawing.Color.Red;
            this.label81.Location = new System.Drawing.Point(18, -1);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(494, 31);
            this.label81.TabIndex = 28;
            this.label81.Text = "If you change Events database SQL Server password and using the same SQL Server f" +
    "or Configuration and COM databases, you need to change the password for Configur" +
    "ation and COM databases too.";
            // 
            // txtSQLPasswordEventsPWD_OLD
            // 
            this.txtSQLPasswordEventsPWD_OLD.Location = new System.Drawing.Point(162, 91);
            this.txtSQLPasswordEventsPWD_OLD.Name = "txtSQLPasswordEventsPWD_OLD";
            this.txtSQLPasswordEventsPWD_OLD.PasswordChar = '*';
            this.txtSQLPasswordEventsPWD_OLD.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordEventsPWD_OLD.TabIndex = 10;
            this.txtSQLPasswordEventsPWD_OLD.UseSystemPasswordChar = true;
            // 
            // lblSQLPasswordEventsPWD_OLD
            // 
            this.lblSQLPasswordEventsPWD_OLD.AutoSize = true;
            this.lblSQLPasswordEventsPWD_OLD.Location = new System.Drawing.Point(48, 94);
            this.lblSQLPasswordEventsPWD_OLD.Name = "lblSQLPasswordEventsPWD_OLD";
            this.lblSQLPasswordEventsPWD_OLD.Size = new System.Drawing.Size(78, 13);
            this.lblSQLPasswordEventsPWD_OLD.TabIndex = 27;
            this.lblSQLPasswordEventsPWD_OLD.Text = "Old Password :";
            // 
            // txtSQLPasswordEventsPWD_NEW
            // 
            this.txtSQLPasswordEventsPWD_NEW.Location = new System.Drawing.Point(162, 121);
            this.txtSQLPasswordEventsPWD_NEW.Name = "txtSQLPasswordEventsPWD_NEW";
            this.txtSQLPasswordEventsPWD_NEW.PasswordChar = '*';
            this.txtSQLPasswordEventsPWD_NEW.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordEventsPWD_NEW.TabIndex = 11;
            this.txtSQLPasswordEventsPWD_NEW.UseSystemPasswordChar = true;
            // 
            // txtSQLPasswordEventsUID
            // 
            this.txtSQLPasswordEventsUID.Enabled = false;
            this.txtSQLPasswordEventsUID.Location = new System.Drawing.Point(162, 63);
            this.txtSQLPasswordEventsUID.Name = "txtSQLPasswordEventsUID";
            this.txtSQLPasswordEventsUID.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordEventsUID.TabIndex = 9;
            this.txtSQLPasswordEventsUID.Text = "solvetra";
            // 
            // lblSQLPasswordEventsUID
            // 
            this.lblSQLPasswordEventsUID.AutoSize = true;
            this.lblSQLPasswordEventsUID.Location = new System.Drawing.Point(48, 66);
            this.lblSQLPasswordEventsUID.Name = "lblSQLPasswordEventsUID";
            this.lblSQLPasswordEventsUID.Size = new System.Drawing.Size(59, 13);
            this.lblSQLPasswordEventsUID.TabIndex = 23;
            this.lblSQLPasswordEventsUID.Text = "SQL User :";
            // 
            // lblSQLPasswordEventsPWD_NEW
            // 
            this.lblSQLPasswordEventsPWD_NEW.AutoSize = true;
            this.lblSQLPasswordEventsPWD_NEW.Location = new System.Drawing.Point(48, 123);
            this.lblSQLPasswordEventsPWD_NEW.Name = "lblSQLPasswordEventsPWD_NEW";
            this.lblSQLPasswordEventsPWD_NEW.Size = new System.Drawing.Size(84, 13);
            this.lblSQLPasswordEventsPWD_NEW.TabIndex = 22;
            this.lblSQLPasswordEventsPWD_NEW.Text = "New Password :";
            // 
            // btnChangePasswordEvents
            // 
            this.btnChangePasswordEvents.Location = new System.Drawing.Point(311, 142);
            this.btnChangePasswordEvents.Name = "btnChangePasswordEvents";
            this.btnChangePasswordEvents.Size = new System.Drawing.Size(172, 34);
            this.btnChangePasswordEvents.TabIndex = 12;
            this.btnChangePasswordEvents.Text = "Change Password";
            this.btnChangePasswordEvents.UseVisualStyleBackColor = true;
            this.btnChangePasswordEvents.Click += new System.EventHandler(this.btnChangePasswordEvents_Click);
            // 
            // cboSQLPasswordEventsServer
            // 
            this.cboSQLPasswordEventsServer.FormattingEnabled = true;
            this.cboSQLPasswordEventsServer.ItemHeight = 13;
            this.cboSQLPasswordEventsServer.Location = new System.Drawing.Point(162, 33);
            this.cboSQLPasswordEventsServer.Name = "cboSQLPasswordEventsServer";
            this.cboSQLPasswordEventsServer.Size = new System.Drawing.Size(321, 21);
            this.cboSQLPasswordEventsServer.TabIndex = 19;
            this.cboSQLPasswordEventsServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // lblSQLPasswordEventsServer
            // 
            this.lblSQLPasswordEventsServer.AutoSize = true;
            this.lblSQLPasswordEventsServer.Location = new System.Drawing.Point(48, 37);
            this.lblSQLPasswordEventsServer.Name = "lblSQLPasswordEventsServer";
            this.lblSQLPasswordEventsServer.Size = new System.Drawing.Size(68, 13);
            this.lblSQLPasswordEventsServer.TabIndex = 18;
            this.lblSQLPasswordEventsServer.Text = "SQL Server :";
            // 
            // ugrpbxSQLPasswordConfig
            // 
            this.ugrpbxSQLPasswordConfig.Controls.Add(this.ultraExpandableGroupBoxConfig);
            this.ugrpbxSQLPasswordConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxSQLPasswordConfig.ExpandedSize = new System.Drawing.Size(537, 200);
            this.ugrpbxSQLPasswordConfig.Location = new System.Drawing.Point(3, 3);
            this.ugrpbxSQLPasswordConfig.Name = "ugrpbxSQLPasswordConfig";
            this.ugrpbxSQLPasswordConfig.Size = new System.Drawing.Size(537, 200);
            this.ugrpbxSQLPasswordConfig.TabIndex = 3;
            this.ugrpbxSQLPasswordConfig.Text = "SQL Password Configuration";
            // 
            // ultraExpandableGroupBoxConfig
            // 
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.label80);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.txtSQLPasswordConfigPWD_OLD);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.lblSQLPasswordConfigPWD_OLD);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.txtSQLPasswordConfigPWD_NEW);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.txtSQLPasswordConfigUID);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.lblSQLPasswordConfigUID);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.lblSQLPasswordConfigPWD_NEW);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.btnChangePasswordConfig);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.cboSQLPasswordConfigServer);
            this.ultraExpandableGroupBoxConfig.Controls.Add(this.lblSQLPasswordConfigServer);
            this.ultraExpandableGroupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxConfig.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxConfig.Name = "ultraExpandableGroupBoxConfig";
            this.ultraExpandableGroupBoxConfig.Size = new System.Drawing.Size(531, 178);
            this.ultraExpandableGroupBoxConfig.TabIndex = 0;
            // 
            // label80
            // 
            this.label80.ForeColor = System.Drawing.Color.Red;
            this.label80.Location = new System.Drawing.Point(25, 0);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(494, 31);
            this.label80.TabIndex = 19;
            this.label80.Text = "If you change Configuration database SQL Server password and using the same SQL S" +
    "erver for Events and COM databases, you need to change the password for Events a" +
    "nd COM databases too.";
            // 
            // txtSQLPasswordConfigPWD_OLD
            // 
            this.txtSQLPasswordConfigPWD_OLD.Location = new System.Drawing.Point(162, 91);
            this.txtSQLPasswordConfigPWD_OLD.Name = "txtSQLPasswordConfigPWD_OLD";
            this.txtSQLPasswordConfigPWD_OLD.PasswordChar = '*';
            this.txtSQLPasswordConfigPWD_OLD.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordConfigPWD_OLD.TabIndex = 5;
            this.txtSQLPasswordConfigPWD_OLD.UseSystemPasswordChar = true;
            // 
            // lblSQLPasswordConfigPWD_OLD
            // 
            this.lblSQLPasswordConfigPWD_OLD.AutoSize = true;
            this.lblSQLPasswordConfigPWD_OLD.Location = new System.Drawing.Point(48, 94);
            this.lblSQLPasswordConfigPWD_OLD.Name = "lblSQLPasswordConfigPWD_OLD";
            this.lblSQLPasswordConfigPWD_OLD.Size = new System.Drawing.Size(78, 13);
            this.lblSQLPasswordConfigPWD_OLD.TabIndex = 18;
            this.lblSQLPasswordConfigPWD_OLD.Text = "Old Password :";
            // 
            // txtSQLPasswordConfigPWD_NEW
            // 
            this.txtSQLPasswordConfigPWD_NEW.Location = new System.Drawing.Point(162, 120);
            this.txtSQLPasswordConfigPWD_NEW.Name = "txtSQLPasswordConfigPWD_NEW";
            this.txtSQLPasswordConfigPWD_NEW.PasswordChar = '*';
            this.txtSQLPasswordConfigPWD_NEW.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordConfigPWD_NEW.TabIndex = 6;
            this.txtSQLPasswordConfigPWD_NEW.UseSystemPasswordChar = true;
            // 
            // txtSQLPasswordConfigUID
            // 
            this.txtSQLPasswordConfigUID.Enabled = false;
            this.txtSQLPasswordConfigUID.Location = new System.Drawing.Point(162, 63);
            this.txtSQLPasswordConfigUID.Name = "txtSQLPasswordConfigUID";
            this.txtSQLPasswordConfigUID.Size = new System.Drawing.Size(165, 20);
            this.txtSQLPasswordConfigUID.TabIndex = 4;
            this.txtSQLPasswordConfigUID.Text = "solvetra";
            // 
            // lblSQLPasswordConfigUID
            // 
            this.lblSQLPasswordConfigUID.AutoSize = true;
            this.lblSQLPasswordConfigUID.Location = new System.Drawing.Point(48, 66);
            this.lblSQLPasswordConfigUID.Name = "lblSQLPasswordConfigUID";
            this.lblSQLPasswordConfigUID.Size = new System.Drawing.Size(59, 13);
            this.lblSQLPasswordConfigUID.TabIndex = 14;
            this.lblSQLPasswordConfigUID.Text = "SQL User :";
            // 
            // lblSQLPasswordConfigPWD_NEW
            // 
            this.lblSQLPasswordConfigPWD_NEW.AutoSize = true;
            this.lblSQLPasswordConfigPWD_NEW.Location = new System.Drawing.Point(48, 123);
            this.lblSQLPasswordConfigPWD_NEW.Name = "lblSQLPasswordConfigPWD_NEW";
            this.lblSQLPasswordConfigPWD_NEW.Size = new System.Drawing.Size(84, 13);
            this.lblSQLPasswordConfigPWD_NEW.TabIndex = 13;
            this.lblSQLPasswordConfigPWD_NEW.Text = "New Password :";
            // 
            // btnChangePasswordConfig
            // 
            this.btnChangePasswordConfig.Location = new System.Drawing.Point(311, 143);
            this.btnChangePasswordConfig.Name = "btnChangePasswordConfig";
            this.btnChangePasswordConfig.Size = new System.Drawing.Size(172, 34);
            this.btnChangePasswordConfig.TabIndex = 7;
            this.btnChangePasswordConfig.Text = "Change Password";
            this.btnChangePasswordConfig.UseVisualStyleBackColor = true;
            this.btnChangePasswordConfig.Click += new System.EventHandler(this.btnChangePasswordConfig_Click);
            // 
            // cboSQLPasswordConfigServer
            // 
            this.cboSQLPasswordConfigServer.FormattingEnabled = true;
            this.cboSQLPasswordConfigServer.Location = new System.Drawing.Point(162, 33);
            this.cboSQLPasswordConfigServer.Name = "cboSQLPasswordConfigServer";
            this.cboSQLPasswordConfigServer.Size = new System.Drawing.Size(321, 21);
            this.cboSQLPasswordConfigServer.TabIndex = 3;
            this.cboSQLPasswordConfigServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // lblSQLPasswordConfigServer
            // 
            this.lblSQLPasswordConfigServer.AutoSize = true;
            this.lblSQLPasswordConfigServer.Location = new System.Drawing.Point(48, 37);
            this.lblSQLPasswordConfigServer.Name = "lblSQLPasswordConfigServer";
            this.lblSQLPasswordConfigServer.Size = new System.Drawing.Size(68, 13);
            this.lblSQLPasswordConfigServer.TabIndex = 2;
            this.lblSQLPasswordConfigServer.Text = "SQL Server :";
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.tabControl1);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(543, 607);
            this.tpGeneral.TabIndex = 9;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpGeneralSettings);
            this.tabControl1.Controls.Add(this.tpServiceStatus);
            this.tabControl1.Controls.Add(this.tpWebClient);
            this.tabControl1.Controls.Add(this.tpReset);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(537, 601);
            this.tabControl1.TabIndex = 0;
            // 
            // tpGeneralSettings
            // 
            this.tpGeneralSettings.Controls.Add(this.btnSaveGenSettings);
            this.tpGeneralSettings.Controls.Add(this.groupBox1);
            this.tpGeneralSettings.Controls.Add(this.chkSavePassword);
            this.tpGeneralSettings.Controls.Add(this.tvGeneralSettings);
            this.tpGeneralSettings.Location = new System.Drawing.Point(4, 22);
            this.tpGeneralSettings.Name = "tpGeneralSettings";
            this.tpGeneralSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneralSettings.Size = new System.Drawing.Size(529, 575);
            this.tpGeneralSettings.TabIndex = 1;
            this.tpGeneralSettings.Text = "General Settings";
            this.tpGeneralSettings.UseVisualStyleBackColor = true;
            // 
            // btnSaveGenSettings
            // 
            this.btnSaveGenSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveGenSettings.Location = new System.Drawing.Point(400, 534);
            this.btnSaveGenSettings.Name = "btnSaveGenSettings";
            this.btnSaveGenSettings.Size = new System.Drawing.Size(126, 36);
            this.btnSaveGenSettings.TabIndex = 34;
            this.btnSaveGenSettings.Text = "Save Settings";
            this.btnSaveGenSettings.UseVisualStyleBackColor = true;
            this.btnSaveGenSettings.Click += new System.EventHandler(this.btnSaveGenSettings_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label60);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Maroon;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(523, 50);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "WARNING";
            // 
            // label60
            // 
            this.label60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label60.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(3, 16);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(517, 31);
            this.label60.TabIndex = 0;
            this.label60.Text = "Changing these settings can have serious adverse affects to your system,\r\nPlease " +
    "contact Tech Support before making changes!";
            // 
            // chkSavePassword
            // 
            this.chkSavePassword.AutoSize = true;
            this.chkSavePassword.BackColor = System.Drawing.Color.Transparent;
            this.chkSavePassword.Location = new System.Drawing.Point(6, 545);
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.Size = new System.Drawing.Size(100, 17);
            this.chkSavePassword.TabIndex = 13;
            this.chkSavePassword.Text = "Save Password";
            this.chkSavePassword.UseVisualStyleBackColor = false;
            this.chkSavePassword.CheckedChanged += new System.EventHandler(this.chkSavePassword_CheckedChanged);
            // 
            // tvGeneralSettings
            // 
            this.tvGeneralSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvGeneralSettings.Location = new System.Drawing.Point(3, 53);
            this.tvGeneralSettings.Name = "tvGeneralSettings";
            this.tvGeneralSettings.Size = new System.Drawing.Size(523, 444);
            this.tvGeneralSettings.TabIndex = 0;
            // 
            // tpServiceStatus
            // 
            this.tpServiceStatus.Controls.Add(this.grpNote);
            this.tpServiceStatus.Controls.Add(this.btnRefreshServices);
            this.tpServiceStatus.Controls.Add(this.groupBoxStarter);
            this.tpServiceStatus.Location = new System.Drawing.Point(4, 22);
            this.tpServiceStatus.Name = "tpServiceStatus";
            this.tpServiceStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tpServiceStatus.Size = new System.Drawing.Size(529, 575);
            this.tpServiceStatus.TabIndex = 0;
            this.tpServiceStatus.Text = "Service Status";
            this.tpServiceStatus.UseVisualStyleBackColor = true;
            // 
            // grpNote
            // 
            this.grpNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpNote.Controls.Add(this.lblNote);
            this.grpNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpNote.Location = new System.Drawing.Point(7, 442);
            this.grpNote.Name = "grpNote";
            this.grpNote.Size = new System.Drawing.Size(519, 127);
            this.grpNote.TabIndex = 32;
            this.grpNote.TabStop = false;
            this.grpNote.Text = "Note";
            // 
            // lblNote
            // 
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.Location = new System.Drawing.Point(3, 16);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(513, 108);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "List of services intalled in this" +
    " machine. Services can be Started/Stopped by double click on selected row or cli" +
    "ck on Start/Stop button.\r\n";
            // 
            // btnRefreshServices
            // 
            this.btnRefreshServices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshServices.BackColor = System.Drawing.Color.LightCyan;
            this.btnRefreshServices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshServices.Location = new System.Drawing.Point(7, 7);
            this.btnRefreshServices.Name = "btnRefreshServices";
            this.btnRefreshServices.Size = new System.Drawing.Size(122, 34);
            this.btnRefreshServices.TabIndex = 31;
            this.btnRefreshServices.Text = "Refresh";
            this.btnRefreshServices.UseVisualStyleBackColor = true;
            this.btnRefreshServices.Click += new System.EventHandler(this.btnRefreshServices_Click);
            // 
            // groupBoxStarter
            // 
            this.groupBoxStarter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxStarter.Controls.Add(this.grdServices);
            this.groupBoxStarter.Controls.Add(this.btnStart);
            this.groupBoxStarter.Controls.Add(this.btnStop);
            this.groupBoxStarter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStarter.Location = new System.Drawing.Point(3, 41);
            this.groupBoxStarter.Name = "groupBoxStarter";
            this.groupBoxStarter.Size = new System.Drawing.Size(523, 399);
            this.groupBoxStarter.TabIndex = 30;
            this.groupBoxStarter.TabStop = false;
            // 
            // grdServices
            // 
            this.grdServices.AllowUserToAddRows = false;
            this.grdServices.AllowUserToDeleteRows = false;
            this.grdServices.AllowUserToResizeRows = false;
            this.grdServices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdServices.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdServices.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.grdServices.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdServices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.grdServices.ColumnHeadersHeight = 25;
            this.grdServices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdServices.DefaultCellStyle = dataGridViewCellStyle6;
            this.grdServices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdServices.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.grdServices.Location = new System.Drawing.Point(4, 11);
            this.grdServices.MultiSelect = false;
            this.grdServices.Name = "grdServices";
            this.grdServices.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdServices.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.grdServices.RowHeadersVisible = false;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            this.grdServices.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.grdServices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdServices.Size = new System.Drawing.Size(441, 383);
            this.grdServices.TabIndex = 8;
            this.grdServices.DoubleClick += new System.EventHandler(this.grdServices_DoubleClick);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.BackColor = System.Drawing.Color.LightCyan;
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStart.Location = new System.Drawing.Point(448, 11);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(69, 195);
            this.btnStart.TabIndex = 12;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.BackColor = System.Drawing.Color.LightCyan;
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Location = new System.Drawing.Point(448, 209);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(69, 185);
            this.btnStop.TabIndex = 13;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // tpWebClient
            // 
            this.tpWebClient.Controls.Add(this.groupBox2);
            this.tpWebClient.Location = new System.Drawing.Point(4, 22);
            this.tpWebClient.Name = "tpWebClient";
            this.tpWebClient.Padding = new System.Windows.Forms.Padding(3);
            this.tpWebClient.Size = new System.Drawing.Size(529, 575);
            this.tpWebClient.TabIndex = 2;
            this.tpWebClient.Text = "Web Client";
            this.tpWebClient.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.txtShortcutName);
            this.groupBox2.Controls.Add(this.label65);
            this.groupBox2.Controls.Add(this.txtSiteName);
            this.groupBox2.Controls.Add(this.label64);
            this.groupBox2.Controls.Add(this.txtHostIP);
            this.groupBox2.Controls.Add(this.label63);
            this.groupBox2.Controls.Add(this.btnCreateShortcut);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
