namespace VelriRex.SystemSettings
{
    /// <summary>
    /// the designer for <see cref="SystemSettingsView"/>
    /// </summary>
    public partial class SystemSettingsView
    {
        private void InitializeComponentPart6()
        {
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettingsView));
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CommandName", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CommandString", 1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.None, false);
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            this.gbActiveArchiveDatabaseList.Size = new System.Drawing.Size(689, 166);
            this.gbActiveArchiveDatabaseList.TabIndex = 3;
            this.gbActiveArchiveDatabaseList.Text = "Active Archive Database List";
            // 
            // grdActiveArchiveDatabaseList
            // 
            this.grdActiveArchiveDatabaseList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdActiveArchiveDatabaseList.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdActiveArchiveDatabaseList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdActiveArchiveDatabaseList.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdActiveArchiveDatabaseList.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdActiveArchiveDatabaseList.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdActiveArchiveDatabaseList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdActiveArchiveDatabaseList.Location = new System.Drawing.Point(3, 16);
            this.grdActiveArchiveDatabaseList.Name = "grdActiveArchiveDatabaseList";
            this.fieldSecurityComponent.SetSecurityKey(this.grdActiveArchiveDatabaseList, "Active Archive Database List Grid");
            this.grdActiveArchiveDatabaseList.Size = new System.Drawing.Size(683, 120);
            this.grdActiveArchiveDatabaseList.TabIndex = 0;
            this.grdActiveArchiveDatabaseList.Text = "Active Archive Database List";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRemoveArchivedatabase,
            this.btnAddArchiveDatabases});
            this.toolStrip1.Location = new System.Drawing.Point(3, 136);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(683, 27);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnRemoveArchivedatabase
            // 
            this.btnRemoveArchivedatabase.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRemoveArchivedatabase.Image = global::VelriRex.SystemSettings.Properties.Resources.db_Cancel;
            this.btnRemoveArchivedatabase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveArchivedatabase.Name = "btnRemoveArchivedatabase";
            this.btnRemoveArchivedatabase.Size = new System.Drawing.Size(168, 24);
            this.btnRemoveArchivedatabase.Text = "Remove Archive Database";
            // 
            // btnAddArchiveDatabases
            // 
            this.btnAddArchiveDatabases.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAddArchiveDatabases.Image = global::VelriRex.SystemSettings.Properties.Resources.db_Add;
            this.btnAddArchiveDatabases.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddArchiveDatabases.Name = "btnAddArchiveDatabases";
            this.btnAddArchiveDatabases.Size = new System.Drawing.Size(147, 24);
            this.btnAddArchiveDatabases.Text = "Add Archive Database";
            this.btnAddArchiveDatabases.Click += new System.EventHandler(this.btnAddArchiveDatabases_Click);
            // 
            // gbArchiveSettings
            // 
            this.gbArchiveSettings.Controls.Add(this.label4);
            this.gbArchiveSettings.Controls.Add(this.btnCheckArchDBSize);
            this.gbArchiveSettings.Controls.Add(this.lblEventsDatabase);
            this.gbArchiveSettings.Controls.Add(this.lblEventsServer);
            this.gbArchiveSettings.Controls.Add(this.cboEventsArchiveDatabases);
            this.gbArchiveSettings.Controls.Add(this.cboEventsArchiveServers);
            this.gbArchiveSettings.Controls.Add(this.lblDatabase);
            this.gbArchiveSettings.Controls.Add(this.lblServer);
            this.gbArchiveSettings.Controls.Add(this.cboConfigArchiveDatabases);
            this.gbArchiveSettings.Controls.Add(this.cboConfigArchiveServers);
            this.gbArchiveSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbArchiveSettings.Location = new System.Drawing.Point(3, 3);
            this.gbArchiveSettings.Name = "gbArchiveSettings";
            this.fieldSecurityComponent.SetSecurityKey(this.gbArchiveSettings, "Archive Settings");
            this.gbArchiveSettings.Size = new System.Drawing.Size(689, 175);
            this.gbArchiveSettings.TabIndex = 2;
            this.gbArchiveSettings.Text = "Archive Settings";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(466, 30);
            this.label4.TabIndex = 69;
            this.label4.Text = "Note: In order for the Server/database to be available for Archiving, use \"Add\" button" +
    " to add databases to the CardAccess Archive Database list.";
            // 
            // btnCheckArchDBSize
            // 
            this.btnCheckArchDBSize.Location = new System.Drawing.Point(480, 80);
            this.btnCheckArchDBSize.Name = "btnCheckArchDBSize";
            this.fieldSecurityComponent.SetSecurityKey(this.btnCheckArchDBSize, "Remove Custome Menu");
            this.btnCheckArchDBSize.Size = new System.Drawing.Size(128, 49);
            this.btnCheckArchDBSize.TabIndex = 68;
            this.btnCheckArchDBSize.Text = "Check Archive Database Size";
            this.btnCheckArchDBSize.Click += new System.EventHandler(this.btnCheckArchDBSize_Click);
            // 
            // lblEventsDatabase
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.lblEventsDatabase.Appearance = appearance8;
            this.lblEventsDatabase.AutoSize = true;
            this.lblEventsDatabase.Location = new System.Drawing.Point(16, 114);
            this.lblEventsDatabase.Name = "lblEventsDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEventsDatabase, "Database");
            this.lblEventsDatabase.Size = new System.Drawing.Size(90, 14);
            this.lblEventsDatabase.TabIndex = 6;
            this.lblEventsDatabase.Text = "Events Database";
            // 
            // lblEventsServer
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            this.lblEventsServer.Appearance = appearance9;
            this.lblEventsServer.AutoSize = true;
            this.lblEventsServer.Location = new System.Drawing.Point(16, 87);
            this.lblEventsServer.Name = "lblEventsServer";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEventsServer, "Server");
            this.lblEventsServer.Size = new System.Drawing.Size(75, 14);
            this.lblEventsServer.TabIndex = 4;
            this.lblEventsServer.Text = "Events Server";
            // 
            // cboEventsArchiveDatabases
            // 
            this.cboEventsArchiveDatabases.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboEventsArchiveDatabases.Location = new System.Drawing.Point(147, 108);
            this.cboEventsArchiveDatabases.Name = "cboEventsArchiveDatabases";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventsArchiveDatabases, "Events Archive Database");
            this.cboEventsArchiveDatabases.Size = new System.Drawing.Size(327, 21);
            this.cboEventsArchiveDatabases.TabIndex = 8;
            // 
            // cboEventsArchiveServers
            // 
            this.cboEventsArchiveServers.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboEventsArchiveServers.Location = new System.Drawing.Point(147, 80);
            this.cboEventsArchiveServers.Name = "cboEventsArchiveServers";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventsArchiveServers, "Events Archive Server");
            this.cboEventsArchiveServers.Size = new System.Drawing.Size(327, 21);
            this.cboEventsArchiveServers.TabIndex = 7;
            // 
            // lblDatabase
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.ForeColor = System.Drawing.Color.Red;
            this.lblDatabase.Appearance = appearance10;
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(16, 59);
            this.lblDatabase.Name = "lblDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDatabase, "Database");
            this.lblDatabase.Size = new System.Drawing.Size(123, 14);
            this.lblDatabase.TabIndex = 2;
            this.lblDatabase.Text = "Configuration Database";
            // 
            // lblServer
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.lblServer.Appearance = appearance11;
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(16, 30);
            this.lblServer.Name = "lblServer";
            this.fieldSecurityComponent.SetSecurityKey(this.lblServer, "Server");
            this.lblServer.Size = new System.Drawing.Size(114, 14);
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "Configuration Server :";
            // 
            // cboConfigArchiveDatabases
            // 
            this.cboConfigArchiveDatabases.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboConfigArchiveDatabases.Location = new System.Drawing.Point(147, 53);
            this.cboConfigArchiveDatabases.Name = "cboConfigArchiveDatabases";
            this.fieldSecurityComponent.SetSecurityKey(this.cboConfigArchiveDatabases, "Config Archive Database");
            this.cboConfigArchiveDatabases.Size = new System.Drawing.Size(327, 21);
            this.cboConfigArchiveDatabases.TabIndex = 6;
            // 
            // cboConfigArchiveServers
            // 
            this.cboConfigArchiveServers.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboConfigArchiveServers.Location = new System.Drawing.Point(147, 26);
            this.cboConfigArchiveServers.Name = "cboConfigArchiveServers";
            this.fieldSecurityComponent.SetSecurityKey(this.cboConfigArchiveServers, "Config Archive Server");
            this.cboConfigArchiveServers.Size = new System.Drawing.Size(327, 21);
            this.cboConfigArchiveServers.TabIndex = 5;
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox3.Controls.Add(this.lbltkbValue);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox3.Controls.Add(this.tkbEventRange);
            this.ultraGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox3.Location = new System.Drawing.Point(3, 288);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox3, "Archive Live Events");
            this.ultraGroupBox3.Size = new System.Drawing.Size(689, 107);
            this.ultraGroupBox3.TabIndex = 4;
            this.ultraGroupBox3.Text = "Live Events";
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.Appearance = appearance10;
            this.ultraLabel6.Location = new System.Drawing.Point(16, 72);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(640, 28);
            this.ultraLabel6.TabIndex = 5;
            this.ultraLabel6.Text = resources.GetString("ultraLabel6.Text");
            // 
            // lbltkbValue
            // 
            this.lbltkbValue.AutoSize = true;
            this.lbltkbValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltkbValue.Location = new System.Drawing.Point(344, 21);
            this.lbltkbValue.Name = "lbltkbValue";
            this.lbltkbValue.Size = new System.Drawing.Size(11, 14);
            this.lbltkbValue.TabIndex = 4;
            this.lbltkbValue.Text = "1";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(16, 94);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(0, 0);
            this.ultraLabel3.TabIndex = 3;
            // 
            // ultraLabel2
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.Appearance = appearance12;
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(565, 40);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(76, 14);
            this.ultraLabel2.TabIndex = 2;
            this.ultraLabel2.Text = "(in thousands)";
            // 
            // ultraLabel1
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Appearance = appearance13;
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(16, 40);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(128, 14);
            this.ultraLabel1.TabIndex = 1;
            this.ultraLabel1.Text = "Events in Live Event DB:";
            // 
            // tkbEventRange
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.tkbEventRange.Appearance = appearance14;
            this.tkbEventRange.BackColor = System.Drawing.Color.Transparent;
            this.tkbEventRange.BackColorInternal = System.Drawing.Color.Transparent;
            this.tkbEventRange.ButtonSettings.ShowIncrementButtons = Infragistics.Win.DefaultableBoolean.True;
            this.tkbEventRange.Location = new System.Drawing.Point(140, 35);
            this.tkbEventRange.MaxValue = 50;
            this.tkbEventRange.MinValue = 1;
            this.tkbEventRange.Name = "tkbEventRange";
            this.fieldSecurityComponent.SetSecurityKey(this.tkbEventRange, "Archive Event Range");
            this.tkbEventRange.Size = new System.Drawing.Size(427, 30);
            this.tkbEventRange.TabIndex = 0;
            this.tkbEventRange.Value = 1;
            this.tkbEventRange.ValueObject = 1;
            this.tkbEventRange.ValueChanged += new System.EventHandler(this.tkbEventRange_ValueChanged);
            this.tkbEventRange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tkbEventRange_MouseDown);
            this.tkbEventRange.MouseHover += new System.EventHandler(this.tkbEventRange_MouseHover);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lbltkbFullValue);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tkbFullArchDBSize);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 184);
            this.groupBox1.Name = "groupBox1";
            this.fieldSecurityComponent.SetSecurityKey(this.groupBox1, "Archive Database File Size");
            this.groupBox1.Size = new System.Drawing.Size(689, 98);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Archive Database File Size";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(350, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Note: Setting Database file size to minimum can yield better performance.";
            // 
            // lbltkbFullValue
            // 
            this.lbltkbFullValue.AutoSize = true;
            this.lbltkbFullValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbltkbFullValue.Location = new System.Drawing.Point(383, 15);
            this.lbltkbFullValue.Name = "lbltkbFullValue";
            this.lbltkbFullValue.Size = new System.Drawing.Size(14, 13);
            this.lbltkbFullValue.TabIndex = 3;
            this.lbltkbFullValue.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(586, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "(in GB)";
            // 
            // tkbFullArchDBSize
            // 
            this.tkbFullArchDBSize.BackColor = System.Drawing.Color.Transparent;
            this.tkbFullArchDBSize.BackColorInternal = System.Drawing.Color.Transparent;
            this.tkbFullArchDBSize.ButtonSettings.ShowIncrementButtons = Infragistics.Win.DefaultableBoolean.True;
            this.tkbFullArchDBSize.Location = new System.Drawing.Point(160, 31);
            this.tkbFullArchDBSize.MaxValue = 50;
            this.tkbFullArchDBSize.MinValue = 1;
            this.tkbFullArchDBSize.Name = "tkbFullArchDBSize";
            this.tkbFullArchDBSize.Size = new System.Drawing.Size(427, 30);
            this.tkbFullArchDBSize.TabIndex = 1;
            this.tkbFullArchDBSize.Value = 1;
            this.tkbFullArchDBSize.ValueObject = 1;
            this.tkbFullArchDBSize.ValueChanged += new System.EventHandler(this.tkbFullArchDBSize_ValueChanged);
            this.tkbFullArchDBSize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tkbFullArchDBSize_MouseDown);
            this.tkbFullArchDBSize.MouseHover += new System.EventHandler(this.tkbFullArchDBSize_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Archive Database File Size:";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gbCustomizeMenu);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(695, 570);
            // 
            // gbCustomizeMenu
            // 
            this.gbCustomizeMenu.Controls.Add(this.gbAddCustomMenu);
            this.gbCustomizeMenu.Controls.Add(this.chkUseCustomMenu);
            this.gbCustomizeMenu.Controls.Add(this.grdCustomizeMenu);
            this.gbCustomizeMenu.Controls.Add(this.btnRemoveMenu);
            this.gbCustomizeMenu.Location = new System.Drawing.Point(10, 13);
            this.gbCustomizeMenu.Name = "gbCustomizeMenu";
            this.fieldSecurityComponent.SetSecurityKey(this.gbCustomizeMenu, "Use Custome Menu");
            this.gbCustomizeMenu.Size = new System.Drawing.Size(675, 543);
            this.gbCustomizeMenu.TabIndex = 68;
            this.gbCustomizeMenu.Text = "Customize Menus";
            // 
            // gbAddCustomMenu
            // 
            this.gbAddCustomMenu.Controls.Add(this.btnBrowsePath);
            this.gbAddCustomMenu.Controls.Add(this.lblApplicationPath);
            this.gbAddCustomMenu.Controls.Add(this.txtApplicationPath);
            this.gbAddCustomMenu.Controls.Add(this.lblApplicationName);
            this.gbAddCustomMenu.Controls.Add(this.txtApplicationName);
            this.gbAddCustomMenu.Controls.Add(this.btnAddMenu);
            this.gbAddCustomMenu.Location = new System.Drawing.Point(6, 428);
            this.gbAddCustomMenu.Name = "gbAddCustomMenu";
            this.fieldSecurityComponent.SetSecurityKey(this.gbAddCustomMenu, "Add Custom Menu");
            this.gbAddCustomMenu.Size = new System.Drawing.Size(663, 109);
            this.gbAddCustomMenu.TabIndex = 68;
            // 
            // btnBrowsePath
            // 
            this.btnBrowsePath.Location = new System.Drawing.Point(552, 37);
            this.btnBrowsePath.Name = "btnBrowsePath";
            this.fieldSecurityComponent.SetSecurityKey(this.btnBrowsePath, "Add Custome Menu");
            this.btnBrowsePath.Size = new System.Drawing.Size(99, 25);
            this.btnBrowsePath.TabIndex = 71;
            this.btnBrowsePath.Text = "Browse Path";
            this.btnBrowsePath.Click += new System.EventHandler(this.btnBrowsePath_Click);
            // 
            // lblApplicationPath
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicationPath.Appearance = appearance15;
            this.lblApplicationPath.AutoSize = true;
            this.lblApplicationPath.Location = new System.Drawing.Point(10, 43);
            this.lblApplicationPath.Name = "lblApplicationPath";
            this.fieldSecurityComponent.SetSecurityKey(this.lblApplicationPath, "Add Custome Menu");
            this.lblApplicationPath.Size = new System.Drawing.Size(89, 14);
            this.lblApplicationPath.TabIndex = 69;
            this.lblApplicationPath.Text = "Application Path:";
            // 
            // txtApplicationPath
            // 
            this.txtApplicationPath.Location = new System.Drawing.Point(105, 39);
            this.txtApplicationPath.Name = "txtApplicationPath";
            this.fieldSecurityComponent.SetSecurityKey(this.txtApplicationPath, "Add Custome Menu");
            this.txtApplicationPath.Size = new System.Drawing.Size(441, 21);
            this.txtApplicationPath.TabIndex = 70;
            // 
            // lblApplicationName
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.ForeColor = System.Drawing.Color.Green;
            this.lblApplicationName.Appearance = appearance16;
            this.lblApplicationName.AutoSize = true;
            this.lblApplicationName.Location = new System.Drawing.Point(10, 16);
            this.lblApplicationName.Name = "lblApplicationName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblApplicationName, "Add Custome Menu");
            this.lblApplicationName.Size = new System.Drawing.Size(78, 14);
            this.lblApplicationName.TabIndex = 67;
            this.lblApplicationName.Text = "Display Name:";
            // 
            // txtApplicationName
            // 
            this.txtApplicationName.Location = new System.Drawing.Point(105, 12);
            this.txtApplicationName.Name = "txtApplicationName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtApplicationName, "Add Custome Menu");
            this.txtApplicationName.Size = new System.Drawing.Size(199, 21);
            this.txtApplicationName.TabIndex = 68;
            // 
            // btnAddMenu
            // 
            this.btnAddMenu.Location = new System.Drawing.Point(568, 66);
            this.btnAddMenu.Name = "btnAddMenu";
            this.fieldSecurityComponent.SetSecurityKey(this.btnAddMenu, "Add Custome Menu");
            this.btnAddMenu.Size = new System.Drawing.Size(83, 31);
            this.btnAddMenu.TabIndex = 66;
            this.btnAddMenu.Text = "Add";
            this.btnAddMenu.Click += new System.EventHandler(this.btnAddMenu_Click);
            // 
            // chkUseCustomMenu
            // 
            this.chkUseCustomMenu.BackColor = System.Drawing.Color.Transparent;
            this.chkUseCustomMenu.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseCustomMenu.Location = new System.Drawing.Point(16, 26);
            this.chkUseCustomMenu.Name = "chkUseCustomMenu";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUseCustomMenu, "Use Custome Menu");
            this.chkUseCustomMenu.Size = new System.Drawing.Size(163, 18);
            this.chkUseCustomMenu.TabIndex = 64;
            this.chkUseCustomMenu.Text = "Use Custom Menu";
            this.chkUseCustomMenu.CheckedChanged += new System.EventHandler(this.chkUseCustomMenu_CheckedChanged);
            // 
            // grdCustomizeMenu
            // 
            this.grdCustomizeMenu.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.grdCustomizeMenu.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Inset;
            this.grdCustomizeMenu.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdCustomizeMenu.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdCustomizeMenu.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdCustomizeMenu.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdCustomizeMenu.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdCustomizeMenu.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdCustomizeMenu.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdCustomizeMenu.Location = new System.Drawing.Point(16, 50);
            this.grdCustomizeMenu.Name = "grdCustomizeMenu";
            this.fieldSecurityComponent.SetSecurityKey(this.grdCustomizeMenu, "Custom Menu Grid");
            this.grdCustomizeMenu.Size = new System.Drawing.Size(641, 334);
            this.grdCustomizeMenu.TabIndex = 65;
            this.grdCustomizeMenu.AfterRowActivate += new System.EventHandler(this.grdCustomizeMenu_AfterRowActivate);
            // 
            // btnRemoveMenu
            // 
            this.btnRemoveMenu.Location = new System.Drawing.Point(574, 390);
            this.btnRemoveMenu.Name = "btnRemoveMenu";
            this.fieldSecurityComponent.SetSecurityKey(this.btnRemoveMenu, "Remove Custome Menu");
            this.btnRemoveMenu.Size = new System.Drawing.Size(83, 31);
            this.btnRemoveMenu.TabIndex = 67;
            this.btnRemoveMenu.Text = "Remove";
            this.btnRemoveMenu.Click += new System.EventHandler(this.btnRemoveMenu_Click);
            // 
            // tpLocal
            // 
            this.tpLocal.Controls.Add(this.tcLocal);
            this.tpLocal.Controls.Add(this.ulLocal);
            this.tpLocal.Location = new System.Drawing.Point(-10000, -10000);
            this.tpLocal.Name = "tpLocal";
            this.tpLocal.Size = new System.Drawing.Size(697, 591);
            // 
            // tcLocal
            // 
            this.tcLocal.Controls.Add(this.ultraTabSharedControlsPage3);
            this.tcLocal.Controls.Add(this.tpGeneral);
            this.tcLocal.Controls.Add(this.tpUserInterface);
            this.tcLocal.Controls.Add(this.tpMisc);
            this.tcLocal.Controls.Add(this.tpWSElevatorSettings);
            this.tcLocal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcLocal.Location = new System.Drawing.Point(0, 0);
            this.tcLocal.Name = "tcLocal";
            this.tcLocal.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tcLocal.Size = new System.Drawing.Size(697, 591);
            this.tcLocal.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Excel;
            this.tcLocal.TabIndex = 2;
            ultraTab1.TabPage = this.tpGeneral;
            ultraTab1.Text = "General ";
            ultraTab2.TabPage = this.tpUserInterface;
            ultraTab2.Text = "User Interface";
            ultraTab2.Visible = false;
            ultraTab3.TabPage = this.tpMisc;
            ultraTab3.Text = "Miscellaneous";
            ultraTab3.Visible = false;
            ultraTab4.TabPage = this.tpWSElevatorSettings;
            ultraTab4.Text = "Elevator Settings";
            this.tcLocal.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(695, 570);
            // 
            // ulLocal
            // 
            this.ulLocal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ulLocal.Location = new System.Drawing.Point(39, 8);
            this.ulLocal.Name = "ulLocal";
            this.ulLocal.Size = new System.Drawing.Size(615, 14);
            this.ulLocal.TabIndex = 1;
            // 
            // tpSystemWideSettings
            // 
            this.tpSystemWideSettings.Controls.Add(this.tcSystemSettings);
            this.tpSystemWideSettings.Location = new System.Drawing.Point(1, 20);
            this.tpSystemWideSettings.Name = "tpSystemWideSettings";
            this.tpSystemWideSettings.Size = new System.Drawing.Size(697, 591);
            // 
            // tcSystemSettings
            // 
            this.tcSystemSettings.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tcSystemSettings.Controls.Add(this.tpSystemGeneral);
            this.tcSystemSettings.Controls.Add(this.tpSystemBadge);
            this.tcSystemSettings.Controls.Add(this.tpSystemAlarmPanel);
            this.tcSystemSettings.Controls.Add(this.tpSystemScriptServer);
            this.tcSystemSettings.Controls.Add(this.tpSystemCustomFields);
            this.tcSystemSettings.Controls.Add(this.tpSecurity);
            this.tcSystemSettings.Controls.Add(this.ultraTabPageControl1);
            this.tcSystemSettings.Controls.Add(this.ultraTabPageControl2);
            this.tcSystemSettings.Controls.Add(this.ultraTabPageControl3);
            this.tcSystemSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSystemSettings.Location = new System.Drawing.Point(0, 0);
            this.tcSystemSettings.Name = "tcSystemSettings";
            this.tcSystemSettings.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tcSystemSettings.Size = new System.Drawing.Size(697, 591);
            this.tcSystemSettings.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Excel;
            this.tcSystemSettings.TabIndex = 0;
            ultraTab5.TabPage = this.tpSystemGeneral;
            ultraTab5.Text = "General";
            ultraTab6.TabPage = this.tpSystemBadge;
            ultraTab6.Text = "Badge";
            ultraTab7.TabPage = this.tpSystemCustomFields;
            ultraTab7.Text = "Custom Fields";
            ultraTab8.TabPage = this.tpSystemAlarmPanel;
            ultraTab8.Text = "Alarm Panel Integration";
            ultraTab9.Key = "ScriptServer";
            ultraTab9.TabPage = this.tpSystemScriptServer;
            ultraTab9.Text = "Script Server(s)";
            ultraTab10.Key = "Security";
            ultraTab10.TabPage = this.tpSecurity;
            ultraTab10.Text = "Security";
            ultraTab11.Key = "Active Directory";
            ultraTab11.TabPage = this.ultraTabPageControl1;
            ultraTab11.Text = "LDAP";
            ultraTab12.Key = "ArchiveSettings";
            ultraTab12.TabPage = this.ultraTabPageControl2;
            ultraTab12.Text = "Archive Settings";
            ultraTab13.Key = "Custom Menus";
            ultraTab13.TabPage = this.ultraTabPageControl3;
            ultraTab13.Text = "Custom Menus";
            this.tcSystemSettings.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11,
            ultraTab12,
            ultraTab13});
            this.tcSystemSettings.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tcSystemSettings_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(695, 570);
            // 
            // tpOperatorSettings
            // 
            this.tpOperatorSettings.Controls.Add(this.gboPersonSearchOption);
            this.tpOperatorSettings.Controls.Add(this.gbResetUserGridSettings);
            this.tpOperatorSettings.Controls.Add(this.gbRemoteControl);
            this.tpOperatorSettings.Controls.Add(this.gbViewStyle);
            this.tpOperatorSettings.Location = new System.Drawing.Point(-10000, -10000);
            this.tpOperatorSettings.Name = "tpOperatorSettings";
            this.tpOperatorSettings.Size = new System.Drawing.Size(697, 591);
            // 
            // gboPersonSearchOption
            // 
            this.gboPersonSearchOption.Controls.Add(this.chkSearchOnChange);
            this.gboPersonSearchOption.Controls.Add(this.chkPersonQuickSearch);
            this.gboPersonSearchOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboPersonSearchOption.Location = new System.Drawing.Point(0, 135);
            this.gboPersonSearchOption.Name = "gboPersonSearchOption";
            this.fieldSecurityComponent.SetSecurityKey(this.gboPersonSearchOption, "Person Search Option");
            this.gboPersonSearchOption.Size = new System.Drawing.Size(697, 85);
            this.gboPersonSearchOption.TabIndex = 70;
            this.gboPersonSearchOption.Text = "Person Search Option";
            // 
            // chkSearchOnChange
            // 
            this.chkSearchOnChange.BackColor = System.Drawing.Color.Transparent;
            this.chkSearchOnChange.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSearchOnChange.Location = new System.Drawing.Point(82, 49);
            this.chkSearchOnChange.Name = "chkSearchOnChange";
            this.fieldSecurityComponent.SetSecurityKey(this.chkSearchOnChange, "Show Person Quick Search");
            this.chkSearchOnChange.Size = new System.Drawing.Size(163, 20);
            this.chkSearchOnChange.TabIndex = 2;
            this.chkSearchOnChange.Text = "Enabled Search On Change";
            // 
            // chkPersonQuickSearch
            // 
            this.chkPersonQuickSearch.BackColor = System.Drawing.Color.Transparent;
            this.chkPersonQuickSearch.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkPersonQuickSearch.Location = new System.Drawing.Point(40, 23);
            this.chkPersonQuickSearch.Name = "chkPersonQuickSearch";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPersonQuickSearch, "Show Person Quick Search");
            this.chkPersonQuickSearch.Size = new System.Drawing.Size(163, 20);
            this.chkPersonQuickSearch.TabIndex = 1;
            this.chkPersonQuickSearch.Text = "Show Person Quick Search";
            this.chkPersonQuickSearch.CheckedChanged += new System.EventHandler(this.chkPersonQuickSearch_CheckedChanged);
            // 
            // gbResetUserGridSettings
            // 
            this.gbResetUserGridSettings.Controls.Add(this.btnResetUserGridSettings);
            this.gbResetUserGridSettings.Location = new System.Drawing.Point(0, 221);
            this.gbResetUserGridSettings.Name = "gbResetUserGridSettings";
            this.fieldSecurityComponent.SetSecurityKey(this.gbResetUserGridSettings, "View Style Group");
            this.gbResetUserGridSettings.Size = new System.Drawing.Size(697, 78);
            this.gbResetUserGridSettings.TabIndex = 8;
            this.gbResetUserGridSettings.Text = "Reset User Grid Settings";
            // 
            // btnResetUserGridSettings
            // 
            this.btnResetUserGridSettings.Location = new System.Drawing.Point(159, 19);
            this.btnResetUserGridSettings.Name = "btnResetUserGridSettings";
            this.btnResetUserGridSettings.Size = new System.Drawing.Size(228, 45);
            this.btnResetUserGridSettings.TabIndex = 69;
            this.btnResetUserGridSettings.Text = "Reset User Grid Settings";
            this.btnResetUserGridSettings.Click += new System.EventHandler(this.btnResetUserGridSettings_Click);
            // 
            // gbRemoteControl
            // 
            this.gbRemoteControl.Controls.Add(this.chkUseRemoteCtrl);
            this.gbRemoteControl.Controls.Add(this.lblNote);
            this.gbRemoteControl.Controls.Add(this.btnSetupComPort);
            this.gbRemoteControl.Controls.Add(this.btnRemoveEntity);
            this.gbRemoteControl.Controls.Add(this.lblCode);
            this.gbRemoteControl.Controls.Add(this.lblControlCode);
            this.gbRemoteControl.Controls.Add(this.grdRemoteCtrl);
            this.gbRemoteControl.Controls.Add(this.ultraLabel7);
            this.gbRemoteControl.Controls.Add(this.cboRmtCtrl);
            this.gbRemoteControl.Location = new System.Drawing.Point(0, 305);
            this.gbRemoteControl.Name = "gbRemoteControl";
            this.gbRemoteControl.Size = new System.Drawing.Size(697, 286);
            this.gbRemoteControl.TabIndex = 7;
            this.gbRemoteControl.Text = "Remote Control";
            this.gbRemoteControl.Visible = false;
            // 
            // chkUseRemoteCtrl
            // 
            this.chkUseRemoteCtrl.BackColor = System.Drawing.Color.Transparent;
            this.chkUseRemoteCtrl.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseRemoteCtrl.Location = new System.Drawing.Point(35, 19);
            this.chkUseRemoteCtrl.Name = "chkUseRemoteCtrl";
            this.chkUseRemoteCtrl.Size = new System.Drawing.Size(145, 20);
            this.chkUseRemoteCtrl.TabIndex = 30;
            this.chkUseRemoteCtrl.Text = "Using Remote Control";
            this.chkUseRemoteCtrl.Visible = false;
            this.chkUseRemoteCtrl.CheckedChanged += new System.EventHandler(this.chkUseRemoteCtrl_CheckedChanged);
            // 
            // lblNote
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.ForeColor = System.Drawing.Color.Green;
            this.lblNote.Appearance = appearance17;
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.Location = new System.Drawing.Point(248, 231);
            this.lblNote.Name = "lblNote";
            this.fieldSecurityComponent.SetSecurityKey(this.lblNote, "GUI Look and Feel");
            this.lblNote.Size = new System.Drawing.Size(246, 14);
            this.lblNote.TabIndex = 69;
            this.lblNote.Text = "No error checking is performed on the command";
            // 
            // btnSetupComPort
            // 
            this.btnSetupComPort.Location = new System.Drawing.Point(283, 251);
            this.btnSetupComPort.Name = "btnSetupComPort";
            this.btnSetupComPort.Size = new System.Drawing.Size(104, 31);
            this.btnSetupComPort.TabIndex = 68;
            this.btnSetupComPort.Text = "Setup COM Port";
            this.btnSetupComPort.Click += new System.EventHandler(this.btnSetupComPort_Click);
            // 
            // btnRemoveEntity
            // 
            this.btnRemoveEntity.Location = new System.Drawing.Point(36, 251);
            this.btnRemoveEntity.Name = "btnRemoveEntity";
            this.btnRemoveEntity.Size = new System.Drawing.Size(104, 31);
            this.btnRemoveEntity.TabIndex = 67;
            this.btnRemoveEntity.Text = "Remove Entry";
            this.btnRemoveEntity.Click += new System.EventHandler(this.btnRemoveEntity_Click);
            // 
            // lblCode
            // 
            this.lblCode.Appearance = appearance16;
            this.lblCode.Location = new System.Drawing.Point(519, 62);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(122, 151);
            this.lblCode.TabIndex = 37;
            // 
            // lblControlCode
            // 
            appearance20.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.BorderColor = System.Drawing.SystemColors.Window;
            appearance20.ForeColor = System.Drawing.Color.Green;
            this.lblControlCode.Appearance = appearance20;
            this.lblControlCode.AutoSize = true;
            this.lblControlCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblControlCode.Location = new System.Drawing.Point(519, 49);
            this.lblControlCode.Name = "lblControlCode";
            this.lblControlCode.Size = new System.Drawing.Size(77, 14);
            this.lblControlCode.TabIndex = 36;
            this.lblControlCode.Text = "Control Codes";
            // 
            // grdRemoteCtrl
            // 
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdRemoteCtrl.DisplayLayout.Appearance = appearance18;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            ultraGridBand1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridBand1.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            ultraGridBand1.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            ultraGridBand1.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ultraGridBand1.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridBand1.Override.GroupByColumnsHidden = Infragistics.Win.DefaultableBoolean.False;
            this.grdRemoteCtrl.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdRemoteCtrl.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdRemoteCtrl.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdRemoteCtrl.DisplayLayout.GroupByBox.Appearance = appearance20;
            this.grdRemoteCtrl.DisplayLayout.GroupByBox.BandLabelAppearance = appearance18;
            this.grdRemoteCtrl.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdRemoteCtrl.DisplayLayout.GroupByBox.Hidden = true;
            appearance19.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance19.BackColor2 = System.Drawing.SystemColors.Control;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdRemoteCtrl.DisplayLayout.GroupByBox.PromptAppearance = appearance19;
            this.grdRemoteCtrl.DisplayLayout.MaxColScrollRegions = 1;
            this.grdRemoteCtrl.DisplayLayout.MaxRowScrollRegions = 1;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdRemoteCtrl.DisplayLayout.Override.ActiveCellAppearance = appearance21;
            appearance22.BackColor = System.Drawing.SystemColors.Highlight;
            appearance22.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdRemoteCtrl.DisplayLayout.Override.ActiveRowAppearance = appearance22;
            this.grdRemoteCtrl.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdRemoteCtrl.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.grdRemoteCtrl.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
            this.grdRemoteCtrl.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdRemoteCtrl.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdRemoteCtrl.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance28.BackColor = System.Drawing.SystemColors.Window;
            this.grdRemoteCtrl.DisplayLayout.Override.CardAreaAppearance = appearance28;
            appearance29.BorderColor = System.Drawing.Color.Silver;
            appearance29.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.grdRemoteCtrl.DisplayLayout.Override.CellAppearance = appearance29;
            this.grdRemoteCtrl.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdRemoteCtrl.DisplayLayout.Override.CellPadding = 0;
        }
    }
}
