using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace VelriRex.OperatorManagement
{
    public partial class OperatorManagementView : PluginGridNoNameTabBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorManagementView));
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();

            this.tpPersonal = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelOpeartor2 = new System.Windows.Forms.Panel();
            this.gbPersonal = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkEnableSMS = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboSMS = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboSMSProvider = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblSMSProvider = new Infragistics.Win.Misc.UltraLabel();
            this.chkEmail = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboEmail = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblEmail = new Infragistics.Win.Misc.UltraLabel();
            this.TxtEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.chkEnablePaging = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtPhoneNo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnImport = new Infragistics.Win.Misc.UltraButton();
            this.gboSNPP = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboProvider = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblProvider = new Infragistics.Win.Misc.UltraLabel();
            this.txtPager = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPager = new Infragistics.Win.Misc.UltraLabel();
            this.lblPhoneNo = new Infragistics.Win.Misc.UltraLabel();
            this.txtLastName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblLastName = new Infragistics.Win.Misc.UltraLabel();
            this.txtFirstName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblFirstName = new Infragistics.Win.Misc.UltraLabel();
            this.tpPartitions = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.scPartitions = new System.Windows.Forms.SplitContainer();
            this.grdAvailablePartitions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dsOperators = new System.Data.DataSet();
            this.tblOperators = new System.Data.DataTable();
            this.tblAvailablePartitions = new System.Data.DataTable();
            this.tblAssignedPartitions = new System.Data.DataTable();
            this.tblScreens = new System.Data.DataTable();
            this.tblScreenObjects = new System.Data.DataTable();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.lbAvailablePartitions = new System.Windows.Forms.ListBox();
            this.scAssignedPartitions = new System.Windows.Forms.SplitContainer();
            this.btnRemove = new Infragistics.Win.Misc.UltraButton();
            this.btnAdd = new Infragistics.Win.Misc.UltraButton();
            this.grdAssignedPartitions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lbAssignedPartitions = new System.Windows.Forms.ListBox();
            this.tbPartitions = new System.Windows.Forms.ToolStrip();
            this.tbAvailablePartitions = new System.Windows.Forms.ToolStripLabel();
            this.tbAssignedPartitions = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSetupPartition = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRoles = new System.Windows.Forms.ToolStripButton();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.scScreenPrivileges = new System.Windows.Forms.SplitContainer();
            this.tvprivileges1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.grpbxPrivileges = new Infragistics.Win.Misc.UltraGroupBox();
            this.opPrivilegeLevelControl = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.lblPriInfo = new System.Windows.Forms.Label();
            this.opPrivilegeLevel = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.tpEventViewing = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboEventViewing = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.seEventCount = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuShowPartition = new System.Windows.Forms.ToolStripMenuItem();
            this.tpPrivileges = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.scPrivMain = new System.Windows.Forms.SplitContainer();
            this.grdScreens = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.scPrivContent = new System.Windows.Forms.SplitContainer();
            this.grdScreenObjects = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.opAccessLevel = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.tbPrivileges = new System.Windows.Forms.ToolStrip();
            this.tsAvailable = new System.Windows.Forms.ToolStripLabel();
            this.tsAssigned = new System.Windows.Forms.ToolStripLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.gboLoginInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblInfo = new Infragistics.Win.Misc.UltraLabel();
            this.lblManualControlPrivilege = new Infragistics.Win.Misc.UltraLabel();
            this.clbPrivileges = new System.Windows.Forms.CheckedListBox();
            this.chkDisableLogoff = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnInvalidatePassword = new Infragistics.Win.Misc.UltraButton();
            this.cboRole = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblRole = new Infragistics.Win.Misc.UltraLabel();
            this.txtOperatorID = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblAutoAckmin = new Infragistics.Win.Misc.UltraLabel();
            this.lblLogoffmin = new Infragistics.Win.Misc.UltraLabel();
            this.seAutoAckTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.seLogoffTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblAutoAcktime = new Infragistics.Win.Misc.UltraLabel();
            this.lblLogoffTime = new Infragistics.Win.Misc.UltraLabel();
            this.chkLegacyMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtConfirmPwd = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblConfirmPwd = new Infragistics.Win.Misc.UltraLabel();
            this.chkAdmin = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPassword = new Infragistics.Win.Misc.UltraLabel();
            this.chkEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtLoginName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblLoginName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdAssignedPartitions1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.toolStripPartitions = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripCboBxAvailabePartitions = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.panelOperator = new System.Windows.Forms.Panel();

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
            this.tpPersonal.SuspendLayout();
            this.panelOpeartor2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbPersonal)).BeginInit();
            this.gbPersonal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableSMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboSMS)).BeginInit();
            this.gboSMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSMSProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboEmail)).BeginInit();
            this.gboEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEmailAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePaging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhoneNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboSNPP)).BeginInit();
            this.gboSNPP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName)).BeginInit();
            this.tpPartitions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scPartitions)).BeginInit();
            this.scPartitions.Panel1.SuspendLayout();
            this.scPartitions.Panel2.SuspendLayout();
            this.scPartitions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailablePartitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOperators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOperators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAvailablePartitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAssignedPartitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblScreens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblScreenObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scAssignedPartitions)).BeginInit();
            this.scAssignedPartitions.Panel1.SuspendLayout();
            this.scAssignedPartitions.Panel2.SuspendLayout();
            this.scAssignedPartitions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedPartitions)).BeginInit();
            this.tbPartitions.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scScreenPrivileges)).BeginInit();
            this.scScreenPrivileges.Panel1.SuspendLayout();
            this.scScreenPrivileges.Panel2.SuspendLayout();
            this.scScreenPrivileges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvprivileges1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpbxPrivileges)).BeginInit();
            this.grpbxPrivileges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opPrivilegeLevelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opPrivilegeLevel)).BeginInit();
            this.tpEventViewing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboEventViewing)).BeginInit();
            this.gboEventViewing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seEventCount)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tpPrivileges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scPrivMain)).BeginInit();
            this.scPrivMain.Panel1.SuspendLayout();
            this.scPrivMain.Panel2.SuspendLayout();
            this.scPrivMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdScreens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scPrivContent)).BeginInit();
            this.scPrivContent.Panel1.SuspendLayout();
            this.scPrivContent.Panel2.SuspendLayout();
            this.scPrivContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdScreenObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opAccessLevel)).BeginInit();
            this.tbPrivileges.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboLoginInfo)).BeginInit();
            this.gboLoginInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableLogoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOperatorID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutoAckTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seLogoffTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLegacyMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoginName)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedPartitions1)).BeginInit();
            this.toolStripPartitions.SuspendLayout();
            this.panelOperator.SuspendLayout();
            this.SuspendLayout();
            //
            // scMain
            //
            this.scMain.Size = new System.Drawing.Size(822, 566);
            this.scMain.SplitterDistance = 216;
            //
            // caGrid
            //
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance3;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance4.FontData.BoldAsString = "True";
            appearance4.FontData.Name = "Arial";
            appearance4.FontData.SizeInPoints = 9F;
            appearance4.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance4;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance5.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance5;
            appearance6.FontData.SizeInPoints = 9F;
            appearance6.ForeColorDisabled = System.Drawing.Color.Black;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance6;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Size = new System.Drawing.Size(822, 216);
            //
            // pnlCenter
            //
            this.pnlCenter.Size = new System.Drawing.Size(822, 346);
            //
            // tcMain
            //
            this.tcMain.Controls.Add(this.tpPersonal);
            this.tcMain.Controls.Add(this.tpPartitions);
            this.tcMain.Controls.Add(this.ultraTabPageControl3);
            this.tcMain.Controls.Add(this.tpEventViewing);
            this.tcMain.Size = new System.Drawing.Size(822, 346);
            this.tcMain.TabPageMargins.ForceSerialization = true;

            ultraTab1.Key = "Personal";
            ultraTab1.TabPage = this.tpPersonal;
            ultraTab1.Text = "Personal";

            ultraTab2.Key = "Partitions";
            ultraTab2.TabPage = this.tpPartitions;
            ultraTab2.Text = "Partitions";

            ultraTab3.Key = "Privileges";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Privileges";

            ultraTab4.Key = "EventViewing";
            ultraTab4.TabPage = this.tpEventViewing;
            ultraTab4.Text = "Event Viewing";

            this.tcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { ultraTab1, ultraTab2, ultraTab3, ultraTab4 });
            this.tcMain.Controls.SetChildIndex(this.tpEventViewing, 0);
            this.tcMain.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            this.tcMain.Controls.SetChildIndex(this.ultraTabPageControl3, 0);
            this.tcMain.Controls.SetChildIndex(this.tpPartitions, 0);
            this.tcMain.Controls.SetChildIndex(this.tpPersonal, 0);
            this.tcMain.Controls.SetChildIndex(this.tpGeneral, 0);
            //
            // ultraTabSharedControlsPage1
            //
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(818, 320);
            //
            // tpGeneral
            //
            this.tpGeneral.Controls.Add(this.panelOperator);
            this.tpGeneral.Size = new System.Drawing.Size(818, 320);
            this.tpGeneral.Controls.SetChildIndex(this.panelOperator, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblPartition, 0);
            this.tpGeneral.Controls.SetChildIndex(this.cboPartitionGroups, 0);
            //
            // cboPartitionGroups
            //
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            this.cboPartitionGroups.Location = new System.Drawing.Point(128, 212);
            this.cboPartitionGroups.Size = new System.Drawing.Size(183, 21);
            this.cboPartitionGroups.Visible = false;
            //
            // lblPartition
            //
            this.lblPartition.Location = new System.Drawing.Point(42, 212);
            this.lblPartition.Size = new System.Drawing.Size(81, 21);
            this.lblPartition.Visible = false;
            //
            // tpPersonal
            //
            this.tpPersonal.AutoScroll = true;
            this.tpPersonal.Controls.Add(this.panelOpeartor2);
            this.tpPersonal.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPersonal.Name = "tpPersonal";
            this.tpPersonal.Size = new System.Drawing.Size(818, 320);
            //
            // panelOpeartor2
            //
            this.panelOpeartor2.AutoScroll = true;
            this.panelOpeartor2.Controls.Add(this.gbPersonal);
            this.panelOpeartor2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOpeartor2.Location = new System.Drawing.Point(0, 0);
            this.panelOpeartor2.Name = "panelOpeartor2";
            this.panelOpeartor2.Size = new System.Drawing.Size(818, 320);
            this.panelOpeartor2.TabIndex = 11;
            //
            // gbPersonal
            //
            this.gbPersonal.Controls.Add(this.chkEnableSMS);
            this.gbPersonal.Controls.Add(this.gboSMS);
            this.gbPersonal.Controls.Add(this.chkEmail);
            this.gbPersonal.Controls.Add(this.gboEmail);
            this.gbPersonal.Controls.Add(this.chkEnablePaging);
            this.gbPersonal.Controls.Add(this.txtPhoneNo);
            this.gbPersonal.Controls.Add(this.btnImport);
            this.gbPersonal.Controls.Add(this.gboSNPP);
            this.gbPersonal.Controls.Add(this.lblPhoneNo);
            this.gbPersonal.Controls.Add(this.txtLastName);
            this.gbPersonal.Controls.Add(this.lblLastName);
            this.gbPersonal.Controls.Add(this.txtFirstName);
            this.gbPersonal.Controls.Add(this.lblFirstName);
            this.gbPersonal.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbPersonal.Location = new System.Drawing.Point(0, 0);
            this.gbPersonal.Name = "gbPersonal";
            this.fieldSecurityComponent.SetSecurityKey(this.gbPersonal, "Personal Information");
            this.gbPersonal.Size = new System.Drawing.Size(801, 335);
            this.gbPersonal.TabIndex = 10;
            this.gbPersonal.Text = "Personal Information";
            //
            // chkEnableSMS
            //
            this.chkEnableSMS.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableSMS.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnableSMS.Location = new System.Drawing.Point(131, 84);
            this.chkEnableSMS.Name = "chkEnableSMS";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnableSMS, "Enable SMS");
            this.chkEnableSMS.Size = new System.Drawing.Size(95, 20);
            this.chkEnableSMS.TabIndex = 9;
            this.chkEnableSMS.Text = "Enable SMS";
            this.chkEnableSMS.CheckedChanged += new System.EventHandler(this.chkEnableSMS_CheckedChanged);
            //
            // gboSMS
            //
            this.gboSMS.Controls.Add(this.cboSMSProvider);
            this.gboSMS.Controls.Add(this.lblSMSProvider);
            this.gboSMS.Enabled = false;
            this.gboSMS.Location = new System.Drawing.Point(113, 92);
            this.gboSMS.Name = "gboSMS";
            this.fieldSecurityComponent.SetSecurityKey(this.gboSMS, "Enable SMS");
            this.gboSMS.Size = new System.Drawing.Size(385, 47);
            this.gboSMS.TabIndex = 8;
            //
            // cboSMSProvider
            //
            this.cboSMSProvider.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboSMSProvider.Location = new System.Drawing.Point(111, 15);
            this.cboSMSProvider.Name = "cboSMSProvider";
            this.fieldSecurityComponent.SetSecurityKey(this.cboSMSProvider, "Enable SMS");
            this.cboSMSProvider.Size = new System.Drawing.Size(268, 21);
            this.cboSMSProvider.TabIndex = 11;
            //
            // lblSMSProvider
            //
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.lblSMSProvider.Appearance = appearance26;
            this.lblSMSProvider.Location = new System.Drawing.Point(38, 15);
            this.lblSMSProvider.Name = "lblSMSProvider";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSMSProvider, "Enable SMS");
            this.lblSMSProvider.Size = new System.Drawing.Size(57, 17);
            this.lblSMSProvider.TabIndex = 12;
            this.lblSMSProvider.Text = "Provider :";
            //
            // chkEmail
            //
            this.chkEmail.BackColor = System.Drawing.Color.Transparent;
            this.chkEmail.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEmail.Location = new System.Drawing.Point(131, 237);
            this.chkEmail.Name = "chkEmail";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEmail, "Enable Email");
            this.chkEmail.Size = new System.Drawing.Size(95, 20);
            this.chkEmail.TabIndex = 2;
            this.chkEmail.Text = "Enable Email";
            this.chkEmail.CheckedChanged += new System.EventHandler(this.chkEmail_CheckedChanged);
            //
            // gboEmail
            //
            this.gboEmail.Controls.Add(this.lblEmail);
            this.gboEmail.Controls.Add(this.TxtEmailAddress);
            this.gboEmail.Enabled = false;
            this.gboEmail.Location = new System.Drawing.Point(113, 246);
            this.gboEmail.Name = "gboEmail";
            this.fieldSecurityComponent.SetSecurityKey(this.gboEmail, "Email");
            this.gboEmail.Size = new System.Drawing.Size(385, 47);
            this.gboEmail.TabIndex = 7;
            //
            // lblEmail
            //
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.lblEmail.Appearance = appearance27;
            this.lblEmail.Location = new System.Drawing.Point(38, 17);
            this.lblEmail.Name = "lblEmail";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEmail, "Email");
            this.lblEmail.Size = new System.Drawing.Size(70, 14);
            this.lblEmail.TabIndex = 9;
            this.lblEmail.Text = "Email:";
            //
            // TxtEmailAddress
            //
            this.TxtEmailAddress.Location = new System.Drawing.Point(111, 14);
            this.TxtEmailAddress.Name = "TxtEmailAddress";
            this.fieldSecurityComponent.SetSecurityKey(this.TxtEmailAddress, "Email");
            this.TxtEmailAddress.Size = new System.Drawing.Size(268, 21);
            this.TxtEmailAddress.TabIndex = 3;
            //
            // chkEnablePaging
            //
            this.chkEnablePaging.BackColor = System.Drawing.Color.Transparent;
            this.chkEnablePaging.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnablePaging.Location = new System.Drawing.Point(131, 145);
            this.chkEnablePaging.Name = "chkEnablePaging";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnablePaging, "Enable Paging");
            this.chkEnablePaging.Size = new System.Drawing.Size(95, 20);
            this.chkEnablePaging.TabIndex = 3;
            this.chkEnablePaging.Text = "Enable Paging";
            this.chkEnablePaging.CheckedChanged += new System.EventHandler(this.chkEnablePaging_CheckedChanged);
            //
            // txtPhoneNo
            //
            this.txtPhoneNo.Location = new System.Drawing.Point(113, 57);
            this.txtPhoneNo.Name = "txtPhoneNo";
            this.fieldSecurityComponent.SetSecurityKey(this.txtPhoneNo, "Phone No");
            this.txtPhoneNo.Size = new System.Drawing.Size(169, 21);
            this.txtPhoneNo.TabIndex = 2;
            //
            // btnImport
            //
            this.btnImport.Location = new System.Drawing.Point(580, 22);
            this.btnImport.Name = "btnImport";
            this.fieldSecurityComponent.SetSecurityKey(this.btnImport, "Import Personnel Info");
            this.btnImport.Size = new System.Drawing.Size(197, 27);
            this.btnImport.TabIndex = 5;
            this.btnImport.Text = "Import Personnel Info";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            //
            // gboSNPP
            //
            this.gboSNPP.Controls.Add(this.cboProvider);
            this.gboSNPP.Controls.Add(this.lblProvider);
            this.gboSNPP.Controls.Add(this.txtPager);
            this.gboSNPP.Controls.Add(this.lblPager);
            this.gboSNPP.Enabled = false;
            this.gboSNPP.Location = new System.Drawing.Point(113, 154);
            this.gboSNPP.Name = "gboSNPP";
            this.fieldSecurityComponent.SetSecurityKey(this.gboSNPP, "SNPP Group");
            this.gboSNPP.Size = new System.Drawing.Size(385, 77);
            this.gboSNPP.TabIndex = 4;
            //
            // cboProvider
            //
            this.cboProvider.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboProvider.Location = new System.Drawing.Point(111, 42);
            this.cboProvider.Name = "cboProvider";
            this.fieldSecurityComponent.SetSecurityKey(this.cboProvider, "Provider");
            this.cboProvider.Size = new System.Drawing.Size(268, 21);
            this.cboProvider.TabIndex = 1;
            //
            // lblProvider
            //
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.lblProvider.Appearance = appearance28;
            this.lblProvider.Location = new System.Drawing.Point(38, 42);
            this.lblProvider.Name = "lblProvider";
            this.fieldSecurityComponent.SetSecurityKey(this.lblProvider, "Provider");
            this.lblProvider.Size = new System.Drawing.Size(57, 17);
            this.lblProvider.TabIndex = 10;
            this.lblProvider.Text = "Provider :";
            //
            // txtPager
            //
            this.txtPager.Location = new System.Drawing.Point(111, 15);
            this.txtPager.Name = "txtPager";
            this.fieldSecurityComponent.SetSecurityKey(this.txtPager, "Pager No:");
            this.txtPager.Size = new System.Drawing.Size(268, 21);
            this.txtPager.TabIndex = 0;
            //
            // lblPager
            //
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.lblPager.Appearance = appearance29;
            this.lblPager.Location = new System.Drawing.Point(38, 19);
            this.lblPager.Name = "lblPager";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPager, "Pager No:");
            this.lblPager.Size = new System.Drawing.Size(70, 14);
            this.lblPager.TabIndex = 8;
            this.lblPager.Text = "Pager No :";
            //
            // lblPhoneNo
            //
            appearance30.BackColor = System.Drawing.Color.Transparent;
            this.lblPhoneNo.Appearance = appearance30;
            this.lblPhoneNo.Location = new System.Drawing.Point(40, 61);
            this.lblPhoneNo.Name = "lblPhoneNo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPhoneNo, "Phone No");
            this.lblPhoneNo.Size = new System.Drawing.Size(70, 14);
            this.lblPhoneNo.TabIndex = 6;
            this.lblPhoneNo.Text = "Phone No :";
            //
            // txtLastName
            //
            this.txtLastName.Location = new System.Drawing.Point(377, 24);
            this.txtLastName.Name = "txtLastName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtLastName, "Last Name");
            this.txtLastName.Size = new System.Drawing.Size(197, 21);
            this.txtLastName.TabIndex = 1;
            //
            // lblLastName
            //
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.lblLastName.Appearance = appearance31;
            this.lblLastName.Location = new System.Drawing.Point(290, 28);
            this.lblLastName.Name = "lblLastName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLastName, "Last Name");
            this.lblLastName.Size = new System.Drawing.Size(81, 18);
            this.lblLastName.TabIndex = 4;
            this.lblLastName.Text = "Last Name :";
            //
            // txtFirstName
            //
            this.txtFirstName.Location = new System.Drawing.Point(113, 23);
            this.txtFirstName.Name = "txtFirstName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtFirstName, "First Name");
            this.txtFirstName.Size = new System.Drawing.Size(169, 21);
            this.txtFirstName.TabIndex = 0;
            //
            // lblFirstName
            //
            appearance32.BackColor = System.Drawing.Color.Transparent;
            this.lblFirstName.Appearance = appearance32;
            this.lblFirstName.Location = new System.Drawing.Point(40, 28);
            this.lblFirstName.Name = "lblFirstName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblFirstName, "First Name");
            this.lblFirstName.Size = new System.Drawing.Size(70, 14);
            this.lblFirstName.TabIndex = 2;
            this.lblFirstName.Text = "First Name :";
            //
            // tpPartitions
            //
            this.tpPartitions.AutoScroll = true;
            this.tpPartitions.Controls.Add(this.scPartitions);
            this.tpPartitions.Controls.Add(this.tbPartitions);
            this.tpPartitions.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPartitions.Name = "tpPartitions";
            this.tpPartitions.Size = new System.Drawing.Size(818, 320);
            //
            // scPartitions
            //
            this.scPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPartitions.Location = new System.Drawing.Point(0, 25);
            this.scPartitions.Name = "scPartitions";
            //
            // scPartitions.Panel1
            //
            this.scPartitions.Panel1.Controls.Add(this.grdAvailablePartitions);
            this.scPartitions.Panel1.Controls.Add(this.lbAvailablePartitions);
            //
            // scPartitions.Panel2
            //
            this.scPartitions.Panel2.Controls.Add(this.scAssignedPartitions);
            this.fieldSecurityComponent.SetSecurityKey(this.scPartitions, "Partitions");
            this.scPartitions.Size = new System.Drawing.Size(818, 295);
            this.scPartitions.SplitterDistance = 318;
            this.scPartitions.TabIndex = 1;
            //
            // grdAvailablePartitions
            //
            this.grdAvailablePartitions.DataMember = "tblAvailablePartitions";
            this.grdAvailablePartitions.DataSource = this.dsOperators;
            appearance33.BackColor = System.Drawing.Color.White;
            appearance33.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.Appearance = appearance33;
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance34.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance13.ImageBackground")));
            appearance34.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance34.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance34.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.ButtonAppearance = appearance34;
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance17.BackColor = System.Drawing.Color.White;
            this.grdAvailablePartitions.DisplayLayout.Appearance = appearance17;
            this.grdAvailablePartitions.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance18.FontData.Name = "Trebuchet MS";
            appearance18.FontData.SizeInPoints = 9F;
            appearance18.ForeColor = System.Drawing.Color.White;
            appearance18.TextHAlignAsString = "Center";
            this.grdAvailablePartitions.DisplayLayout.CaptionAppearance = appearance18;
            this.grdAvailablePartitions.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePartitions.DisplayLayout.FixedHeaderOffImage")));
            this.grdAvailablePartitions.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePartitions.DisplayLayout.FixedHeaderOnImage")));
            this.grdAvailablePartitions.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePartitions.DisplayLayout.FixedRowOffImage")));
            this.grdAvailablePartitions.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePartitions.DisplayLayout.FixedRowOnImage")));
            appearance19.FontData.BoldAsString = "True";
            appearance19.FontData.Name = "Trebuchet MS";
            appearance19.FontData.SizeInPoints = 10F;
            appearance19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance19.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance16.ImageBackground")));
            appearance19.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePartitions.DisplayLayout.GroupByBox.Appearance = appearance19;
            this.grdAvailablePartitions.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAvailablePartitions.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdAvailablePartitions.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdAvailablePartitions.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdAvailablePartitions.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.grdAvailablePartitions.DisplayLayout.Override.CardAreaAppearance = appearance13;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            appearance8.FontData.Name = "Verdana";
            this.grdAvailablePartitions.DisplayLayout.Override.CellAppearance = appearance8;
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance10.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance19.ImageBackground")));
            appearance10.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePartitions.DisplayLayout.Override.CellButtonAppearance = appearance10;
            this.grdAvailablePartitions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAvailablePartitions.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdAvailablePartitions.DisplayLayout.Override.FilterCellAppearance = appearance12;
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance11.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance21.ImageBackground")));
            appearance11.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdAvailablePartitions.DisplayLayout.Override.FilterClearButtonAppearance = appearance11;
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance15.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdAvailablePartitions.DisplayLayout.Override.FilterRowPromptAppearance = appearance15;
            this.grdAvailablePartitions.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance7.FontData.BoldAsString = "True";
            appearance7.FontData.Name = "Trebuchet MS";
            appearance7.FontData.SizeInPoints = 10F;
            appearance7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance7.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance23.ImageBackground")));
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance7.TextHAlignAsString = "Left";
            appearance7.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdAvailablePartitions.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.grdAvailablePartitions.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdAvailablePartitions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance14.BorderColor = System.Drawing.Color.Transparent;
            this.grdAvailablePartitions.DisplayLayout.Override.RowAppearance = appearance14;
            appearance16.BackColor = System.Drawing.Color.White;
            this.grdAvailablePartitions.DisplayLayout.Override.RowSelectorAppearance = appearance16;
            this.grdAvailablePartitions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdAvailablePartitions.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance24.BorderColor = System.Drawing.Color.Transparent;
            appearance24.ForeColor = System.Drawing.Color.Black;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectedCellAppearance = appearance24;
            appearance25.BorderColor = System.Drawing.Color.Transparent;
            appearance25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance25.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance27.ImageBackground")));
            appearance25.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance25.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectedRowAppearance = appearance25;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;

            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
