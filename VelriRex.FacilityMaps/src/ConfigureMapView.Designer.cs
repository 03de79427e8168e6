namespace VelriRex.FacilityMaps
{
    partial class ConfigureMapView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            this.groupBoxDevices = new System.Windows.Forms.GroupBox();
            this.btnPanel = new System.Windows.Forms.Button();
            this.btnLink = new System.Windows.Forms.Button();
            this.btnRelay = new System.Windows.Forms.Button();
            this.btnInput = new System.Windows.Forms.Button();
            this.btnDoor = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnEffects = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.mapView1 = new VelriRex.FacilityMaps.Common.MapView();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).BeginInit();
            this.groupBoxDevices.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(1202, 686);
            this.scMain.SplitterDistance = 263;
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance8;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            appearance9.FontData.BoldAsString = "True";
            appearance9.FontData.Name = "Arial";
            appearance9.FontData.SizeInPoints = 9F;
            appearance9.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance10.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance10;
            appearance13.FontData.SizeInPoints = 9F;
            appearance13.ForeColorDisabled = System.Drawing.Color.Black;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance13;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard; 
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Size = new System.Drawing.Size(1202, 263);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Size = new System.Drawing.Size(1202, 419);
            // 
            // tcMain
            // 
            this.tcMain.Size = new System.Drawing.Size(1202, 419);
            this.tcMain.TabPageMargins.ForceSerialization = true;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1198, 393);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.groupBox3);
            this.tpGeneral.Controls.Add(this.groupBox2);
            this.tpGeneral.Controls.Add(this.groupBoxDevices);
            this.tpGeneral.Controls.Add(this.mapView1);
            this.tpGeneral.Size = new System.Drawing.Size(1198, 393);
            this.tpGeneral.Controls.SetChildIndex(this.mapView1, 0);
            this.tpGeneral.Controls.SetChildIndex(this.groupBoxDevices, 0);
            this.tpGeneral.Controls.SetChildIndex(this.groupBox2, 0);
            this.tpGeneral.Controls.SetChildIndex(this.groupBox3, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblPartition, 0);
            this.tpGeneral.Controls.SetChildIndex(this.cboPartitionGroups, 0);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            this.cboPartitionGroups.Location = new System.Drawing.Point(115, 344);
            this.cboPartitionGroups.Size = new System.Drawing.Size(165, 21);
            // 
            // lblPartition
            // 
            this.lblPartition.Location = new System.Drawing.Point(18, 344);
            // 
            // groupBoxDevices
            // 
            this.groupBoxDevices.Controls.Add(this.btnPanel);
            this.groupBoxDevices.Controls.Add(this.btnLink);
            this.groupBoxDevices.Controls.Add(this.btnRelay);
            this.groupBoxDevices.Controls.Add(this.btnInput);
            this.groupBoxDevices.Controls.Add(this.btnDoor);
            this.groupBoxDevices.Location = new System.Drawing.Point(18, 159);
            this.groupBoxDevices.Name = "groupBoxDevices";
            this.fieldSecurityComponent.SetSecurityKey(this.groupBoxDevices, "DevicesGroupBox");
            this.groupBoxDevices.Size = new System.Drawing.Size(273, 114);
            this.groupBoxDevices.TabIndex = 5;
            this.groupBoxDevices.TabStop = false;
            this.groupBoxDevices.Text = "Devices";
            // 
            // btnPanel
            // 
            this.btnPanel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPanel.Location = new System.Drawing.Point(10, 19);
            this.btnPanel.Name = "btnPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.btnPanel, "Panel");
            this.btnPanel.Size = new System.Drawing.Size(80, 38);
            this.btnPanel.TabIndex = 6;
            this.btnPanel.Tag = "1";
            this.btnPanel.Text = "Panel";
            this.btnPanel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPanel.UseVisualStyleBackColor = true;
            // 
            // btnLink
            // 
            this.btnLink.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLink.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLink.Location = new System.Drawing.Point(96, 63);
            this.btnLink.Name = "btnLink";
            this.fieldSecurityComponent.SetSecurityKey(this.btnLink, "Link");
            this.btnLink.Size = new System.Drawing.Size(80, 38);
            this.btnLink.TabIndex = 10;
            this.btnLink.Tag = "6";
            this.btnLink.Text = "Link";
            this.btnLink.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLink.UseVisualStyleBackColor = true;
            // 
            // btnRelay
            // 
            this.btnRelay.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnRelay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRelay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelay.Location = new System.Drawing.Point(10, 63);
            this.btnRelay.Name = "btnRelay";
            this.fieldSecurityComponent.SetSecurityKey(this.btnRelay, "Relay");
            this.btnRelay.Size = new System.Drawing.Size(80, 38);
            this.btnRelay.TabIndex = 9;
            this.btnRelay.Tag = "5";
            this.btnRelay.Text = "Relay";
            this.btnRelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelay.UseVisualStyleBackColor = true;
            // 
            // btnInput
            // 
            this.btnInput.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInput.Location = new System.Drawing.Point(96, 19);
            this.btnInput.Name = "btnInput";
            this.fieldSecurityComponent.SetSecurityKey(this.btnInput, "Input");
            this.btnInput.Size = new System.Drawing.Size(80, 38);
            this.btnInput.TabIndex = 7;
            this.btnInput.Tag = "3";
            this.btnInput.Text = "Input";
            this.btnInput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInput.UseVisualStyleBackColor = true;
            // 
            // btnDoor
            // 
            this.btnDoor.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnDoor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDoor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDoor.Location = new System.Drawing.Point(182, 19);
            this.btnDoor.Name = "btnDoor";
            this.fieldSecurityComponent.SetSecurityKey(this.btnDoor, "Door");
            this.btnDoor.Size = new System.Drawing.Size(80, 38);
            this.btnDoor.TabIndex = 8;
            this.btnDoor.Tag = "3";
            this.btnDoor.Text = "Door";
            this.btnDoor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDoor.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(10, 19);
            this.btnImport.Name = "btnImport";
            this.fieldSecurityComponent.SetSecurityKey(this.btnImport, "Import");
            this.btnImport.Size = new System.Drawing.Size(80, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnEffects
            // 
            this.btnEffects.Location = new System.Drawing.Point(97, 19);
            this.btnEffects.Name = "btnEffects";
            this.fieldSecurityComponent.SetSecurityKey(this.btnEffects, "Effects");
            this.btnEffects.Size = new System.Drawing.Size(79, 23);
            this.btnEffects.TabIndex = 4;
            this.btnEffects.Text = "Effects";
            this.btnEffects.UseVisualStyleBackColor = true;
            this.btnEffects.Click += new System.EventHandler(this.btnEffects_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnFind);
            this.groupBox2.Controls.Add(this.btnImport);
            this.groupBox2.Controls.Add(this.btnEffects);
            this.groupBox2.Location = new System.Drawing.Point(18, 279);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(273, 59);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(182, 19);
            this.btnFind.Name = "btnFind";
            this.fieldSecurityComponent.SetSecurityKey(this.btnFind, "Find");
            this.btnFind.Size = new System.Drawing.Size(80, 23);
            this.btnFind.TabIndex = 5;
            this.btnFind.Text = "Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Visible = false;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtDescription);
            this.groupBox3.Controls.Add(this.lblDescription);
            this.groupBox3.Controls.Add(this.txtName);
            this.groupBox3.Controls.Add(this.lblName);
            this.groupBox3.Location = new System.Drawing.Point(18, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(273, 150);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(10, 71);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.fieldSecurityComponent.SetSecurityKey(this.txtDescription, "Description");
            this.txtDescription.Size = new System.Drawing.Size(252, 66);
            this.txtDescription.TabIndex = 2;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(7, 55);
            this.lblDescription.Name = "lblDescription";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDescription, "Description");
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(10, 32);
            this.txtName.Name = "txtName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtName, "Name");
            this.txtName.Size = new System.Drawing.Size(252, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(7, 16);
            this.lblName.Name = "lblName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblName, "Name");
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name";
            // 
            // mapView1
            // 
            this.mapView1.AllowDrop = true;
            this.mapView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mapView1.IsReadOnly = false;
            this.mapView1.Location = new System.Drawing.Point(297, 10);
            this.mapView1.Name = "mapView1";
            this.fieldSecurityComponent.SetSecurityKey(this.mapView1, "MapView");
            this.mapView1.Size = new System.Drawing.Size(445, 328);
            this.mapView1.TabIndex = 11;
            // 
            // ConfigureMapView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ConfigureMapView";
            this.Size = new System.Drawing.Size(1202, 708);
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
            this.groupBoxDevices.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
