namespace VelriRex.GuardStation
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinDataSource;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinScrollBar;
    using Infragistics.Win.UltraWinStatusBar;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinToolbars;
    using VelriRex.Plugin.Common;

    public partial class GridViewControl : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("tblAlerts", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aSeqNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aClass");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aDescription");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aEDate", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aAckTStamp");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aPriority");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aBadge");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aFacNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aStatus");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aTag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventChangeType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aRespReq");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aPnlNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aPending");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aHasPhoto");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aCat");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aArch");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UTCDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UTCOffset");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("acaObjectID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aDeviceType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aDeviceNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aAckOpr");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aHasVideo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("aServerId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("alsObmelorConnection");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UTCAckTStamp");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridViewControl));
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
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpLiveEvents = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gridAlerts = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextpopMnuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acknowledgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acknowledgeAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAllExceptBadgeValidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTHISToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.respondToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRecordedVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showUsageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLiveVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorShowAutoAckAlert = new System.Windows.Forms.ToolStripSeparator();
            this.badgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorBadgeTag = new System.Windows.Forms.ToolStripSeparator();
            this.showAutoAcknowledgeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dsAlerts = new System.Data.DataSet();
            this.dataAlerts = new System.Data.DataTable();
            this.dataColSeqNo = new System.Data.DataColumn();
            this.dataColClass = new System.Data.DataColumn();
            this.dataColDescription = new System.Data.DataColumn();
            this.dataColEDate = new System.Data.DataColumn();
            this.dataColAckTStamp = new System.Data.DataColumn();
            this.dataColaName = new System.Data.DataColumn();
            this.dataColPriority = new System.Data.DataColumn();
            this.dataColBadge = new System.Data.DataColumn();
            this.dataColFacNo = new System.Data.DataColumn();
            this.dataColStatus = new System.Data.DataColumn();
            this.dataColTag = new System.Data.DataColumn();
            this.dataColAstaChange = new System.Data.DataColumn();
            this.dataColRespReq = new System.Data.DataColumn();
            this.dataColPnlNo = new System.Data.DataColumn();
            this.dataColNumber = new System.Data.DataColumn();
            this.dataColPending = new System.Data.DataColumn();
            this.dataColHasPhoto = new System.Data.DataColumn();
            this.dataColCat = new System.Data.DataColumn();
            this.dataColArch = new System.Data.DataColumn();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.tblEvents = new System.Data.DataTable();
            this.SeqNo = new System.Data.DataColumn();
            this.Description = new System.Data.DataColumn();
            this.aPnlNo = new System.Data.DataColumn();
            this.EDate = new System.Data.DataColumn();
            this.aStatus = new System.Data.DataColumn();
            this.FacNo = new System.Data.DataColumn();
            this.Badge = new System.Data.DataColumn();
            this.Class = new System.Data.DataColumn();
            this.aName = new System.Data.DataColumn();
            this.Arch = new System.Data.DataColumn();
            this.AckOpr = new System.Data.DataColumn();
            this.AckTStamp = new System.Data.DataColumn();
            this.Actions = new System.Data.DataColumn();
            this.RespReq = new System.Data.DataColumn();
            this.caObjectID = new System.Data.DataColumn();
            this.Tag = new System.Data.DataColumn();
            this.HasPhoto = new System.Data.DataColumn();
            this.HasVideo = new System.Data.DataColumn();
            this.Pending = new System.Data.DataColumn();
            this.UTCOffset = new System.Data.DataColumn();
            this.Priority = new System.Data.DataColumn();
            this.aDeviceNo = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn14 = new System.Data.DataColumn();
            this.dataColumn15 = new System.Data.DataColumn();
            this.tblOperators = new System.Data.DataTable();
            this.dataColumn12 = new System.Data.DataColumn();
            this.dataColumn13 = new System.Data.DataColumn();
            this.tblInstructions = new System.Data.DataTable();
            this.tpOffLineEvents = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdOffLineEvents = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagedDS = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this._AlertGridView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AlertGridView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AlertGridView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AlertGridView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.sbAlerts = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.tmrSounds = new System.Windows.Forms.Timer(this.components);
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.scAlertGrid = new System.Windows.Forms.SplitContainer();
            this.tbMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.bwAlertConnnection = new System.ComponentModel.BackgroundWorker();
            this.InstructionWindow = new Infragistics.Win.Misc.UltraDesktopAlert(this.components);
            this.fieldSecurityComponent1 = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
            ((System.Windows.Forms.Control)(this.tpLiveEvents)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAlerts)).BeginInit();
            this.contextpopMnuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsAlerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataAlerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOperators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblInstructions)).BeginInit();
            ((System.Windows.Forms.Control)(this.tpOffLineEvents)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOffLineEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagedDS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbAlerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scAlertGrid)).BeginInit();
            this.scAlertGrid.Panel1.SuspendLayout();
            this.scAlertGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).BeginInit();
            ((System.Windows.Forms.Control)(this.tbMain)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InstructionWindow)).BeginInit();
            this.SuspendLayout();
            // 
            // tpLiveEvents
            // 
            ((System.Windows.Forms.Control)(this.tpLiveEvents)).Controls.Add(this.gridAlerts);
            ((System.Windows.Forms.Control)(this.tpLiveEvents)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.tpLiveEvents)).Name = "tpLiveEvents";
            ((System.Windows.Forms.Control)(this.tpLiveEvents)).Size = new System.Drawing.Size(442, 216);
            // 
            // gridAlerts
            // 
            ((System.Windows.Forms.Control)(this.gridAlerts)).ContextMenuStrip = this.contextpopMnuMain;
            this.gridAlerts.DataMember = "tblAlerts";
            this.gridAlerts.DataSource = this.dsAlerts;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.gridAlerts.DisplayLayout.AddNewBox.Appearance = appearance1;
            this.gridAlerts.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance2.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance2.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.gridAlerts.DisplayLayout.AddNewBox.ButtonAppearance = appearance2;
            this.gridAlerts.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.gridAlerts.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            appearance3.BackColor = System.Drawing.Color.White;
            this.gridAlerts.DisplayLayout.Appearance = appearance3;
            this.gridAlerts.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn1.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn2.AutoSizeEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            ultraGridColumn2.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn2.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn2.Header.Caption = "Class";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 34;
            ultraGridColumn3.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn3.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 103;
            ultraGridColumn4.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FormattedText;
            ultraGridColumn4.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn4.Format = "MM/dd/yyyy hh:mm:ss tt";
            ultraGridColumn4.Header.Caption = "Date Time";
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.Width = 55;
            ultraGridColumn5.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FormattedText;
            ultraGridColumn5.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn5.Format = "MM/dd/yyyy hh:mm:ss tt";
            ultraGridColumn5.Header.Caption = "Acknowledge Time";
            ultraGridColumn5.Header.VisiblePosition = 5;
            ultraGridColumn5.Width = 33;
            ultraGridColumn6.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn6.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn6.Header.VisiblePosition = 3;
            ultraGridColumn6.Width = 48;
            ultraGridColumn7.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn7.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn7.Header.VisiblePosition = 7;
            ultraGridColumn7.Width = 27;
            ultraGridColumn8.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn8.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn8.Header.VisiblePosition = 8;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 9;
            ultraGridColumn9.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn9.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn9.Header.VisiblePosition = 9;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn9.Width = 9;
            ultraGridColumn10.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn10.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn10.Header.VisiblePosition = 10;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn10.Width = 9;
            ultraGridColumn11.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn11.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn11.Header.VisiblePosition = 11;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn12.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn12.Header.VisiblePosition = 12;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn12.Width = 23;
            ultraGridColumn13.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn13.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn13.Header.VisiblePosition = 13;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn14.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn14.Header.VisiblePosition = 14;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn15.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn15.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn15.Header.VisiblePosition = 15;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn16.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn16.AutoSizeEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn16.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn16.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn16.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn16.Header.VisiblePosition = 16;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn16.Width = 73;
            ultraGridColumn17.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn17.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn17.Header.VisiblePosition = 17;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn18.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn18.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn18.Header.VisiblePosition = 18;
            ultraGridColumn18.Hidden = true;
            ultraGridColumn19.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn19.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn19.Header.VisiblePosition = 19;
            ultraGridColumn19.Hidden = true;
            ultraGridColumn20.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FormattedText;
            ultraGridColumn20.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn20.Format = "MM/dd/yyyy hh:mm:ss tt";
            ultraGridColumn20.Header.VisiblePosition = 20;
            ultraGridColumn20.Hidden = true;
            ultraGridColumn20.Width = 85;
            ultraGridColumn21.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn21.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn21.Header.VisiblePosition = 21;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn21.Width = 128;
            ultraGridColumn22.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn22.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn22.Header.VisiblePosition = 22;
            ultraGridColumn22.Hidden = true;
            ultraGridColumn22.Width = 9;
            ultraGridColumn23.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn23.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn23.Header.VisiblePosition = 23;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn23.Width = 16;
            ultraGridColumn24.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn24.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn24.Header.VisiblePosition = 24;
            ultraGridColumn24.Hidden = true;
            ultraGridColumn24.Width = 17;
            ultraGridColumn25.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn25.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn25.Header.Caption = "Operator";
            ultraGridColumn25.Header.VisiblePosition = 6;
            ultraGridColumn25.Width = 40;
            ultraGridColumn26.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn26.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn26.Header.VisiblePosition = 25;
            ultraGridColumn26.Hidden = true;
            ultraGridColumn26.Width = 59;
            ultraGridColumn27.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn27.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn27.Header.VisiblePosition = 26;
            ultraGridColumn27.Hidden = true;
            ultraGridColumn27.Width = 88;
            ultraGridColumn28.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn28.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn28.Header.VisiblePosition = 27;
            ultraGridColumn28.Hidden = true;
            ultraGridColumn28.Width = 208;
            ultraGridColumn29.Format = "MM/dd/yyyy hh:mm:ss tt";
            ultraGridColumn29.Header.VisiblePosition = 28;
            ultraGridColumn29.Width = 81;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29});
            this.gridAlerts.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance4.FontData.Name = "Trebuchet MS";
            appearance4.FontData.SizeInPoints = 9F;
            appearance4.ForeColor = System.Drawing.Color.White;
            appearance4.TextHAlignAsString = "Center";
            this.gridAlerts.DisplayLayout.CaptionAppearance = appearance4;
            this.gridAlerts.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("gridAlerts.DisplayLayout.FixedHeaderOffImage")));
            this.gridAlerts.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("gridAlerts.DisplayLayout.FixedHeaderOnImage")));
            this.gridAlerts.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("gridAlerts.DisplayLayout.FixedRowOffImage")));
            this.gridAlerts.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("gridAlerts.DisplayLayout.FixedRowOnImage")));
            appearance5.FontData.BoldAsString = "True";
            appearance5.FontData.Name = "Trebuchet MS";
            appearance5.FontData.SizeInPoints = 10F;
            appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance5.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.gridAlerts.DisplayLayout.GroupByBox.Appearance = appearance5;
            this.gridAlerts.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.gridAlerts.DisplayLayout.LoadStyle = Infragistics.Win.UltraWinGrid.LoadStyle.LoadOnDemand;
            this.gridAlerts.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridAlerts.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.gridAlerts.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.gridAlerts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.gridAlerts.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            appearance7.FontData.Name = "Verdana";
            this.gridAlerts.DisplayLayout.Override.CellAppearance = appearance7;
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance8.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.gridAlerts.DisplayLayout.Override.CellButtonAppearance = appearance8;
            this.gridAlerts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.gridAlerts.DisplayLayout.Override.FilterCellAppearance = appearance9;
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance10.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.gridAlerts.DisplayLayout.Override.FilterClearButtonAppearance = appearance10;
            appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance11.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            this.gridAlerts.DisplayLayout.Override.FilterRowPromptAppearance = appearance11;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance12.FontData.BoldAsString = "True";
            appearance12.FontData.Name = "Trebuchet MS";
            appearance12.FontData.SizeInPoints = 10F;
            appearance12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance12.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance12.TextHAlignAsString = "Left";
            appearance12.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.gridAlerts.DisplayLayout.Override.HeaderAppearance = appearance12;
            this.gridAlerts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            this.gridAlerts.DisplayLayout.Override.RowAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.gridAlerts.DisplayLayout.Override.RowSelectorAppearance = appearance14;
            this.gridAlerts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.gridAlerts.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance15.BorderColor = System.Drawing.Color.Transparent;
            appearance15.ForeColor = System.Drawing.Color.Black;
            this.gridAlerts.DisplayLayout.Override.SelectedCellAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Transparent;
            appearance16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance16.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.gridAlerts.DisplayLayout.Override.SelectedRowAppearance = appearance16;
            this.gridAlerts.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridAlerts.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridAlerts.DisplayLayout.RowConnectorColor = System.Drawing.Color.Black;
            appearance17.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance17.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.Appearance = appearance17;
            appearance18.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance18.ImageBackground")));
            appearance18.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook1.AppearanceHorizontal = appearance18;
            appearance19.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance19.ImageBackground")));
            appearance19.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.AppearanceVertical = appearance19;
            appearance20.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance20.ImageBackground")));
            appearance20.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook1.TrackAppearanceHorizontal = appearance20;
            appearance21.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance21.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.TrackAppearanceVertical = appearance21;
            this.gridAlerts.DisplayLayout.ScrollBarLook = scrollBarLook1;
            ((System.Windows.Forms.Control)(this.gridAlerts)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.gridAlerts)).Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ((System.Windows.Forms.Control)(this.gridAlerts)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.gridAlerts)).Name = "gridAlerts";
            ((System.Windows.Forms.Control)(this.gridAlerts)).Size = new System.Drawing.Size(442, 216);
            ((System.Windows.Forms.Control)(this.gridAlerts)).TabIndex = 0;
            ((System.Windows.Forms.Control)(this.gridAlerts)).Text = "Pending Alerts";
            this.gridAlerts.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.gridAlerts.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridAlerts_InitializeRow);
            this.gridAlerts.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.gridAlerts_AfterSortChange);
            this.gridAlerts.BeforeSortChange += new Infragistics.Win.UltraWinGrid.BeforeSortChangeEventHandler(this.gridAlerts_BeforeSortChange);
            // 
            // contextpopMnuMain
            // 
            this.contextpopMnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterToolStripMenuItem,
            this.acknowledgeToolStripMenuItem,
            this.acknowledgeAllToolStripMenuItem1,
            this.showAllToolStripMenuItem,
            this.showAllExceptBadgeValidToolStripMenuItem,
            this.showTHISToolStripMenuItem,
            this.viewRecordToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.respondToolStripMenuItem,
            this.showRecordedVideoToolStripMenuItem,
            this.showUsageToolStripMenuItem,
            this.showLiveVideoToolStripMenuItem,
            this.toolStripSeparatorShowAutoAckAlert,
            this.badgeToolStripMenuItem,
            this.tagToolStripMenuItem,
            this.toolStripSeparatorBadgeTag,
            this.showAutoAcknowledgeAllToolStripMenuItem});
            this.contextpopMnuMain.Name = "contextpopMnuMain";
            this.contextpopMnuMain.Size = new System.Drawing.Size(227, 324);
            this.contextpopMnuMain.Opening += new System.ComponentModel.CancelEventHandler(this.contextpopMnuMain_Opening);
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Event;
            this.filterToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.filterToolStripMenuItem.Text = "Filter";
            this.filterToolStripMenuItem.Visible = false;
            // 
            // acknowledgeToolStripMenuItem
            // 
            this.acknowledgeToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Ack;
            this.acknowledgeToolStripMenuItem.Name = "acknowledgeToolStripMenuItem";
            this.acknowledgeToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.acknowledgeToolStripMenuItem.Text = "Acknowledge";
            this.acknowledgeToolStripMenuItem.Click += new System.EventHandler(this.acknowledgeToolStripMenuItem_Click);
            // 
            // acknowledgeAllToolStripMenuItem1
            // 
            this.acknowledgeAllToolStripMenuItem1.Image = global::VelriRex.GuardStation.Properties.Resources.AckAll;
            this.acknowledgeAllToolStripMenuItem1.Name = "acknowledgeAllToolStripMenuItem1";
            this.acknowledgeAllToolStripMenuItem1.Size = new System.Drawing.Size(226, 22);
            this.acknowledgeAllToolStripMenuItem1.Text = "Acknowledge All";
            this.acknowledgeAllToolStripMenuItem1.Click += new System.EventHandler(this.acknowledgeAllToolStripMenuItem1_Click);
            // 
            // showAllToolStripMenuItem
            // 
            this.showAllToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Grid;
            this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
            this.showAllToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.showAllToolStripMenuItem.Text = "Show All";
            this.showAllToolStripMenuItem.Click += new System.EventHandler(this.showAllToolStripMenuItem_Click);
            // 
            // showAllExceptBadgeValidToolStripMenuItem
            // 
            this.showAllExceptBadgeValidToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Grid;
            this.showAllExceptBadgeValidToolStripMenuItem.Name = "showAllExceptBadgeValidToolStripMenuItem";
            this.showAllExceptBadgeValidToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.showAllExceptBadgeValidToolStripMenuItem.Text = "Show All";
            this.showAllExceptBadgeValidToolStripMenuItem.Click += new System.EventHandler(this.showAllExceptBadgeValidToolStripMenuItem_Click);
            // 
            // showTHISToolStripMenuItem
            // 
            this.showTHISToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.BadgeFormat2;
            this.showTHISToolStripMenuItem.Name = "showTHISToolStripMenuItem";
            this.showTHISToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.showTHISToolStripMenuItem.Text = "Show This";
            this.showTHISToolStripMenuItem.Click += new System.EventHandler(this.showTHISToolStripMenuItem_Click);
            // 
            // viewRecordToolStripMenuItem
            // 
            this.viewRecordToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Info;
            this.viewRecordToolStripMenuItem.Name = "viewRecordToolStripMenuItem";
            this.viewRecordToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.viewRecordToolStripMenuItem.Text = "View Record";
            this.viewRecordToolStripMenuItem.Click += new System.EventHandler(this.viewRecordToolStripMenuItem_Click);
            // 
            // controlToolStripMenuItem
            // 
            this.controlToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Tools;
            this.controlToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.controlToolStripMenuItem.Text = "Control";
            this.controlToolStripMenuItem.Click += new System.EventHandler(this.controlToolStripMenuItem_Click);
            // 
            // respondToolStripMenuItem
            // 
            this.respondToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Event2;
            this.respondToolStripMenuItem.Name = "respondToolStripMenuItem";
            this.respondToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.respondToolStripMenuItem.Text = "Respond";
            this.respondToolStripMenuItem.Click += new System.EventHandler(this.respondToolStripMenuItem_Click);
            // 
            // showRecordedVideoToolStripMenuItem
            // 
            this.showRecordedVideoToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Dvr;
            this.showRecordedVideoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showRecordedVideoToolStripMenuItem.Name = "showRecordedVideoToolStripMenuItem";
            this.showRecordedVideoToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.showRecordedVideoToolStripMenuItem.Text = "Show Recorded Video";
            this.showRecordedVideoToolStripMenuItem.Click += new System.EventHandler(this.showRecordedVideoToolStripMenuItem_Click);
            // 
            // showUsageToolStripMenuItem
            // 
            this.showUsageToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Usage;
            this.showUsageToolStripMenuItem.Name = "showUsageToolStripMenuItem";
            this.showUsageToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.showUsageToolStripMenuItem.Text = "Show Usage";
            // 
            // showLiveVideoToolStripMenuItem
            // 
            this.showLiveVideoToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.cam;
            this.showLiveVideoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showLiveVideoToolStripMenuItem.Name = "showLiveVideoToolStripMenuItem";
            this.showLiveVideoToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.showLiveVideoToolStripMenuItem.Text = "Show Live Video";
            this.showLiveVideoToolStripMenuItem.Click += new System.EventHandler(this.showLiveVideoToolStripMenuItem_Click);
            // 
            // toolStripSeparatorShowAutoAckAlert
            // 
            this.toolStripSeparatorShowAutoAckAlert.Name = "toolStripSeparatorShowAutoAckAlert";
            this.toolStripSeparatorShowAutoAckAlert.Size = new System.Drawing.Size(223, 6);
            this.toolStripSeparatorShowAutoAckAlert.Visible = false;
            // 
            // badgeToolStripMenuItem
            // 
            this.badgeToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.Oper2;
            this.badgeToolStripMenuItem.Name = "badgeToolStripMenuItem";
            this.badgeToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.badgeToolStripMenuItem.Text = "Badge";
            this.badgeToolStripMenuItem.Visible = false;
            this.badgeToolStripMenuItem.Click += new System.EventHandler(this.badgeToolStripMenuItem_Click);
            // 
            // tagToolStripMenuItem
            // 
            this.tagToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.vechile;
            this.tagToolStripMenuItem.Name = "tagToolStripMenuItem";
            this.tagToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.tagToolStripMenuItem.Text = "Tag";
            this.tagToolStripMenuItem.Visible = false;
            this.tagToolStripMenuItem.Click += new System.EventHandler(this.tagToolStripMenuItem_Click);
            // 
            // toolStripSeparatorBadgeTag
            // 
            this.toolStripSeparatorBadgeTag.Name = "toolStripSeparatorBadgeTag";
            this.toolStripSeparatorBadgeTag.Size = new System.Drawing.Size(223, 6);
            // 
            // showAutoAcknowledgeAllToolStripMenuItem
            // 
            this.showAutoAcknowledgeAllToolStripMenuItem.Image = global::VelriRex.GuardStation.Properties.Resources.AckAll1;
            this.showAutoAcknowledgeAllToolStripMenuItem.Name = "showAutoAcknowledgeAllToolStripMenuItem";
            this.showAutoAcknowledgeAllToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.showAutoAcknowledgeAllToolStripMenuItem.Text = "Show Auto-Acknowledge All";
            this.showAutoAcknowledgeAllToolStripMenuItem.Visible = false;
            this.showAutoAcknowledgeAllToolStripMenuItem.Click += new System.EventHandler(this.showAutoAcknowledgeAllToolStripMenuItem_Click);
            // 
            // dsAlerts
            // 
            this.dsAlerts.DataSetName = "dsAlerts";
            this.dsAlerts.Tables.AddRange(new System.Data.DataTable[] {
            this.dataAlerts,
            this.tblEvents,
            this.tblOperators,
            this.tblInstructions});
            // 
            // dataAlerts
            // 
            this.dataAlerts.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColSeqNo,
            this.dataColClass,
            this.dataColDescription,
            this.dataColEDate,
            this.dataColAckTStamp,
            this.dataColaName,
            this.dataColPriority,
            this.dataColBadge,
            this.dataColFacNo,
            this.dataColStatus,
            this.dataColTag,
            this.dataColAstaChange,
            this.dataColRespReq,
            this.dataColPnlNo,
            this.dataColNumber,
            this.dataColPending,
            this.dataColHasPhoto,
            this.dataColCat,
            this.dataColArch,
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn10});
            this.dataAlerts.TableName = "tblAlerts";
            // 
            // dataColSeqNo
            // 
            this.dataColSeqNo.Caption = "SeqNo";
            this.dataColSeqNo.ColumnName = "aSeqNo";
            this.dataColSeqNo.DataType = typeof(System.Guid);
            // 
            // dataColClass
            // 
            this.dataColClass.Caption = "EventType";
            this.dataColClass.ColumnName = "aClass";
            // 
            // dataColDescription
            // 
            this.dataColDescription.Caption = "Description";
            this.dataColDescription.ColumnName = "aDescription";
            // 
            // dataColEDate
            // 
            this.dataColEDate.Caption = "EDate";
            this.dataColEDate.ColumnName = "aEDate";
            this.dataColEDate.DataType = typeof(System.DateTime);
            // 
            // dataColAckTStamp
            // 
            this.dataColAckTStamp.Caption = "AckTStamp";
            this.dataColAckTStamp.ColumnName = "aAckTStamp";
            this.dataColAckTStamp.DataType = typeof(System.DateTime);
            // 
            // dataColaName
            // 
            this.dataColaName.Caption = "Location";
            this.dataColaName.ColumnName = "aName";
            // 
            // dataColPriority
            // 
            this.dataColPriority.Caption = "Priority";
            this.dataColPriority.ColumnName = "aPriority";
            this.dataColPriority.DataType = typeof(int);
            // 
            // dataColBadge
            // 
            this.dataColBadge.Caption = "Badge";
            this.dataColBadge.ColumnName = "aBadge";
            this.dataColBadge.DataType = typeof(long);
            // 
            // dataColFacNo
            // 
            this.dataColFacNo.Caption = "Facility";
            this.dataColFacNo.ColumnName = "aFacNo";
            this.dataColFacNo.DataType = typeof(int);
            // 
            // dataColStatus
            // 
            this.dataColStatus.Caption = "Status";
            this.dataColStatus.ColumnName = "aStatus";
            this.dataColStatus.DataType = typeof(int);
            // 
            // dataColTag
            // 
            this.dataColTag.Caption = "Tag";
            this.dataColTag.ColumnName = "aTag";
            this.dataColTag.DataType = typeof(double);
            // 
            // dataColAstaChange
            // 
            this.dataColAstaChange.Caption = "AstaChange";
            this.dataColAstaChange.ColumnName = "EventChangeType";
            this.dataColAstaChange.DataType = typeof(int);
            // 
            // dataColRespReq
            // 
            this.dataColRespReq.Caption = "RespReq";
            this.dataColRespReq.ColumnName = "aRespReq";
            this.dataColRespReq.DataType = typeof(bool);
            // 
            // dataColPnlNo
            // 
            this.dataColPnlNo.Caption = "PanelNo";
            this.dataColPnlNo.ColumnName = "aPnlNo";
            this.dataColPnlNo.DataType = typeof(int);
            // 
            // dataColNumber
            // 
            this.dataColNumber.Caption = "Device";
            this.dataColNumber.ColumnName = "aNumber";
            this.dataColNumber.DataType = typeof(int);
            // 
            // dataColPending
            // 
            this.dataColPending.Caption = "Pending";
            this.dataColPending.ColumnName = "aPending";
            this.dataColPending.DataType = typeof(bool);
            // 
            // dataColHasPhoto
            // 
            this.dataColHasPhoto.Caption = "HasPhoto";
            this.dataColHasPhoto.ColumnName = "aHasPhoto";
            // 
            // dataColCat
            // 
            this.dataColCat.Caption = "Category";
            this.dataColCat.ColumnName = "aCat";
            this.dataColCat.DataType = typeof(int);
            // 
            // dataColArch
            // 
            this.dataColArch.Caption = "Responses";
            this.dataColArch.ColumnName = "aArch";
            this.dataColArch.DataType = typeof(int);
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "UTCDate";
            this.dataColumn1.DataType = typeof(System.DateTime);
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "UTCOffset";
            this.dataColumn2.DataType = typeof(int);
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "acaObjectID";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "aDeviceType";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "aDeviceNo";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "aAckOpr";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "aHasVideo";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "aServerId";
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "alsObmelorConnection";
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "UTCAckTStamp";
            this.dataColumn10.DataType = typeof(System.DateTime);
            // 
            // tblEvents
            // 
            this.tblEvents.Columns.AddRange(new System.Data.DataColumn[] {
            this.SeqNo,
            this.Description,
            this.aPnlNo,
            this.EDate,
            this.aStatus,
            this.FacNo,
            this.Badge,
            this.Class,
            this.aName,
            this.Arch,
            this.AckOpr,
            this.AckTStamp,
            this.Actions,
            this.RespReq,
            this.caObjectID,
            this.Tag,
            this.HasPhoto,
            this.HasVideo,
            this.Pending,
            this.UTCOffset,
            this.Priority,
            this.aDeviceNo,
            this.dataColumn11,
            this.dataColumn14,
            this.dataColumn15});
            this.tblEvents.TableName = "tblEvents";
            // 
            // SeqNo
            // 
            this.SeqNo.ColumnName = "aSeqNo";
            // 
            // Description
            // 
            this.Description.ColumnName = "aDescription";
            // 
            // aPnlNo
            // 
            this.aPnlNo.ColumnName = "aPnlNo";
            // 
            // EDate
            // 
            this.EDate.ColumnName = "aEDate";
            this.EDate.DataType = typeof(System.DateTime);
            // 
            // aStatus
            // 
            this.aStatus.ColumnName = "aStatus";
            // 
            // FacNo
            // 
            this.FacNo.ColumnName = "aFacno";
            // 
            // Badge
            // 
            this.Badge.ColumnName = "aBadge";
            // 
            // Class
            // 
            this.Class.ColumnName = "aClass";
            // 
            // aName
            // 
            this.aName.ColumnName = "aName";
            // 
            // Arch
            // 
            this.Arch.ColumnName = "aArch";
            // 
            // AckOpr
            // 
            this.AckOpr.ColumnName = "Operator";
            // 
            // AckTStamp
            // 
            this.AckTStamp.ColumnName = "aAckTStamp";
            this.AckTStamp.DataType = typeof(System.DateTime);
            // 
            // Actions
            // 
            this.Actions.ColumnName = "Actions";
            // 
            // RespReq
            // 
            this.RespReq.ColumnName = "aRespReq";
            // 
            // caObjectID
            // 
            this.caObjectID.ColumnName = "acaObjectID";
            // 
            // Tag
            // 
            this.Tag.ColumnName = "aTag";
            // 
            // HasPhoto
            // 
            this.HasPhoto.ColumnName = "aHasPhoto";
            // 
            // HasVideo
            // 
            this.HasVideo.ColumnName = "aHasVideo";
            // 
            // Pending
            // 
            this.Pending.ColumnName = "aPending";
            // 
            // UTCOffset
            // 
            this.UTCOffset.ColumnName = "UTCOffset";
            // 
            // Priority
            // 
            this.Priority.ColumnName = "aPriority";
            // 
            // aDeviceNo
            // 
            this.aDeviceNo.ColumnName = "aNumber";
            // 
            // dataColumn11
            // 
            this.dataColumn11.Caption = "Cat";
            this.dataColumn11.ColumnName = "aCat";
            // 
            // dataColumn14
            // 
            this.dataColumn14.ColumnName = "UTCDate";
            this.dataColumn14.DataType = typeof(System.DateTime);
            // 
            // dataColumn15
            // 
            this.dataColumn15.ColumnName = "UTCAckTStamp";
            this.dataColumn15.DataType = typeof(System.DateTime);
            // 
            // tblOperators
            // 
            this.tblOperators.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn12,
            this.dataColumn13});
            this.tblOperators.TableName = "tblOperators";
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "OperatorID";
            // 
            // dataColumn13
            // 
            this.dataColumn13.ColumnName = "OperatorName";
            // 
            // tblInstructions
            // 
            this.tblInstructions.TableName = "tblInstructions";
            // 
            // tpOffLineEvents
            // 
            ((System.Windows.Forms.Control)(this.tpOffLineEvents)).Controls.Add(this.grdOffLineEvents);
            ((System.Windows.Forms.Control)(this.tpOffLineEvents)).Location = new System.Drawing.Point(-10000, -10000);
            ((System.Windows.Forms.Control)(this.tpOffLineEvents)).Name = "tpOffLineEvents";
            ((System.Windows.Forms.Control)(this.tpOffLineEvents)).Size = new System.Drawing.Size(442, 216);
            // 
            // grdOffLineEvents
            // 
            this.pagedDS.CellDataRequested += new Infragistics.Win.UltraWinDataSource.CellDataRequestedEventHandler(this.pagedDS_CellDataRequested);
            appearance22.BackColor = System.Drawing.Color.White;
            appearance22.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdOffLineEvents.DisplayLayout.AddNewBox.Appearance = appearance22;
            this.grdOffLineEvents.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance23.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance23.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance23.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdOffLineEvents.DisplayLayout.AddNewBox.ButtonAppearance = appearance23;
            this.grdOffLineEvents.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdOffLineEvents.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            appearance24.BackColor = System.Drawing.Color.White;
            this.grdOffLineEvents.DisplayLayout.Appearance = appearance24;
            this.grdOffLineEvents.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance25.FontData.Name = "Trebuchet MS";
            appearance25.FontData.SizeInPoints = 9F;
            appearance25.ForeColor = System.Drawing.Color.White;
            appearance25.TextHAlignAsString = "Center";
            this.grdOffLineEvents.DisplayLayout.CaptionAppearance = appearance25;
            this.grdOffLineEvents.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdOffLineEvents.DisplayLayout.FixedHeaderOffImage")));
            this.grdOffLineEvents.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdOffLineEvents.DisplayLayout.FixedHeaderOnImage")));
            this.grdOffLineEvents.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdOffLineEvents.DisplayLayout.FixedRowOffImage")));
            this.grdOffLineEvents.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdOffLineEvents.DisplayLayout.FixedRowOnImage")));
            appearance26.FontData.BoldAsString = "True";
            appearance26.FontData.Name = "Trebuchet MS";
            appearance26.FontData.SizeInPoints = 10F;
            appearance26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance26.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance26.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdOffLineEvents.DisplayLayout.GroupByBox.Appearance = appearance26;
            this.grdOffLineEvents.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdOffLineEvents.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdOffLineEvents.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdOffLineEvents.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdOffLineEvents.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.grdOffLineEvents.DisplayLayout.Override.CardAreaAppearance = appearance27;
            appearance28.BorderColor = System.Drawing.Color.Transparent;
            appearance28.FontData.Name = "Verdana";
            this.grdOffLineEvents.DisplayLayout.Override.CellAppearance = appearance28;
            appearance29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance29.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance29.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdOffLineEvents.DisplayLayout.Override.CellButtonAppearance = appearance29;
            this.grdOffLineEvents.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdOffLineEvents.DisplayLayout.Override.FilterCellAppearance = appearance30;
            appearance31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance31.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdOffLineEvents.DisplayLayout.Override.FilterClearButtonAppearance = appearance31;
            appearance32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance32.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            this.grdOffLineEvents.DisplayLayout.Override.FilterRowPromptAppearance = appearance32;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance33.FontData.BoldAsString = "True";
            appearance33.FontData.Name = "Trebuchet MS";
            appearance33.FontData.SizeInPoints = 10F;
            appearance33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance33.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance33.TextHAlignAsString = "Left";
            appearance33.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdOffLineEvents.DisplayLayout.Override.HeaderAppearance = appearance33;
            this.grdOffLineEvents.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance34.BackColor = System.Drawing.Color.White;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            this.grdOffLineEvents.DisplayLayout.Override.RowAppearance = appearance34;
            appearance35.BackColor = System.Drawing.Color.Transparent;
            this.grdOffLineEvents.DisplayLayout.Override.RowSelectorAppearance = appearance35;
            this.grdOffLineEvents.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdOffLineEvents.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance36.BorderColor = System.Drawing.Color.Transparent;
            appearance36.ForeColor = System.Drawing.Color.Black;
            this.grdOffLineEvents.DisplayLayout.Override.SelectedCellAppearance = appearance36;
            appearance37.BorderColor = System.Drawing.Color.Transparent;
            appearance37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance37.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance37.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdOffLineEvents.DisplayLayout.Override.SelectedRowAppearance = appearance37;
            this.grdOffLineEvents.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdOffLineEvents.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdOffLineEvents.DisplayLayout.RowConnectorColor = System.Drawing.Color.Black;
            appearance38.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance38.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.Appearance = appearance38;
            appearance39.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance39.ImageBackground")));
            appearance39.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook2.AppearanceHorizontal = appearance39;
            appearance40.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance40.ImageBackground")));
            appearance40.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance40.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.AppearanceVertical = appearance40;
            appearance41.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance41.ImageBackground")));
            appearance41.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook2.TrackAppearanceHorizontal = appearance41;
            appearance42.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance42.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.TrackAppearanceVertical = appearance42;
            this.grdOffLineEvents.DisplayLayout.ScrollBarLook = scrollBarLook2;
            ((System.Windows.Forms.Control)(this.grdOffLineEvents)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.grdOffLineEvents)).Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ((System.Windows.Forms.Control)(this.grdOffLineEvents)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.grdOffLineEvents)).Name = "grdOffLineEvents";
            ((System.Windows.Forms.Control)(this.grdOffLineEvents)).Size = new System.Drawing.Size(442, 216);
            ((System.Windows.Forms.Control)(this.grdOffLineEvents)).TabIndex = 1;
            ((System.Windows.Forms.Control)(this.grdOffLineEvents)).Text = "Pending Alerts";
            this.grdOffLineEvents.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _AlertGridView_Toolbars_Dock_Area_Left
            // 
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Left)).AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Left)).BackColor = System.Drawing.Color.White;
            this._AlertGridView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Left)).ForeColor = System.Drawing.SystemColors.ControlText;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Left)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Left)).Name = "_AlertGridView_Toolbars_Dock_Area_Left";
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Left)).Size = new System.Drawing.Size(0, 216);
            // 
            // _AlertGridView_Toolbars_Dock_Area_Right
            // 
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Right)).AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Right)).BackColor = System.Drawing.Color.White;
            this._AlertGridView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Right)).ForeColor = System.Drawing.SystemColors.ControlText;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Right)).Location = new System.Drawing.Point(634, 0);
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Right)).Name = "_AlertGridView_Toolbars_Dock_Area_Right";
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Right)).Size = new System.Drawing.Size(0, 216);
            // 
            // _AlertGridView_Toolbars_Dock_Area_Top
            // 
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Top)).AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Top)).BackColor = System.Drawing.Color.White;
            this._AlertGridView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Top)).ForeColor = System.Drawing.SystemColors.ControlText;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Top)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Top)).Name = "_AlertGridView_Toolbars_Dock_Area_Top";
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Top)).Size = new System.Drawing.Size(634, 0);
            // 
            // _AlertGridView_Toolbars_Dock_Area_Bottom
            // 
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Bottom)).AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Bottom)).BackColor = System.Drawing.Color.White;
            this._AlertGridView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Bottom)).ForeColor = System.Drawing.SystemColors.ControlText;
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Bottom)).Location = new System.Drawing.Point(0, 216);
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Bottom)).Name = "_AlertGridView_Toolbars_Dock_Area_Bottom";
            ((System.Windows.Forms.Control)(this._AlertGridView_Toolbars_Dock_Area_Bottom)).Size = new System.Drawing.Size(634, 0);
            // 
            // sbAlerts
            // 
            this.sbAlerts.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
            this.sbAlerts.BorderStylePanel = Infragistics.Win.UIElementBorderStyle.Raised;
            ((System.Windows.Forms.Control)(this.sbAlerts)).Location = new System.Drawing.Point(0, 216);
            ((System.Windows.Forms.Control)(this.sbAlerts)).Name = "sbAlerts";
            this.sbAlerts.Padding = new Infragistics.Win.UltraWinStatusBar.UIElementMargins(0, 1, 0, 0);
            appearance43.Image = global::VelriRex.GuardStation.Properties.Resources.BadgeFormat2;
            ultraStatusPanel1.Appearance = appearance43;
            ultraStatusPanel1.Text = "Pending Alert Count:";
            ultraStatusPanel1.Width = 130;
            ultraStatusPanel2.Key = "1";
            ultraStatusPanel2.Tag = 0;
            ultraStatusPanel2.Text = "0";
            appearance44.Image = global::VelriRex.GuardStation.Properties.Resources.Info;
            ultraStatusPanel3.Appearance = appearance44;
            ultraStatusPanel3.Text = "Connected";
            ultraStatusPanel3.Width = 200;
            ultraStatusPanel4.Width = 300;
            this.sbAlerts.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4});
            ((System.Windows.Forms.Control)(this.sbAlerts)).Size = new System.Drawing.Size(634, 22);
            ((System.Windows.Forms.Control)(this.sbAlerts)).TabIndex = 5;
            this.sbAlerts.UseAppStyling = false;
            this.sbAlerts.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.sbAlerts.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
            // 
            // tmrSounds
            // 
            this.tmrSounds.Interval = 1000;
            this.tmrSounds.Tick += new System.EventHandler(this.tmrSounds_Tick);
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.scAlertGrid);
            this.scMain.Size = new System.Drawing.Size(634, 216);
            this.scMain.SplitterDistance = 105;
            this.scMain.TabIndex = 6;
            // 
            // scAlertGrid
            // 
            this.scAlertGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scAlertGrid.Location = new System.Drawing.Point(0, 0);
            this.scAlertGrid.Name = "scAlertGrid";
            // 
            // scAlertGrid.Panel1
            // 
            this.scAlertGrid.Panel1.Controls.Add(this.tbMain);
            this.scAlertGrid.Size = new System.Drawing.Size(525, 216);
            this.scAlertGrid.SplitterDistance = 442;
            this.scAlertGrid.TabIndex = 0;
            // 
            // tbMain
            // 
            ((System.Windows.Forms.Control)(this.tbMain)).Controls.Add(this.ultraTabSharedControlsPage1);
            ((System.Windows.Forms.Control)(this.tbMain)).Controls.Add(this.tpLiveEvents);
            ((System.Windows.Forms.Control)(this.tbMain)).Controls.Add(this.tpOffLineEvents);
            ((System.Windows.Forms.Control)(this.tbMain)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.tbMain)).Location = new System.Drawing.Point(0, 0);
            this.tbMain.Name = "tbMain";
            this.tbMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ((System.Windows.Forms.Control)(this.tbMain)).Size = new System.Drawing.Size(442, 216);
            this.tbMain.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Mixed;
            ((System.Windows.Forms.Control)(this.tbMain)).TabIndex = 1;
            ultraTab1.TabPage = this.tpLiveEvents;
            ultraTab1.Text = "Pending Alerts";
            ultraTab2.TabPage = this.tpOffLineEvents;
            ultraTab2.Text = "Offline Events";
            this.tbMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tbMain.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tbMain_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            ((System.Windows.Forms.Control)(this.ultraTabSharedControlsPage1)).Location = new System.Drawing.Point(-10000, -10000);
            ((System.Windows.Forms.Control)(this.ultraTabSharedControlsPage1)).Name = "ultraTabSharedControlsPage1";
            ((System.Windows.Forms.Control)(this.ultraTabSharedControlsPage1)).Size = new System.Drawing.Size(442, 216);
            // 
            // bwAlertConnnection
            // 
            this.bwAlertConnnection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAlertConnnection_DoWork);
            // 
            // InstructionWindow
            // 
            this.InstructionWindow.AllowMove = Infragistics.Win.DefaultableBoolean.True;
            this.InstructionWindow.AutoClose = Infragistics.Win.DefaultableBoolean.False;
            this.InstructionWindow.TreatCaptionAsLink = Infragistics.Win.DefaultableBoolean.False;
            this.InstructionWindow.DesktopAlertClosed += new Infragistics.Win.Misc.DesktopAlertClosedHandler(this.InstructionWindow_DesktopAlertClosed);
            // 
            // fieldSecurityComponent1
            // 
            this.fieldSecurityComponent1.AddingNew = false;
            this.fieldSecurityComponent1.ScreenKey = "";
            // 
            // GridViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.scMain);
            this.Controls.Add(this._AlertGridView_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._AlertGridView_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._AlertGridView_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._AlertGridView_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.sbAlerts);
            this.Name = "GridViewControl";
            this.Size = new System.Drawing.Size(634, 238);
            ((System.Windows.Forms.Control)(this.tpLiveEvents)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAlerts)).EndInit();
            this.contextpopMnuMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsAlerts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataAlerts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOperators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblInstructions)).EndInit();
            ((System.Windows.Forms.Control)(this.tpOffLineEvents)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOffLineEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagedDS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbAlerts)).EndInit();
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.scAlertGrid.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scAlertGrid)).EndInit();
            this.scAlertGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).EndInit();
            ((System.Windows.Forms.Control)(this.tbMain)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InstructionWindow)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpLiveEvents;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridAlerts;
        private System.Windows.Forms.ContextMenuStrip contextpopMnuMain;
        private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acknowledgeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acknowledgeAllToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem showAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAllExceptBadgeValidToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTHISToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem respondToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showRecordedVideoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showUsageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLiveVideoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorShowAutoAckAlert;
        private System.Windows.Forms.ToolStripMenuItem badgeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorBadgeTag;
        private System.Windows.Forms.ToolStripMenuItem showAutoAcknowledgeAllToolStripMenuItem;
        private System.Data.DataSet dsAlerts;
        private System.Data.DataTable dataAlerts;
        private System.Data.DataColumn dataColSeqNo;
        private System.Data.DataColumn dataColClass;
        private System.Data.DataColumn dataColDescription;
        private System.Data.DataColumn dataColEDate;
        private System.Data.DataColumn dataColAckTStamp;
        private System.Data.DataColumn dataColaName;
        private System.Data.DataColumn dataColPriority;
        private System.Data.DataColumn dataColBadge;
        private System.Data.DataColumn dataColFacNo;
        private System.Data.DataColumn dataColStatus;
        private System.Data.DataColumn dataColTag;
        private System.Data.DataColumn dataColAstaChange;
        private System.Data.DataColumn dataColRespReq;
        private System.Data.DataColumn dataColPnlNo;
        private System.Data.DataColumn dataColNumber;
        private System.Data.DataColumn dataColPending;
        private System.Data.DataColumn dataColHasPhoto;
        private System.Data.DataColumn dataColCat;
        private System.Data.DataColumn dataColArch;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn9;
        private System.Data.DataColumn dataColumn10;
        private System.Data.DataTable tblEvents;
        private System.Data.DataColumn SeqNo;
        private System.Data.DataColumn Description;
        private System.Data.DataColumn aPnlNo;
        private System.Data.DataColumn EDate;
        private System.Data.DataColumn aStatus;
        private System.Data.DataColumn FacNo;
        private System.Data.DataColumn Badge;
        private System.Data.DataColumn Class;
        private System.Data.DataColumn aName;
        private System.Data.DataColumn Arch;
        private System.Data.DataColumn AckOpr;
        private System.Data.DataColumn AckTStamp;
        private System.Data.DataColumn Actions;
        private System.Data.DataColumn RespReq;
        private System.Data.DataColumn caObjectID;
        private System.Data.DataColumn Tag;
        private System.Data.DataColumn HasPhoto;
        private System.Data.DataColumn HasVideo;
        private System.Data.DataColumn Pending;
        private System.Data.DataColumn UTCOffset;
        private System.Data.DataColumn Priority;
        private System.Data.DataColumn aDeviceNo;
        private System.Data.DataColumn dataColumn11;
        private System.Data.DataColumn dataColumn14;
        private System.Data.DataColumn dataColumn15;
        private System.Data.DataTable tblOperators;
        private System.Data.DataColumn dataColumn12;
        private System.Data.DataColumn dataColumn13;
        private System.Data.DataTable tblInstructions;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpOffLineEvents;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdOffLineEvents;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource pagedDS;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AlertGridView_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AlertGridView_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AlertGridView_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AlertGridView_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbAlerts;
        private System.Windows.Forms.Timer tmrSounds;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.SplitContainer scAlertGrid;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tbMain;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.ComponentModel.BackgroundWorker bwAlertConnnection;
        private Infragistics.Win.Misc.UltraDesktopAlert InstructionWindow;
        private VelriRex.Plugin.Common.FieldSecurityComponent fieldSecurityComponent1;
    }
}
