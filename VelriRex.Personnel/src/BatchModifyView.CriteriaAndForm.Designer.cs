namespace VelriRex.Personnel
{
    partial class BatchModifyView
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart7()
        {
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.txtUserField8.Name = "txtUserField8";
            this.txtUserField8.Size = new System.Drawing.Size(221, 21);
            this.txtUserField8.TabIndex = 23;
            // 
            // chkYesUserField9
            // 
            this.chkYesUserField9.Location = new System.Drawing.Point(183, 228);
            this.chkYesUserField9.Name = "chkYesUserField9";
            this.chkYesUserField9.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField9.TabIndex = 25;
            this.chkYesUserField9.Text = "Yes";
            // 
            // txtUserField10
            // 
            this.txtUserField10.Location = new System.Drawing.Point(243, 253);
            this.txtUserField10.MaxLength = 0;
            this.txtUserField10.Name = "txtUserField10";
            this.txtUserField10.Size = new System.Drawing.Size(221, 21);
            this.txtUserField10.TabIndex = 29;
            // 
            // chkYesUserField10
            // 
            this.chkYesUserField10.Location = new System.Drawing.Point(183, 253);
            this.chkYesUserField10.Name = "chkYesUserField10";
            this.chkYesUserField10.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField10.TabIndex = 28;
            this.chkYesUserField10.Text = "Yes";
            // 
            // chkYesUserField11
            // 
            this.chkYesUserField11.Location = new System.Drawing.Point(183, 278);
            this.chkYesUserField11.Name = "chkYesUserField11";
            this.chkYesUserField11.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField11.TabIndex = 31;
            this.chkYesUserField11.Text = "Yes";
            // 
            // txtUserField9
            // 
            this.txtUserField9.Location = new System.Drawing.Point(243, 228);
            this.txtUserField9.MaxLength = 0;
            this.txtUserField9.Name = "txtUserField9";
            this.txtUserField9.Size = new System.Drawing.Size(221, 21);
            this.txtUserField9.TabIndex = 26;
            // 
            // txtUserField11
            // 
            this.txtUserField11.Location = new System.Drawing.Point(243, 278);
            this.txtUserField11.MaxLength = 0;
            this.txtUserField11.Name = "txtUserField11";
            this.txtUserField11.Size = new System.Drawing.Size(221, 21);
            this.txtUserField11.TabIndex = 32;
            // 
            // cboUserField1
            // 
            this.cboUserField1.CustomPartitioning = false;
            this.cboUserField1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField1.DtLookup = null;
            this.cboUserField1.IncCount = false;
            this.cboUserField1.Location = new System.Drawing.Point(3, 28);
            this.cboUserField1.LookUpQuery = null;
            this.cboUserField1.Name = "cboUserField1";
            this.cboUserField1.NoCaching = false;
            this.cboUserField1.PageSize = 10;
            this.cboUserField1.ParamList = null;
            this.cboUserField1.ParamWhereString = null;
            this.cboUserField1.SetInLoading = null;
            this.cboUserField1.Size = new System.Drawing.Size(174, 21);
            this.cboUserField1.TabIndex = 0;
            // 
            // chkYesUserField1
            // 
            this.chkYesUserField1.Location = new System.Drawing.Point(183, 28);
            this.chkYesUserField1.Name = "chkYesUserField1";
            this.chkYesUserField1.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField1.TabIndex = 1;
            this.chkYesUserField1.Text = "Yes";
            // 
            // cboUserField2
            // 
            this.cboUserField2.CustomPartitioning = false;
            this.cboUserField2.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField2.DtLookup = null;
            this.cboUserField2.IncCount = false;
            this.cboUserField2.Location = new System.Drawing.Point(3, 53);
            this.cboUserField2.LookUpQuery = null;
            this.cboUserField2.Name = "cboUserField2";
            this.cboUserField2.NoCaching = false;
            this.cboUserField2.PageSize = 10;
            this.cboUserField2.ParamList = null;
            this.cboUserField2.ParamWhereString = null;
            this.cboUserField2.SetInLoading = null;
            this.cboUserField2.Size = new System.Drawing.Size(174, 21);
            this.cboUserField2.TabIndex = 3;
            // 
            // cboUserField3
            // 
            this.cboUserField3.CustomPartitioning = false;
            this.cboUserField3.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField3.DtLookup = null;
            this.cboUserField3.IncCount = false;
            this.cboUserField3.Location = new System.Drawing.Point(3, 78);
            this.cboUserField3.LookUpQuery = null;
            this.cboUserField3.Name = "cboUserField3";
            this.cboUserField3.NoCaching = false;
            this.cboUserField3.PageSize = 10;
            this.cboUserField3.ParamList = null;
            this.cboUserField3.ParamWhereString = null;
            this.cboUserField3.SetInLoading = null;
            this.cboUserField3.Size = new System.Drawing.Size(174, 21);
            this.cboUserField3.TabIndex = 6;
            // 
            // cboUserField4
            // 
            this.cboUserField4.CustomPartitioning = false;
            this.cboUserField4.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField4.DtLookup = null;
            this.cboUserField4.IncCount = false;
            this.cboUserField4.Location = new System.Drawing.Point(3, 103);
            this.cboUserField4.LookUpQuery = null;
            this.cboUserField4.Name = "cboUserField4";
            this.cboUserField4.NoCaching = false;
            this.cboUserField4.PageSize = 10;
            this.cboUserField4.ParamList = null;
            this.cboUserField4.ParamWhereString = null;
            this.cboUserField4.SetInLoading = null;
            this.cboUserField4.Size = new System.Drawing.Size(174, 21);
            this.cboUserField4.TabIndex = 9;
            // 
            // cboUserField5
            // 
            this.cboUserField5.CustomPartitioning = false;
            this.cboUserField5.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField5.DtLookup = null;
            this.cboUserField5.IncCount = false;
            this.cboUserField5.Location = new System.Drawing.Point(3, 128);
            this.cboUserField5.LookUpQuery = null;
            this.cboUserField5.Name = "cboUserField5";
            this.cboUserField5.NoCaching = false;
            this.cboUserField5.PageSize = 10;
            this.cboUserField5.ParamList = null;
            this.cboUserField5.ParamWhereString = null;
            this.cboUserField5.SetInLoading = null;
            this.cboUserField5.Size = new System.Drawing.Size(174, 21);
            this.cboUserField5.TabIndex = 12;
            // 
            // cboUserField7
            // 
            this.cboUserField7.CustomPartitioning = false;
            this.cboUserField7.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField7.DtLookup = null;
            this.cboUserField7.IncCount = false;
            this.cboUserField7.Location = new System.Drawing.Point(3, 178);
            this.cboUserField7.LookUpQuery = null;
            this.cboUserField7.Name = "cboUserField7";
            this.cboUserField7.NoCaching = false;
            this.cboUserField7.PageSize = 10;
            this.cboUserField7.ParamList = null;
            this.cboUserField7.ParamWhereString = null;
            this.cboUserField7.SetInLoading = null;
            this.cboUserField7.Size = new System.Drawing.Size(174, 21);
            this.cboUserField7.TabIndex = 18;
            // 
            // cboUserField8
            // 
            this.cboUserField8.CustomPartitioning = false;
            this.cboUserField8.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField8.DtLookup = null;
            this.cboUserField8.IncCount = false;
            this.cboUserField8.Location = new System.Drawing.Point(3, 203);
            this.cboUserField8.LookUpQuery = null;
            this.cboUserField8.Name = "cboUserField8";
            this.cboUserField8.NoCaching = false;
            this.cboUserField8.PageSize = 10;
            this.cboUserField8.ParamList = null;
            this.cboUserField8.ParamWhereString = null;
            this.cboUserField8.SetInLoading = null;
            this.cboUserField8.Size = new System.Drawing.Size(174, 21);
            this.cboUserField8.TabIndex = 21;
            // 
            // cboUserField9
            // 
            this.cboUserField9.CustomPartitioning = false;
            this.cboUserField9.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField9.DtLookup = null;
            this.cboUserField9.IncCount = false;
            this.cboUserField9.Location = new System.Drawing.Point(3, 228);
            this.cboUserField9.LookUpQuery = null;
            this.cboUserField9.Name = "cboUserField9";
            this.cboUserField9.NoCaching = false;
            this.cboUserField9.PageSize = 10;
            this.cboUserField9.ParamList = null;
            this.cboUserField9.ParamWhereString = null;
            this.cboUserField9.SetInLoading = null;
            this.cboUserField9.Size = new System.Drawing.Size(174, 21);
            this.cboUserField9.TabIndex = 24;
            // 
            // cboUserField10
            // 
            this.cboUserField10.CustomPartitioning = false;
            this.cboUserField10.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField10.DtLookup = null;
            this.cboUserField10.IncCount = false;
            this.cboUserField10.Location = new System.Drawing.Point(3, 253);
            this.cboUserField10.LookUpQuery = null;
            this.cboUserField10.Name = "cboUserField10";
            this.cboUserField10.NoCaching = false;
            this.cboUserField10.PageSize = 10;
            this.cboUserField10.ParamList = null;
            this.cboUserField10.ParamWhereString = null;
            this.cboUserField10.SetInLoading = null;
            this.cboUserField10.Size = new System.Drawing.Size(174, 21);
            this.cboUserField10.TabIndex = 27;
            // 
            // cboUserField11
            // 
            this.cboUserField11.CustomPartitioning = false;
            this.cboUserField11.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField11.DtLookup = null;
            this.cboUserField11.IncCount = false;
            this.cboUserField11.Location = new System.Drawing.Point(3, 278);
            this.cboUserField11.LookUpQuery = null;
            this.cboUserField11.Name = "cboUserField11";
            this.cboUserField11.NoCaching = false;
            this.cboUserField11.PageSize = 10;
            this.cboUserField11.ParamList = null;
            this.cboUserField11.ParamWhereString = null;
            this.cboUserField11.SetInLoading = null;
            this.cboUserField11.Size = new System.Drawing.Size(174, 21);
            this.cboUserField11.TabIndex = 30;
            // 
            // cboUserField12
            // 
            this.cboUserField12.CustomPartitioning = false;
            this.cboUserField12.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField12.DtLookup = null;
            this.cboUserField12.IncCount = false;
            this.cboUserField12.Location = new System.Drawing.Point(3, 303);
            this.cboUserField12.LookUpQuery = null;
            this.cboUserField12.Name = "cboUserField12";
            this.cboUserField12.NoCaching = false;
            this.cboUserField12.PageSize = 10;
            this.cboUserField12.ParamList = null;
            this.cboUserField12.ParamWhereString = null;
            this.cboUserField12.SetInLoading = null;
            this.cboUserField12.Size = new System.Drawing.Size(174, 21);
            this.cboUserField12.TabIndex = 33;
            // 
            // chkYesUserField12
            // 
            this.chkYesUserField12.Location = new System.Drawing.Point(183, 303);
            this.chkYesUserField12.Name = "chkYesUserField12";
            this.chkYesUserField12.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField12.TabIndex = 34;
            this.chkYesUserField12.Text = "Yes";
            // 
            // txtUserField12
            // 
            this.txtUserField12.Location = new System.Drawing.Point(243, 303);
            this.txtUserField12.MaxLength = 0;
            this.txtUserField12.Name = "txtUserField12";
            this.txtUserField12.Size = new System.Drawing.Size(221, 21);
            this.txtUserField12.TabIndex = 35;
            // 
            // cboUserField6
            // 
            this.cboUserField6.CustomPartitioning = false;
            this.cboUserField6.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField6.DtLookup = null;
            this.cboUserField6.IncCount = false;
            this.cboUserField6.Location = new System.Drawing.Point(3, 153);
            this.cboUserField6.LookUpQuery = null;
            this.cboUserField6.Name = "cboUserField6";
            this.cboUserField6.NoCaching = false;
            this.cboUserField6.PageSize = 10;
            this.cboUserField6.ParamList = null;
            this.cboUserField6.ParamWhereString = null;
            this.cboUserField6.SetInLoading = null;
            this.cboUserField6.Size = new System.Drawing.Size(174, 21);
            this.cboUserField6.TabIndex = 15;
            // 
            // gboSelectBatchCriteria
            // 
            this.gboSelectBatchCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gboSelectBatchCriteria.Controls.Add(this.lblBadgeModifyInfo);
            this.gboSelectBatchCriteria.Controls.Add(this.labelProgressStatus);
            this.gboSelectBatchCriteria.Controls.Add(this.progressBarBatchProcess);
            this.gboSelectBatchCriteria.Controls.Add(this.txtBadgeTo);
            this.gboSelectBatchCriteria.Controls.Add(this.txtBadgeFrom);
            this.gboSelectBatchCriteria.Controls.Add(this.lblTo);
            this.gboSelectBatchCriteria.Controls.Add(this.lblBadgeRange);
            this.gboSelectBatchCriteria.Controls.Add(this.chkSendBadgesToPanels);
            this.gboSelectBatchCriteria.Controls.Add(this.gboHowToHandle);
            this.gboSelectBatchCriteria.Controls.Add(this.btnExecute);
            this.gboSelectBatchCriteria.Controls.Add(this.btnClose);
            appearance9.FontData.BoldAsString = "True";
            this.gboSelectBatchCriteria.HeaderAppearance = appearance9;
            this.gboSelectBatchCriteria.Location = new System.Drawing.Point(3, 3);
            this.gboSelectBatchCriteria.Name = "gboSelectBatchCriteria";
            this.gboSelectBatchCriteria.Size = new System.Drawing.Size(765, 137);
            this.gboSelectBatchCriteria.TabIndex = 5;
            this.gboSelectBatchCriteria.Text = "Select Batch Criteria";
            // 
            // lblBadgeModifyInfo
            // 
            appearance34.AlphaLevel = ((short)(255));
            appearance34.BackColor = System.Drawing.Color.Transparent;
            appearance34.ForeColor = System.Drawing.Color.Green;
            appearance34.TextVAlignAsString = "Middle";
            this.lblBadgeModifyInfo.Appearance = appearance34;
            this.lblBadgeModifyInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBadgeModifyInfo.Location = new System.Drawing.Point(41, 58);
            this.lblBadgeModifyInfo.Name = "lblBadgeModifyInfo";
            this.lblBadgeModifyInfo.Size = new System.Drawing.Size(402, 20);
            this.lblBadgeModifyInfo.TabIndex = 11;
            this.lblBadgeModifyInfo.Text = "Panels and Locks can only be updated with a manual download";
            // 
            // labelProgressStatus
            // 
            appearance47.AlphaLevel = ((short)(255));
            appearance47.BackColor = System.Drawing.Color.Transparent;
            appearance47.TextVAlignAsString = "Middle";
            this.labelProgressStatus.Appearance = appearance47;
            this.labelProgressStatus.Location = new System.Drawing.Point(6, 113);
            this.labelProgressStatus.Name = "labelProgressStatus";
            this.labelProgressStatus.Size = new System.Drawing.Size(464, 15);
            this.labelProgressStatus.TabIndex = 10;
            // 
            // progressBarBatchProcess
            // 
            appearance48.AlphaLevel = ((short)(255));
            appearance48.BackColor = System.Drawing.Color.Transparent;
            appearance48.TextVAlignAsString = "Middle";
            this.progressBarBatchProcess.Appearance = appearance48;
            this.progressBarBatchProcess.Location = new System.Drawing.Point(6, 84);
            this.progressBarBatchProcess.Name = "progressBarBatchProcess";
            this.progressBarBatchProcess.Size = new System.Drawing.Size(462, 23);
            this.progressBarBatchProcess.TabIndex = 9;
            this.progressBarBatchProcess.Text = "[Formatted]";
            this.progressBarBatchProcess.Visible = false;
            // 
            // txtBadgeTo
            // 
            this.txtBadgeTo.Location = new System.Drawing.Point(304, 32);
            this.txtBadgeTo.MaxLength = 19;
            this.txtBadgeTo.Name = "txtBadgeTo";
            this.txtBadgeTo.Size = new System.Drawing.Size(140, 21);
            this.txtBadgeTo.TabIndex = 1;
            this.txtBadgeTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBadgeFrom_KeyDown);
            // 
            // txtBadgeFrom
            // 
            this.txtBadgeFrom.Location = new System.Drawing.Point(132, 32);
            this.txtBadgeFrom.MaxLength = 19;
            this.txtBadgeFrom.Name = "txtBadgeFrom";
            this.txtBadgeFrom.Size = new System.Drawing.Size(140, 21);
            this.txtBadgeFrom.TabIndex = 0;
            this.txtBadgeFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBadgeFrom_KeyDown);
            // 
            // lblTo
            // 
            appearance49.BackColor = System.Drawing.Color.Transparent;
            this.lblTo.Appearance = appearance49;
            this.lblTo.Location = new System.Drawing.Point(278, 36);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 15);
            this.lblTo.TabIndex = 7;
            this.lblTo.Text = "To";
            // 
            // lblBadgeRange
            // 
            this.lblBadgeRange.Appearance = appearance48;
            this.lblBadgeRange.Location = new System.Drawing.Point(41, 33);
            this.lblBadgeRange.Name = "lblBadgeRange";
            this.lblBadgeRange.Size = new System.Drawing.Size(85, 20);
            this.lblBadgeRange.TabIndex = 6;
            this.lblBadgeRange.Text = "Badge Range";
            // 
            // chkSendBadgesToPanels
            // 
            this.chkSendBadgesToPanels.BackColor = System.Drawing.Color.Transparent;
            this.chkSendBadgesToPanels.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSendBadgesToPanels.Location = new System.Drawing.Point(66, 62);
            this.chkSendBadgesToPanels.Name = "chkSendBadgesToPanels";
            this.chkSendBadgesToPanels.Size = new System.Drawing.Size(156, 15);
            this.chkSendBadgesToPanels.TabIndex = 2;
            this.chkSendBadgesToPanels.Text = "Send Badges To Panels";
            this.chkSendBadgesToPanels.Visible = false;
            // 
            // gboHowToHandle
            // 
            this.gboHowToHandle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance50.BackColor = System.Drawing.Color.Transparent;
            this.gboHowToHandle.Appearance = appearance50;
            this.gboHowToHandle.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
            this.gboHowToHandle.Controls.Add(this.rbDeleteExisting);
            this.gboHowToHandle.Controls.Add(this.rbModifyExistingOnly);
            this.gboHowToHandle.Controls.Add(this.rbCreateNewOnlyIgnoreExisting);
            this.gboHowToHandle.Controls.Add(this.rbCreateandorModifyAll);
            this.gboHowToHandle.Location = new System.Drawing.Point(476, 19);
            this.gboHowToHandle.Name = "gboHowToHandle";
            this.gboHowToHandle.Size = new System.Drawing.Size(191, 112);
            this.gboHowToHandle.TabIndex = 3;
            this.gboHowToHandle.Text = "How To Handle a Range";
            // 
            // rbDeleteExisting
            // 
            this.rbDeleteExisting.AutoSize = true;
            this.rbDeleteExisting.Location = new System.Drawing.Point(5, 88);
            this.rbDeleteExisting.Name = "rbDeleteExisting";
            this.rbDeleteExisting.Size = new System.Drawing.Size(95, 17);
            this.rbDeleteExisting.TabIndex = 3;
            this.rbDeleteExisting.Tag = 3;
            this.rbDeleteExisting.Text = "Delete Existing";
            this.rbDeleteExisting.UseVisualStyleBackColor = true;
            this.rbDeleteExisting.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // rbModifyExistingOnly
            // 
            this.rbModifyExistingOnly.AutoSize = true;
            this.rbModifyExistingOnly.Location = new System.Drawing.Point(5, 65);
            this.rbModifyExistingOnly.Name = "rbModifyExistingOnly";
            this.rbModifyExistingOnly.Size = new System.Drawing.Size(119, 17);
            this.rbModifyExistingOnly.TabIndex = 2;
            this.rbModifyExistingOnly.Tag = 2;
            this.rbModifyExistingOnly.Text = "Modify Existing Only";
            this.rbModifyExistingOnly.UseVisualStyleBackColor = true;
            this.rbModifyExistingOnly.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // rbCreateNewOnlyIgnoreExisting
            // 
            this.rbCreateNewOnlyIgnoreExisting.AutoSize = true;
            this.rbCreateNewOnlyIgnoreExisting.Location = new System.Drawing.Point(5, 42);
            this.rbCreateNewOnlyIgnoreExisting.Name = "rbCreateNewOnlyIgnoreExisting";
            this.rbCreateNewOnlyIgnoreExisting.Size = new System.Drawing.Size(183, 17);
            this.rbCreateNewOnlyIgnoreExisting.TabIndex = 1;
            this.rbCreateNewOnlyIgnoreExisting.Tag = 1;
            this.rbCreateNewOnlyIgnoreExisting.Text = "Create New Only (Ignore Existing)";
            this.rbCreateNewOnlyIgnoreExisting.UseVisualStyleBackColor = true;
            this.rbCreateNewOnlyIgnoreExisting.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // rbCreateandorModifyAll
            // 
            this.rbCreateandorModifyAll.AutoSize = true;
            this.rbCreateandorModifyAll.Checked = true;
            this.rbCreateandorModifyAll.Location = new System.Drawing.Point(5, 19);
            this.rbCreateandorModifyAll.Name = "rbCreateandorModifyAll";
            this.rbCreateandorModifyAll.Size = new System.Drawing.Size(139, 17);
            this.rbCreateandorModifyAll.TabIndex = 0;
            this.rbCreateandorModifyAll.TabStop = true;
            this.rbCreateandorModifyAll.Tag = 0;
            this.rbCreateandorModifyAll.Text = "Create and/or Modify All";
            this.rbCreateandorModifyAll.UseVisualStyleBackColor = true;
            this.rbCreateandorModifyAll.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Location = new System.Drawing.Point(673, 35);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(86, 23);
            this.btnExecute.TabIndex = 4;
            this.btnExecute.Text = "Execute";
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(673, 64);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(86, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tcBatchModify
            // 
            this.tcBatchModify.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcBatchModify.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcBatchModify.Controls.Add(this.tpGeneral);
            this.tcBatchModify.Controls.Add(this.tpAccessGroups);
            this.tcBatchModify.Controls.Add(this.tpControl);
            this.tcBatchModify.Controls.Add(this.tpPersonal);
            this.tcBatchModify.Controls.Add(this.tpCustom);
            this.tcBatchModify.Location = new System.Drawing.Point(3, 140);
            this.tcBatchModify.Name = "tcBatchModify";
            this.tcBatchModify.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tcBatchModify.Size = new System.Drawing.Size(765, 755);
            this.tcBatchModify.TabIndex = 7;
            ultraTab1.TabPage = this.tpGeneral;
            ultraTab1.Text = "General";
            ultraTab2.TabPage = this.tpAccessGroups;
            ultraTab2.Text = "Access Groups";
            ultraTab3.TabPage = this.tpControl;
            ultraTab3.Text = "Control";
            ultraTab4.TabPage = this.tpPersonal;
            ultraTab4.Text = "Personal";
            ultraTab5.TabPage = this.tpCustom;
            ultraTab5.Text = "Custom";
            this.tcBatchModify.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            // 
            // lblPartitionInfo
            // 
            this.lblPartitionInfo.AutoSize = true;
            this.lblPartitionInfo.Location = new System.Drawing.Point(493, 701);
            this.lblPartitionInfo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblPartitionInfo.Name = "lblPartitionInfo";
            this.lblPartitionInfo.Size = new System.Drawing.Size(229, 13);
            this.lblPartitionInfo.TabIndex = 80;
            this.lblPartitionInfo.Text = "* Affect all badges if multiple found for a Person";
            this.lblPartitionInfo.Visible = false;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(761, 729);
            // 
            // BatchModifyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 889);
            this.Controls.Add(this.tcBatchModify);
            this.Controls.Add(this.gboSelectBatchCriteria);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "BatchModifyView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchModifyView_FormClosing);
            this.Load += new System.EventHandler(this.BatchModifyView_Load);
            this.tpGeneral.ResumeLayout(false);
            this.tlpGeneral.ResumeLayout(false);
            this.tlpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesPartition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesFacility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFacility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritFacility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesFirstName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesPINCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPINCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesReissue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seReissue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesStayOnPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStayOnPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritStayOnPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesInitialDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInitialDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesEscorted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEscorted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesHolidayCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboHolidayCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritHolidayCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesBadgeUseLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesVehicleTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesActivationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesExpirationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesEmbossedID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAccessTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBadgeUseLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVehicleTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritVehicleTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deActivationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deCritActivationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deExpirationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deCritExpirationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmbossedID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesMiddleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMiddleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesFirstInControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFirstInControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesSupervisorFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSupervisorFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAgencyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgencyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesCredentialSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCredentialSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesPersOrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPersOrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesOrgCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesOrgId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrgCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrgId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesSiteNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSiteNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesExcludeFromPrivacyMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExcludeFromPrivacyMode)).EndInit();
            this.tpAccessGroups.ResumeLayout(false);
            this.tlpAccessGroups.ResumeLayout(false);
            this.tlpAccessGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAAccessGroup1Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAAccessGroup2Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAAccessGroup3Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAAccessGroup4Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAAccessGroup5Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAAccessGroup6Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deAAccessGroup1Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deAAccessGroup2Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deAAccessGroup3Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deAAccessGroup4Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deAAccessGroup5Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesXAccessGroup1Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesXAccessGroup2Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesXAccessGroup3Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesXAccessGroup4Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesXAccessGroup5Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesXAccessGroup6Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deXAccessGroup1Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deXAccessGroup2Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deXAccessGroup3Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deXAccessGroup4Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deXAccessGroup5Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deXAccessGroup6Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYesAccessGroup11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCritAccessGroup10)).EndInit();
        }
        #endregion
    }
}
