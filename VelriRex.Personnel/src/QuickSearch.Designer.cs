namespace VelriRex.Personnel
{
    partial class QuickSearch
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.grdQuickSearch = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pnlQuickSearchControl = new System.Windows.Forms.Panel();
            this.btnQuichShowAll = new Infragistics.Win.Misc.UltraButton();
            this.cboQuickSearchFields = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btnQuickSearch = new Infragistics.Win.Misc.UltraButton();
            this.lblQuickSearchFields = new Infragistics.Win.Misc.UltraLabel();
            this.ultraDockManagerQuickSearch = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._QuickSearchUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._QuickSearchUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._QuickSearchUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._QuickSearchUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._QuickSearchAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.lblQuickSearch = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.grdQuickSearch)).BeginInit();
            this.pnlQuickSearchControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuickSearchFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManagerQuickSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // grdQuickSearch
            // 
            this.grdQuickSearch.AllowDrop = true;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdQuickSearch.DisplayLayout.Appearance = appearance1;
            this.grdQuickSearch.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance2.BackColor = System.Drawing.Color.Cornsilk;
            ultraGridBand1.Override.ActiveCellAppearance = appearance2;
            ultraGridBand1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridBand1.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ultraGridBand1.Override.RowAlternateAppearance = appearance3;
            this.grdQuickSearch.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdQuickSearch.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdQuickSearch.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.SystemColors.Window;
            this.grdQuickSearch.DisplayLayout.GroupByBox.Appearance = appearance4;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdQuickSearch.DisplayLayout.GroupByBox.BandLabelAppearance = appearance5;
            this.grdQuickSearch.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdQuickSearch.DisplayLayout.GroupByBox.Hidden = true;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance6.BackColor2 = System.Drawing.SystemColors.Control;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdQuickSearch.DisplayLayout.GroupByBox.PromptAppearance = appearance6;
            this.grdQuickSearch.DisplayLayout.MaxColScrollRegions = 1;
            this.grdQuickSearch.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdQuickSearch.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdQuickSearch.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            this.grdQuickSearch.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdQuickSearch.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            this.grdQuickSearch.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.grdQuickSearch.DisplayLayout.Override.CellAppearance = appearance10;
            this.grdQuickSearch.DisplayLayout.Override.CellPadding = 0;
            appearance11.BackColor = System.Drawing.SystemColors.Control;
            appearance11.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance11.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.BorderColor = System.Drawing.SystemColors.Window;
            this.grdQuickSearch.DisplayLayout.Override.GroupByRowAppearance = appearance11;
            appearance12.TextHAlignAsString = "Left";
            this.grdQuickSearch.DisplayLayout.Override.HeaderAppearance = appearance12;
            this.grdQuickSearch.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            this.grdQuickSearch.DisplayLayout.Override.RowAppearance = appearance13;
            this.grdQuickSearch.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdQuickSearch.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdQuickSearch.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
            this.grdQuickSearch.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdQuickSearch.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdQuickSearch.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdQuickSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdQuickSearch.Font = new System.Drawing.Font("Microsoft Tai Le", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdQuickSearch.Location = new System.Drawing.Point(0, 14);
            this.grdQuickSearch.Name = "grdQuickSearch";
            this.grdQuickSearch.Size = new System.Drawing.Size(430, 440);
            this.grdQuickSearch.TabIndex = 60;
            this.grdQuickSearch.Text = "QuickSearch";
            this.grdQuickSearch.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.grdQuickSearch.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ultraGridQuickSearch_SelectionDrag);
            this.grdQuickSearch.DragDrop += new System.Windows.Forms.DragEventHandler(this.ultraGridQuickSearch_DragDrop);
            this.grdQuickSearch.DragOver += new System.Windows.Forms.DragEventHandler(this.ultraGridQuickSearch_DragOver);
            // 
            // pnlQuickSearchControl
            // 
            this.pnlQuickSearchControl.Controls.Add(this.btnQuichShowAll);
            this.pnlQuickSearchControl.Controls.Add(this.cboQuickSearchFields);
            this.pnlQuickSearchControl.Controls.Add(this.btnQuickSearch);
            this.pnlQuickSearchControl.Controls.Add(this.lblQuickSearchFields);
            this.pnlQuickSearchControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlQuickSearchControl.Location = new System.Drawing.Point(0, 454);
            this.pnlQuickSearchControl.Name = "pnlQuickSearchControl";
            this.pnlQuickSearchControl.Size = new System.Drawing.Size(430, 55);
            this.pnlQuickSearchControl.TabIndex = 58;
            // 
            // btnQuichShowAll
            // 
            this.btnQuichShowAll.ButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupBorderless;
            this.btnQuichShowAll.Location = new System.Drawing.Point(285, 20);
            this.btnQuichShowAll.Name = "btnQuichShowAll";
            this.btnQuichShowAll.Size = new System.Drawing.Size(89, 23);
            this.btnQuichShowAll.TabIndex = 63;
            this.btnQuichShowAll.Text = "Show All";
            // 
            // cboQuickSearchFields
            // 
            this.cboQuickSearchFields.AutoSuggestFilterMode = Infragistics.Win.AutoSuggestFilterMode.StartsWith;
            this.cboQuickSearchFields.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboQuickSearchFields.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboQuickSearchFields.CheckedListSettings.ListSeparator = " | ";
            this.cboQuickSearchFields.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboQuickSearchFields.Location = new System.Drawing.Point(12, 22);
            this.cboQuickSearchFields.Name = "cboQuickSearchFields";
            this.cboQuickSearchFields.Size = new System.Drawing.Size(172, 21);
            this.cboQuickSearchFields.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.cboQuickSearchFields.TabIndex = 62;
            this.cboQuickSearchFields.Tag = "0";
            // 
            // btnQuickSearch
            // 
            this.btnQuickSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupBorderless;
            this.btnQuickSearch.Location = new System.Drawing.Point(190, 20);
            this.btnQuickSearch.Name = "btnQuickSearch";
            this.btnQuickSearch.Size = new System.Drawing.Size(89, 23);
            this.btnQuickSearch.TabIndex = 61;
            this.btnQuickSearch.Text = "Find";
            // 
            // lblQuickSearchFields
            // 
            this.lblQuickSearchFields.Location = new System.Drawing.Point(12, 6);
            this.lblQuickSearchFields.Name = "lblQuickSearchFields";
            this.lblQuickSearchFields.Size = new System.Drawing.Size(139, 20);
            this.lblQuickSearchFields.TabIndex = 60;
            this.lblQuickSearchFields.Text = "Check Fileds to Include";
            // 
            // ultraDockManagerQuickSearch
            // 
            this.ultraDockManagerQuickSearch.AnimationSpeed = Infragistics.Win.UltraWinDock.AnimationSpeed.StandardSpeedPlus5;
            this.ultraDockManagerQuickSearch.AutoHideDelay = 100;
            this.ultraDockManagerQuickSearch.BorderStyleSplitterBars = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
            this.ultraDockManagerQuickSearch.CompressUnpinnedTabs = false;
            this.ultraDockManagerQuickSearch.HostControl = this;
            this.ultraDockManagerQuickSearch.ShowCloseButton = false;
            // 
            // _QuickSearchUnpinnedTabAreaLeft
            // 
            this._QuickSearchUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._QuickSearchUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QuickSearchUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._QuickSearchUnpinnedTabAreaLeft.Name = "_QuickSearchUnpinnedTabAreaLeft";
            this._QuickSearchUnpinnedTabAreaLeft.Owner = this.ultraDockManagerQuickSearch;
            this._QuickSearchUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 509);
            this._QuickSearchUnpinnedTabAreaLeft.TabIndex = 1;
            // 
            // _QuickSearchUnpinnedTabAreaRight
            // 
            this._QuickSearchUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._QuickSearchUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QuickSearchUnpinnedTabAreaRight.Location = new System.Drawing.Point(430, 0);
            this._QuickSearchUnpinnedTabAreaRight.Name = "_QuickSearchUnpinnedTabAreaRight";
            this._QuickSearchUnpinnedTabAreaRight.Owner = this.ultraDockManagerQuickSearch;
            this._QuickSearchUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 509);
            this._QuickSearchUnpinnedTabAreaRight.TabIndex = 2;
            // 
            // _QuickSearchUnpinnedTabAreaTop
            // 
            this._QuickSearchUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._QuickSearchUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QuickSearchUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._QuickSearchUnpinnedTabAreaTop.Name = "_QuickSearchUnpinnedTabAreaTop";
            this._QuickSearchUnpinnedTabAreaTop.Owner = this.ultraDockManagerQuickSearch;
            this._QuickSearchUnpinnedTabAreaTop.Size = new System.Drawing.Size(430, 0);
            this._QuickSearchUnpinnedTabAreaTop.TabIndex = 3;
            // 
            // _QuickSearchUnpinnedTabAreaBottom
            // 
            this._QuickSearchUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._QuickSearchUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QuickSearchUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 509);
            this._QuickSearchUnpinnedTabAreaBottom.Name = "_QuickSearchUnpinnedTabAreaBottom";
            this._QuickSearchUnpinnedTabAreaBottom.Owner = this.ultraDockManagerQuickSearch;
            this._QuickSearchUnpinnedTabAreaBottom.Size = new System.Drawing.Size(430, 0);
            this._QuickSearchUnpinnedTabAreaBottom.TabIndex = 4;
            // 
            // _QuickSearchAutoHideControl
            // 
            this._QuickSearchAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QuickSearchAutoHideControl.Location = new System.Drawing.Point(183, 0);
            this._QuickSearchAutoHideControl.Name = "_QuickSearchAutoHideControl";
            this._QuickSearchAutoHideControl.Owner = this.ultraDockManagerQuickSearch;
            this._QuickSearchAutoHideControl.Size = new System.Drawing.Size(392, 503);
            this._QuickSearchAutoHideControl.TabIndex = 5;
            // 
            // lblQuickSearch
            // 
            this.lblQuickSearch.AutoSize = true;
            this.lblQuickSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblQuickSearch.Location = new System.Drawing.Point(0, 0);
            this.lblQuickSearch.Name = "lblQuickSearch";
            this.lblQuickSearch.Size = new System.Drawing.Size(430, 14);
            this.lblQuickSearch.TabIndex = 61;
            this.lblQuickSearch.Text = "Quick Search";
            // 
            // QuickSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdQuickSearch);
            this.Controls.Add(this.lblQuickSearch);
            this.Controls.Add(this._QuickSearchAutoHideControl);
            this.Controls.Add(this.pnlQuickSearchControl);
            this.Controls.Add(this._QuickSearchUnpinnedTabAreaTop);
            this.Controls.Add(this._QuickSearchUnpinnedTabAreaBottom);
            this.Controls.Add(this._QuickSearchUnpinnedTabAreaLeft);
            this.Controls.Add(this._QuickSearchUnpinnedTabAreaRight);
            this.Name = "QuickSearch";
            this.Size = new System.Drawing.Size(430, 509);
            ((System.ComponentModel.ISupportInitialize)(this.grdQuickSearch)).EndInit();
            this.pnlQuickSearchControl.ResumeLayout(false);
            this.pnlQuickSearchControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuickSearchFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManagerQuickSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManagerQuickSearch;
        private Infragistics.Win.UltraWinDock.AutoHideControl _QuickSearchAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QuickSearchUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QuickSearchUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QuickSearchUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QuickSearchUnpinnedTabAreaLeft;
        public System.Windows.Forms.Panel pnlQuickSearchControl;
        public Infragistics.Win.Misc.UltraLabel lblQuickSearchFields;
        public Infragistics.Win.Misc.UltraButton btnQuickSearch;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor cboQuickSearchFields;
        public Infragistics.Win.UltraWinGrid.UltraGrid grdQuickSearch;
        public Infragistics.Win.Misc.UltraButton btnQuichShowAll;
        public Infragistics.Win.Misc.UltraLabel lblQuickSearch;
        public VelriRex.KnownObjects.PersonnelSearchType[] DefaultSerchTypes = { VelriRex.KnownObjects.PersonnelSearchType.Badge, 
                                                         VelriRex.KnownObjects.PersonnelSearchType.City,
                                                         VelriRex.KnownObjects.PersonnelSearchType.Company,
                                                         VelriRex.KnownObjects.PersonnelSearchType.Description,
                                                         VelriRex.KnownObjects.PersonnelSearchType.Email,
                                                         VelriRex.KnownObjects.PersonnelSearchType.EmployeeID,
                                                         VelriRex.KnownObjects.PersonnelSearchType.FirstName,
                                                         VelriRex.KnownObjects.PersonnelSearchType.IssueCode,
                                                         VelriRex.KnownObjects.PersonnelSearchType.LastName,
                                                         VelriRex.KnownObjects.PersonnelSearchType.Personnel_Type,
                                                         VelriRex.KnownObjects.PersonnelSearchType.Status,
                                                         VelriRex.KnownObjects.PersonnelSearchType.Zip};
    }
}
