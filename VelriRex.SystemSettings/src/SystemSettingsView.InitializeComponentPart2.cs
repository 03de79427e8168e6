namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView {
        /// <summary> 			   
        /// Required method for Designer support - do not modify 			   
        /// the contents of this method with the code editor. 			   
        /// </summary> 			  
        private void InitializeComponentPart2() {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance=new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();

            this.txtEmailFromAddress.MaxLength = 255;
            this.txtEmailFromAddress.Name = "txtEmailFromAddress";
            this.fieldSecurityComponent.SetSecurityKey(this.txtEmailFromAddress, "Email From Address");
            this.txtEmailFromAddress.Size = new System.Drawing.Size(410, 21);
            this.txtEmailFromAddress.TabIndex = 2;
            // 			   
            // txtEmailServerName 			   
            // 			   
            this.txtEmailServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailServerName.Location = new System.Drawing.Point(6, 40);
            this.txtEmailServerName.MaxLength = 255;
            this.txtEmailServerName.Name = "txtEmailServerName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtEmailServerName, "Email Server Name");
            this.txtEmailServerName.Size = new System.Drawing.Size(410, 21);
            this.txtEmailServerName.TabIndex = 1;
            // 			   
            // lblEmailServerName 			   
            // 			   
            this.lblEmailServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.TextVAlignAsString = "Middle";
            this.lblEmailServerName.Appearance = appearance1;
            this.lblEmailServerName.Location = new System.Drawing.Point(6, 19);
            this.lblEmailServerName.Name = "lblEmailServerName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEmailServerName, "Email Server Name");
            this.lblEmailServerName.Size = new System.Drawing.Size(410, 21);
            this.lblEmailServerName.TabIndex = 40;
            this.lblEmailServerName.Text = "Email Server Name";
            // 			   
            // lblEmailFromAddress 			   
            // 			   
            this.lblEmailFromAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextVAlignAsString = "Middle";
            this.lblEmailFromAddress.Appearance = appearance2;
            this.lblEmailFromAddress.Location = new System.Drawing.Point(6, 61);
            this.lblEmailFromAddress.Name = "lblEmailFromAddress";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEmailFromAddress, "Email From Address");
            this.lblEmailFromAddress.Size = new System.Drawing.Size(410, 21);
            this.lblEmailFromAddress.TabIndex = 42;
            this.lblEmailFromAddress.Text = "Email \'From\' Address";
            // 			   
            // gbSNPPProviderSettings 			   
            // 			   
            this.gbSNPPProviderSettings.Controls.Add(this.tableLayoutPanel9);
            this.gbSNPPProviderSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSNPPProviderSettings.Location = new System.Drawing.Point(3, 126);
            this.gbSNPPProviderSettings.Name = "gbSNPPProviderSettings";
            this.fieldSecurityComponent.SetSecurityKey(this.gbSNPPProviderSettings, "SNPP Provider Settings");
            this.gbSNPPProviderSettings.Size = new System.Drawing.Size(685, 188);
            this.gbSNPPProviderSettings.TabIndex = 1;
            this.gbSNPPProviderSettings.Text = "SNPP Provider Setting";
            // 			   
            // tableLayoutPanel9 			   
            // 			   
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tableLayoutPanel9.Controls.Add(this.grdSNPP, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.btnSNPPRemove, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.btnSNPPAdd, 0, 1);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(679, 177);
            this.tableLayoutPanel9.TabIndex = 69;
            // 			   
            // grdSNPP 			   
            // 			   
            this.tableLayoutPanel9.SetColumnSpan(this.grdSNPP, 2);
            this.grdSNPP.Location = new System.Drawing.Point(3, 3);
            this.grdSNPP.Name = "grdSNPP";
            this.fieldSecurityComponent.SetSecurityKey(this.grdSNPP, "SNPP Provider Settings List");
            this.grdSNPP.Size = new System.Drawing.Size(673, 137);
            this.grdSNPP.TabIndex = 3;
            this.grdSNPP.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdSNPP_InitializeLayout);
            // 			   
            // btnSNPPRemove 			   
            // 			   
            this.btnSNPPRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnSNPPRemove.Location = new System.Drawing.Point(581, 147);
            this.btnSNPPRemove.Name = "btnSNPPRemove";
            this.fieldSecurityComponent.SetSecurityKey(this.btnSNPPRemove, "Remove SNPP Server");
            this.btnSNPPRemove.Size = new System.Drawing.Size(95, 23);
            this.btnSNPPRemove.TabIndex = 5;
            this.btnSNPPRemove.Text = "Remove";
            this.btnSNPPRemove.Click += new System.EventHandler(this.btnSNPPRemove_Click);
            // 			   
            // btnSNPPAdd 			   
            // 			   
            this.btnSNPPAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnSNPPAdd.Location = new System.Drawing.Point(480, 147);
            this.btnSNPPAdd.Name = "btnSNPPAdd";
            this.fieldSecurityComponent.SetSecurityKey(this.btnSNPPAdd, "Add SNPP Server");
            this.btnSNPPAdd.Size = new System.Drawing.Size(95, 23);
            this.btnSNPPAdd.TabIndex = 4;
            this.btnSNPPAdd.Text = "Add";
            this.btnSNPPAdd.Click += new System.EventHandler(this.btnSNPPAdd_Click);
            // 			   
            // tpMessageTemplates 			   
            // 			   
            this.tpMessageTemplates.Controls.Add(this.tableLayoutPanel10);
            this.tpMessageTemplates.Location = new System.Drawing.Point(-10000, -10000);
            this.tpMessageTemplates.Name = "tpMessageTemplates";
            this.tpMessageTemplates.Size = new System.Drawing.Size(691, 525);
            // 			   
            // tableLayoutPanel10 			   
            // 			   
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel10.Controls.Add(this.grdMT, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.btnMTRemove, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.btnMTAdd, 0, 1);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 2;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(691, 525);
            this.tableLayoutPanel10.TabIndex = 71;
            // 			   
            // grdMT 			   
            // 			   
            this.tableLayoutPanel10.SetColumnSpan(this.grdMT, 2);
            this.grdMT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMT.Location = new System.Drawing.Point(3, 3);
            this.grdMT.Name = "grdMT";
            this.fieldSecurityComponent.SetSecurityKey(this.grdMT, "Message Subject List");
            this.grdMT.Size = new System.Drawing.Size(685, 486);
            this.grdMT.TabIndex = 1;
            this.grdMT.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdMT_InitializeLayout);
            this.grdMT.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdMT_DoubleClickRow);
            // 			   
            // btnMTRemove 			   
            // 			   
            this.btnMTRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnMTRemove.Location = new System.Drawing.Point(598, 495);
            this.btnMTRemove.Name = "btnMTRemove";
            this.fieldSecurityComponent.SetSecurityKey(this.btnMTRemove, "Remove Message Template");
            this.btnMTRemove.Size = new System.Drawing.Size(90, 23);
            this.btnMTRemove.TabIndex = 3;
            this.btnMTRemove.Text = "Remove";
            this.btnMTRemove.Click += new System.EventHandler(this.btnMTRemove_Click);
            // 			   
            // btnMTAdd 			   
            // 			   
            this.btnMTAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnMTAdd.Location = new System.Drawing.Point(487, 495);
            this.btnMTAdd.Name = "btnMTAdd";
            this.fieldSecurityComponent.SetSecurityKey(this.btnMTAdd, "Add Message Templates");
            this.btnMTAdd.Size = new System.Drawing.Size(105, 23);
            this.btnMTAdd.TabIndex = 2;
            this.btnMTAdd.Text = "Add";
            this.btnMTAdd.Click += new System.EventHandler(this.btnMTAdd_Click);
            // 			   
            // tpGeneral 			   
            // 			   
            this.tpGeneral.Controls.Add(this.gbSocketAlert);
            this.tpGeneral.Controls.Add(this.gbModems);
            this.tpGeneral.Controls.Add(this.gbalertnotification);
            this.tpGeneral.Controls.Add(this.gbprinting);
            this.tpGeneral.Controls.Add(this.gbEventPrinterSettings);
            this.tpGeneral.Controls.Add(this.gbWorkstationSettings);
            this.tpGeneral.Location = new System.Drawing.Point(1, 20);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(695, 570);
            // 			   
            // gbSocketAlert 			   
            // 			   
            this.gbSocketAlert.Controls.Add(this.chkUseWirelessLocks);
            this.gbSocketAlert.Controls.Add(this.chkVideoService);
            this.gbSocketAlert.Controls.Add(this.chkSocketAlert);
            this.gbSocketAlert.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSocketAlert.Location = new System.Drawing.Point(0, 531);
            this.gbSocketAlert.Name = "gbSocketAlert";
            this.fieldSecurityComponent.SetSecurityKey(this.gbSocketAlert, "Line 2");
            this.gbSocketAlert.Size = new System.Drawing.Size(695, 35);
            this.gbSocketAlert.TabIndex = 12;
            // 			   
            // chkUseWirelessLocks 			   
            // 			   
            this.chkUseWirelessLocks.BackColor = System.Drawing.Color.Transparent;
            this.chkUseWirelessLocks.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseWirelessLocks.Location = new System.Drawing.Point(156, 9);
            this.chkUseWirelessLocks.Name = "chkUseWirelessLocks";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUseWirelessLocks, "Use Wireless Locks");
            this.chkUseWirelessLocks.Size = new System.Drawing.Size(159, 20);
            this.chkUseWirelessLocks.TabIndex = 31;
            this.chkUseWirelessLocks.Text = "Use Wireless Locks";
            // 			   
            // chkVideoService 			   
            // 			   
            this.chkVideoService.BackColor = System.Drawing.Color.Transparent;
            this.chkVideoService.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkVideoService.Location = new System.Drawing.Point(5, 9);
            this.chkVideoService.Name = "chkVideoService";
            this.fieldSecurityComponent.SetSecurityKey(this.chkVideoService, "Enable Video Service");
            this.chkVideoService.Size = new System.Drawing.Size(145, 20);
            this.chkVideoService.TabIndex = 30;
            this.chkVideoService.Text = "Enable Video Service";
            // 			   
            // chkSocketAlert 			   
            // 			   
            this.chkSocketAlert.AutoSize = true;
            this.chkSocketAlert.BackColor = System.Drawing.Color.Transparent;
            this.chkSocketAlert.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSocketAlert.Location = new System.Drawing.Point(461, 11);
            this.chkSocketAlert.Name = "chkSocketAlert";
            this.fieldSecurityComponent.SetSecurityKey(this.chkSocketAlert, "Use Socket Alert Notify");
            this.chkSocketAlert.Size = new System.Drawing.Size(137, 17);
            this.chkSocketAlert.TabIndex = 10;
            this.chkSocketAlert.Text = "Use Socket Alert Notify";
            // 			   
            // gbModems 			   
            // 			   
            this.gbModems.Controls.Add(this.gbLine2);
            this.gbModems.Controls.Add(this.gbLine1);
            this.gbModems.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbModems.Location = new System.Drawing.Point(0, 420);
            this.gbModems.Name = "gbModems";
            this.fieldSecurityComponent.SetSecurityKey(this.gbModems, "Modems");
            this.gbModems.Size = new System.Drawing.Size(695, 111);
            this.gbModems.TabIndex = 9;
            this.gbModems.Text = "Modems";
            // 			   
            // gbLine2 			   
            // 			   
            this.gbLine2.Controls.Add(this.lblModemName2);
            this.gbLine2.Controls.Add(this.cboModem2);
            this.gbLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbLine2.Location = new System.Drawing.Point(3, 62);
            this.gbLine2.Name = "gbLine2";
            this.fieldSecurityComponent.SetSecurityKey(this.gbLine2, "Line 2");
            this.gbLine2.Size = new System.Drawing.Size(689, 44);
            this.gbLine2.TabIndex = 11;
            this.gbLine2.Text = "Line 2";
            // 			   
            // lblModemName2 			   
            // 			   
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.lblModemName2.Appearance = appearance3;
            this.lblModemName2.Location = new System.Drawing.Point(25, 19);
            this.lblModemName2.Name = "lblModemName2";
            this.fieldSecurityComponent.SetSecurityKey(this.lblModemName2, "High");
            this.lblModemName2.Size = new System.Drawing.Size(95, 21);
            this.lblModemName2.TabIndex = 77;
            this.lblModemName2.Text = "Modem Name";
            // 			   
            // cboModem2 			   
            // 			   
            this.cboModem2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModem2.Enabled = false;
            this.cboModem2.FormattingEnabled = true;
            this.cboModem2.Location = new System.Drawing.Point(126, 16);
            this.cboModem2.Name = "cboModem2";
            this.fieldSecurityComponent.SetSecurityKey(this.cboModem2, "Modem Name 2");
            this.cboModem2.Size = new System.Drawing.Size(284, 21);
            this.cboModem2.TabIndex = 0;
            // 			   
            // gbLine1 			   
            // 			   
            this.gbLine1.Controls.Add(this.lblModemName1);
            this.gbLine1.Controls.Add(this.cboModem1);
            this.gbLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbLine1.Location = new System.Drawing.Point(3, 16);
            this.gbLine1.Name = "gbLine1";
            this.fieldSecurityComponent.SetSecurityKey(this.gbLine1, "Line 1");
            this.gbLine1.Size = new System.Drawing.Size(689, 46);
            this.gbLine1.TabIndex = 10;
            this.gbLine1.Text = "Line 1";
            // 			   
            // lblModemName1 			   
            // 			   
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.lblModemName1.Appearance = appearance4;
            this.lblModemName1.Location = new System.Drawing.Point(25, 22);
            this.lblModemName1.Name = "lblModemName1";
            this.fieldSecurityComponent.SetSecurityKey(this.lblModemName1, "High");
            this.lblModemName1.Size = new System.Drawing.Size(95, 21);
            this.lblModemName1.TabIndex = 75;
            this.lblModemName1.Text = "Modem Name";
            this.lblModemName1.Visible = false;
            // 			   
            // cboModem1 			   
            // 			   
            this.cboModem1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModem1.Enabled = false;
            this.cboModem1.FormattingEnabled = true;
            this.cboModem1.Location = new System.Drawing.Point(126, 19);
            this.cboModem1.Name = "cboModem1";
            this.fieldSecurityComponent.SetSecurityKey(this.cboModem1, "Modem Name 1");
            this.cboModem1.Size = new System.Drawing.Size(284, 21);
            this.cboModem1.TabIndex = 0;
            // 			   
            // gbalertnotification 			   
            // 			   
            this.gbalertnotification.Controls.Add(this.lblPriority4);
            this.gbalertnotification.Controls.Add(this.lblPriority3);
            this.gbalertnotification.Controls.Add(this.lblPriority2);
            this.gbalertnotification.Controls.Add(this.lblPriority1);
            this.gbalertnotification.Controls.Add(this.BtnPlay5);
            this.gbalertnotification.Controls.Add(this.lblResponseEvents);
            this.gbalertnotification.Controls.Add(this.cboResposeSound);
            this.gbalertnotification.Controls.Add(this.sePlayIntervalResponse);
            this.gbalertnotification.Controls.Add(this.cboSoundFile4);
            this.gbalertnotification.Controls.Add(this.cboSoundFile3);
            this.gbalertnotification.Controls.Add(this.cboSoundFile2);
            this.gbalertnotification.Controls.Add(this.cboSoundFile1);
            this.gbalertnotification.Controls.Add(this.lblPriority);
            this.gbalertnotification.Controls.Add(this.lblLow);
            this.gbalertnotification.Controls.Add(this.lblHigh);
            this.gbalertnotification.Controls.Add(this.cboColor4);
            this.gbalertnotification.Controls.Add(this.cboColor3);
            this.gbalertnotification.Controls.Add(this.cboColor2);
            this.gbalertnotification.Controls.Add(this.cboColor1);
            this.gbalertnotification.Controls.Add(this.lblPriorityColors);
            this.gbalertnotification.Controls.Add(this.btnRemove);
            this.gbalertnotification.Controls.Add(this.btnAdd);
            this.gbalertnotification.Controls.Add(this.BtnPlay4);
            this.gbalertnotification.Controls.Add(this.BtnPlay3);
            this.gbalertnotification.Controls.Add(this.BtnPlay2);
            this.gbalertnotification.Controls.Add(this.BtnPlay1);
            this.gbalertnotification.Controls.Add(this.sePlayInterval4);
            this.gbalertnotification.Controls.Add(this.sePlayInterval3);
            this.gbalertnotification.Controls.Add(this.sePlayInterval2);
            this.gbalertnotification.Controls.Add(this.lblPrioritySpan);
            this.gbalertnotification.Controls.Add(this.lblSoundFile);
            this.gbalertnotification.Controls.Add(this.sePlayInterval1);
            this.gbalertnotification.Controls.Add(this.lblPlayInterval);
            this.gbalertnotification.Controls.Add(this.chkSound);
            this.gbalertnotification.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbalertnotification.Location = new System.Drawing.Point(0, 173);
            this.gbalertnotification.Name = "gbalertnotification";
            this.fieldSecurityComponent.SetSecurityKey(this.gbalertnotification, "Alert Notification");
            this.gbalertnotification.Size = new System.Drawing.Size(695, 247);
            this.gbalertnotification.TabIndex = 8;
            this.gbalertnotification.Text = "Alert Notification ";
            // 			   
            // lblPriority4 			   
            // 			   
            this.lblPriority4.Location = new System.Drawing.Point(393, 161);
            this.lblPriority4.Name = "lblPriority4";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriority4, "Priority 4");
            this.lblPriority4.Size = new System.Drawing.Size(36, 16);
            this.lblPriority4.TabIndex = 73;
            this.lblPriority4.Text = "30";
            // 			   
            // lblPriority3 			   
            // 			   
            this.lblPriority3.Location = new System.Drawing.Point(393, 135);
            this.lblPriority3.Name = "lblPriority3";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriority3, "Priority 3");
            this.lblPriority3.Size = new System.Drawing.Size(36, 16);
            this.lblPriority3.TabIndex = 73;
            this.lblPriority3.Text = "20";
            // 			   
            // lblPriority2 			   
            // 			   
            this.lblPriority2.Location = new System.Drawing.Point(392, 108);
            this.lblPriority2.Name = "lblPriority2";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriority2, "Priority 2");
            this.lblPriority2.Size = new System.Drawing.Size(36, 16);
            this.lblPriority2.TabIndex = 73;
            this.lblPriority2.Text = "10";
            // 			   
            // lblPriority1 			   
            // 			   
            this.lblPriority1.Location = new System.Drawing.Point(393, 83);
            this.lblPriority1.Name = "lblPriority1";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriority1, "Priority 1");
            this.lblPriority1.Size = new System.Drawing.Size(36, 16);
            this.lblPriority1.TabIndex = 73;
            this.lblPriority1.Text = "5";
            // 			   
            // BtnPlay5 			   
            // 			   
            this.BtnPlay5.Enabled = false;
            this.BtnPlay5.Location = new System.Drawing.Point(307, 186);
            this.BtnPlay5.Name = "BtnPlay5";
            this.fieldSecurityComponent.SetSecurityKey(this.BtnPlay5, "Play 5");
            this.BtnPlay5.Size = new System.Drawing.Size(61, 23);
            this.BtnPlay5.TabIndex = 23;
            this.BtnPlay5.Text = "Play";
            this.BtnPlay5.Click += new System.EventHandler(this.BtnPlay5_Click);
            // 			   
            // lblResponseEvents 			   
            // 			   
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.lblResponseEvents.Appearance = appearance5;
            this.lblResponseEvents.Location = new System.Drawing.Point(376, 191);
            this.lblResponseEvents.Name = "lblResponseEvents";
            this.fieldSecurityComponent.SetSecurityKey(this.lblResponseEvents, "ResponseRequired");
            this.lblResponseEvents.Size = new System.Drawing.Size(143, 29);
            this.lblResponseEvents.TabIndex = 72;
            this.lblResponseEvents.Text = "Response Required Events";
            // 			   
            // cboResposeSound 			   
            // 			   
            this.cboResposeSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResposeSound.Enabled = false;
            this.cboResposeSound.FormattingEnabled = true;
            this.cboResposeSound.Location = new System.Drawing.Point(98, 186);
            this.cboResposeSound.Name = "cboResposeSound";
            this.fieldSecurityComponent.SetSecurityKey(this.cboResposeSound, "Response Sound");
            this.cboResposeSound.Size = new System.Drawing.Size(203, 21);
            this.cboResposeSound.TabIndex = 22;
            this.cboResposeSound.TextChanged += new System.EventHandler(this.cboResposeSound_TextChanged);
            // 			   
            // sePlayIntervalResponse 			   
            // 			   
            this.sePlayIntervalResponse.Enabled = false;
            this.sePlayIntervalResponse.Location = new System.Drawing.Point(42, 186);
            this.sePlayIntervalResponse.MaxValue = 90;
            this.sePlayIntervalResponse.MinValue = 0;
            this.sePlayIntervalResponse.Name = "sePlayIntervalResponse";
            this.sePlayIntervalResponse.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePlayIntervalResponse, "Play Interval Response");
            this.sePlayIntervalResponse.Size = new System.Drawing.Size(50, 21);
            this.sePlayIntervalResponse.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePlayIntervalResponse.TabIndex = 21;
            this.sePlayIntervalResponse.Value = 2;
            // 			   
            // cboSoundFile4 			   
            // 			   
            this.cboSoundFile4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSoundFile4.Enabled = false;
            this.cboSoundFile4.FormattingEnabled = true;
            this.cboSoundFile4.Location = new System.Drawing.Point(98, 159);
            this.cboSoundFile4.Name = "cboSoundFile4";
            this.cboSoundFile4.Size = new System.Drawing.Size(203, 21);
            this.cboSoundFile4.TabIndex = 16;
            this.cboSoundFile4.TextChanged += new System.EventHandler(this.cboSoundFile4_TextChanged);
            // 			   
            // cboSoundFile3 			   
            // 			   
            this.cboSoundFile3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSoundFile3.Enabled = false;
            this.cboSoundFile3.FormattingEnabled = true;
            this.cboSoundFile3.Location = new System.Drawing.Point(98, 132);
            this.cboSoundFile3.Name = "cboSoundFile3";
            this.cboSoundFile3.Size = new System.Drawing.Size(203, 21);
            this.cboSoundFile3.TabIndex = 11;
            this.cboSoundFile3.TextChanged += new System.EventHandler(this.cboSoundFile3_TextChanged);
            // 			   
            // cboSoundFile2 			   
            // 			   
            this.cboSoundFile2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSoundFile2.Enabled = false;
            this.cboSoundFile2.FormattingEnabled = true;
            this.cboSoundFile2.Location = new System.Drawing.Point(98, 105);
            this.cboSoundFile2.Name = "cboSoundFile2";
            this.cboSoundFile2.Size = new System.Drawing.Size(203, 21);
            this.cboSoundFile2.TabIndex = 6;
            this.cboSoundFile2.TextChanged += new System.EventHandler(this.cboSoundFile2_TextChanged);
            // 			   
            // cboSoundFile1 			   
            // 			   
            this.cboSoundFile1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSoundFile1.Enabled = false;
            this.cboSoundFile1.FormattingEnabled = true;
            this.cboSoundFile1.Location = new System.Drawing.Point(98, 78);
            this.cboSoundFile1.Name = "cboSoundFile1";
            this.fieldSecurityComponent.SetSecurityKey(this.cboSoundFile1, "Sound File 1");
            this.cboSoundFile1.Size = new System.Drawing.Size(203, 21);
            this.cboSoundFile1.TabIndex = 1;
            this.cboSoundFile1.TextChanged += new System.EventHandler(this.cboSoundFile1_TextChanged);
            // 			   
            // lblPriority 			   
            // 			   
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.lblPriority.Appearance = appearance22;
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(2, 52);
            this.lblPriority.Name = "lblPriority";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriority, "Priority");
            this.lblPriority.Size = new System.Drawing.Size(40, 14);
            this.lblPriority.TabIndex = 69;
            this.lblPriority.Text = "Priority";
            // 			   
            // lblLow 			   
            // 			   
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.lblLow.Appearance = appearance23;
            this.lblLow.AutoSize = true;
            this.lblLow.Location = new System.Drawing.Point(5, 163);
            this.lblLow.Name = "lblLow";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLow, "Priority");
            this.lblLow.Size = new System.Drawing.Size(25, 14);
            this.lblLow.TabIndex = 21;
            this.lblLow.Text = "Low";
            // 			   
            // lblHigh 			   
            // 			   
            appearance24.BackColor = System.Drawing.Color.Transparent;
            this.lblHigh.Appearance = appearance24;
            this.lblHigh.AutoSize = true;
            this.lblHigh.Location = new System.Drawing.Point(5, 83);
            this.lblHigh.Name = "lblHigh";
            this.fieldSecurityComponent.SetSecurityKey(this.lblHigh, "Priority");
            this.lblHigh.Size = new System.Drawing.Size(28, 14);
            this.lblHigh.TabIndex = 65;
            this.lblHigh.Text = "High";
            // 			   
            // cboColor4 			   
            // 			   
            this.cboColor4.Location = new System.Drawing.Point(441, 156);
            this.cboColor4.MaxLength = 16777215;
            this.cboColor4.Name = "cboColor4";
            this.fieldSecurityComponent.SetSecurityKey(this.cboColor4, "Priority Colors 4");
            this.cboColor4.Size = new System.Drawing.Size(96, 21);
            this.cboColor4.TabIndex = 20;
            this.cboColor4.Text = "Control";
            this.cboColor4.ColorChanged += new System.EventHandler(this.cboColor4_ColorChanged);
            // 			   
            // cboColor3 			   
            // 			   
            this.cboColor3.Location = new System.Drawing.Point(441, 130);
            this.cboColor3.MaxLength = 16777215;
            this.cboColor3.Name = "cboColor3";
            this.fieldSecurityComponent.SetSecurityKey(this.cboColor3, "Priority Colors 3");
            this.cboColor3.Size = new System.Drawing.Size(96, 21);
            this.cboColor3.TabIndex = 14;
            this.cboColor3.Text = "Control";
            this.cboColor3.ColorChanged += new System.EventHandler(this.cboColor3_ColorChanged);
            // 			   
            // cboColor2 			   
            // 			   
            this.cboColor2.Location = new System.Drawing.Point(441, 104);
            this.cboColor2.Name = "cboColor2";
            this.fieldSecurityComponent.SetSecurityKey(this.cboColor2, "Priority Colors 2");
            this.cboColor2.Size = new System.Drawing.Size(96, 21);
            this.cboColor2.TabIndex = 9;
            this.cboColor2.Text = "Control";
            this.cboColor2.ColorChanged += new System.EventHandler(this.cboColor2_ColorChanged);
            // 			   
            // cboColor1 			   
            // 			   
            this.cboColor1.Location = new System.Drawing.Point(441, 78);
            this.cboColor1.Name = "cboColor1";
            this.fieldSecurityComponent.SetSecurityKey(this.cboColor1, "Priority Colors 1");
            this.cboColor1.Size = new System.Drawing.Size(96, 21);
            this.cboColor1.TabIndex = 4;
            this.cboColor1.Text = "Control";
            this.cboColor1.ColorChanged += new System.EventHandler(this.cboColor1_ColorChanged);
            // 			   
            // lblPriorityColors 			   
            // 			   
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.lblPriorityColors.Appearance = appearance6;
            this.lblPriorityColors.Location = new System.Drawing.Point(450, 52);
            this.lblPriorityColors.Name = "lblPriorityColors";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriorityColors, "Priority Colors");
            this.lblPriorityColors.Size = new System.Drawing.Size(89, 20);
            this.lblPriorityColors.TabIndex = 60;
            this.lblPriorityColors.Text = "Priority Colors";
            // 			   
            // btnRemove 			   
            // 			   
            this.btnRemove.Location = new System.Drawing.Point(210, 213);
            this.btnRemove.Name = "btnRemove";
            this.fieldSecurityComponent.SetSecurityKey(this.btnRemove, "Remove Alert Notification");
            this.btnRemove.Size = new System.Drawing.Size(69, 23);
            this.btnRemove.TabIndex = 25;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 			   
            // btnAdd 			   
            // 			   
            this.btnAdd.Location = new System.Drawing.Point(125, 213);
            this.btnAdd.Name = "btnAdd";
            this.fieldSecurityComponent.SetSecurityKey(this.btnAdd, "Add Alert Notification");
            this.btnAdd.Size = new System.Drawing.Size(69, 23);
            this.btnAdd.TabIndex = 24;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 			   
            // BtnPlay4 			   
            // 			   
            this.BtnPlay4.Enabled = false;
            this.BtnPlay4.Location = new System.Drawing.Point(307, 156);
            this.BtnPlay4.Name = "BtnPlay4";
            this.fieldSecurityComponent.SetSecurityKey(this.BtnPlay4, "Play 4");
            this.BtnPlay4.Size = new System.Drawing.Size(61, 23);
            this.BtnPlay4.TabIndex = 18;
            this.BtnPlay4.Text = "Play";
            this.BtnPlay4.Click += new System.EventHandler(this.BtnPlay4_Click);
            // 			   
            // BtnPlay3 			   
            // 			   
            this.BtnPlay3.Enabled = false;
            this.BtnPlay3.Location = new System.Drawing.Point(307, 130);
            this.BtnPlay3.Name = "BtnPlay3";
            this.fieldSecurityComponent.SetSecurityKey(this.BtnPlay3, "Play 3");
            this.BtnPlay3.Size = new System.Drawing.Size(61, 23);
            this.BtnPlay3.TabIndex = 12;
            this.BtnPlay3.Text = "Play";
            this.BtnPlay3.Click += new System.EventHandler(this.BtnPlay3_Click);
            // 			   
            // BtnPlay2 			   
            // 			   
            this.BtnPlay2.Enabled = false;
            this.BtnPlay2.Location = new System.Drawing.Point(307, 103);
            this.BtnPlay2.Name = "BtnPlay2";
            this.fieldSecurityComponent.SetSecurityKey(this.BtnPlay2, "Play 2");
            this.BtnPlay2.Size = new System.Drawing.Size(61, 23);
            this.BtnPlay2.TabIndex = 7;
            this.BtnPlay2.Text = "Play";
            this.BtnPlay2.Click += new System.EventHandler(this.BtnPlay2_Click);
            // 			   
            // BtnPlay1 			   
            // 			   
            this.BtnPlay1.Enabled = false;
            this.BtnPlay1.Location = new System.Drawing.Point(307, 76);
            this.BtnPlay1.Name = "BtnPlay1";
            this.fieldSecurityComponent.SetSecurityKey(this.BtnPlay1, "Play 1");
            this.BtnPlay1.Size = new System.Drawing.Size(61, 23);
            this.BtnPlay1.TabIndex = 2;
            this.BtnPlay1.Text = "Play";
            this.BtnPlay1.Click += new System.EventHandler(this.BtnPlay1_Click);
            // 			   
            // sePlayInterval4 			   
            // 			   
            this.sePlayInterval4.Enabled = false;
            this.sePlayInterval4.Location = new System.Drawing.Point(42, 159);
            this.sePlayInterval4.MaxValue = 90;
            this.sePlayInterval4.MinValue = 0;
            this.sePlayInterval4.Name = "sePlayInterval4";
            this.sePlayInterval4.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePlayInterval4, "Play Interval 4");
            this.sePlayInterval4.Size = new System.Drawing.Size(50, 21);
            this.sePlayInterval4.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePlayInterval4.TabIndex = 15;
            this.sePlayInterval4.Value = 2;
            // 			   
            // sePlayInterval3 			   
            // 			   
            this.sePlayInterval3.Enabled = false;
            this.sePlayInterval3.Location = new System.Drawing.Point(42, 132);
            this.sePlayInterval3.MaxValue = 90;
            this.sePlayInterval3.MinValue = 0;
            this.sePlayInterval3.Name = "sePlayInterval3";
            this.sePlayInterval3.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePlayInterval3, "Play Interval 3");
            this.sePlayInterval3.Size = new System.Drawing.Size(50, 21);
            this.sePlayInterval3.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePlayInterval3.TabIndex = 10;
            this.sePlayInterval3.Value = 2;
            // 			   
            // sePlayInterval2 			   
            // 			   
            this.sePlayInterval2.Enabled = false;
            this.sePlayInterval2.Location = new System.Drawing.Point(42, 105);
            this.sePlayInterval2.MaxValue = 90;
            this.sePlayInterval2.MinValue = 0;
            this.sePlayInterval2.Name = "sePlayInterval2";
            this.sePlayInterval2.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePlayInterval2, "Play Interval 2");
            this.sePlayInterval2.Size = new System.Drawing.Size(50, 21);
            this.sePlayInterval2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePlayInterval2.TabIndex = 5;
            this.sePlayInterval2.Value = 2;
            // 			   
            // lblPrioritySpan 			   
            // 			   
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.lblPrioritySpan.Appearance = appearance7;
            this.lblPrioritySpan.Location = new System.Drawing.Point(377, 51);
            this.lblPrioritySpan.Name = "lblPrioritySpan";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPrioritySpan, "Priority");
            this.lblPrioritySpan.Size = new System.Drawing.Size(63, 29);
            this.lblPrioritySpan.TabIndex = 36;
            this.lblPrioritySpan.Text = "At or Above Priority";
            // 			   
            // lblSoundFile 			   
            // 			   
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.lblSoundFile.Appearance = appearance8;
            this.lblSoundFile.AutoSize = true;
            this.lblSoundFile.Location = new System.Drawing.Point(135, 53);
            this.lblSoundFile.Name = "lblSoundFile";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSoundFile, "Sound File");
            this.lblSoundFile.Size = new System.Drawing.Size(58, 14);
            this.lblSoundFile.TabIndex = 35;
            this.lblSoundFile.Text = "Sound File";
            // 			   
            // sePlayInterval1 			   
            // 			   
            this.sePlayInterval1.Enabled = false;
            this.sePlayInterval1.Location = new System.Drawing.Point(42, 78);
            this.sePlayInterval1.MaxValue = 90;
            this.sePlayInterval1.MinValue = 0;
            this.sePlayInterval1.Name = "sePlayInterval1";
            this.sePlayInterval1.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePlayInterval1, "Play Interval 1");
            this.sePlayInterval1.Size = new System.Drawing.Size(50, 21);
            this.sePlayInterval1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePlayInterval1.TabIndex = 0;
            this.sePlayInterval1.Value = 2;
            // 			   
            // lblPlayInterval 			   
            // 			   
            appearance9.BackColor = System.Drawing.Color.Transparent;
            this.lblPlayInterval.Appearance = appearance9;
            this.lblPlayInterval.AutoSize = true;
            this.lblPlayInterval.Location = new System.Drawing.Point(42, 53);
            this.lblPlayInterval.Name = "lblPlayInterval";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPlayInterval, "Play Interval");
            this.lblPlayInterval.Size = new System.Drawing.Size(66, 14);
            this.lblPlayInterval.TabIndex = 33;
            this.lblPlayInterval.Text = "Play Interval";
            // 			   
            // chkSound 			   
            // 			   
            this.chkSound.BackColor = System.Drawing.Color.Transparent;
            this.chkSound.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSound.Location = new System.Drawing.Point(15, 19);
            this.chkSound.Name = "chkSound";
            this.fieldSecurityComponent.SetSecurityKey(this.chkSound, "Enable Sound");
            this.chkSound.Size = new System.Drawing.Size(111, 20);
            this.chkSound.TabIndex = 9;
            this.chkSound.Text = "Enable Sound";
            this.chkSound.CheckedChanged += new System.EventHandler(this.chkSound_CheckedChanged);
            // 			   
            // gbprinting 			   
            // 			   
            this.gbprinting.Controls.Add(this.cboReportPrinter);
            this.gbprinting.Controls.Add(this.chkPrinters);
            this.gbprinting.Controls.Add(this.chkBadging);
            this.gbprinting.Controls.Add(this.cboBgPackage);
            this.gbprinting.Controls.Add(this.lblBadgingPrinter);
            this.gbprinting.Controls.Add(this.cboBgPrinter);
            this.gbprinting.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbprinting.Location = new System.Drawing.Point(0, 77);
            this.gbprinting.Name = "gbprinting";
            this.fieldSecurityComponent.SetSecurityKey(this.gbprinting, "CardAccess Printers");
            this.gbprinting.Size = new System.Drawing.Size(695, 96);
            this.gbprinting.TabIndex = 7;
            this.gbprinting.Text = "CardAccess Options";
            // 			   
            // cboReportPrinter 			   
            // 			   
            this.cboReportPrinter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboReportPrinter.Enabled = false;
            valueListItem1.DataValue = 0;
            valueListItem1.DisplayText = "None";
            this.cboReportPrinter.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            this.cboReportPrinter.Location = new System.Drawing.Point(198, 19);
            this.cboReportPrinter.Name = "cboReportPrinter";
            this.fieldSecurityComponent.SetSecurityKey(this.cboReportPrinter, "Events Printer");
            this.cboReportPrinter.Size = new System.Drawing.Size(291, 21);
            this.cboReportPrinter.TabIndex = 0;
            // 			   
            // chkPrinters 			   
            // 			   
            this.chkPrinters.BackColor = System.Drawing.Color.Transparent;
            this.chkPrinters.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkPrinters.Location = new System.Drawing.Point(15, 19);
            this.chkPrinters.Name = "chkPrinters";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPrinters, "Enable Printing");
            this.chkPrinters.Size = new System.Drawing.Size(177, 20);
            this.chkPrinters.TabIndex = 1;
            this.chkPrinters.Text = "Enable Report Printing";
            this.chkPrinters.CheckedChanged += new System.EventHandler(this.chkPrinters_CheckedChanged);
            // 			   
            // chkBadging 			   
            // 			   
            this.chkBadging.BackColor = System.Drawing.Color.Transparent;
            this.chkBadging.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkBadging.Location = new System.Drawing.Point(15, 43);
            this.chkBadging.Name = "chkBadging";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadging, "Enable Badging System");
            this.chkBadging.Size = new System.Drawing.Size(179, 18);
            this.chkBadging.TabIndex = 4;
            this.chkBadging.Text = "Enable Badging System";
            this.chkBadging.CheckedChanged += new System.EventHandler(this.chkBadging_CheckedChanged);
            // 			   
            // cboBgPackage 			   
            // 			   
            this.cboBgPackage.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboBgPackage.Enabled = false;
            valueListItem2.DataValue = 1;
            valueListItem2.DisplayText = "Photo Only";
            valueListItem3.DataValue = 2;
            valueListItem3.DisplayText = "Badging 4K";
            this.cboBgPackage.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2,
            valueListItem3});
            this.cboBgPackage.Location = new System.Drawing.Point(198, 44);
            this.cboBgPackage.Name = "cboBgPackage";
            this.fieldSecurityComponent.SetSecurityKey(this.cboBgPackage, "Badging Package");
            this.cboBgPackage.Size = new System.Drawing.Size(291, 21);
            this.cboBgPackage.TabIndex = 1;
            this.cboBgPackage.ValueChanged += new System.EventHandler(this.cboBgPackage_ValueChanged);
            // 			   
            // lblBadgingPrinter 			   
            // 			   
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblBadgingPrinter.Appearance = appearance;
            this.lblBadgingPrinter.Location = new System.Drawing.Point(74, 70);
            this.lblBadgingPrinter.Name = "lblBadgingPrinter";
            this.fieldSecurityComponent.SetSecurityKey(this.lblBadgingPrinter, "Badging Printer");
            this.lblBadgingPrinter.Size = new System.Drawing.Size(118, 20);
            this.lblBadgingPrinter.TabIndex = 26;
            this.lblBadgingPrinter.Text = "Badging Printer:";
            // 			   
            // cboBgPrinter 			   
            // 			   
            this.cboBgPrinter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboBgPrinter.Enabled = false;
            valueListItem4.DataValue = 0;
            valueListItem4.DisplayText = "None";
            this.cboBgPrinter.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4});
            this.cboBgPrinter.Location = new System.Drawing.Point(198, 68);
            this.cboBgPrinter.Name = "cboBgPrinter";
            this.fieldSecurityComponent.SetSecurityKey(this.cboBgPrinter, "Badging Printer");
            this.cboBgPrinter.Size = new System.Drawing.Size(172, 21);
            this.cboBgPrinter.TabIndex = 2;
            // 			   
            // gbEventPrinterSettings 			   
            // 			   
            this.gbEventPrinterSettings.Controls.Add(this.chkUseLinePrinterMode);
            this.gbEventPrinterSettings.Controls.Add(this.ultraLabel5);
            this.gbEventPrinterSettings.Controls.Add(this.cboEventPrinter);
            this.gbEventPrinterSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbEventPrinterSettings.Location = new System.Drawing.Point(0, 36);
            this.gbEventPrinterSettings.Name = "gbEventPrinterSettings";
            this.fieldSecurityComponent.SetSecurityKey(this.gbEventPrinterSettings, "Events Printer");
            this.gbEventPrinterSettings.Size = new System.Drawing.Size(695, 41);
            this.gbEventPrinterSettings.TabIndex = 29;
            this.gbEventPrinterSettings.Text = "Events";
            // 			   
            // chkUseLinePrinterMode 			   
            // 			   
            this.chkUseLinePrinterMode.BackColor = System.Drawing.Color.Transparent;
            this.chkUseLinePrinterMode.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUseLinePrinterMode.Location = new System.Drawing.Point(374, 14);
            this.chkUseLinePrinterMode.Name = "chkUseLinePrinterMode";
            this.chkUseLinePrinterMode.Size = new System.Drawing.Size(180, 20);
            this.chkUseLinePrinterMode.TabIndex = 27;
            this.chkUseLinePrinterMode.Text = "Print in Line Printer Mode";
            // 			   
            // ultraLabel5 			   
            // 			   
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel5.Appearance = appearance25;
            this.ultraLabel5.Location = new System.Drawing.Point(15, 17);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(98, 15);
            this.ultraLabel5.TabIndex = 27;
            this.ultraLabel5.Text = "Event Printer";
            // 			   
            // cboEventPrinter 			   
            // 			   
            this.cboEventPrinter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem5.DataValue = 0;
            valueListItem5.DisplayText = "None";
            this.cboEventPrinter.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5});
            this.cboEventPrinter.Location = new System.Drawing.Point(120, 13);
            this.cboEventPrinter.Name = "cboEventPrinter";
            this.cboEventPrinter.Size = new System.Drawing.Size(248, 21);
            this.cboEventPrinter.TabIndex = 2;
        }
    }
}
