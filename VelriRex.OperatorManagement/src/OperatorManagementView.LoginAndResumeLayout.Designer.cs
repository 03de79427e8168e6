namespace VelriRex.OperatorManagement
{
    partial class OperatorManagementView
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorManagementView));
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37cell = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37header = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook13 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();

            this.txtPassword.Location = new System.Drawing.Point(128, 53);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.fieldSecurityComponent.SetSecurityKey(this.txtPassword, "Password");
            this.txtPassword.Size = new System.Drawing.Size(183, 21);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);

            appearance52.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Appearance = appearance52;
            this.lblPassword.Location = new System.Drawing.Point(41, 53);
            this.lblPassword.Name = "lblPassword";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPassword, "Password");
            this.lblPassword.Size = new System.Drawing.Size(81, 18);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password :";
            

            this.chkEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnabled.Location = new System.Drawing.Point(451, 25);
            this.chkEnabled.Name = "chkEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnabled, "Enabled");
            this.chkEnabled.Size = new System.Drawing.Size(147, 20);
            this.chkEnabled.TabIndex = 7;
            this.chkEnabled.Text = "Active";
            
            this.txtLoginName.Location = new System.Drawing.Point(128, 25);
            this.txtLoginName.Name = "txtLoginName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtLoginName, "Login Name");
            this.txtLoginName.Size = new System.Drawing.Size(183, 21);
            this.txtLoginName.TabIndex = 1;
            
           

            appearance54.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginName.Appearance = appearance54;
            this.lblLoginName.Location = new System.Drawing.Point(41, 25);
            this.lblLoginName.Name = "lblLoginName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLoginName, "Login Name");
            this.lblLoginName.Size = new System.Drawing.Size(81, 18);
            this.lblLoginName.TabIndex = 0;
            this.lblLoginName.Text = "Login Name :";
            
            

            this.ultraTabPageControl1.Controls.Add(this.grdAssignedPartitions1);
            this.ultraTabPageControl1.Controls.Add(this.toolStripPartitions);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(585, 306);
           
            this.grdAssignedPartitions1.DataMember = "tblAssignedPartitions";
            this.grdAssignedPartitions1.DataSource = this.dsOperators;
            appearance30.BackColor = System.Drawing.Color.White;
            appearance30.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAssignedPartitions1.DisplayLayout.AddNewBox.Appearance = appearance30;
            this.grdAssignedPartitions1.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance31.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance31.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance31.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions1.DisplayLayout.AddNewBox.ButtonAppearance = appearance31;
            this.grdAssignedPartitions1.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAssignedPartitions1.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            appearance37.BackColor = System.Drawing.Color.White;
            this.grdAssignedPartitions1.DisplayLayout.Appearance = appearance37;
            this.grdAssignedPartitions1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance36.FontData.Name = "Trebuchet MS";
            appearance36.FontData.SizeInPoints = 9F;
            appearance36.ForeColor = System.Drawing.Color.White;
            appearance36.TextHAlignAsString = "Center";
            this.grdAssignedPartitions1.DisplayLayout.CaptionAppearance = appearance36;
            this.grdAssignedPartitions1.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions1.DisplayLayout.FixedHeaderOffImage")));
            this.grdAssignedPartitions1.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions1.DisplayLayout.FixedHeaderOnImage")));
            this.grdAssignedPartitions1.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions1.DisplayLayout.FixedRowOffImage")));
            this.grdAssignedPartitions1.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions1.DisplayLayout.FixedRowOnImage")));
            appearance40.FontData.BoldAsString = "True";
            appearance40.FontData.Name = "Trebuchet MS";
            appearance40.FontData.SizeInPoints = 10F;
            appearance40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance40.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance40.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions1.DisplayLayout.GroupByBox.Appearance = appearance40;
            this.grdAssignedPartitions1.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPartitions1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAssignedPartitions1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdAssignedPartitions1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdAssignedPartitions1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdAssignedPartitions1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPartitions1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPartitions1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPartitions1.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPartitions1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPartitions1.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            appearance37cell.BackColor = System.Drawing.Color.Transparent;
            this.grdAssignedPartitions1.DisplayLayout.Override.CardAreaAppearance = appearance37cell;
            appearance41.BorderColor = System.Drawing.Color.Transparent;
            appearance41.FontData.Name = "Verdana";
            this.grdAssignedPartitions1.DisplayLayout.Override.CellAppearance = appearance41;
            appearance42.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance42.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance137.ImageBackground")));
            appearance42.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance42.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions1.DisplayLayout.Override.CellButtonAppearance = appearance42;
            this.grdAssignedPartitions1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAssignedPartitions1.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdAssignedPartitions1.DisplayLayout.Override.FilterCellAppearance = appearance43;
            appearance44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance44.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance139.ImageBackground")));
            appearance44.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdAssignedPartitions1.DisplayLayout.Override.FilterClearButtonAppearance = appearance44;
            appearance45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance45.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            this.grdAssignedPartitions1.DisplayLayout.Override.FilterRowPromptAppearance = appearance45;
            this.grdAssignedPartitions1.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance46.FontData.BoldAsString = "True";
            appearance46.FontData.Name = "Trebuchet MS";
            appearance46.FontData.SizeInPoints = 10F;
            appearance46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance46.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance46.TextHAlignAsString = "Left";
            appearance46.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdAssignedPartitions1.DisplayLayout.Override.HeaderAppearance = appearance46;
            this.grdAssignedPartitions1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdAssignedPartitions1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance47.BorderColor = System.Drawing.Color.Transparent;
            this.grdAssignedPartitions1.DisplayLayout.Override.RowAppearance = appearance47;
            appearance48.BackColor = System.Drawing.Color.White;
            this.grdAssignedPartitions1.DisplayLayout.Override.RowSelectorAppearance = appearance48;
            this.grdAssignedPartitions1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdAssignedPartitions1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance37header.BorderColor = System.Drawing.Color.Transparent;
            appearance37header.ForeColor = System.Drawing.Color.Black;
            this.grdAssignedPartitions1.DisplayLayout.Override.SelectedCellAppearance = appearance37header;
            appearance55.BorderColor = System.Drawing.Color.Transparent;
            appearance55.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance55.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance145.ImageBackground")));
            appearance55.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance55.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions1.DisplayLayout.Override.SelectedRowAppearance = appearance55;
            this.grdAssignedPartitions1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAssignedPartitions1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAssignedPartitions1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance56.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance56.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook13.Appearance = appearance56;
            appearance57.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance147.ImageBackground")));
            appearance57.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook13.AppearanceHorizontal = appearance57;
            appearance58.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance148.ImageBackground")));
            appearance58.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance58.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook13.AppearanceVertical = appearance58;
            appearance59.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook13.TrackAppearanceHorizontal = appearance59;
            appearance60.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance60.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook13.TrackAppearanceVertical = appearance60;
            this.grdAssignedPartitions1.DisplayLayout.ScrollBarLook = scrollBarLook13;
            this.grdAssignedPartitions1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grdAssignedPartitions1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdAssignedPartitions1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdAssignedPartitions1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdAssignedPartitions1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAssignedPartitions1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdAssignedPartitions1.Location = new System.Drawing.Point(0, 25);
            this.grdAssignedPartitions1.Name = "grdAssignedPartitions1";
            this.grdAssignedPartitions1.Size = new System.Drawing.Size(585, 281);
            this.grdAssignedPartitions1.TabIndex = 2;
            this.grdAssignedPartitions1.Text = "Assigned Partitions";
            this.grdAssignedPartitions1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
          

     
            this.toolStripPartitions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripPartitions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPartitions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripLabel1,
                this.toolStripLabel2,
                this.toolStripSeparator3,
                this.toolStripCboBxAvailabePartitions,
                this.toolStripBtnAdd,
                this.toolStripButton1,
                this.toolStripSeparator4,
                this.toolStripButton2});
            this.toolStripPartitions.Location = new System.Drawing.Point(0, 0);
            this.toolStripPartitions.Name = "toolStripPartitions";
            this.toolStripPartitions.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripPartitions.Size = new System.Drawing.Size(585, 25);
            this.toolStripPartitions.TabIndex = 1;
            
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(117, 22);
            this.toolStripLabel1.Text = "Available Partitions";
            
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(116, 22);
            this.toolStripLabel2.Text = "Assigned Partitions";

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
           
            this.toolStripCboBxAvailabePartitions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripCboBxAvailabePartitions.Name = "toolStripCboBxAvailabePartitions";
            this.toolStripCboBxAvailabePartitions.Size = new System.Drawing.Size(250, 25);
           
            this.toolStripBtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnAdd.Image")));
            this.toolStripBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnAdd.Name = "toolStripBtnAdd";
            this.toolStripBtnAdd.Size = new System.Drawing.Size(33, 22);
            this.toolStripBtnAdd.Text = "Add";

            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(44, 17);
            this.toolStripButton1.Text = "Setup";

            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);

            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(42, 17);
            this.toolStripButton2.Text = "Roles";
            
            this.panelOperator.AutoScroll = true;
            this.panelOperator.Controls.Add(this.gboLoginInfo);
            this.panelOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOperator.Location = new System.Drawing.Point(0, 0);
            this.panelOperator.Name = "panelOperator";
            this.panelOperator.Size = new System.Drawing.Size(818, 320);
            this.panelOperator.TabIndex = 1;
           
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OperatorManagementView";
            this.Size = new System.Drawing.Size(822, 588);
            this.Controls.SetChildIndex(this.scMain, 0);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).EndInit();
            this.tpPersonal.ResumeLayout(false);
            this.panelOpeartor2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbPersonal)).EndInit();
            this.gbPersonal.ResumeLayout(false);
            this.gbPersonal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableSMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboSMS)).EndInit();
            this.gboSMS.ResumeLayout(false);
            this.gboSMS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSMSProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboEmail)).EndInit();
            this.gboEmail.ResumeLayout(false);
            this.gboEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEmailAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePaging)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhoneNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboSNPP)).EndInit();
            this.gboSNPP.ResumeLayout(false);
            this.gboSNPP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName)).EndInit();
            this.tpPartitions.ResumeLayout(false);
            this.tpPartitions.PerformLayout();
            this.scPartitions.Panel1.ResumeLayout(false);
            this.scPartitions.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPartitions)).EndInit();
            this.scPartitions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailablePartitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOperators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOperators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAvailablePartitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAssignedPartitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblScreens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblScreenObjects)).EndInit();
            this.scAssignedPartitions.Panel1.ResumeLayout(false);
            this.scAssignedPartitions.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scAssignedPartitions)).EndInit();
            this.scAssignedPartitions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedPartitions)).EndInit();
            this.tbPartitions.ResumeLayout(false);
            this.tbPartitions.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.scScreenPrivileges.Panel1.ResumeLayout(false);
            this.scScreenPrivileges.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scScreenPrivileges)).EndInit();
            this.scScreenPrivileges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvprivileges1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpbxPrivileges)).EndInit();
            this.grpbxPrivileges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.opPrivilegeLevelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opPrivilegeLevel)).EndInit();
            this.tpEventViewing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboEventViewing)).EndInit();
            this.gboEventViewing.ResumeLayout(false);
            this.gboEventViewing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seEventCount)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tpPrivileges.ResumeLayout(false);
            this.tpPrivileges.PerformLayout();
            this.scPrivMain.Panel1.ResumeLayout(false);
            this.scPrivMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPrivMain)).EndInit();
            this.scPrivMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdScreens)).EndInit();
            this.scPrivContent.Panel1.ResumeLayout(false);
            this.scPrivContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPrivContent)).EndInit();
            this.scPrivContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdScreenObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opAccessLevel)).EndInit();
            this.tbPrivileges.ResumeLayout(false);
            this.tbPrivileges.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboLoginInfo)).EndInit();
            this.gboLoginInfo.ResumeLayout(false);
            this.gboLoginInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableLogoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOperatorID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutoAckTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seLogoffTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLegacyMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoginName)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedPartitions1)).EndInit();
            this.toolStripPartitions.ResumeLayout(false);
            this.toolStripPartitions.PerformLayout();
            this.panelOperator.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
