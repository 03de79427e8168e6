/*
 * Builds the activity link editor layout, where grids bound through BindingSources to one DataSet
 * edit relay, reader, input and category control codes using hidden drop-down editors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Messaging.Common;
using Keys = System.Windows.Forms.Keys;

namespace VelriRex.Configuration
{
    /// <summary>
    /// View for ActivityLink
    /// </summary>
    public partial class ActivityLinksView : PluginGridTabBase
    {
        #region InitializeComponent

        /// <summary>
        /// Layout is suspended and each component's BeginInit called first; properties set before
        /// the matching EndInit and ResumeLayout calls at the end apply together.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem32 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem33 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("tblRelays", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RelNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Control", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("caObjectID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PnlRef");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProgNo");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("tblReaders", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RdrNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Control");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("caObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PnlRef");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProgNo");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("tblInputs", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InpNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Control");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("caObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PnlRef");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProgNo");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("tblCategoryCounters", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description", -1, null, 1, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CatNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Control", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("caObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PnlRef");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProgNo");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("tblPanels", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PnlNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PanelType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("caObjectID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CatReader");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            this.cboRelays = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboReaders = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboInputs = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboCategories = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.tpRelayControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdRelays = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.bsRelays = new System.Windows.Forms.BindingSource(this.components);
            this.dsPanels = new System.Data.DataSet();
            this.dtPanels = new System.Data.DataTable();
            this.dcPnlNo = new System.Data.DataColumn();
            this.dcPDescription = new System.Data.DataColumn();
            this.dcPanelType = new System.Data.DataColumn();
            this.dcPCaObjectID = new System.Data.DataColumn();
            this.dataColumn19 = new System.Data.DataColumn();
            this.dtRelays = new System.Data.DataTable();
            this.dcDescription = new System.Data.DataColumn();
            this.dcRelno = new System.Data.DataColumn();
            this.dcControl = new System.Data.DataColumn();
            this.dcCaObjectID = new System.Data.DataColumn();
            this.dcPnlRef = new System.Data.DataColumn();
            this.dcProgNo = new System.Data.DataColumn();
            this.dtEditItem = new System.Data.DataTable();
            this.dcPnlRefEditItem = new System.Data.DataColumn();
            this.dcProgNoEditItem = new System.Data.DataColumn();
            this.dcALPDescription = new System.Data.DataColumn();
            this.dcPriority = new System.Data.DataColumn();
            this.dcDevice = new System.Data.DataColumn();
            this.dcEventCode = new System.Data.DataColumn();
            this.dcCategory = new System.Data.DataColumn();
            this.dcUndo = new System.Data.DataColumn();
            this.dcFlag = new System.Data.DataColumn();
            this.dcRespReq = new System.Data.DataColumn();
            this.dcLastUpdated = new System.Data.DataColumn();
            this.dcCaObjectIDEditItem = new System.Data.DataColumn();
            this.dcPnlProg = new System.Data.DataColumn();
            this.dcPanelName = new System.Data.DataColumn();
            this.dtInputs = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dtReaders = new System.Data.DataTable();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn12 = new System.Data.DataColumn();
            this.dtCategoryCounters = new System.Data.DataTable();
            this.dataColumn13 = new System.Data.DataColumn();
            this.dataColumn14 = new System.Data.DataColumn();
            this.dataColumn15 = new System.Data.DataColumn();
            this.dataColumn16 = new System.Data.DataColumn();
            this.dataColumn17 = new System.Data.DataColumn();
            this.dataColumn18 = new System.Data.DataColumn();
            this.tpReaderControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdReaders = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.bsReaders = new System.Windows.Forms.BindingSource(this.components);
            this.tpInputControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdInputs = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.bsInputs = new System.Windows.Forms.BindingSource(this.components);
            this.tpPersonnelControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cboEnforcedAtReader = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.bsPanels = new System.Windows.Forms.BindingSource(this.components);
            this.lblEnforcedAtReader = new Infragistics.Win.Misc.UltraLabel();
            this.grdPersonnel = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.bsPersonnel = new System.Windows.Forms.BindingSource(this.components);
            this.grdPanels = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblPanel = new Infragistics.Win.Misc.UltraLabel();
            this.lblProgNo = new Infragistics.Win.Misc.UltraLabel();
            this.seProgNo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblAlertPriority = new Infragistics.Win.Misc.UltraLabel();
            this.seAlertPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkUndoALP = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gbEventToLink = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCategoryWarning = new Infragistics.Win.Misc.UltraLabel();
            this.seCategory = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblCategory = new Infragistics.Win.Misc.UltraLabel();
            this.cboControlBySchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.popTimezone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuShowTimeSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.lblControlBySchedule = new Infragistics.Win.Misc.UltraLabel();
            this.cboDevice = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblDevice = new Infragistics.Win.Misc.UltraLabel();
            this.cboEventName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblEventName = new Infragistics.Win.Misc.UltraLabel();
            this.bsEditItem = new System.Windows.Forms.BindingSource(this.components);
            this.btnAddPanel = new Infragistics.Win.Misc.UltraButton();
            this.btnRemovePanel = new Infragistics.Win.Misc.UltraButton();
            this.cboPanel = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.tcDeviceControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cboALPToUndo = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblALPToUnDo = new Infragistics.Win.Misc.UltraLabel();
            this.lblOutput = new Infragistics.Win.Misc.UltraLabel();
            this.chkAlertResponse = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cboManualControlPrivilege = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.lblManualControlPrivilege = new Infragistics.Win.Misc.UltraLabel();
            this.splitContainerALink = new System.Windows.Forms.SplitContainer();
            this.panelMasterBottom = new System.Windows.Forms.Panel();
            this.pnlOutputControl = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceName)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.cboRelays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboInputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategories)).BeginInit();
            this.tpRelayControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRelays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRelays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPanels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPanels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRelays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtInputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtReaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCategoryCounters)).BeginInit();
            this.tpReaderControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReaders)).BeginInit();
            this.tpInputControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdInputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsInputs)).BeginInit();
            this.tpPersonnelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEnforcedAtReader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPanels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPersonnel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPersonnel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPanels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seProgNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAlertPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUndoALP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbEventToLink)).BeginInit();
            this.gbEventToLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboControlBySchedule)).BeginInit();
            this.popTimezone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcDeviceControl)).BeginInit();
            this.tcDeviceControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboALPToUndo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertResponse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboManualControlPrivilege)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerALink)).BeginInit();
            this.splitContainerALink.Panel1.SuspendLayout();
            this.splitContainerALink.Panel2.SuspendLayout();
            this.splitContainerALink.SuspendLayout();
            this.panelMasterBottom.SuspendLayout();
            this.pnlOutputControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlTop.Size = new System.Drawing.Size(764, 31);
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(160, 2);
            this.txtDeviceName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fieldSecurityComponent.SetSecurityKey(this.txtDeviceName, "Description");
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.Location = new System.Drawing.Point(17, 6);
            this.lblDeviceName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fieldSecurityComponent.SetSecurityKey(this.lblDeviceName, "Description");
            this.lblDeviceName.Size = new System.Drawing.Size(137, 15);
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(764, 587);
            this.scMain.SplitterDistance = 155;
            this.scMain.SplitterWidth = 6;
            this.scMain.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance2;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance4.FontData.BoldAsString = "True";
            appearance4.FontData.Name = "Arial";
            appearance4.FontData.SizeInPoints = 9F;
            appearance4.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance4;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.ExternalSortSingle;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance5.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance5;
            appearance6.FontData.SizeInPoints = 9F;
            appearance6.ForeColorDisabled = System.Drawing.Color.Black;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance6;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextRow;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
            this.caGrid.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.caGrid.Size = new System.Drawing.Size(764, 155);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Location = new System.Drawing.Point(0, 31);
            this.pnlCenter.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.pnlCenter.Size = new System.Drawing.Size(764, 395);
            // 
            // tcMain
            // 
            this.tcMain.TabPageMargins.ForceSerialization = true;
            this.tcMain.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.tcMain.Size = new System.Drawing.Size(764, 395);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(760, 369);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.splitContainerALink);
            this.tpGeneral.Controls.Add(this.cboManualControlPrivilege);
            this.tpGeneral.Controls.Add(this.lblManualControlPrivilege);
            this.tpGeneral.Controls.Add(this.chkEnabled);
            this.tpGeneral.Controls.Add(this.chkAlertResponse);
            this.tpGeneral.Controls.Add(this.cboALPToUndo);
            this.tpGeneral.Controls.Add(this.lblALPToUnDo);
            this.tpGeneral.Controls.Add(this.cboPanel);
            this.tpGeneral.Controls.Add(this.gbEventToLink);
            this.tpGeneral.Controls.Add(this.chkUndoALP);
            this.tpGeneral.Controls.Add(this.seAlertPriority);
            this.tpGeneral.Controls.Add(this.lblAlertPriority);
            this.tpGeneral.Controls.Add(this.seProgNo);
            this.tpGeneral.Controls.Add(this.lblProgNo);
            this.tpGeneral.Controls.Add(this.lblPanel);
            this.tpGeneral.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.tpGeneral.Size = new System.Drawing.Size(760, 369);
            // 
            // lblLastUpdate
            // 
            this.lblLastUpdate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lblLastUpdate.Size = new System.Drawing.Size(144, 17);
            // 
            // lblCount
            // 
            this.lblCount.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // lblUserScrn
            // 
            this.lblUserScrn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lblUserScrn.Size = new System.Drawing.Size(5, 17);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            // 
            // cboRelays
            // 
            this.cboRelays.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem25.DataValue = ((short)(0));
            valueListItem25.DisplayText = "None";
            valueListItem26.DataValue = ((short)(1));
            valueListItem26.DisplayText = "Off";
            valueListItem27.DataValue = ((short)(2));
            valueListItem27.DisplayText = "On";
            valueListItem28.DataValue = ((short)(3));
            valueListItem28.DisplayText = "Momentary";
            this.cboRelays.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem25,
            valueListItem26,
            valueListItem27,
            valueListItem28});
            this.cboRelays.Location = new System.Drawing.Point(177, 98);
            this.cboRelays.Name = "cboRelays";
            this.cboRelays.Size = new System.Drawing.Size(144, 21);
            this.cboRelays.TabIndex = 6;
            this.cboRelays.Visible = false;
            // 
            // cboReaders
            // 
            this.cboReaders.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem29.DataValue = ((short)(0));
            valueListItem29.DisplayText = "None";
            valueListItem30.DataValue = ((short)(1));
            valueListItem30.DisplayText = "Off";
            valueListItem31.DataValue = ((short)(2));
            valueListItem31.DisplayText = "On";
            valueListItem32.DataValue = ((short)(3));
            valueListItem32.DisplayText = "Momentary";
            this.cboReaders.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem29,
            valueListItem30,
            valueListItem31,
            valueListItem32});
            this.cboReaders.Location = new System.Drawing.Point(177, 98);
            this.cboReaders.Name = "cboReaders";
            this.cboReaders.Size = new System.Drawing.Size(144, 21);
            this.cboReaders.TabIndex = 10;
            this.cboReaders.Visible = false;
            // 
            // cboInputs
            // 
            this.cboInputs.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem33.DataValue = ((short)(0));
            valueListItem33.DisplayText = "None";
            valueListItem34.DataValue = ((short)(1));
            valueListItem34.DisplayText = "Off";
            valueListItem35.DataValue = ((short)(2));
            valueListItem35.DisplayText = "On";
            valueListItem36.DataValue = ((short)(3));
            valueListItem36.DisplayText = "Momentary";
            this.cboInputs.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem33,
            valueListItem34,
            valueListItem35,
            valueListItem36});
            this.cboInputs.Location = new System.Drawing.Point(177, 98);
            this.cboInputs.Name = "cboInputs";
            this.cboInputs.Size = new System.Drawing.Size(144, 21);
            this.cboInputs.TabIndex = 8;
            this.cboInputs.Visible = false;
            // 
            // cboCategories
            // 
            this.cboCategories.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem37.DataValue = ((short)(0));
            valueListItem37.DisplayText = "None";
            valueListItem38.DataValue = ((short)(1));
            valueListItem38.DisplayText = "Disable Category";
            valueListItem39.DataValue = ((short)(2));
            valueListItem39.DisplayText = "Enable Category";
            this.cboCategories.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem37,
            valueListItem38,
            valueListItem39});
            this.cboCategories.Location = new System.Drawing.Point(143, 137);
            this.cboCategories.Name = "cboCategories";
            this.cboCategories.Size = new System.Drawing.Size(144, 21);
            this.cboCategories.TabIndex = 9;
            this.cboCategories.Visible = false;
            // 
            // tpRelayControl
            // 
            this.tpRelayControl.AutoScroll = true;
            this.tpRelayControl.Controls.Add(this.cboRelays);
            this.tpRelayControl.Controls.Add(this.grdRelays);
            this.tpRelayControl.Location = new System.Drawing.Point(1, 23);
            this.tpRelayControl.Name = "tpRelayControl";
            this.tpRelayControl.Size = new System.Drawing.Size(488, 149);
            // 
            // grdRelays
            // 
            this.grdRelays.DataSource = this.bsRelays;
            this.grdRelays.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn1.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn1.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(233, 0);
            ultraGridColumn1.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(125, 24);
            ultraGridColumn1.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn1.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn1.Width = 200;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn2.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn2.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(39, 0);
            ultraGridColumn2.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn2.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn3.EditorComponent = this.cboRelays;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn3.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn3.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(129, 0);
            ultraGridColumn3.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(129, 24);
            ultraGridColumn3.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn3.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn3.Width = 200;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6});
            ultraGridBand1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.grdRelays.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdRelays.DisplayLayout.GroupByBox.Hidden = true;
            this.grdRelays.DisplayLayout.MaxColScrollRegions = 1;
            this.grdRelays.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdRelays.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdRelays.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdRelays.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdRelays.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdRelays.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdRelays.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdRelays.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdRelays.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.ExternalSortSingle;
            this.grdRelays.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdRelays.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdRelays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRelays.Location = new System.Drawing.Point(0, 0);
            this.grdRelays.Name = "grdRelays";
            this.fieldSecurityComponent.SetSecurityKey(this.grdRelays, "Relay Control");
            this.grdRelays.Size = new System.Drawing.Size(488, 149);
            this.grdRelays.TabIndex = 5;
            this.grdRelays.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdRelays_AfterCellChange);
            this.grdRelays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRelays_KeyDown);
            // 
            // bsRelays
            // 
            this.bsRelays.DataMember = "tblRelays";
            this.bsRelays.DataSource = this.dsPanels;
            // 
            // dsPanels
            // 
            this.dsPanels.DataSetName = "NewDataSet";
            this.dsPanels.Tables.AddRange(new System.Data.DataTable[] {
            this.dtPanels,
            this.dtRelays,
            this.dtEditItem,
            this.dtInputs,
            this.dtReaders,
            this.dtCategoryCounters});
            // 
            // dtPanels
            // 
            this.dtPanels.Columns.AddRange(new System.Data.DataColumn[] {
            this.dcPnlNo,
            this.dcPDescription,
            this.dcPanelType,
            this.dcPCaObjectID,
            this.dataColumn19});
            this.dtPanels.TableName = "tblPanels";
            // 
            // dcPnlNo
            // 
            this.dcPnlNo.ColumnName = "PnlNo";
            this.dcPnlNo.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcPDescription
            // 
            this.dcPDescription.Caption = "Panel Name";
            this.dcPDescription.ColumnName = "Description";
            this.dcPDescription.DataType = typeof(System.Data.SqlTypes.SqlString);
            // 
            // dcPanelType
            // 
            this.dcPanelType.ColumnName = "PanelType";
            this.dcPanelType.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcPCaObjectID
            // 
            this.dcPCaObjectID.ColumnName = "caObjectID";
            this.dcPCaObjectID.DataType = typeof(System.Data.SqlTypes.SqlGuid);
            // 
            // dataColumn19
            // 
            this.dataColumn19.ColumnName = "CatReader";
            this.dataColumn19.DataType = typeof(int);
            // 
            // dtRelays
            // 
            this.dtRelays.Columns.AddRange(new System.Data.DataColumn[] {
            this.dcDescription,
            this.dcRelno,
            this.dcControl,
            this.dcCaObjectID,
            this.dcPnlRef,
            this.dcProgNo});
            this.dtRelays.TableName = "tblRelays";
            // 
            // dcDescription
            // 
            this.dcDescription.Caption = "Relay Description";
            this.dcDescription.ColumnName = "Description";
            // 
            // dcRelno
            // 
            this.dcRelno.Caption = "RelNo";
            this.dcRelno.ColumnName = "RelNo";
            this.dcRelno.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcControl
            // 
            this.dcControl.Caption = "Relay Control";
            this.dcControl.ColumnName = "Control";
            this.dcControl.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcCaObjectID
            // 
            this.dcCaObjectID.Caption = "caObjectID";
            this.dcCaObjectID.ColumnName = "caObjectID";
            this.dcCaObjectID.DataType = typeof(System.Data.SqlTypes.SqlGuid);
            // 
            // dcPnlRef
            // 
            this.dcPnlRef.Caption = "PnlRef";
            this.dcPnlRef.ColumnName = "PnlRef";
            this.dcPnlRef.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcProgNo
            // 
            this.dcProgNo.Caption = "ProgNo";
            this.dcProgNo.ColumnName = "ProgNo";
            this.dcProgNo.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dtEditItem
            // 
            this.dtEditItem.Columns.AddRange(new System.Data.DataColumn[] {
            this.dcPnlRefEditItem,
            this.dcProgNoEditItem,
            this.dcALPDescription,
            this.dcPriority,
            this.dcDevice,
            this.dcEventCode,
            this.dcCategory,
            this.dcUndo,
            this.dcFlag,
            this.dcRespReq,
            this.dcLastUpdated,
            this.dcCaObjectIDEditItem,
            this.dcPnlProg,
            this.dcPanelName});
            this.dtEditItem.TableName = "tblEditItem";
            // 
            // dcPnlRefEditItem
            // 
            this.dcPnlRefEditItem.ColumnName = "PnlRef";
            this.dcPnlRefEditItem.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcProgNoEditItem
            // 
            this.dcProgNoEditItem.ColumnName = "ProgNo";
            this.dcProgNoEditItem.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcALPDescription
            // 
            this.dcALPDescription.ColumnName = "ALP Description";
            this.dcALPDescription.DataType = typeof(System.Data.SqlTypes.SqlString);
            // 
            // dcPriority
            // 
            this.dcPriority.ColumnName = "Priority";
            this.dcPriority.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcDevice
            // 
            this.dcDevice.ColumnName = "Device";
            this.dcDevice.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcEventCode
            // 
            this.dcEventCode.ColumnName = "EventCode";
            this.dcEventCode.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcCategory
            // 
            this.dcCategory.ColumnName = "Category";
            this.dcCategory.DataType = typeof(System.Data.SqlTypes.SqlInt16);
            // 
            // dcUndo
            // 
            this.dcUndo.ColumnName = "Undo";
            this.dcUndo.DataType = typeof(System.Data.SqlTypes.SqlBoolean);
            // 
            // dcFlag
            // 
            this.dcFlag.ColumnName = "Flag";
            this.dcFlag.DataType = typeof(System.Data.SqlTypes.SqlBoolean);
            // 
            // dcRespReq
            // 
            this.dcRespReq.ColumnName = "RespReq";
            this.dcRespReq.DataType = typeof(System.Data.SqlTypes.SqlBoolean);
            // 
            // dcLastUpdated
            // 
            this.dcLastUpdated.ColumnName = "LastUpdated";
            this.dcLastUpdated.DataType = typeof(System.Data.SqlTypes.SqlDateTime);
            // 
            // dcCaObjectIDEditItem
            // 
            this.dcCaObjectIDEditItem.ColumnName = "caObjectID";
            this.dcCaObjectIDEditItem.DataType = typeof(System.Data.SqlTypes.SqlGuid);
            // 
            // dcPnlProg
            // 
            this.dcPnlProg.ColumnName = "Pnl/Prog";
            this.dcPnlProg.DataType = typeof(System.Data.SqlTypes.SqlString);
            // 
            // dcPanelName
            // 
            this.dcPanelName.ColumnName = "Panel Name";
            // 
            // dtInputs
            // 
            this.dtInputs.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6});
            this.dtInputs.TableName = "tblInputs";
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "Input description";
            this.dataColumn1.ColumnName = "Description";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "InpNo";
            this.dataColumn2.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn3
            // 
            this.dataColumn3.Caption = "Input Control";
            this.dataColumn3.ColumnName = "Control";
            this.dataColumn3.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "caObjectId";
            this.dataColumn4.DataType = typeof(System.Data.SqlTypes.SqlGuid);
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "PnlRef";
            this.dataColumn5.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "ProgNo";
            this.dataColumn6.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dtReaders
            // 
            this.dtReaders.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn10,
            this.dataColumn11,
            this.dataColumn12});
            this.dtReaders.TableName = "tblReaders";
            // 
            // dataColumn7
            // 
            this.dataColumn7.Caption = "Reader Description";
            this.dataColumn7.ColumnName = "Description";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "RdrNo";
            this.dataColumn8.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn9
            // 
            this.dataColumn9.Caption = "Reader Control";
            this.dataColumn9.ColumnName = "Control";
            this.dataColumn9.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "caObjectId";
            this.dataColumn10.DataType = typeof(System.Data.SqlTypes.SqlGuid);
            // 
            // dataColumn11
            // 
            this.dataColumn11.ColumnName = "PnlRef";
            this.dataColumn11.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "ProgNo";
            this.dataColumn12.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dtCategoryCounters
            // 
            this.dtCategoryCounters.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn13,
            this.dataColumn14,
            this.dataColumn15,
            this.dataColumn16,
            this.dataColumn17,
            this.dataColumn18});
            this.dtCategoryCounters.TableName = "tblCategoryCounters";
            // 
            // dataColumn13
            // 
            this.dataColumn13.Caption = "Category Counter Description";
            this.dataColumn13.ColumnName = "Description";
            // 
            // dataColumn14
            // 
            this.dataColumn14.Caption = "Cat Number";
            this.dataColumn14.ColumnName = "CatNo";
            this.dataColumn14.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn15
            // 
            this.dataColumn15.ColumnName = "Control";
            this.dataColumn15.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn16
            // 
            this.dataColumn16.ColumnName = "caObjectId";
            this.dataColumn16.DataType = typeof(System.Data.SqlTypes.SqlGuid);
            // 
            // dataColumn17
            // 
            this.dataColumn17.ColumnName = "PnlRef";
            this.dataColumn17.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // dataColumn18
            // 
            this.dataColumn18.ColumnName = "ProgNo";
            this.dataColumn18.DataType = typeof(System.Data.SqlTypes.SqlInt32);
            // 
            // tpReaderControl
            // 
            this.tpReaderControl.AutoScroll = true;
            this.tpReaderControl.Controls.Add(this.cboReaders);
            this.tpReaderControl.Controls.Add(this.grdReaders);
            this.tpReaderControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tpReaderControl.Name = "tpReaderControl";
            this.tpReaderControl.Size = new System.Drawing.Size(488, 149);
            // 
            // grdReaders
            // 
            this.grdReaders.DataSource = this.bsReaders;
            this.grdReaders.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn7.Header.VisiblePosition = 0;
            ultraGridColumn7.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn7.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn7.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(205, 0);
            ultraGridColumn7.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(125, 24);
            ultraGridColumn7.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn7.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn8.Header.VisiblePosition = 1;
            ultraGridColumn8.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn8.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn8.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn8.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn9.EditorComponent = this.cboReaders;
            ultraGridColumn9.Header.VisiblePosition = 2;
            ultraGridColumn9.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn9.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn9.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(129, 0);
            ultraGridColumn9.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(129, 24);
            ultraGridColumn9.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn9.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn10.Header.VisiblePosition = 3;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn11.Header.VisiblePosition = 4;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.Header.VisiblePosition = 5;
            ultraGridColumn12.Hidden = true;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12});
            ultraGridBand2.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.grdReaders.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.grdReaders.DisplayLayout.GroupByBox.Hidden = true;
            this.grdReaders.DisplayLayout.MaxColScrollRegions = 1;
            this.grdReaders.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdReaders.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdReaders.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdReaders.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdReaders.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdReaders.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdReaders.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdReaders.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdReaders.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.ExternalSortSingle;
            this.grdReaders.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdReaders.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdReaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdReaders.Location = new System.Drawing.Point(0, 0);
            this.grdReaders.Name = "grdReaders";
            this.fieldSecurityComponent.SetSecurityKey(this.grdReaders, "Reader Control");
            this.grdReaders.Size = new System.Drawing.Size(488, 149);
            this.grdReaders.TabIndex = 9;
            this.grdReaders.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdReaders_CellChange);
            this.grdReaders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdReaders_KeyDown);
            // 
            // bsReaders
            // 
            this.bsReaders.DataMember = "tblReaders";
            this.bsReaders.DataSource = this.dsPanels;
            // 
            // tpInputControl
            // 
            this.tpInputControl.Controls.Add(this.cboInputs);
            this.tpInputControl.Controls.Add(this.grdInputs);
            this.tpInputControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tpInputControl.Name = "tpInputControl";
            this.tpInputControl.Size = new System.Drawing.Size(488, 149);
            // 
            // grdInputs
            // 
            this.grdInputs.DataSource = this.bsInputs;
            this.grdInputs.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn13.Header.VisiblePosition = 0;
            ultraGridColumn13.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn13.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn13.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(203, 0);
            ultraGridColumn13.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(104, 24);
            ultraGridColumn13.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn13.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn14.Header.VisiblePosition = 1;
            ultraGridColumn14.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn14.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn14.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(59, 0);
            ultraGridColumn14.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(44, 24);
            ultraGridColumn14.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn14.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn15.EditorComponent = this.cboInputs;
            ultraGridColumn15.Header.VisiblePosition = 2;
            ultraGridColumn15.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn15.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn15.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(189, 0);
            ultraGridColumn15.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(129, 24);
            ultraGridColumn15.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn15.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn16.Header.VisiblePosition = 3;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn17.Header.VisiblePosition = 4;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn18.Header.VisiblePosition = 5;
            ultraGridColumn18.Hidden = true;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18});
            ultraGridBand3.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.grdInputs.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.grdInputs.DisplayLayout.GroupByBox.Hidden = true;
            this.grdInputs.DisplayLayout.MaxColScrollRegions = 1;
            this.grdInputs.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdInputs.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdInputs.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdInputs.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdInputs.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdInputs.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdInputs.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdInputs.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdInputs.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.ExternalSortSingle;
            this.grdInputs.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdInputs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdInputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdInputs.Location = new System.Drawing.Point(0, 0);
            this.grdInputs.Name = "grdInputs";
            this.fieldSecurityComponent.SetSecurityKey(this.grdInputs, "Input Control");
            this.grdInputs.Size = new System.Drawing.Size(488, 149);
            this.grdInputs.TabIndex = 7;
            this.grdInputs.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdInputs_CellChange);
            this.grdInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdInputs_KeyDown);
            // 
            // bsInputs
            // 
            this.bsInputs.DataMember = "tblInputs";
            this.bsInputs.DataSource = this.dsPanels;
            // 
            // tpPersonnelControl
            // 
            this.tpPersonnelControl.Controls.Add(this.cboEnforcedAtReader);
            this.tpPersonnelControl.Controls.Add(this.lblEnforcedAtReader);
            this.tpPersonnelControl.Controls.Add(this.cboCategories);
            this.tpPersonnelControl.Controls.Add(this.grdPersonnel);
            this.tpPersonnelControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPersonnelControl.Name = "tpPersonnelControl";
            this.tpPersonnelControl.Size = new System.Drawing.Size(488, 149);
            // 
            // cboEnforcedAtReader
            // 
            this.cboEnforcedAtReader.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cboEnforcedAtReader.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsPanels, "CatReader", true));
            this.cboEnforcedAtReader.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboEnforcedAtReader.Location = new System.Drawing.Point(143, 2);
            this.cboEnforcedAtReader.Name = "cboEnforcedAtReader";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEnforcedAtReader, "Enforce at Reader");
            this.cboEnforcedAtReader.ShowOverflowIndicator = true;
            this.cboEnforcedAtReader.Size = new System.Drawing.Size(220, 21);
            this.cboEnforcedAtReader.TabIndex = 10;
            this.cboEnforcedAtReader.ValueChanged += new System.EventHandler(this.cboEnforcedAtReader_ValueChanged);
            // 
            // bsPanels
            // 
            this.bsPanels.DataMember = "tblPanels";
            this.bsPanels.DataSource = this.dsPanels;
            // 
            // lblEnforcedAtReader
            // 
            this.lblEnforcedAtReader.AutoSize = true;
            this.lblEnforcedAtReader.Location = new System.Drawing.Point(33, 5);
            this.lblEnforcedAtReader.Name = "lblEnforcedAtReader";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEnforcedAtReader, "Enforce at Reader");
            this.lblEnforcedAtReader.Size = new System.Drawing.Size(102, 14);
            this.lblEnforcedAtReader.TabIndex = 11;
            this.lblEnforcedAtReader.Text = "Enforced at Reader";
            // 
            // grdPersonnel
            // 
            this.grdPersonnel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPersonnel.DataSource = this.bsPersonnel;
            this.grdPersonnel.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn19.EditorComponent = null;
            ultraGridColumn19.Header.Caption = "Category Counter Name";
            ultraGridColumn19.Header.VisiblePosition = 0;
            ultraGridColumn19.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn19.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn19.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(161, 0);
            ultraGridColumn19.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(104, 24);
            ultraGridColumn19.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn19.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn19.SortComparisonType = Infragistics.Win.UltraWinGrid.SortComparisonType.CaseInsensitive;
            ultraGridColumn20.EditorComponent = null;
            ultraGridColumn20.Header.VisiblePosition = 1;
            ultraGridColumn21.EditorComponent = this.cboCategories;
            ultraGridColumn21.Header.VisiblePosition = 2;
            ultraGridColumn21.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn21.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn21.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(189, 0);
            ultraGridColumn21.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(129, 24);
            ultraGridColumn21.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn21.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn22.Header.VisiblePosition = 3;
            ultraGridColumn22.Hidden = true;
            ultraGridColumn23.Header.VisiblePosition = 4;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn24.Header.VisiblePosition = 5;
            ultraGridColumn24.Hidden = true;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24});
            ultraGridBand4.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.grdPersonnel.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.grdPersonnel.DisplayLayout.GroupByBox.Hidden = true;
            this.grdPersonnel.DisplayLayout.MaxColScrollRegions = 1;
            this.grdPersonnel.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdPersonnel.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdPersonnel.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdPersonnel.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdPersonnel.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdPersonnel.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdPersonnel.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdPersonnel.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.ExternalSortSingle;
            this.grdPersonnel.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdPersonnel.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdPersonnel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.grdPersonnel.Location = new System.Drawing.Point(0, 25);
            this.grdPersonnel.Name = "grdPersonnel";
            this.fieldSecurityComponent.SetSecurityKey(this.grdPersonnel, "Personnel Control");
            this.grdPersonnel.Size = new System.Drawing.Size(488, 125);
            this.grdPersonnel.TabIndex = 8;
            this.grdPersonnel.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdPersonnel_CellChange);
            this.grdPersonnel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdPersonnel_KeyDown);
            // 
            // bsPersonnel
            // 
            this.bsPersonnel.DataMember = "tblCategoryCounters";
            this.bsPersonnel.DataSource = this.dsPanels;
            // 
            // grdPanels
            // 
            this.grdPanels.DataSource = this.bsPanels;
            this.grdPanels.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn25.Header.VisiblePosition = 0;
            ultraGridColumn25.Hidden = true;
            ultraGridColumn26.Header.VisiblePosition = 1;
            ultraGridColumn26.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(151, 0);
            ultraGridColumn26.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(151, 24);
            ultraGridColumn27.Header.VisiblePosition = 2;
            ultraGridColumn27.Hidden = true;
            ultraGridColumn28.Header.VisiblePosition = 3;
            ultraGridColumn28.Hidden = true;
            ultraGridColumn29.Header.VisiblePosition = 4;
            ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29});
            ultraGridBand5.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.grdPanels.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.grdPanels.DisplayLayout.GroupByBox.Hidden = true;
            this.grdPanels.DisplayLayout.MaxColScrollRegions = 1;
            this.grdPanels.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdPanels.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdPanels.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdPanels.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdPanels.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdPanels.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdPanels.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdPanels.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.ExternalSortSingle;
            this.grdPanels.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdPanels.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdPanels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPanels.Location = new System.Drawing.Point(0, 0);
            this.grdPanels.Name = "grdPanels";
            this.fieldSecurityComponent.SetSecurityKey(this.grdPanels, "Global Panel Name");
            this.grdPanels.Size = new System.Drawing.Size(245, 158);
            this.grdPanels.TabIndex = 8;
            this.grdPanels.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugPanels_InitializeRow);
            // 
            // lblPanel
            // 
            this.lblPanel.AutoSize = true;
            this.lblPanel.Location = new System.Drawing.Point(15, 11);
            this.lblPanel.Name = "lblPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanel, "Panel");
            this.lblPanel.Size = new System.Drawing.Size(36, 14);
            this.lblPanel.TabIndex = 1;
            this.lblPanel.Text = "Panel:";
            // 
            // lblProgNo
            // 
            this.lblProgNo.AutoSize = true;
            this.lblProgNo.Location = new System.Drawing.Point(298, 10);
            this.lblProgNo.Name = "lblProgNo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblProgNo, "Prog#");
            this.lblProgNo.Size = new System.Drawing.Size(38, 14);
            this.lblProgNo.TabIndex = 7;
            this.lblProgNo.Text = "Prog#:";
            // 
            // seProgNo
            // 
            this.seProgNo.Location = new System.Drawing.Point(373, 6);
            this.seProgNo.MaxValue = 10000;
            this.seProgNo.MinValue = 1;
            this.seProgNo.Name = "seProgNo";
            this.seProgNo.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seProgNo, "Prog#");
            this.seProgNo.Size = new System.Drawing.Size(78, 21);
            this.seProgNo.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seProgNo.TabIndex = 1;
            this.seProgNo.Value = 1;
            this.seProgNo.ValueChanged += new System.EventHandler(this.seProgNo_ValueChanged);
            this.seProgNo.Validating += new System.ComponentModel.CancelEventHandler(this.seProgNo_Validating);
            // 
            // lblAlertPriority
            // 
            this.lblAlertPriority.AutoSize = true;
            this.lblAlertPriority.Location = new System.Drawing.Point(471, 10);
            this.lblAlertPriority.Name = "lblAlertPriority";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAlertPriority, "Alert Priority");
            this.lblAlertPriority.Size = new System.Drawing.Size(69, 14);
            this.lblAlertPriority.TabIndex = 9;
            this.lblAlertPriority.Text = "Alert Priority:";
            // 
            // seAlertPriority
            // 
            this.seAlertPriority.Location = new System.Drawing.Point(607, 5);
            this.seAlertPriority.MaxValue = 227;
            this.seAlertPriority.MinValue = 1;
            this.seAlertPriority.Name = "seAlertPriority";
            this.seAlertPriority.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seAlertPriority, "Alert Priority");
            this.seAlertPriority.Size = new System.Drawing.Size(78, 21);
            this.seAlertPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seAlertPriority.TabIndex = 3;
            this.seAlertPriority.Value = 1;
            // 
            // chkUndoALP
            // 
            this.chkUndoALP.BackColor = System.Drawing.Color.Transparent;
            this.chkUndoALP.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUndoALP.Location = new System.Drawing.Point(25, 57);
            this.chkUndoALP.Name = "chkUndoALP";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUndoALP, "Un-Do ALP");
            this.chkUndoALP.Size = new System.Drawing.Size(165, 20);
            this.chkUndoALP.TabIndex = 5;
            this.chkUndoALP.Text = "Un-Do ALP";
            this.chkUndoALP.ValidateCheckState += new Infragistics.Win.CheckEditor.ValidateCheckStateHandler(this.chkUndoALP_ValidateCheckState);
            this.chkUndoALP.CheckedChanged += new System.EventHandler(this.chkUndoALP_CheckedChanged);
            // 
            // gbEventToLink
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.gbEventToLink.Appearance = appearance8;
            this.gbEventToLink.Controls.Add(this.lblCategoryWarning);
            this.gbEventToLink.Controls.Add(this.seCategory);
            this.gbEventToLink.Controls.Add(this.lblCategory);
            this.gbEventToLink.Controls.Add(this.cboControlBySchedule);
            this.gbEventToLink.Controls.Add(this.lblControlBySchedule);
            this.gbEventToLink.Controls.Add(this.cboDevice);
            this.gbEventToLink.Controls.Add(this.lblDevice);
            this.gbEventToLink.Controls.Add(this.cboEventName);
            this.gbEventToLink.Controls.Add(this.lblEventName);
            this.gbEventToLink.Location = new System.Drawing.Point(15, 81);
            this.gbEventToLink.Name = "gbEventToLink";
            this.fieldSecurityComponent.SetSecurityKey(this.gbEventToLink, "Event To Link");
            this.gbEventToLink.Size = new System.Drawing.Size(740, 69);
            this.gbEventToLink.TabIndex = 7;
            this.gbEventToLink.Text = "Event To Link";
            // 
            // lblCategoryWarning
            // 
            appearance10.ForeColor = System.Drawing.Color.Blue;
            this.lblCategoryWarning.Appearance = appearance10;
            this.lblCategoryWarning.Location = new System.Drawing.Point(515, 40);
            this.lblCategoryWarning.Name = "lblCategoryWarning";
            this.lblCategoryWarning.Size = new System.Drawing.Size(165, 29);
            this.lblCategoryWarning.TabIndex = 10;
            this.lblCategoryWarning.Text = "Links on badges having this category";
            // 
            // seCategory
            // 
            this.seCategory.Location = new System.Drawing.Point(446, 42);
            this.seCategory.MaxValue = 16;
            this.seCategory.MinValue = 0;
            this.seCategory.Name = "seCategory";
            this.seCategory.PromptChar = ' ';
            this.seCategory.Size = new System.Drawing.Size(66, 21);
            this.seCategory.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seCategory.TabIndex = 3;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(336, 43);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(53, 14);
            this.lblCategory.TabIndex = 9;
            this.lblCategory.Text = "Category:";
            // 
            // cboControlBySchedule
            // 
            this.cboControlBySchedule.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cboControlBySchedule.ContextMenuStrip = this.popTimezone;
            this.cboControlBySchedule.CustomPartitioning = false;
            this.cboControlBySchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboControlBySchedule.DtLookup = null;
            this.cboControlBySchedule.IncCount = false;
            this.cboControlBySchedule.Location = new System.Drawing.Point(446, 15);
            this.cboControlBySchedule.LookUpQuery = null;
            this.cboControlBySchedule.Name = "cboControlBySchedule";
            this.cboControlBySchedule.NoCaching = false;
            this.cboControlBySchedule.PageSize = 10;
            this.cboControlBySchedule.ParamList = null;
            this.cboControlBySchedule.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboControlBySchedule, "Control by Scvhedule");
            this.cboControlBySchedule.SetInLoading = null;
            this.cboControlBySchedule.ShowOverflowIndicator = true;
            this.cboControlBySchedule.Size = new System.Drawing.Size(234, 21);
            this.cboControlBySchedule.TabIndex = 2;
            // 
            // popTimezone
            // 
            this.popTimezone.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.popTimezone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowTimeSchedule});
            this.popTimezone.Name = "popTimezone";
            this.popTimezone.Size = new System.Drawing.Size(185, 26);
            // 
            // mnuShowTimeSchedule
            // 
            this.mnuShowTimeSchedule.Name = "mnuShowTimeSchedule";
            this.mnuShowTimeSchedule.Size = new System.Drawing.Size(184, 22);
            this.mnuShowTimeSchedule.Text = "Show Time Schedule";
            this.mnuShowTimeSchedule.Click += new System.EventHandler(this.mnuShowTimeSchedule_Click);
            // 
            // lblControlBySchedule
            // 
            this.lblControlBySchedule.AutoSize = true;
            this.lblControlBySchedule.Location = new System.Drawing.Point(336, 18);
            this.lblControlBySchedule.Name = "lblControlBySchedule";
            this.lblControlBySchedule.Size = new System.Drawing.Size(110, 14);
            this.lblControlBySchedule.TabIndex = 5;
            this.lblControlBySchedule.Text = "Control By Schedule:";
            // 
            // cboDevice
            // 
            this.cboDevice.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cboDevice.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboDevice.Location = new System.Drawing.Point(112, 40);
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.ShowOverflowIndicator = true;
            this.cboDevice.Size = new System.Drawing.Size(220, 21);
            this.cboDevice.TabIndex = 1;
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.Location = new System.Drawing.Point(5, 43);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(42, 14);
            this.lblDevice.TabIndex = 3;
            this.lblDevice.Text = "Device:";
            // 
            // cboEventName
            // 
            this.cboEventName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cboEventName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboEventName.Location = new System.Drawing.Point(112, 15);
            this.cboEventName.Name = "cboEventName";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventName, "Event Name");
            this.cboEventName.ShowOverflowIndicator = true;
            this.cboEventName.Size = new System.Drawing.Size(220, 21);
            this.cboEventName.TabIndex = 0;
            this.cboEventName.SelectionChanged += new System.EventHandler(this.uceEventName_SelectionChanged);
            // 
            // lblEventName
            // 
            this.lblEventName.AutoSize = true;
            this.lblEventName.Location = new System.Drawing.Point(5, 18);
            this.lblEventName.Name = "lblEventName";
            this.lblEventName.Size = new System.Drawing.Size(70, 14);
            this.lblEventName.TabIndex = 1;
            this.lblEventName.Text = "Event Name:";
            // 
            // btnAddPanel
            // 
            this.btnAddPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPanel.Location = new System.Drawing.Point(22, 3);
            this.btnAddPanel.Name = "btnAddPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.btnAddPanel, "Add Panel");
            this.btnAddPanel.Size = new System.Drawing.Size(84, 23);
            this.btnAddPanel.TabIndex = 6;
            this.btnAddPanel.Text = "Add Panel";
            this.btnAddPanel.Click += new System.EventHandler(this.ubAddPanel_Click);
            // 
            // btnRemovePanel
            // 
            this.btnRemovePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemovePanel.Location = new System.Drawing.Point(112, 5);
            this.btnRemovePanel.Name = "btnRemovePanel";
            this.fieldSecurityComponent.SetSecurityKey(this.btnRemovePanel, "Remove Panel");
            this.btnRemovePanel.Size = new System.Drawing.Size(89, 23);
            this.btnRemovePanel.TabIndex = 7;
            this.btnRemovePanel.Text = "Remove Panel";
            this.btnRemovePanel.Click += new System.EventHandler(this.ubRemovePanel_Click);
            // 
            // cboPanel
            // 
            this.cboPanel.CustomPartitioning = false;
            this.cboPanel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPanel.DtLookup = null;
            this.cboPanel.IncCount = false;
            this.cboPanel.Location = new System.Drawing.Point(65, 6);
            this.cboPanel.LookUpQuery = null;
            this.cboPanel.Name = "cboPanel";
            this.cboPanel.NoCaching = false;
            this.cboPanel.PageSize = 10;
            this.cboPanel.ParamList = null;
            this.cboPanel.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboPanel, "Panel");
            this.cboPanel.SetInLoading = null;
            this.cboPanel.Size = new System.Drawing.Size(229, 21);
            this.cboPanel.TabIndex = 0;
            this.cboPanel.ValueChanged += new System.EventHandler(this.cboPanel_ValueChanged);
            // 
            // tcDeviceControl
            // 
            this.tcDeviceControl.Controls.Add(this.tpRelayControl);
            this.tcDeviceControl.Controls.Add(this.tpReaderControl);
            this.tcDeviceControl.Controls.Add(this.tpInputControl);
            this.tcDeviceControl.Controls.Add(this.tpPersonnelControl);
            this.tcDeviceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDeviceControl.Location = new System.Drawing.Point(0, 14);
            this.tcDeviceControl.Name = "tcDeviceControl";
            this.tcDeviceControl.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tcDeviceControl.Size = new System.Drawing.Size(492, 175);
            this.tcDeviceControl.TabIndex = 8;
            ultraTab1.TabPage = this.tpRelayControl;
            ultraTab1.Text = "Relay Control";
            ultraTab2.TabPage = this.tpReaderControl;
            ultraTab2.Text = "Reader Control";
            ultraTab3.TabPage = this.tpInputControl;
            ultraTab3.Text = "Input Control";
            ultraTab4.TabPage = this.tpPersonnelControl;
            ultraTab4.Text = "Personnel Control";
            this.tcDeviceControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(488, 149);
            // 
            // cboALPToUndo
            // 
            this.cboALPToUndo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cboALPToUndo.CustomPartitioning = false;
            this.cboALPToUndo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboALPToUndo.DtLookup = null;
            this.cboALPToUndo.IncCount = false;
            this.cboALPToUndo.Location = new System.Drawing.Point(202, 59);
            this.cboALPToUndo.LookUpQuery = null;
            this.cboALPToUndo.Name = "cboALPToUndo";
            this.cboALPToUndo.NoCaching = false;
            this.cboALPToUndo.PageSize = 10;
            this.cboALPToUndo.ParamList = null;
            this.cboALPToUndo.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboALPToUndo, "ALP to Un-Do");
            this.cboALPToUndo.SetInLoading = null;
            this.cboALPToUndo.ShowOverflowIndicator = true;
            this.cboALPToUndo.Size = new System.Drawing.Size(236, 21);
            this.cboALPToUndo.TabIndex = 6;
            this.cboALPToUndo.ValueChanged += new System.EventHandler(this.cboALPToUndo_ValueChanged);
            // 
            // lblALPToUnDo
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.lblALPToUnDo.Appearance = appearance15;
            this.lblALPToUnDo.AutoSize = true;
            this.lblALPToUnDo.Location = new System.Drawing.Point(122, 62);
            this.lblALPToUnDo.Name = "lblALPToUnDo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblALPToUnDo, "ALP to Un-Do");
            this.lblALPToUnDo.Size = new System.Drawing.Size(74, 14);
            this.lblALPToUnDo.TabIndex = 14;
            this.lblALPToUnDo.Text = "ALP to Un-Do";
            // 
            // lblOutput
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.TextHAlignAsString = "Center";
            this.lblOutput.Appearance = appearance16;
            this.lblOutput.AutoSize = true;
            this.lblOutput.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblOutput.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOutput.Location = new System.Drawing.Point(0, 0);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(492, 14);
            this.lblOutput.TabIndex = 15;
            this.lblOutput.Text = "__ Output Control __";
            this.lblOutput.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // chkAlertResponse
            // 
            this.chkAlertResponse.BackColor = System.Drawing.Color.Transparent;
            this.chkAlertResponse.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAlertResponse.Location = new System.Drawing.Point(123, 33);
            this.chkAlertResponse.Name = "chkAlertResponse";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAlertResponse, "Alert Requires Response");
            this.chkAlertResponse.Size = new System.Drawing.Size(164, 20);
            this.chkAlertResponse.TabIndex = 4;
            this.chkAlertResponse.Text = "Alert Requires Response";
            // 
            // chkEnabled
            // 
            this.chkEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnabled.Location = new System.Drawing.Point(25, 32);
            this.chkEnabled.Name = "chkEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnabled, "Enabled");
            this.chkEnabled.Size = new System.Drawing.Size(86, 20);
            this.chkEnabled.TabIndex = 16;
            this.chkEnabled.Text = "Enabled";
            // 
            // cboManualControlPrivilege
            // 
            this.cboManualControlPrivilege.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboManualControlPrivilege.Location = new System.Drawing.Point(606, 35);
            this.cboManualControlPrivilege.LookUpQuery = null;
            this.cboManualControlPrivilege.MaxLimit = 0;
            this.cboManualControlPrivilege.Name = "cboManualControlPrivilege";
            this.fieldSecurityComponent.SetSecurityKey(this.cboManualControlPrivilege, "Manual Control Privilege");
            this.cboManualControlPrivilege.SetInLoading = null;
            this.cboManualControlPrivilege.Size = new System.Drawing.Size(139, 21);
            this.cboManualControlPrivilege.TabIndex = 32;
            // 
            // lblManualControlPrivilege
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            this.lblManualControlPrivilege.Appearance = appearance17;
            this.lblManualControlPrivilege.AutoSize = true;
            this.lblManualControlPrivilege.Location = new System.Drawing.Point(472, 38);
            this.lblManualControlPrivilege.Name = "lblManualControlPrivilege";
            this.fieldSecurityComponent.SetSecurityKey(this.lblManualControlPrivilege, "Manual Control Privilege");
            this.lblManualControlPrivilege.Size = new System.Drawing.Size(128, 14);
            this.lblManualControlPrivilege.TabIndex = 33;
            this.lblManualControlPrivilege.Text = "Manual Control Privilege";
            // 
            // splitContainerALink
            // 
            this.splitContainerALink.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerALink.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerALink.Location = new System.Drawing.Point(15, 177);
            this.splitContainerALink.Name = "splitContainerALink";
            // 
            // splitContainerALink.Panel1
            // 
            this.splitContainerALink.Panel1.Controls.Add(this.grdPanels);
            this.splitContainerALink.Panel1.Controls.Add(this.panelMasterBottom);
            // 
            // splitContainerALink.Panel2
            // 
            this.splitContainerALink.Panel2.Controls.Add(this.pnlOutputControl);
            this.fieldSecurityComponent.SetSecurityKey(this.splitContainerALink.Panel2, "Output Control");
            this.splitContainerALink.Size = new System.Drawing.Size(741, 189);
            this.splitContainerALink.SplitterDistance = 245;
            this.splitContainerALink.TabIndex = 34;
            // 
            // panelMasterBottom
            // 
            this.panelMasterBottom.Controls.Add(this.btnAddPanel);
            this.panelMasterBottom.Controls.Add(this.btnRemovePanel);
            this.panelMasterBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMasterBottom.Location = new System.Drawing.Point(0, 158);
            this.panelMasterBottom.Name = "panelMasterBottom";
            this.panelMasterBottom.Size = new System.Drawing.Size(245, 31);
            this.panelMasterBottom.TabIndex = 9;
            // 
            // pnlOutputControl
            // 
            this.pnlOutputControl.Controls.Add(this.tcDeviceControl);
            this.pnlOutputControl.Controls.Add(this.lblOutput);
            this.pnlOutputControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutputControl.Location = new System.Drawing.Point(0, 0);
            this.pnlOutputControl.Name = "pnlOutputControl";
            this.fieldSecurityComponent.SetSecurityKey(this.pnlOutputControl, "Output Control");
            this.pnlOutputControl.Size = new System.Drawing.Size(492, 189);
            this.pnlOutputControl.TabIndex = 16;
            // 
            // ActivityLinksView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "ActivityLinksView";
            this.Size = new System.Drawing.Size(764, 609);
            this.Controls.SetChildIndex(this.scMain, 0);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceName)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.cboRelays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboInputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategories)).EndInit();
            this.tpRelayControl.ResumeLayout(false);
            this.tpRelayControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRelays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRelays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPanels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPanels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRelays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtInputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtReaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCategoryCounters)).EndInit();
            this.tpReaderControl.ResumeLayout(false);
            this.tpReaderControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReaders)).EndInit();
            this.tpInputControl.ResumeLayout(false);
            this.tpInputControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdInputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsInputs)).EndInit();
            this.tpPersonnelControl.ResumeLayout(false);
            this.tpPersonnelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEnforcedAtReader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPanels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPersonnel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPersonnel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPanels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seProgNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAlertPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUndoALP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbEventToLink)).EndInit();
            this.gbEventToLink.ResumeLayout(false);
            this.gbEventToLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboControlBySchedule)).EndInit();
            this.popTimezone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcDeviceControl)).EndInit();
            this.tcDeviceControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboALPToUndo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertResponse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboManualControlPrivilege)).EndInit();
            this.splitContainerALink.Panel1.ResumeLayout(false);
            this.splitContainerALink.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerALink)).EndInit();
            this.splitContainerALink.ResumeLayout(false);
            this.panelMasterBottom.ResumeLayout(false);
            this.pnlOutputControl.ResumeLayout(false);
            this.pnlOutputControl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
