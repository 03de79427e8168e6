#pragma warning disable 1591

namespace VelriRex.SystemSettings
{
    partial class SystemSettingsView
    {

        private void InitializeComponentPart5()
        {
            Infragistics.Win.Appearance appearance233 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeNodeColumn1 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeNodeColumn2 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeNodeColumn3 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            appearance233.BackColor = System.Drawing.Color.Transparent;
            appearance233.TextVAlignAsString = "Middle";
            this.lblPersonnelFields.Appearance = appearance233;
            lblPersonnelFields.AutoSize = true;
            this.lblPersonnelFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPersonnelFields.Location = new System.Drawing.Point(296, 9);
            this.lblPersonnelFields.Name = "lblPersonnelFields";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPersonnelFields, "Custom Field Tree");
            this.lblPersonnelFields.Size = new System.Drawing.Size(164, 17);
            this.lblPersonnelFields.TabIndex = 6;
            this.lblPersonnelFields.Text = "Personnel Custom Fields";
            // 
            // teFieldName
            // 
            this.teFieldName.Location = new System.Drawing.Point(581, 478);
            this.teFieldName.Name = "teFieldName";
            this.teFieldName.Size = new System.Drawing.Size(78, 21);
            this.teFieldName.TabIndex = 5;
            this.teFieldName.Text = "Field Name";
            this.teFieldName.Visible = false;
            // 
            // spnFieldLength
            // 
            this.spnFieldLength.Location = new System.Drawing.Point(581, 505);
            this.spnFieldLength.MaxValue = (object)80;
            this.spnFieldLength.MinValue = (object)0;
            this.spnFieldLength.Name = "spnFieldLength";
            this.spnFieldLength.PromptChar = ' ';
            this.spnFieldLength.Size = new System.Drawing.Size(64, 21);
            this.spnFieldLength.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.spnFieldLength.TabIndex = 4;
            this.spnFieldLength.Visible = false;
            // 
            // cboFieldType
            // 
            valueListItem2.DataValue = 0;
            valueListItem2.DisplayText = "String";
            valueListItem3.DataValue = 1;
            valueListItem3.DisplayText = "Numeric";
            this.cboFieldType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2,
            valueListItem3});
            this.cboFieldType.Location = new System.Drawing.Point(560, 451);
            this.cboFieldType.Name = "cboFieldType";
            this.cboFieldType.Size = new System.Drawing.Size(99, 21);
            this.cboFieldType.TabIndex = 1;
            this.cboFieldType.Text = "User Field Type";
            this.cboFieldType.Visible = false;
            // 
            // treeCustomField
            // 
            this.treeCustomField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            ultraTreeNodeColumn1.ButtonDisplayStyle = Infragistics.Win.UltraWinTree.ButtonDisplayStyle.Never;
            ultraTreeNodeColumn1.DataType = typeof(string);
            ultraTreeNodeColumn1.Key = "FieldName";
            ultraTreeNodeColumn1.Text = "Field Name";
            ultraTreeNodeColumn2.ButtonDisplayStyle = Infragistics.Win.UltraWinTree.ButtonDisplayStyle.Never;
            ultraTreeNodeColumn2.DataType = typeof(int);
            ultraTreeNodeColumn2.Key = "FieldType";
            ultraTreeNodeColumn2.SortType = Infragistics.Win.UltraWinTree.SortType.None;
            ultraTreeNodeColumn2.Text = "Field Type";
            ultraTreeNodeColumn3.ButtonDisplayStyle = Infragistics.Win.UltraWinTree.ButtonDisplayStyle.Never;
            ultraTreeNodeColumn3.DataType = typeof(int);
            ultraTreeNodeColumn3.Key = "FieldLength";
            ultraTreeNodeColumn3.Text = "Field Length";
            ultraTreeColumnSet1.Columns.Add(ultraTreeNodeColumn1);
            ultraTreeColumnSet1.Columns.Add(ultraTreeNodeColumn2);
            ultraTreeColumnSet1.Columns.Add(ultraTreeNodeColumn3);
            this.treeCustomField.ColumnSettings.RootColumnSet = ultraTreeColumnSet1;
            this.treeCustomField.ContextMenuStrip = this.popupmenu;
            this.treeCustomField.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.treeCustomField.Location = new System.Drawing.Point(167, 49);
            this.treeCustomField.Name = "treeCustomField";
            this.treeCustomField.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.fieldSecurityComponent.SetSecurityKey(this.treeCustomField, "Custom Field Tree");
            this.treeCustomField.Size = new System.Drawing.Size(504, 516);
            this.treeCustomField.TabIndex = 0;
            this.treeCustomField.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Grid;
            this.treeCustomField.AfterCellEnterEditMode += new Infragistics.Win.UltraWinTree.AfterCellEnterEditModeEventHandler(this.treeCustomField_AfterCellEnterEditMode);
            this.treeCustomField.AfterCellExitEditMode += new Infragistics.Win.UltraWinTree.AfterCellExitEditModeEventHandler(this.treeCustomField_AfterCellExitEditMode);
            this.treeCustomField.CellValueChanged += new Infragistics.Win.UltraWinTree.CellValueChangedEventHandler(this.treeCustomField_CellValueChanged);
            this.treeCustomField.CellValidationError += new Infragistics.Win.UltraWinTree.CellValidationErrorEventHandler(this.treeCustomField_CellValidationError);
            this.treeCustomField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.treeCustomField_KeyPress);
            this.treeCustomField.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeCustomField_MouseDown);
            // 
            // popupmenu
            // 
            this.popupmenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.popupmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddTab,
            this.tsDeleteTab,
            this.tsAddField,
            this.tsDeleteField});
            this.popupmenu.Name = "popupmenu";
            this.popupmenu.Size = new System.Drawing.Size(136, 92);
            // 
            // tsAddTab
            // 
            this.tsAddTab.Name = "tsAddTab";
            this.tsAddTab.Size = new System.Drawing.Size(135, 22);
            this.tsAddTab.Text = "Add Tab";
            this.tsAddTab.Click += new System.EventHandler(this.tsAddTab_Click);
            // 
            // tsDeleteTab
            // 
            this.tsDeleteTab.Name = "tsDeleteTab";
            this.tsDeleteTab.Size = new System.Drawing.Size(135, 22);
            this.tsDeleteTab.Text = "Delete tab";
            this.tsDeleteTab.Click += new System.EventHandler(this.tsDeleteTab_Click);
            // 
            // tsAddField
            // 
            this.tsAddField.Name = "tsAddField";
            this.tsAddField.Size = new System.Drawing.Size(135, 22);
            this.tsAddField.Text = "Add Field";
            this.tsAddField.Click += new System.EventHandler(this.tsAddField_Click);
            // 
            // tsDeleteField
            // 
            this.tsDeleteField.Name = "tsDeleteField";
            this.tsDeleteField.Size = new System.Drawing.Size(135, 22);
            this.tsDeleteField.Text = "Delete Field";
            this.tsDeleteField.Click += new System.EventHandler(this.tsDeleteField_Click);
            // 
            // tpSystemAlarmPanel
            // 
            this.tpSystemAlarmPanel.Controls.Add(this.gbTelratix);
            this.tpSystemAlarmPanel.Controls.Add(this.chkTELRATIXPermissions);
            this.tpSystemAlarmPanel.Controls.Add(this.chkUseTelratixPanels);
            this.tpSystemAlarmPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.tpSystemAlarmPanel.Name = "tpSystemAlarmPanel";
            this.tpSystemAlarmPanel.Size = new System.Drawing.Size(695, 570);
            // 
            // gbTelratix
            // 
            this.gbTelratix.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTelratix.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.gbTelratix.Controls.Add(this.btnEditTelratixServer);
            this.gbTelratix.Controls.Add(this.btnEditCentralStation);
            this.gbTelratix.Controls.Add(this.btnRemoveCentralStation);
            this.gbTelratix.Controls.Add(this.btnAddCentralStation);
            this.gbTelratix.Controls.Add(this.grdCentralStation);
            this.gbTelratix.Controls.Add(this.btnRemoveTelratixServer);
            this.gbTelratix.Controls.Add(this.btnAddTelratixServer);
            this.gbTelratix.Controls.Add(this.grdTelratix);
            this.gbTelratix.Location = new System.Drawing.Point(0, 39);
            this.gbTelratix.Name = "gbTelratix";
            this.fieldSecurityComponent.SetSecurityKey(this.gbTelratix, "TELRATIX Panels List");
            this.gbTelratix.Size = new System.Drawing.Size(685, 484);
            this.gbTelratix.TabIndex = 7;
            // 
            // btnEditTelratixServer
            // 
            this.btnEditTelratixServer.Location = new System.Drawing.Point(10, 47);
            this.btnEditTelratixServer.Name = "btnEditTelratixServer";
            this.fieldSecurityComponent.SetSecurityKey(this.btnEditTelratixServer, "Edit Central Station Server");
            this.btnEditTelratixServer.Size = new System.Drawing.Size(151, 29);
            this.btnEditTelratixServer.TabIndex = 68;
            this.btnEditTelratixServer.Text = "Edit TELRATIX Server";
            this.btnEditTelratixServer.Click += new System.EventHandler(this.btnEditTelratixServer_Click);
            // 
            // btnEditCentralStation
            // 
            this.btnEditCentralStation.Location = new System.Drawing.Point(10, 294);
            this.btnEditCentralStation.Name = "btnEditCentralStation";
            this.fieldSecurityComponent.SetSecurityKey(this.btnEditCentralStation, "Edit Central Station Server");
            this.btnEditCentralStation.Size = new System.Drawing.Size(151, 29);
            this.btnEditCentralStation.TabIndex = 67;
            this.btnEditCentralStation.Text = "Edit Central Station";
            this.btnEditCentralStation.Click += new System.EventHandler(this.btnEditCentralStation_Click);
            // 
            // btnRemoveCentralStation
            // 
            this.btnRemoveCentralStation.Location = new System.Drawing.Point(10, 331);
            this.btnRemoveCentralStation.Name = "btnRemoveCentralStation";
            this.fieldSecurityComponent.SetSecurityKey(this.btnRemoveCentralStation, "Remove Central Station Server");
            this.btnRemoveCentralStation.Size = new System.Drawing.Size(151, 33);
            this.btnRemoveCentralStation.TabIndex = 66;
            this.btnRemoveCentralStation.Text = "Remove Central Station";
            this.btnRemoveCentralStation.Click += new System.EventHandler(this.btnRemoveCentralStation_Click);
            // 
            // btnAddCentralStation
            // 
            this.btnAddCentralStation.Location = new System.Drawing.Point(10, 256);
            this.btnAddCentralStation.Name = "btnAddCentralStation";
            this.fieldSecurityComponent.SetSecurityKey(this.btnAddCentralStation, "Add Central Station Server");
            this.btnAddCentralStation.Size = new System.Drawing.Size(151, 29);
            this.btnAddCentralStation.TabIndex = 65;
            this.btnAddCentralStation.Text = "Add Central Station";
            this.btnAddCentralStation.Click += new System.EventHandler(this.btnAddCentralStation_Click);
            // 
            // grdCentralStation
            // 
            this.grdCentralStation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdCentralStation.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdCentralStation.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdCentralStation.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdCentralStation.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdCentralStation.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdCentralStation.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdCentralStation.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdCentralStation.Location = new System.Drawing.Point(171, 244);
            this.grdCentralStation.Name = "grdCentralStation";
            this.fieldSecurityComponent.SetSecurityKey(this.grdCentralStation, "Central Station Server Grid");
            this.grdCentralStation.Size = new System.Drawing.Size(504, 239);
            this.grdCentralStation.TabIndex = 64;
            // 
            // btnRemoveTelratixServer
            // 
            this.btnRemoveTelratixServer.Location = new System.Drawing.Point(10, 82);
            this.btnRemoveTelratixServer.Name = "btnRemoveTelratixServer";
            this.fieldSecurityComponent.SetSecurityKey(this.btnRemoveTelratixServer, "Remove TELRATIX Server");
            this.btnRemoveTelratixServer.Size = new System.Drawing.Size(151, 31);
            this.btnRemoveTelratixServer.TabIndex = 63;
            this.btnRemoveTelratixServer.Text = "Remove TELRATIX Server";
            this.btnRemoveTelratixServer.Click += new System.EventHandler(this.btnRemoveTelratixServer_Click);
            // 
            // btnAddTelratixServer
            // 
            this.btnAddTelratixServer.Location = new System.Drawing.Point(10, 12);
            this.btnAddTelratixServer.Name = "btnAddTelratixServer";
            this.fieldSecurityComponent.SetSecurityKey(this.btnAddTelratixServer, "Add TELRATIX Server");
            this.btnAddTelratixServer.Size = new System.Drawing.Size(151, 29);
            this.btnAddTelratixServer.TabIndex = 62;
            this.btnAddTelratixServer.Text = "Add TELRATIX Server";
            this.btnAddTelratixServer.Click += new System.EventHandler(this.btnAddTelratixServer_Click);
            // 
            // grdTelratix
            // 
            this.grdTelratix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTelratix.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdTelratix.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdTelratix.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdTelratix.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdTelratix.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdTelratix.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdTelratix.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdTelratix.Location = new System.Drawing.Point(171, 0);
            this.grdTelratix.Name = "grdTelratix";
            this.fieldSecurityComponent.SetSecurityKey(this.grdTelratix, "TELRATIX Server Grid");
            this.grdTelratix.Size = new System.Drawing.Size(504, 238);
            this.grdTelratix.TabIndex = 46;
            // 
            // chkTELRATIXPermissions
            // 
            this.chkTELRATIXPermissions.BackColor = System.Drawing.Color.Transparent;
            this.chkTELRATIXPermissions.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTELRATIXPermissions.Location = new System.Drawing.Point(183, 13);
            this.chkTELRATIXPermissions.Name = "chkTELRATIXPermissions";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTELRATIXPermissions, "Enforce TELRATIX Permissions Settings");
            this.chkTELRATIXPermissions.Size = new System.Drawing.Size(224, 20);
            this.chkTELRATIXPermissions.TabIndex = 1;
            this.chkTELRATIXPermissions.Text = "Enforce TELRATIX Permissions Settings";
            this.chkTELRATIXPermissions.CheckedChanged += new System.EventHandler(this.chkTELRATIXPermissions_CheckedChanged);
            // 
            // chkUseTelratixPanels
            // 
            this.chkUseTelratixPanels.BackColor = System.Drawing.Color.Transparent;
            this.chkUseTelratixPanels.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseTelratixPanels.Location = new System.Drawing.Point(10, 15);
            this.chkUseTelratixPanels.Name = "chkUseTelratixPanels";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUseTelratixPanels, "Use TELRATIX Panels");
            this.chkUseTelratixPanels.Size = new System.Drawing.Size(163, 18);
            this.chkUseTelratixPanels.TabIndex = 0;
            this.chkUseTelratixPanels.Text = "Use TELRATIX Panels";
            this.chkUseTelratixPanels.CheckedChanged += new System.EventHandler(this.chkUseTelratixPanels_CheckedChanged);
            // 
            // tpSystemScriptServer
            // 
            this.tpSystemScriptServer.Controls.Add(this.tcScriptSetting);
            this.tpSystemScriptServer.Controls.Add(this.chkUseScripting);
            this.tpSystemScriptServer.Location = new System.Drawing.Point(-10000, -10000);
            this.tpSystemScriptServer.Name = "tpSystemScriptServer";
            this.tpSystemScriptServer.Size = new System.Drawing.Size(695, 570);
            // 
            // tcScriptSetting
            // 
            this.tcScriptSetting.Controls.Add(this.ultraTabSharedControlsPage4);
            this.tcScriptSetting.Controls.Add(this.tpScriptservers);
            this.tcScriptSetting.Controls.Add(this.tpMessaging);
            this.tcScriptSetting.Controls.Add(this.tpMessageTemplates);
            this.tcScriptSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcScriptSetting.Location = new System.Drawing.Point(0, 19);
            this.tcScriptSetting.Name = "tcScriptSetting";
            this.tcScriptSetting.SharedControlsPage = this.ultraTabSharedControlsPage4;
            this.tcScriptSetting.Size = new System.Drawing.Size(695, 551);
            this.tcScriptSetting.TabIndex = 2;
            ultraTab1.Key = "ScriptServers";
            ultraTab1.TabPage = this.tpScriptservers;
            ultraTab1.Text = "Script Servers";
            ultraTab2.Key = "Messaging";
            ultraTab2.TabPage = this.tpMessaging;
            ultraTab2.Text = "Messaging";
            ultraTab3.Key = "MessageTemplates";
            ultraTab3.TabPage = this.tpMessageTemplates;
            ultraTab3.Text = "Message Templates";
            this.tcScriptSetting.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.tcScriptSetting.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tcScriptSetting_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage4
            // 
            this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
            this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(691, 525);
            // 
            // chkUseScripting
            // 
            this.chkUseScripting.BackColor = System.Drawing.Color.Transparent;
            this.chkUseScripting.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseScripting.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkUseScripting.Location = new System.Drawing.Point(0, 0);
            this.chkUseScripting.Name = "chkUseScripting";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUseScripting, "Use Scripting");
            this.chkUseScripting.Size = new System.Drawing.Size(695, 19);
            this.chkUseScripting.TabIndex = 1;
            this.chkUseScripting.Text = "Use Scripting";
            this.chkUseScripting.CheckedChanged += new System.EventHandler(this.chkUseScripting_CheckedChanged);
            // 
            // tpSecurity
            // 
            this.tpSecurity.Controls.Add(this.gbOperatorPasswords);
            this.tpSecurity.Location = new System.Drawing.Point(-10000, -10000);
            this.tpSecurity.Margin = new System.Windows.Forms.Padding(2);
            this.tpSecurity.Name = "tpSecurity";
            this.tpSecurity.Size = new System.Drawing.Size(695, 570);
            // 
            // gbOperatorPasswords
            // 
            this.gbOperatorPasswords.Controls.Add(this.lblOR);
            this.gbOperatorPasswords.Controls.Add(this.ultraGroupBox2);
            this.gbOperatorPasswords.Controls.Add(this.ultraGroupBox1);
            this.gbOperatorPasswords.Controls.Add(this.chkUseStrongPasswords);
            this.gbOperatorPasswords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOperatorPasswords.Location = new System.Drawing.Point(0, 0);
            this.gbOperatorPasswords.Name = "gbOperatorPasswords";
            this.fieldSecurityComponent.SetSecurityKey(this.gbOperatorPasswords, "Operator Passwords");
            this.gbOperatorPasswords.Size = new System.Drawing.Size(695, 570);
            this.gbOperatorPasswords.TabIndex = 3;
            this.gbOperatorPasswords.Text = "Operator Passwords";
            // 
            // lblOR
            // 
            this.lblOR.AutoSize = true;
            this.lblOR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOR.Location = new System.Drawing.Point(202, 179);
            this.lblOR.Name = "lblOR";
            this.lblOR.Size = new System.Drawing.Size(22, 14);
            this.lblOR.TabIndex = 14;
            this.lblOR.Text = "OR";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.lblPasswordRegEx);
            this.ultraGroupBox2.Controls.Add(this.cbPasswordRegExFilter);
            this.ultraGroupBox2.Location = new System.Drawing.Point(41, 201);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(474, 53);
            this.ultraGroupBox2.TabIndex = 13;
            // 
            // lblPasswordRegEx
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.lblPasswordRegEx.Appearance = appearance2;
            this.lblPasswordRegEx.AutoSize = true;
            this.lblPasswordRegEx.Enabled = false;
            this.lblPasswordRegEx.Location = new System.Drawing.Point(23, 21);
            this.lblPasswordRegEx.Name = "lblPasswordRegEx";
            this.lblPasswordRegEx.Size = new System.Drawing.Size(119, 14);
            this.lblPasswordRegEx.TabIndex = 13;
            this.lblPasswordRegEx.Text = "Password RegEx Filter";
            // 
            // cbPasswordRegExFilter
            // 
            this.cbPasswordRegExFilter.Enabled = false;
            this.cbPasswordRegExFilter.Location = new System.Drawing.Point(212, 17);
            this.cbPasswordRegExFilter.Name = "cbPasswordRegExFilter";
            this.fieldSecurityComponent.SetSecurityKey(this.cbPasswordRegExFilter, "Password RegEx Filter");
            this.cbPasswordRegExFilter.Size = new System.Drawing.Size(241, 21);
            this.cbPasswordRegExFilter.TabIndex = 12;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.nePasswordMinNonAlphaChars);
            this.ultraGroupBox1.Controls.Add(this.lblPasswordMinNonAlphaChars);
            this.ultraGroupBox1.Controls.Add(this.nePasswordMaxLength);
            this.ultraGroupBox1.Controls.Add(this.lblPasswordMaxLength);
            this.ultraGroupBox1.Controls.Add(this.nePasswordMinLength);
            this.ultraGroupBox1.Controls.Add(this.lblPasswordMinLength);
            this.ultraGroupBox1.Location = new System.Drawing.Point(41, 63);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox1, "Password Properties");
            this.ultraGroupBox1.Size = new System.Drawing.Size(474, 110);
            this.ultraGroupBox1.TabIndex = 12;
            // 
            // nePasswordMinNonAlphaChars
            // 
            this.nePasswordMinNonAlphaChars.Enabled = false;
            this.nePasswordMinNonAlphaChars.Location = new System.Drawing.Point(344, 70);
            this.nePasswordMinNonAlphaChars.Name = "nePasswordMinNonAlphaChars";
            this.nePasswordMinNonAlphaChars.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.nePasswordMinNonAlphaChars, "Password Min Non-Alpha Chars");
            this.nePasswordMinNonAlphaChars.Size = new System.Drawing.Size(64, 21);
            this.nePasswordMinNonAlphaChars.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nePasswordMinNonAlphaChars.TabIndex = 15;
            // 
            // lblPasswordMinNonAlphaChars
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.lblPasswordMinNonAlphaChars.Appearance = appearance3;
            this.lblPasswordMinNonAlphaChars.Enabled = false;
            this.lblPasswordMinNonAlphaChars.Location = new System.Drawing.Point(23, 74);
            this.lblPasswordMinNonAlphaChars.Name = "lblPasswordMinNonAlphaChars";
            this.lblPasswordMinNonAlphaChars.Size = new System.Drawing.Size(272, 20);
            this.lblPasswordMinNonAlphaChars.TabIndex = 14;
            this.lblPasswordMinNonAlphaChars.Text = "Minimum Number of Non-Alphanumeric Characters";
            // 
            // nePasswordMaxLength
            // 
            this.nePasswordMaxLength.Enabled = false;
            this.nePasswordMaxLength.Location = new System.Drawing.Point(344, 43);
            this.nePasswordMaxLength.Name = "nePasswordMaxLength";
            this.nePasswordMaxLength.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.nePasswordMaxLength, "Password Max Length");
            this.nePasswordMaxLength.Size = new System.Drawing.Size(64, 21);
            this.nePasswordMaxLength.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nePasswordMaxLength.TabIndex = 13;
            // 
            // lblPasswordMaxLength
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.lblPasswordMaxLength.Appearance = appearance4;
            this.lblPasswordMaxLength.Enabled = false;
            this.lblPasswordMaxLength.Location = new System.Drawing.Point(23, 47);
            this.lblPasswordMaxLength.Name = "lblPasswordMaxLength";
            this.lblPasswordMaxLength.Size = new System.Drawing.Size(152, 20);
            this.lblPasswordMaxLength.TabIndex = 12;
            this.lblPasswordMaxLength.Text = "Maximum Password Length";
            // 
            // nePasswordMinLength
            // 
            this.nePasswordMinLength.Enabled = false;
            this.nePasswordMinLength.Location = new System.Drawing.Point(344, 16);
            this.nePasswordMinLength.Name = "nePasswordMinLength";
            this.nePasswordMinLength.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.nePasswordMinLength, "Password Min Length");
            this.nePasswordMinLength.Size = new System.Drawing.Size(64, 21);
            this.nePasswordMinLength.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nePasswordMinLength.TabIndex = 11;
            // 
            // lblPasswordMinLength
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.lblPasswordMinLength.Appearance = appearance8;
            this.lblPasswordMinLength.Enabled = false;
            this.lblPasswordMinLength.Location = new System.Drawing.Point(23, 20);
            this.lblPasswordMinLength.Name = "lblPasswordMinLength";
            this.lblPasswordMinLength.Size = new System.Drawing.Size(152, 20);
            this.lblPasswordMinLength.TabIndex = 10;
            this.lblPasswordMinLength.Text = "Minimum Password Length";
            // 
            // chkUseStrongPasswords
            // 
            this.chkUseStrongPasswords.BackColor = System.Drawing.Color.Transparent;
            this.chkUseStrongPasswords.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseStrongPasswords.Location = new System.Drawing.Point(19, 33);
            this.chkUseStrongPasswords.Name = "chkUseStrongPasswords";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUseStrongPasswords, "Use Strong Passwords");
            this.chkUseStrongPasswords.Size = new System.Drawing.Size(315, 20);
            this.chkUseStrongPasswords.TabIndex = 2;
            this.chkUseStrongPasswords.Text = "Use Strong Passwords";
            this.chkUseStrongPasswords.CheckedChanged += new System.EventHandler(this.chkUseStrongPasswords_CheckedChanged);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gbActiveDirectory);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 20);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(695, 570);
            // 
            // gbActiveDirectory
            // 
            this.gbActiveDirectory.Controls.Add(this.gbADConfiguration);
            this.gbActiveDirectory.Controls.Add(this.gbADIntegration);
            this.gbActiveDirectory.Controls.Add(this.chkUseADAuthorization);
            this.gbActiveDirectory.Controls.Add(this.chkUseADAuthentication);
            this.gbActiveDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbActiveDirectory.Location = new System.Drawing.Point(0, 0);
            this.gbActiveDirectory.Name = "gbActiveDirectory";
            this.fieldSecurityComponent.SetSecurityKey(this.gbActiveDirectory, "Active Directory Options");
            this.gbActiveDirectory.Size = new System.Drawing.Size(695, 570);
            this.gbActiveDirectory.TabIndex = 3;
            this.gbActiveDirectory.Text = "Active Directory Options ";
            // 
            // gbADConfiguration
            // 
            this.gbADConfiguration.Controls.Add(this.btnVerifyPath);
            this.gbADConfiguration.Controls.Add(this.txtADPassword);
            this.gbADConfiguration.Controls.Add(this.lblADPassword);
            this.gbADConfiguration.Controls.Add(this.teNetworkPath);
            this.gbADConfiguration.Controls.Add(this.txtADUser);
            this.gbADConfiguration.Controls.Add(this.lblExpAD);
            this.gbADConfiguration.Controls.Add(this.lblADUserName);
            this.gbADConfiguration.Controls.Add(this.lblNetworkPath);
            this.gbADConfiguration.Location = new System.Drawing.Point(14, 87);
            this.gbADConfiguration.Name = "gbADConfiguration";
            this.gbADConfiguration.Size = new System.Drawing.Size(671, 146);
            this.gbADConfiguration.TabIndex = 14;
            this.gbADConfiguration.Text = "Active Directory Configuration";
            // 
            // btnVerifyPath
            // 
            this.btnVerifyPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVerifyPath.Location = new System.Drawing.Point(355, 77);
            this.btnVerifyPath.Name = "btnVerifyPath";
            this.fieldSecurityComponent.SetSecurityKey(this.btnVerifyPath, "Verify Path");
            this.btnVerifyPath.Size = new System.Drawing.Size(72, 23);
            this.btnVerifyPath.TabIndex = 9;
            this.btnVerifyPath.Text = "Verify Path";
            this.btnVerifyPath.Click += new System.EventHandler(this.btnAdVerifyPath_Click);
            // 
            // txtADPassword
            // 
            this.txtADPassword.Location = new System.Drawing.Point(128, 99);
            this.txtADPassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtADPassword.MaxLength = 255;
            this.txtADPassword.Name = "txtADPassword";
            this.txtADPassword.PasswordChar = '*';
            this.fieldSecurityComponent.SetSecurityKey(this.txtADPassword, "AD Password");
            this.txtADPassword.Size = new System.Drawing.Size(194, 21);
            this.txtADPassword.TabIndex = 72;
            // 
            // lblADPassword
            // 
            this.lblADPassword.Appearance = appearance233;
            this.lblADPassword.AutoSize = true;
            this.lblADPassword.Location = new System.Drawing.Point(16, 103);
            this.lblADPassword.Margin = new System.Windows.Forms.Padding(2);
            this.lblADPassword.Name = "lblADPassword";
            this.fieldSecurityComponent.SetSecurityKey(this.lblADPassword, "Password");
            this.lblADPassword.Size = new System.Drawing.Size(54, 14);
            this.lblADPassword.TabIndex = 73;
            this.lblADPassword.Text = "Password";
            // 
            // teNetworkPath
            // 
            this.teNetworkPath.Location = new System.Drawing.Point(128, 28);
            this.teNetworkPath.Name = "teNetworkPath";
            this.fieldSecurityComponent.SetSecurityKey(this.teNetworkPath, "Network Path");
            this.teNetworkPath.Size = new System.Drawing.Size(299, 21);
            this.teNetworkPath.TabIndex = 73;
            this.teNetworkPath.ValueChanged += new System.EventHandler(this.txtADNetworkPath_ValueChanged);
            this.teNetworkPath.Validating += new System.ComponentModel.CancelEventHandler(this.txtADNetworkPath_Validating);
            // 
            // txtADUser
            // 
            this.txtADUser.Location = new System.Drawing.Point(128, 73);
            this.txtADUser.Margin = new System.Windows.Forms.Padding(2);
            this.txtADUser.MaxLength = 255;
            this.txtADUser.Name = "txtADUser";
            this.fieldSecurityComponent.SetSecurityKey(this.txtADUser, "AD User Name");
            this.txtADUser.Size = new System.Drawing.Size(194, 21);
            this.txtADUser.TabIndex = 70;
            // 
            // lblExpAD
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblExpAD.Appearance = appearance9;
            this.lblExpAD.AutoSize = true;
            this.lblExpAD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpAD.Location = new System.Drawing.Point(145, 55);
            this.lblExpAD.Name = "lblExpAD";
            this.fieldSecurityComponent.SetSecurityKey(this.lblExpAD, "Network Path");
            this.lblExpAD.Size = new System.Drawing.Size(256, 13);
            this.lblExpAD.TabIndex = 74;
            this.lblExpAD.Text = "Exp: LDAP://192.168.1.1 or LDAPS://DOMAIN:636";
            this.lblExpAD.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // lblADUserName
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.TextVAlignAsString = "Middle";
            this.lblADUserName.Appearance = appearance10;
            this.lblADUserName.AutoSize = true;
            this.lblADUserName.Location = new System.Drawing.Point(16, 77);
            this.lblADUserName.Margin = new System.Windows.Forms.Padding(2);
            this.lblADUserName.Name = "lblADUserName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblADUserName, "User Name");
            this.lblADUserName.Size = new System.Drawing.Size(61, 14);
            this.lblADUserName.TabIndex = 71;
            this.lblADUserName.Text = "User Name";
            // 
            // lblNetworkPath
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.lblNetworkPath.Appearance = appearance11;
            this.lblNetworkPath.AutoSize = true;
            this.lblNetworkPath.Location = new System.Drawing.Point(16, 32);
            this.lblNetworkPath.Name = "lblNetworkPath";
            this.fieldSecurityComponent.SetSecurityKey(this.lblNetworkPath, "Network Path");
            this.lblNetworkPath.Size = new System.Drawing.Size(75, 14);
            this.lblNetworkPath.TabIndex = 72;
            this.lblNetworkPath.Text = "Network Path:";
            // 
            // gbADIntegration
            // 
            this.gbADIntegration.Controls.Add(this.chkIsSyncThisUser);
            this.gbADIntegration.Controls.Add(this.chkADBadgeOverwrite);
            this.gbADIntegration.Controls.Add(this.gbADGroupList);
            this.gbADIntegration.Controls.Add(this.btnADFieldMap);
            this.gbADIntegration.Controls.Add(this.chkEnableADUsersIntegration);
            this.gbADIntegration.Controls.Add(this.btnADSyncNow);
            this.gbADIntegration.Controls.Add(this.cboIntegrationInterval);
            this.gbADIntegration.Controls.Add(this.lblADIntegrationInterval);
            this.gbADIntegration.Location = new System.Drawing.Point(14, 238);
            this.gbADIntegration.Margin = new System.Windows.Forms.Padding(2);
            this.gbADIntegration.Name = "gbADIntegration";
            this.fieldSecurityComponent.SetSecurityKey(this.gbADIntegration, "Active Directory Integration");
            this.gbADIntegration.Size = new System.Drawing.Size(672, 294);
            this.gbADIntegration.TabIndex = 8;
            this.gbADIntegration.Text = "Active Directory Integration";
            // 
            // chkIsSyncThisUser
            // 
            this.chkIsSyncThisUser.AutoSize = true;
            this.chkIsSyncThisUser.BackColor = System.Drawing.Color.Transparent;
            this.chkIsSyncThisUser.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkIsSyncThisUser.Location = new System.Drawing.Point(16, 96);
            this.chkIsSyncThisUser.Margin = new System.Windows.Forms.Padding(2);
            this.chkIsSyncThisUser.Name = "chkIsSyncThisUser";
            this.fieldSecurityComponent.SetSecurityKey(this.chkIsSyncThisUser, "Sync exclude AD read user");
            this.chkIsSyncThisUser.Size = new System.Drawing.Size(158, 17);
            this.chkIsSyncThisUser.TabIndex = 79;
            this.chkIsSyncThisUser.Text = "Sync exclude AD read user";
            // 
            // chkADBadgeOverwrite
            // 
            this.chkADBadgeOverwrite.AutoSize = true;
            this.chkADBadgeOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.chkADBadgeOverwrite.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkADBadgeOverwrite.Location = new System.Drawing.Point(16, 130);
            this.chkADBadgeOverwrite.Margin = new System.Windows.Forms.Padding(2);
            this.chkADBadgeOverwrite.Name = "chkADBadgeOverwrite";
            this.fieldSecurityComponent.SetSecurityKey(this.chkADBadgeOverwrite, "Badge Overwrite");
            this.chkADBadgeOverwrite.Size = new System.Drawing.Size(263, 17);
            this.chkADBadgeOverwrite.TabIndex = 78;
            this.chkADBadgeOverwrite.Text = "Don't overwrite Badge number after initial import";
            // 
            // gbADGroupList
            // 
            this.gbADGroupList.Controls.Add(this.btnGroupList);
            this.gbADGroupList.Controls.Add(this.lbADGroups);
            this.gbADGroupList.Location = new System.Drawing.Point(430, 15);
            this.gbADGroupList.Name = "gbADGroupList";
            this.gbADGroupList.Size = new System.Drawing.Size(208, 240);
            this.gbADGroupList.TabIndex = 77;
            this.gbADGroupList.TabStop = false;
            // 
            // btnGroupList
            // 
            this.btnGroupList.Location = new System.Drawing.Point(20, 13);
            this.btnGroupList.Name = "btnGroupList";
            this.btnGroupList.Size = new System.Drawing.Size(171, 21);
            this.btnGroupList.TabIndex = 76;
            this.btnGroupList.Text = "Load AD Groups";
            this.btnGroupList.UseVisualStyleBackColor = true;
            this.btnGroupList.Click += new System.EventHandler(this.btnGroupList_Click);
            // 
            // lbADGroups
            // 
            this.lbADGroups.CheckOnClick = true;
            this.lbADGroups.FormattingEnabled = true;
            this.lbADGroups.Location = new System.Drawing.Point(20, 40);
            this.lbADGroups.Name = "lbADGroups";
            this.lbADGroups.Size = new System.Drawing.Size(171, 184);
            this.lbADGroups.TabIndex = 75;
            this.lbADGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbADGroups_ItemCheck);
            // 
            // btnADFieldMap
            // 
            this.btnADFieldMap.Location = new System.Drawing.Point(16, 179);
            this.btnADFieldMap.Margin = new System.Windows.Forms.Padding(2);
            this.btnADFieldMap.Name = "btnADFieldMap";
            this.fieldSecurityComponent.SetSecurityKey(this.btnADFieldMap, "AD Fields Map");
            this.btnADFieldMap.Size = new System.Drawing.Size(127, 23);
            this.btnADFieldMap.TabIndex = 71;
            this.btnADFieldMap.TabStop = false;
            this.btnADFieldMap.Text = "AD Fields Map";
            this.btnADFieldMap.Click += new System.EventHandler(this.btnADFieldMap_Click);
            // 
            // chkEnableADUsersIntegration
            // 
            this.chkEnableADUsersIntegration.AutoSize = true;
            this.chkEnableADUsersIntegration.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableADUsersIntegration.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnableADUsersIntegration.Location = new System.Drawing.Point(16, 32);
            this.chkEnableADUsersIntegration.Margin = new System.Windows.Forms.Padding(2);
            this.chkEnableADUsersIntegration.Name = "chkEnableADUsersIntegration";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnableADUsersIntegration, "Enable AD Users Integration");
            this.chkEnableADUsersIntegration.Size = new System.Drawing.Size(164, 17);
            this.chkEnableADUsersIntegration.TabIndex = 67;
            this.chkEnableADUsersIntegration.Text = "Enable AD Users Integration";
            this.chkEnableADUsersIntegration.CheckedChanged += new System.EventHandler(this.chkEnableADUsersIntegration_CheckedChanged);
            // 
            // btnADSyncNow
            // 
            this.btnADSyncNow.Location = new System.Drawing.Point(204, 177);
            this.btnADSyncNow.Margin = new System.Windows.Forms.Padding(2);
            this.btnADSyncNow.Name = "btnADSyncNow";
            this.fieldSecurityComponent.SetSecurityKey(this.btnADSyncNow, "Sync AD Now");
            this.btnADSyncNow.Size = new System.Drawing.Size(127, 25);
            this.btnADSyncNow.TabIndex = 61;
            this.btnADSyncNow.TabStop = false;
            this.btnADSyncNow.Text = "Sync AD Now";
            this.btnADSyncNow.Click += new System.EventHandler(this.btnADSyncNow_Click);
            // 
            // cboIntegrationInterval
            // 
            this.cboIntegrationInterval.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem4.DataValue = 0M;
            valueListItem4.DisplayText = "Daily";
            valueListItem5.DataValue = 1M;
            valueListItem5.DisplayText = "Weekly";
            this.cboIntegrationInterval.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
            this.cboIntegrationInterval.Location = new System.Drawing.Point(143, 60);
            this.cboIntegrationInterval.Margin = new System.Windows.Forms.Padding(2);
            this.cboIntegrationInterval.Name = "cboIntegrationInterval";
            this.fieldSecurityComponent.SetSecurityKey(this.cboIntegrationInterval, "Integration Interval");
            this.cboIntegrationInterval.Size = new System.Drawing.Size(188, 21);
            this.cboIntegrationInterval.TabIndex = 7;
            // 
            // lblADIntegrationInterval
            // 
            this.lblADIntegrationInterval.Appearance = appearance3;
            this.lblADIntegrationInterval.AutoSize = true;
            this.lblADIntegrationInterval.Location = new System.Drawing.Point(16, 64);
            this.lblADIntegrationInterval.Margin = new System.Windows.Forms.Padding(2);
            this.lblADIntegrationInterval.Name = "lblADIntegrationInterval";
            this.fieldSecurityComponent.SetSecurityKey(this.lblADIntegrationInterval, "AD Update Interval");
            this.lblADIntegrationInterval.Size = new System.Drawing.Size(100, 14);
            this.lblADIntegrationInterval.TabIndex = 1;
            this.lblADIntegrationInterval.Text = "AD Update Interval";
            // 
            // chkUseADAuthorization
            // 
            this.chkUseADAuthorization.BackColor = System.Drawing.Color.Transparent;
            this.chkUseADAuthorization.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseADAuthorization.Location = new System.Drawing.Point(30, 58);
            this.chkUseADAuthorization.Name = "chkUseADAuthorization";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUseADAuthorization, "Use AD Authorization");
            this.chkUseADAuthorization.Size = new System.Drawing.Size(315, 20);
            this.chkUseADAuthorization.TabIndex = 2;
            this.chkUseADAuthorization.Text = "Use AD Authorization";
            // 
            // chkUseADAuthentication
            // 
            this.chkUseADAuthentication.BackColor = System.Drawing.Color.Transparent;
            this.chkUseADAuthentication.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseADAuthentication.Location = new System.Drawing.Point(30, 32);
            this.chkUseADAuthentication.Name = "chkUseADAuthentication";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUseADAuthentication, "Use AD Authentication");
            this.chkUseADAuthentication.Size = new System.Drawing.Size(315, 20);
            this.chkUseADAuthentication.TabIndex = 1;
            this.chkUseADAuthentication.Text = "Use AD Authentication";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.tableLayoutPanel12);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(695, 570);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.gbActiveArchiveDatabaseList, 0, 3);
            this.tableLayoutPanel12.Controls.Add(this.gbArchiveSettings, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.ultraGroupBox3, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 4;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31.88521F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.29414F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.92826F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 29.89239F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(695, 570);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // gbActiveArchiveDatabaseList
            // 
            this.gbActiveArchiveDatabaseList.Controls.Add(this.grdActiveArchiveDatabaseList);
            this.gbActiveArchiveDatabaseList.Controls.Add(this.toolStrip1);
            this.gbActiveArchiveDatabaseList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbActiveArchiveDatabaseList.Location = new System.Drawing.Point(3, 401);
            this.gbActiveArchiveDatabaseList.Name = "gbActiveArchiveDatabaseList";
            this.fieldSecurityComponent.SetSecurityKey(this.gbActiveArchiveDatabaseList, "Active Archive Database List");
        }
    }
}

#pragma warning restore 1591
