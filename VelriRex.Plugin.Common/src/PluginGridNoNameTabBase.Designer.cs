namespace VelriRex.Plugin.Common
{
    partial class PluginGridNoNameTabBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.SplitContainer scMain;
        protected ControlLibrary.CAGrid caGrid;
        protected System.Windows.Forms.Panel pnlCenter;
        protected Infragistics.Win.UltraWinTabControl.UltraTabControl tcMain;
        protected Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        protected Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpGeneral;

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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.caGrid = new VelriRex.Plugin.ControlLibrary.CAGrid(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.tcMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tpGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCount
            // 
            this.lblCount.Size = new System.Drawing.Size(47, 14);
            // 
            // tpGeneral
            // 
            this.tpGeneral.AutoScroll = true;
            this.tpGeneral.Controls.Add(this.cboPartitionGroups);
            this.tpGeneral.Controls.Add(this.lblPartition);
            this.tpGeneral.Location = new System.Drawing.Point(2, 24);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(523, 318);
            // 
            // scMain
            // 
            this.scMain.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.scMain.Panel1.Controls.Add(this.caGrid);
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.scMain.Panel2.Controls.Add(this.pnlCenter);
            this.scMain.Size = new System.Drawing.Size(527, 565);
            this.scMain.SplitterDistance = 217;
            this.scMain.SplitterIncrement = 4;
            this.scMain.TabIndex = 0;
            // 
            // caGrid
            // 
            this.caGrid.CustomSortingColumn = null;
            this.caGrid.DeviceColumn = null;
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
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
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance4;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.caGrid.KeyFieldName = "caObjectID";
            this.caGrid.KeyPreviewFieldName = "";
            this.caGrid.Location = new System.Drawing.Point(0, 0);
            this.caGrid.Name = "caGrid";
            this.caGrid.PanelColumn = null;
            this.caGrid.Size = new System.Drawing.Size(527, 217);
            this.caGrid.TabIndex = 0;
            this.caGrid.Text = "CardAccess";
            this.caGrid.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.tcMain);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(0, 0);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(527, 344);
            this.pnlCenter.TabIndex = 4;
            // 
            // tcMain
            // 
            appearance5.BackColor = System.Drawing.SystemColors.Control;
            this.tcMain.Appearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            this.tcMain.ClientAreaAppearance = appearance6;
            this.tcMain.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tcMain.Size = new System.Drawing.Size(527, 344);
            this.tcMain.TabIndex = 3;
            ultraTab1.TabPage = this.tpGeneral;
            ultraTab1.Text = "General";
            this.tcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            this.tcMain.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(523, 318);
            // 
            // PluginGridNoNameTabBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.scMain);
            this.Name = "PluginGridNoNameTabBase";
            this.Size = new System.Drawing.Size(527, 587);
            this.Controls.SetChildIndex(this.scMain, 0);
            this.tpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).EndInit();
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
