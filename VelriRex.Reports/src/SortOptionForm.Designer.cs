namespace VelriRex.Reports
{
    partial class SortOptionForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.gboSortExpression = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboFields = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btnAccept = new Infragistics.Win.Misc.UltraButton();
            this.rgOrder = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.lblField = new Infragistics.Win.Misc.UltraLabel();
            this.gboConditions = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnClearAll = new Infragistics.Win.Misc.UltraButton();
            this.btnClearSelected = new Infragistics.Win.Misc.UltraButton();
            this.lbConditions = new System.Windows.Forms.ListBox();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.gboSortExpression)).BeginInit();
            this.gboSortExpression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboConditions)).BeginInit();
            this.gboConditions.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboSortExpression
            // 
            this.gboSortExpression.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.gboSortExpression.Controls.Add(this.cboFields);
            this.gboSortExpression.Controls.Add(this.btnAccept);
            this.gboSortExpression.Controls.Add(this.rgOrder);
            this.gboSortExpression.Controls.Add(this.lblField);
            this.gboSortExpression.Location = new System.Drawing.Point(12, 12);
            this.gboSortExpression.Name = "gboSortExpression";
            this.gboSortExpression.Size = new System.Drawing.Size(327, 111);
            this.gboSortExpression.TabIndex = 0;
            this.gboSortExpression.Text = "Sort Expression";
            // 
            // cboFields
            // 
            this.cboFields.CheckedListSettings.CheckStateMember = "";
            this.cboFields.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cboFields.Location = new System.Drawing.Point(5, 46);
            this.cboFields.Name = "cboFields";
            this.cboFields.Size = new System.Drawing.Size(139, 22);
            this.cboFields.TabIndex = 4;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(104, 78);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(92, 23);
            this.btnAccept.TabIndex = 3;
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // rgOrder
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.rgOrder.Appearance = appearance1;
            this.rgOrder.BackColor = System.Drawing.Color.Transparent;
            this.rgOrder.BackColorInternal = System.Drawing.Color.Transparent;
            this.rgOrder.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.rgOrder.CheckedIndex = 0;
            valueListItem1.DataValue = 1;
            valueListItem1.DisplayText = "ASC";
            valueListItem2.DataValue = 2;
            valueListItem2.DisplayText = "DESC";
            this.rgOrder.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.rgOrder.ItemSpacingHorizontal = 20;
            this.rgOrder.Location = new System.Drawing.Point(168, 50);
            this.rgOrder.Name = "rgOrder";
            this.rgOrder.Size = new System.Drawing.Size(132, 18);
            this.rgOrder.TabIndex = 2;
            this.rgOrder.Text = "ASC";
            // 
            // lblField
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.lblField.Appearance = appearance2;
            this.lblField.Location = new System.Drawing.Point(5, 26);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(49, 18);
            this.lblField.TabIndex = 0;
            this.lblField.Text = "Field";
            // 
            // gboConditions
            // 
            this.gboConditions.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.gboConditions.Controls.Add(this.btnClearAll);
            this.gboConditions.Controls.Add(this.btnClearSelected);
            this.gboConditions.Controls.Add(this.lbConditions);
            this.gboConditions.Location = new System.Drawing.Point(13, 129);
            this.gboConditions.Name = "gboConditions";
            this.gboConditions.Size = new System.Drawing.Size(327, 142);
            this.gboConditions.TabIndex = 1;
            this.gboConditions.Text = "Conditions";
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(202, 86);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(120, 23);
            this.btnClearAll.TabIndex = 2;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnClearSelected
            // 
            this.btnClearSelected.Location = new System.Drawing.Point(202, 47);
            this.btnClearSelected.Name = "btnClearSelected";
            this.btnClearSelected.Size = new System.Drawing.Size(120, 23);
            this.btnClearSelected.TabIndex = 1;
            this.btnClearSelected.Text = "Clear Selected";
            this.btnClearSelected.Click += new System.EventHandler(this.btnClearSelected_Click);
            // 
            // lbConditions
            // 
            this.lbConditions.FormattingEnabled = true;
            this.lbConditions.Location = new System.Drawing.Point(6, 25);
            this.lbConditions.Name = "lbConditions";
            this.lbConditions.Size = new System.Drawing.Size(189, 108);
            this.lbConditions.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(116, 277);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // SortOptionForm
            // 
            this.ClientSize = new System.Drawing.Size(353, 308);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gboConditions);
            this.Controls.Add(this.gboSortExpression);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SortOptionForm";
            this.Text = "Sort Criteria Form";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.gboSortExpression)).EndInit();
            this.gboSortExpression.ResumeLayout(false);
            this.gboSortExpression.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboConditions)).EndInit();
            this.gboConditions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox gboSortExpression;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet rgOrder;
        private Infragistics.Win.Misc.UltraLabel lblField;
        private Infragistics.Win.Misc.UltraButton btnAccept;
        private Infragistics.Win.Misc.UltraGroupBox gboConditions;
        private System.Windows.Forms.ListBox lbConditions;
        private Infragistics.Win.Misc.UltraButton btnClearAll;
        private Infragistics.Win.Misc.UltraButton btnClearSelected;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.UltraWinGrid.UltraCombo cboFields;
    }
}
