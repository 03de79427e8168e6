namespace VelriRex.OperatorManagement
{
    partial class OperatorInstructionsView
    {
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtInstructions;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtInstructionName;
        private Infragistics.Win.Misc.UltraLabel lblInstructions;
        private Infragistics.Win.Misc.UltraLabel lblInstructionName;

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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.txtInstructions = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtInstructionName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblInstructions = new Infragistics.Win.Misc.UltraLabel();
            this.lblInstructionName = new Infragistics.Win.Misc.UltraLabel();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstructionName)).BeginInit();
            this.SuspendLayout();
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(501, 450);
            this.scMain.SplitterDistance = 172;
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance1;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.Name = "Arial";
            appearance2.FontData.SizeInPoints = 9F;
            appearance2.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance2;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance3.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance3;
            appearance4.FontData.SizeInPoints = 9F;
            appearance4.ForeColorDisabled = System.Drawing.Color.Black;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance4;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Size = new System.Drawing.Size(501, 172);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Size = new System.Drawing.Size(501, 274);
            // 
            // tcMain
            // 
            this.tcMain.Size = new System.Drawing.Size(501, 274);
            this.tcMain.TabPageMargins.ForceSerialization = true;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(497, 248);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtInstructions);
            this.tpGeneral.Controls.Add(this.txtInstructionName);
            this.tpGeneral.Controls.Add(this.lblInstructions);
            this.tpGeneral.Controls.Add(this.lblInstructionName);
            this.tpGeneral.Size = new System.Drawing.Size(497, 248);
            this.tpGeneral.Controls.SetChildIndex(this.lblInstructionName, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblInstructions, 0);
            this.tpGeneral.Controls.SetChildIndex(this.txtInstructionName, 0);
            this.tpGeneral.Controls.SetChildIndex(this.txtInstructions, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblPartition, 0);
            this.tpGeneral.Controls.SetChildIndex(this.cboPartitionGroups, 0);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.Location = new System.Drawing.Point(109, 35);
            this.fieldSecurityComponent.SetSecurityKey(this.cboPartitionGroups, "Partition Groups");
            this.cboPartitionGroups.Size = new System.Drawing.Size(360, 21);
            // 
            // lblPartition
            // 
            this.lblPartition.Location = new System.Drawing.Point(13, 35);
            this.fieldSecurityComponent.SetSecurityKey(this.lblPartition, "Partition Groups");
            // 
            // txtInstructions
            // 
            this.txtInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInstructions.Location = new System.Drawing.Point(109, 66);
            this.txtInstructions.Multiline = true;
            this.txtInstructions.Name = "txtInstructions";
            this.txtInstructions.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.fieldSecurityComponent.SetSecurityKey(this.txtInstructions, "Instructions");
            this.txtInstructions.Size = new System.Drawing.Size(360, 166);
            this.txtInstructions.TabIndex = 15;
            // 
            // txtInstructionName
            // 
            this.txtInstructionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInstructionName.Location = new System.Drawing.Point(109, 11);
            this.txtInstructionName.Name = "txtInstructionName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtInstructionName, "Instruction Name");
            this.txtInstructionName.Size = new System.Drawing.Size(360, 21);
            this.txtInstructionName.TabIndex = 14;
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(13, 68);
            this.lblInstructions.Name = "lblInstructions";
            this.fieldSecurityComponent.SetSecurityKey(this.lblInstructions, "Instructions");
            this.lblInstructions.Size = new System.Drawing.Size(62, 14);
            this.lblInstructions.TabIndex = 13;
            this.lblInstructions.Text = "Instructions";
            // 
            // lblInstructionName
            // 
            this.lblInstructionName.AutoSize = true;
            this.lblInstructionName.Location = new System.Drawing.Point(13, 14);
            this.lblInstructionName.Name = "lblInstructionName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblInstructionName, "Instruction Name");
            this.lblInstructionName.Size = new System.Drawing.Size(90, 14);
            this.lblInstructionName.TabIndex = 12;
            this.lblInstructionName.Text = "Instruction Name";
            // 
            // OperatorInstructionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OperatorInstructionsView";
            this.Size = new System.Drawing.Size(501, 472);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstructionName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
