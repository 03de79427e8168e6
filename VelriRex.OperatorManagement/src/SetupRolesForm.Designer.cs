using VelriRex.Languages;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace VelriRex.OperatorManagement
{
    public partial class SetupRolesForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelriRex.OperatorManagement.SetupRolesForm));
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance111 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance121 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance131 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance141 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance151 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance161 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance171 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance181 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance191 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance201 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance211 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance221 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance231 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance241 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance251 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance261 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance271 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance281 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance291 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance301 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance311 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance321 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance331 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance341 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance351 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance361 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance371 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance381 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance391 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance401 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance411 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance421 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance431 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance441 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance451 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance461 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance471 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance481 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance491 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook3 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance511 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance521 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance531 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance541 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance551 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance571 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance581 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance591 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance601 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance611 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance621 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance631 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance641 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance651 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance661 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance671 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance681 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook4 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance691 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance701 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance711 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance721 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance731 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance741 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance751 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance761 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance771 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance781 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance791 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance801 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance811 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance821 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance831 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance841 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance851 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance861 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance871 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance881 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance891 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance901 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance911 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance921 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance931 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook5 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance941 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance951 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance961 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance971 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance981 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance991 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1001 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1011 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1021 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1031 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.scPlugins = new System.Windows.Forms.SplitContainer();
            this.grdAvailablePlugins = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.scAssignedPlugins = new System.Windows.Forms.SplitContainer();
            this.btnRemoveAll = new Infragistics.Win.Misc.UltraButton();
            this.btnAddAll = new Infragistics.Win.Misc.UltraButton();
            this.btnRemove = new Infragistics.Win.Misc.UltraButton();
            this.btnAdd = new Infragistics.Win.Misc.UltraButton();
            this.grdAssignedPlugins = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tvprivileges1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.lblOprPrivileges = new Infragistics.Win.Misc.UltraLabel();
            this.grpbxPrivileges = new Infragistics.Win.Misc.UltraGroupBox();
            this.opPrivilegeLevelControl = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.lblPriInfo = new System.Windows.Forms.Label();
            this.opPrivilegeLevel = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.scPartitions = new System.Windows.Forms.SplitContainer();
            this.grdAvailablePartitions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lbAvailablePartitions = new System.Windows.Forms.ListBox();
            this.scAssignedPartitions = new System.Windows.Forms.SplitContainer();
            this.btnRemoveAllPartitions = new Infragistics.Win.Misc.UltraButton();
            this.btnRemovePartition = new Infragistics.Win.Misc.UltraButton();
            this.btnAddAllPartitions = new Infragistics.Win.Misc.UltraButton();
            this.btnAddPartition = new Infragistics.Win.Misc.UltraButton();
            this.grdAssignedPartitions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cboPrivilege = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lbAssignedPartitions = new System.Windows.Forms.ListBox();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnSave = new Infragistics.Win.Misc.UltraButton();
            this.txtRoleName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.btnNew = new Infragistics.Win.Misc.UltraButton();
            this.grdRoles = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.tbCtrlRoles = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scPlugins)).BeginInit();
            this.scPlugins.Panel1.SuspendLayout();
            this.scPlugins.Panel2.SuspendLayout();
            this.scPlugins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailablePlugins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scAssignedPlugins)).BeginInit();
            this.scAssignedPlugins.Panel1.SuspendLayout();
            this.scAssignedPlugins.Panel2.SuspendLayout();
            this.scAssignedPlugins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedPlugins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvprivileges1)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpbxPrivileges)).BeginInit();
            this.grpbxPrivileges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opPrivilegeLevelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opPrivilegeLevel)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scPartitions)).BeginInit();
            this.scPartitions.Panel1.SuspendLayout();
            this.scPartitions.Panel2.SuspendLayout();
            this.scPartitions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailablePartitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scAssignedPartitions)).BeginInit();
            this.scAssignedPartitions.Panel1.SuspendLayout();
            this.scAssignedPartitions.Panel2.SuspendLayout();
            this.scAssignedPartitions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedPartitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrivilege)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRoleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCtrlRoles)).BeginInit();
            this.tbCtrlRoles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.SuspendLayout();
            //
            // ultraTabPageControl1
            //
            this.ultraTabPageControl1.Controls.Add(this.splitContainer1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(1231, 442);
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.scPlugins);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1231, 442);
            this.splitContainer1.SplitterDistance = 634;
            this.splitContainer1.TabIndex = 15;
            //
            // scPlugins
            //
            this.scPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPlugins.Location = new System.Drawing.Point(0, 0);
            this.scPlugins.Name = "scPlugins";
            //
            // scPlugins.Panel1
            //
            this.scPlugins.Panel1.Controls.Add(this.grdAvailablePlugins);
            //
            // scPlugins.Panel2
            //
            this.scPlugins.Panel2.Controls.Add(this.scAssignedPlugins);
            this.scPlugins.Size = new System.Drawing.Size(634, 442);
            this.scPlugins.SplitterDistance = 276;
            this.scPlugins.TabIndex = 2;
            //
            // grdAvailablePlugins
            //
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAvailablePlugins.DisplayLayout.AddNewBox.Appearance = appearance1;
            this.grdAvailablePlugins.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance31.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
            appearance31.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance31.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance31.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePlugins.DisplayLayout.AddNewBox.ButtonAppearance = appearance31;
            this.grdAvailablePlugins.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAvailablePlugins.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance51.BackColor = System.Drawing.Color.White;
            this.grdAvailablePlugins.DisplayLayout.Appearance = appearance51;
            this.grdAvailablePlugins.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance61.FontData.Name = "Trebuchet MS";
            appearance61.FontData.SizeInPoints = 9F;
            appearance61.ForeColor = System.Drawing.Color.White;
            appearance61.TextHAlignAsString = "Center";
            this.grdAvailablePlugins.DisplayLayout.CaptionAppearance = appearance61;
            this.grdAvailablePlugins.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePlugins.DisplayLayout.FixedHeaderOffImage")));
            this.grdAvailablePlugins.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePlugins.DisplayLayout.FixedHeaderOnImage")));
            this.grdAvailablePlugins.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePlugins.DisplayLayout.FixedRowOffImage")));
            this.grdAvailablePlugins.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePlugins.DisplayLayout.FixedRowOnImage")));
            appearance81.FontData.BoldAsString = "True";
            appearance81.FontData.Name = "Trebuchet MS";
            appearance81.FontData.SizeInPoints = 10F;
            appearance81.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance81.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
            appearance81.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance81.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePlugins.DisplayLayout.GroupByBox.Appearance = appearance81;
            this.grdAvailablePlugins.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAvailablePlugins.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAvailablePlugins.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdAvailablePlugins.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdAvailablePlugins.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdAvailablePlugins.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAvailablePlugins.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAvailablePlugins.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAvailablePlugins.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAvailablePlugins.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAvailablePlugins.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance91.BackColor = System.Drawing.Color.Transparent;
            this.grdAvailablePlugins.DisplayLayout.Override.CardAreaAppearance = appearance91;
            appearance101.BorderColor = System.Drawing.Color.Transparent;
            appearance101.FontData.Name = "Verdana";
            this.grdAvailablePlugins.DisplayLayout.Override.CellAppearance = appearance101;
            appearance111.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance111.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance8.ImageBackground")));
            appearance111.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance111.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePlugins.DisplayLayout.Override.CellButtonAppearance = appearance111;
            this.grdAvailablePlugins.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAvailablePlugins.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance121.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdAvailablePlugins.DisplayLayout.Override.FilterCellAppearance = appearance121;
            appearance131.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance131.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance10.ImageBackground")));
            appearance131.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdAvailablePlugins.DisplayLayout.Override.FilterClearButtonAppearance = appearance131;
            appearance141.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance141.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdAvailablePlugins.DisplayLayout.Override.FilterRowPromptAppearance = appearance141;
            this.grdAvailablePlugins.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            appearance151.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance151.FontData.BoldAsString = "True";
            appearance151.FontData.Name = "Trebuchet MS";
            appearance151.FontData.SizeInPoints = 10F;
            appearance151.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance151.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance12.ImageBackground")));
            appearance151.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance151.TextHAlignAsString = "Left";
            appearance151.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdAvailablePlugins.DisplayLayout.Override.HeaderAppearance = appearance151;
            this.grdAvailablePlugins.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdAvailablePlugins.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance161.BorderColor = System.Drawing.Color.Transparent;
            this.grdAvailablePlugins.DisplayLayout.Override.RowAppearance = appearance161;
            appearance171.BackColor = System.Drawing.Color.White;
            this.grdAvailablePlugins.DisplayLayout.Override.RowSelectorAppearance = appearance171;
            this.grdAvailablePlugins.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdAvailablePlugins.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance181.BorderColor = System.Drawing.Color.Transparent;
            appearance181.ForeColor = System.Drawing.Color.Black;
            this.grdAvailablePlugins.DisplayLayout.Override.SelectedCellAppearance = appearance181;
            appearance191.BorderColor = System.Drawing.Color.Transparent;
            appearance191.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance191.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance16.ImageBackground")));
            appearance191.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance191.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePlugins.DisplayLayout.Override.SelectedRowAppearance = appearance191;
            this.grdAvailablePlugins.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAvailablePlugins.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAvailablePlugins.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance201.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance201.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.Appearance = appearance201;
            appearance211.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance18.ImageBackground")));
            appearance211.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook1.AppearanceHorizontal = appearance211;
            appearance221.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance19.ImageBackground")));
            appearance221.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance221.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.AppearanceVertical = appearance221;
            appearance231.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance20.ImageBackground")));
            appearance231.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook1.TrackAppearanceHorizontal = appearance231;
            appearance241.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance21.ImageBackground")));
            appearance241.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance241.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.TrackAppearanceVertical = appearance241;
            this.grdAvailablePlugins.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.grdAvailablePlugins.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grdAvailablePlugins.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdAvailablePlugins.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdAvailablePlugins.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdAvailablePlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAvailablePlugins.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdAvailablePlugins.Location = new System.Drawing.Point(0, 0);
            this.grdAvailablePlugins.Name = "grdAvailablePlugins";
            this.grdAvailablePlugins.Size = new System.Drawing.Size(276, 442);
            this.grdAvailablePlugins.TabIndex = 1;
            this.grdAvailablePlugins.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdAvailablePlugins.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdAvailablePlugins_DoubleClickRow);
            //
            // scAssignedPlugins
            //
            this.scAssignedPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scAssignedPlugins.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scAssignedPlugins.Location = new System.Drawing.Point(0, 0);
            this.scAssignedPlugins.Name = "scAssignedPlugins";
            //
            // scAssignedPlugins.Panel1
            //
            this.scAssignedPlugins.Panel1.Controls.Add(this.btnRemoveAll);
            this.scAssignedPlugins.Panel1.Controls.Add(this.btnAddAll);
            this.scAssignedPlugins.Panel1.Controls.Add(this.btnRemove);
            this.scAssignedPlugins.Panel1.Controls.Add(this.btnAdd);
            //
            // scAssignedPlugins.Panel2
            //
            this.scAssignedPlugins.Panel2.Controls.Add(this.grdAssignedPlugins);
            this.scAssignedPlugins.Size = new System.Drawing.Size(354, 442);
            this.scAssignedPlugins.SplitterDistance = 45;
            this.scAssignedPlugins.TabIndex = 0;
            //
            // btnRemoveAll
            //
            appearance251.Image = global::VelriRex.OperatorManagement.Properties.Resources.mm_Rewind_3;
            appearance251.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnRemoveAll.Appearance = appearance251;
            this.btnRemoveAll.Location = new System.Drawing.Point(7, 146);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(30, 29);
            this.btnRemoveAll.TabIndex = 3;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            //
            // btnAddAll
            //
            appearance261.Image = global::VelriRex.OperatorManagement.Properties.Resources.mm_Fast_Forward_3;
            appearance261.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnAddAll.Appearance = appearance261;
            this.btnAddAll.Location = new System.Drawing.Point(7, 79);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(30, 26);
            this.btnAddAll.TabIndex = 2;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            //
            // btnRemove
            //
            appearance271.Image = global::VelriRex.OperatorManagement.Properties.Resources.mm_SingleRewind_3;
            appearance271.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnRemove.Appearance = appearance271;
            this.btnRemove.Location = new System.Drawing.Point(7, 111);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(30, 29);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            //
            // btnAdd
            //
            appearance281.Image = global::VelriRex.OperatorManagement.Properties.Resources.mm_SingleFast_Forward_3;
            appearance281.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnAdd.Appearance = appearance281;
            this.btnAdd.Location = new System.Drawing.Point(7, 47);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(30, 26);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // grdAssignedPlugins
            //
            appearance291.BackColor = System.Drawing.Color.White;
            appearance291.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance291.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance291.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAssignedPlugins.DisplayLayout.AddNewBox.Appearance = appearance291;
            this.grdAssignedPlugins.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance301.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance301.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance27.ImageBackground")));
            appearance301.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance301.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance301.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPlugins.DisplayLayout.AddNewBox.ButtonAppearance = appearance301;
            this.grdAssignedPlugins.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAssignedPlugins.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance311.BackColor = System.Drawing.Color.White;
            this.grdAssignedPlugins.DisplayLayout.Appearance = appearance311;
            this.grdAssignedPlugins.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance321.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance321.FontData.Name = "Trebuchet MS";
            appearance321.FontData.SizeInPoints = 9F;
            appearance321.ForeColor = System.Drawing.Color.White;
            appearance321.TextHAlignAsString = "Center";
            this.grdAssignedPlugins.DisplayLayout.CaptionAppearance = appearance321;
            this.grdAssignedPlugins.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPlugins.DisplayLayout.FixedHeaderOffImage")));
            this.grdAssignedPlugins.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPlugins.DisplayLayout.FixedHeaderOnImage")));
            this.grdAssignedPlugins.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPlugins.DisplayLayout.FixedRowOffImage")));
            this.grdAssignedPlugins.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPlugins.DisplayLayout.FixedRowOnImage")));
            appearance331.FontData.BoldAsString = "True";
            appearance331.FontData.Name = "Trebuchet MS";
            appearance331.FontData.SizeInPoints = 10F;
            appearance331.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance331.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance30.ImageBackground")));
            appearance331.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance331.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPlugins.DisplayLayout.GroupByBox.Appearance = appearance331;
            this.grdAssignedPlugins.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPlugins.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAssignedPlugins.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdAssignedPlugins.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdAssignedPlugins.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdAssignedPlugins.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPlugins.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPlugins.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPlugins.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPlugins.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPlugins.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance341.BackColor = System.Drawing.Color.Transparent;
            this.grdAssignedPlugins.DisplayLayout.Override.CardAreaAppearance = appearance341;
            appearance351.BorderColor = System.Drawing.Color.Transparent;
            appearance351.FontData.Name = "Verdana";
            this.grdAssignedPlugins.DisplayLayout.Override.CellAppearance = appearance351;
            appearance361.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance361.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance33.ImageBackground")));
            appearance361.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance361.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPlugins.DisplayLayout.Override.CellButtonAppearance = appearance361;
            this.grdAssignedPlugins.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAssignedPlugins.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance371.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdAssignedPlugins.DisplayLayout.Override.FilterCellAppearance = appearance371;
            appearance381.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance381.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance35.ImageBackground")));
            appearance381.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdAssignedPlugins.DisplayLayout.Override.FilterClearButtonAppearance = appearance381;
            appearance391.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance391.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdAssignedPlugins.DisplayLayout.Override.FilterRowPromptAppearance = appearance391;
            this.grdAssignedPlugins.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            appearance401.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance401.FontData.BoldAsString = "True";
            appearance401.FontData.Name = "Trebuchet MS";
            appearance401.FontData.SizeInPoints = 10F;
            appearance401.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance401.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance37.ImageBackground")));
            appearance401.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance401.TextHAlignAsString = "Left";
            appearance401.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdAssignedPlugins.DisplayLayout.Override.HeaderAppearance = appearance401;
            this.grdAssignedPlugins.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdAssignedPlugins.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance411.BorderColor = System.Drawing.Color.Transparent;
            this.grdAssignedPlugins.DisplayLayout.Override.RowAppearance = appearance411;
            appearance421.BackColor = System.Drawing.Color.White;
            this.grdAssignedPlugins.DisplayLayout.Override.RowSelectorAppearance = appearance421;
            this.grdAssignedPlugins.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdAssignedPlugins.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance431.BorderColor = System.Drawing.Color.Transparent;
            appearance431.ForeColor = System.Drawing.Color.Black;
            this.grdAssignedPlugins.DisplayLayout.Override.SelectedCellAppearance = appearance431;
            appearance441.BorderColor = System.Drawing.Color.Transparent;
            appearance441.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance441.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance41.ImageBackground")));
            appearance441.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance441.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPlugins.DisplayLayout.Override.SelectedRowAppearance = appearance441;
            this.grdAssignedPlugins.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAssignedPlugins.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAssignedPlugins.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance451.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance451.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.Appearance = appearance451;
            appearance461.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance43.ImageBackground")));
            appearance461.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook2.AppearanceHorizontal = appearance461;
            appearance471.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance44.ImageBackground")));
            appearance471.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance471.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.AppearanceVertical = appearance471;
            appearance481.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance45.ImageBackground")));
            appearance481.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook2.TrackAppearanceHorizontal = appearance481;
            appearance491.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance46.ImageBackground")));
            appearance491.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance491.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.TrackAppearanceVertical = appearance491;
            this.grdAssignedPlugins.DisplayLayout.ScrollBarLook = scrollBarLook2;
            this.grdAssignedPlugins.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grdAssignedPlugins.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdAssignedPlugins.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdAssignedPlugins.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdAssignedPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAssignedPlugins.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdAssignedPlugins.Location = new System.Drawing.Point(0, 0);
            this.grdAssignedPlugins.Name = "grdAssignedPlugins";
            this.grdAssignedPlugins.Size = new System.Drawing.Size(305, 442);
            this.grdAssignedPlugins.TabIndex = 2;
            this.grdAssignedPlugins.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPlugins.AfterRowsDeleted += new System.EventHandler(this.grdAssignedPlugins_AfterRowsDeleted);
            this.grdAssignedPlugins.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdAssignedPlugins_AfterSelectChange);
            this.grdAssignedPlugins.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdAssignedPlugins_DoubleClickRow);
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            //
            // splitContainer2.Panel1
            //
            this.splitContainer2.Panel1.Controls.Add(this.tvprivileges1);
            this.splitContainer2.Panel1.Controls.Add(this.ultraPanel1);
            //
            // splitContainer2.Panel2
            //
            this.splitContainer2.Panel2.Controls.Add(this.grpbxPrivileges);
            this.splitContainer2.Size = new System.Drawing.Size(593, 442);
            this.splitContainer2.SplitterDistance = 381;
            this.splitContainer2.TabIndex = 0;
            //
            // tvprivileges1
            //
            this.tvprivileges1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvprivileges1.HideSelection = false;
            this.tvprivileges1.Location = new System.Drawing.Point(0, 24);
            this.tvprivileges1.Name = "tvprivileges1";
            scrollBarLook3.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.tvprivileges1.ScrollBarLook = scrollBarLook3;
            this.tvprivileges1.Size = new System.Drawing.Size(381, 418);
            this.tvprivileges1.TabIndex = 2;
            this.tvprivileges1.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.tvprivileges1_AfterCollapse);
            this.tvprivileges1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tvprivileges1_AfterSelect);
            this.tvprivileges1.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.tvprivileges1_BeforeExpand);
            this.tvprivileges1.ColumnSetGenerated += new Infragistics.Win.UltraWinTree.ColumnSetGeneratedEventHandler(this.tvprivileges1_ColumnSetGenerated);
            this.tvprivileges1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvprivileges1_MouseUp);
            //
            // ultraPanel1
            //
            //
            // ultraPanel1.ClientArea
            //
            this.ultraPanel1.ClientArea.Controls.Add(this.lblOprPrivileges);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(381, 24);
            this.ultraPanel1.TabIndex = 3;
            //
            // lblOprPrivileges
            //
            appearance511.TextHAlignAsString = "Center";
            this.lblOprPrivileges.Appearance = appearance511;
            this.lblOprPrivileges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOprPrivileges.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOprPrivileges.Location = new System.Drawing.Point(0, 0);
            this.lblOprPrivileges.Name = "lblOprPrivileges";
            this.lblOprPrivileges.Size = new System.Drawing.Size(381, 24);
            this.lblOprPrivileges.TabIndex = 0;
            this.lblOprPrivileges.Text = "Opereator Privileges";
            //
            // grpbxPrivileges
            //
            this.grpbxPrivileges.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.grpbxPrivileges.Controls.Add(this.opPrivilegeLevelControl);
            this.grpbxPrivileges.Controls.Add(this.lblPriInfo);
            this.grpbxPrivileges.Controls.Add(this.opPrivilegeLevel);
            this.grpbxPrivileges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpbxPrivileges.Location = new System.Drawing.Point(0, 0);
            this.grpbxPrivileges.Name = "grpbxPrivileges";
            this.grpbxPrivileges.Size = new System.Drawing.Size(208, 442);
            this.grpbxPrivileges.TabIndex = 1;
            this.grpbxPrivileges.Text = "Privilege Level";
            //
            // opPrivilegeLevelControl
            //
            this.opPrivilegeLevelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opPrivilegeLevelControl.ItemOrigin = new System.Drawing.Point(5, 0);
            this.opPrivilegeLevelControl.ItemSpacingVertical = 20;
            this.opPrivilegeLevelControl.Location = new System.Drawing.Point(3, 16);
            this.opPrivilegeLevelControl.Name = "opPrivilegeLevelControl";
            this.opPrivilegeLevelControl.Size = new System.Drawing.Size(202, 361);
            this.opPrivilegeLevelControl.TabIndex = 1;
            this.opPrivilegeLevelControl.TextIndentation = 5;
            this.opPrivilegeLevelControl.ValueChanged += new System.EventHandler(this.opPrivilegeLevelControl_ValueChanged);
            //
            // lblPriInfo
            //
            this.lblPriInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPriInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPriInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblPriInfo.Location = new System.Drawing.Point(3, 377);
            this.lblPriInfo.Name = "lblPriInfo";
            this.lblPriInfo.Size = new System.Drawing.Size(202, 62);
            this.lblPriInfo.TabIndex = 2;
            //
            // opPrivilegeLevel
            //
            this.opPrivilegeLevel.CheckedIndex = 0;
            this.opPrivilegeLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opPrivilegeLevel.ItemOrigin = new System.Drawing.Point(5, 0);
            valueListItem1.DataValue = 0;
            valueListItem1.DisplayText = "Full Access";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "Read Only";
            valueListItem3.DataValue = "ValueListItem2";
            valueListItem3.DisplayText = "Hidden";
            this.opPrivilegeLevel.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.opPrivilegeLevel.ItemSpacingVertical = 20;
            this.opPrivilegeLevel.Location = new System.Drawing.Point(3, 16);
            this.opPrivilegeLevel.Name = "opPrivilegeLevel";
            this.opPrivilegeLevel.Size = new System.Drawing.Size(202, 423);
            this.opPrivilegeLevel.TabIndex = 0;
            this.opPrivilegeLevel.Text = "Full Access";
            this.opPrivilegeLevel.TextIndentation = 5;
            this.opPrivilegeLevel.ValueChanged += new System.EventHandler(this.opPrivilegeLevel_ValueChanged);
            //
            // ultraTabPageControl2
            //
            this.ultraTabPageControl2.Controls.Add(this.scPartitions);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(1231, 442);
            //
            // scPartitions
            //
            this.scPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPartitions.Location = new System.Drawing.Point(0, 0);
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
            this.scPartitions.Size = new System.Drawing.Size(1231, 442);
            this.scPartitions.SplitterDistance = 555;
            this.scPartitions.TabIndex = 3;
            //
            // grdAvailablePartitions
            //
            appearance521.BackColor = System.Drawing.Color.White;
            appearance521.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance521.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance521.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.Appearance = appearance521;
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance531.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance531.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance49.ImageBackground")));
            appearance531.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance531.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance531.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.ButtonAppearance = appearance531;
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAvailablePartitions.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance541.BackColor = System.Drawing.Color.White;
            this.grdAvailablePartitions.DisplayLayout.Appearance = appearance541;
            this.grdAvailablePartitions.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance551.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance551.FontData.Name = "Trebuchet MS";
            appearance551.FontData.SizeInPoints = 9F;
            appearance551.ForeColor = System.Drawing.Color.White;
            appearance551.TextHAlignAsString = "Center";
            this.grdAvailablePartitions.DisplayLayout.CaptionAppearance = appearance551;
            this.grdAvailablePartitions.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePartitions.DisplayLayout.FixedHeaderOffImage")));
            this.grdAvailablePartitions.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePartitions.DisplayLayout.FixedHeaderOnImage")));
            this.grdAvailablePartitions.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePartitions.DisplayLayout.FixedRowOffImage")));
            this.grdAvailablePartitions.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdAvailablePartitions.DisplayLayout.FixedRowOnImage")));
            appearance571.FontData.BoldAsString = "True";
            appearance571.FontData.Name = "Trebuchet MS";
            appearance571.FontData.SizeInPoints = 10F;
            appearance571.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance571.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance52.ImageBackground")));
            appearance571.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance571.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePartitions.DisplayLayout.GroupByBox.Appearance = appearance571;
            this.grdAvailablePartitions.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAvailablePartitions.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAvailablePartitions.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAvailablePartitions.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAvailablePartitions.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAvailablePartitions.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance581.BackColor = System.Drawing.Color.Transparent;
            this.grdAvailablePartitions.DisplayLayout.Override.CardAreaAppearance = appearance581;
            appearance591.BorderColor = System.Drawing.Color.Transparent;
            appearance591.FontData.Name = "Verdana";
            this.grdAvailablePartitions.DisplayLayout.Override.CellAppearance = appearance591;
            appearance601.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance601.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance55.ImageBackground")));
            appearance601.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance601.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePartitions.DisplayLayout.Override.CellButtonAppearance = appearance601;
            this.grdAvailablePartitions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAvailablePartitions.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance611.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdAvailablePartitions.DisplayLayout.Override.FilterCellAppearance = appearance611;
            appearance621.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance621.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance57.ImageBackground")));
            appearance621.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdAvailablePartitions.DisplayLayout.Override.FilterClearButtonAppearance = appearance621;
            appearance631.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance631.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdAvailablePartitions.DisplayLayout.Override.FilterRowPromptAppearance = appearance631;
            this.grdAvailablePartitions.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            appearance641.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance641.FontData.BoldAsString = "True";
            appearance641.FontData.Name = "Trebuchet MS";
            appearance641.FontData.SizeInPoints = 10F;
            appearance641.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance641.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance59.ImageBackground")));
            appearance641.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance641.TextHAlignAsString = "Left";
            appearance641.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdAvailablePartitions.DisplayLayout.Override.HeaderAppearance = appearance641;
            this.grdAvailablePartitions.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdAvailablePartitions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance651.BorderColor = System.Drawing.Color.Transparent;
            this.grdAvailablePartitions.DisplayLayout.Override.RowAppearance = appearance651;
            appearance661.BackColor = System.Drawing.Color.White;
            this.grdAvailablePartitions.DisplayLayout.Override.RowSelectorAppearance = appearance661;
            this.grdAvailablePartitions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdAvailablePartitions.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance671.BorderColor = System.Drawing.Color.Transparent;
            appearance671.ForeColor = System.Drawing.Color.Black;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectedCellAppearance = appearance671;
            appearance681.BorderColor = System.Drawing.Color.Transparent;
            appearance681.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance681.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance63.ImageBackground")));
            appearance681.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance681.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectedRowAppearance = appearance681;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAvailablePartitions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance691.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance691.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook4.Appearance = appearance691;
            appearance701.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance65.ImageBackground")));
            appearance701.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook4.AppearanceHorizontal = appearance701;
            appearance711.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance66.ImageBackground")));
            appearance711.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance711.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook4.AppearanceVertical = appearance711;
            appearance721.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance67.ImageBackground")));
            appearance721.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook4.TrackAppearanceHorizontal = appearance721;
            appearance731.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance68.ImageBackground")));
            appearance731.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance731.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook4.TrackAppearanceVertical = appearance731;
            this.grdAvailablePartitions.DisplayLayout.ScrollBarLook = scrollBarLook4;
            this.grdAvailablePartitions.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grdAvailablePartitions.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdAvailablePartitions.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdAvailablePartitions.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdAvailablePartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAvailablePartitions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdAvailablePartitions.Location = new System.Drawing.Point(0, 0);
            this.grdAvailablePartitions.Name = "grdAvailablePartitions";
            this.grdAvailablePartitions.Size = new System.Drawing.Size(555, 442);
            this.grdAvailablePartitions.TabIndex = 1;
            this.grdAvailablePartitions.Text = "Available Partitions";
            this.grdAvailablePartitions.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            //
            // lbAvailablePartitions
            //
            this.lbAvailablePartitions.FormattingEnabled = true;
            this.lbAvailablePartitions.Location = new System.Drawing.Point(0, 208);
            this.lbAvailablePartitions.Name = "lbAvailablePartitions";
            this.lbAvailablePartitions.Size = new System.Drawing.Size(230, 43);
            this.lbAvailablePartitions.TabIndex = 0;
            //
            // scAssignedPartitions
            //
            this.scAssignedPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scAssignedPartitions.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scAssignedPartitions.Location = new System.Drawing.Point(0, 0);
            this.scAssignedPartitions.Name = "scAssignedPartitions";
            //
            // scAssignedPartitions.Panel1
            //
            this.scAssignedPartitions.Panel1.Controls.Add(this.btnRemoveAllPartitions);
            this.scAssignedPartitions.Panel1.Controls.Add(this.btnRemovePartition);
            this.scAssignedPartitions.Panel1.Controls.Add(this.btnAddAllPartitions);
            this.scAssignedPartitions.Panel1.Controls.Add(this.btnAddPartition);
            //
            // scAssignedPartitions.Panel2
            //
            this.scAssignedPartitions.Panel2.Controls.Add(this.cboPrivilege);
            this.scAssignedPartitions.Panel2.Controls.Add(this.grdAssignedPartitions);
            this.scAssignedPartitions.Panel2.Controls.Add(this.lbAssignedPartitions);
            this.scAssignedPartitions.Size = new System.Drawing.Size(672, 442);
            this.scAssignedPartitions.SplitterDistance = 45;
            this.scAssignedPartitions.TabIndex = 0;
            //
            // btnRemoveAllPartitions
            //
            appearance741.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnRemoveAllPartitions.Appearance = appearance741;
            this.btnRemoveAllPartitions.Location = new System.Drawing.Point(7, 205);
            this.btnRemoveAllPartitions.Name = "btnRemoveAllPartitions";
            this.btnRemoveAllPartitions.Size = new System.Drawing.Size(30, 29);
            this.btnRemoveAllPartitions.TabIndex = 3;
            this.btnRemoveAllPartitions.Tag = "1";
            this.btnRemoveAllPartitions.Text = "<<";
            this.btnRemoveAllPartitions.Click += new System.EventHandler(this.btnRemovePartition_Click);
            //
            // btnRemovePartition
            //
            appearance751.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnRemovePartition.Appearance = appearance751;
            this.btnRemovePartition.Location = new System.Drawing.Point(7, 170);
            this.btnRemovePartition.Name = "btnRemovePartition";
            this.btnRemovePartition.Size = new System.Drawing.Size(30, 29);
            this.btnRemovePartition.TabIndex = 2;
            this.btnRemovePartition.Tag = "0";
            this.btnRemovePartition.Text = "<";
            this.btnRemovePartition.Click += new System.EventHandler(this.btnRemovePartition_Click);
            //
            // btnAddAllPartitions
            //
            appearance761.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnAddAllPartitions.Appearance = appearance761;
            this.btnAddAllPartitions.Location = new System.Drawing.Point(7, 118);
            this.btnAddAllPartitions.Name = "btnAddAllPartitions";
            this.btnAddAllPartitions.Size = new System.Drawing.Size(30, 26);
            this.btnAddAllPartitions.TabIndex = 1;
            this.btnAddAllPartitions.Tag = "1";
            this.btnAddAllPartitions.Text = ">>";
            this.btnAddAllPartitions.Click += new System.EventHandler(this.btnAddPartition_Click);
            //
            // btnAddPartition
            //
            appearance771.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnAddPartition.Appearance = appearance771;
            this.btnAddPartition.Location = new System.Drawing.Point(7, 86);
            this.btnAddPartition.Name = "btnAddPartition";
            this.btnAddPartition.Size = new System.Drawing.Size(30, 26);
            this.btnAddPartition.TabIndex = 0;
            this.btnAddPartition.Tag = "0";
            this.btnAddPartition.Text = ">";
            this.btnAddPartition.Click += new System.EventHandler(this.btnAddPartition_Click);
            //
            // grdAssignedPartitions
            //
            appearance781.BackColor = System.Drawing.Color.White;
            appearance781.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance781.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance781.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.Appearance = appearance781;
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance791.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance791.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance74.ImageBackground")));
            appearance791.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance791.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance791.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.ButtonAppearance = appearance791;
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance801.BackColor = System.Drawing.Color.White;
            this.grdAssignedPartitions.DisplayLayout.Appearance = appearance801;
            this.grdAssignedPartitions.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance811.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance811.FontData.Name = "Trebuchet MS";
            appearance811.FontData.SizeInPoints = 9F;
            appearance811.ForeColor = System.Drawing.Color.White;
            appearance811.TextHAlignAsString = "Center";
            this.grdAssignedPartitions.DisplayLayout.CaptionAppearance = appearance811;
            this.grdAssignedPartitions.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions.DisplayLayout.FixedHeaderOffImage")));
            this.grdAssignedPartitions.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions.DisplayLayout.FixedHeaderOnImage")));
            this.grdAssignedPartitions.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions.DisplayLayout.FixedRowOffImage")));
            this.grdAssignedPartitions.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions.DisplayLayout.FixedRowOnImage")));
            appearance821.FontData.BoldAsString = "True";
            appearance821.FontData.Name = "Trebuchet MS";
            appearance821.FontData.SizeInPoints = 10F;
            appearance821.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance821.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance77.ImageBackground")));
            appearance821.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance821.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions.DisplayLayout.GroupByBox.Appearance = appearance821;
            this.grdAssignedPartitions.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPartitions.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAssignedPartitions.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdAssignedPartitions.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdAssignedPartitions.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdAssignedPartitions.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPartitions.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPartitions.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPartitions.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPartitions.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAssignedPartitions.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance831.BackColor = System.Drawing.Color.Transparent;
            this.grdAssignedPartitions.DisplayLayout.Override.CardAreaAppearance = appearance831;
            appearance841.BorderColor = System.Drawing.Color.Transparent;
            appearance841.FontData.Name = "Verdana";
            this.grdAssignedPartitions.DisplayLayout.Override.CellAppearance = appearance841;
            appearance851.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance851.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance80.ImageBackground")));
            appearance851.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance851.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions.DisplayLayout.Override.CellButtonAppearance = appearance851;
            this.grdAssignedPartitions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAssignedPartitions.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance861.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdAssignedPartitions.DisplayLayout.Override.FilterCellAppearance = appearance861;
            appearance871.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance871.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance82.ImageBackground")));
            appearance871.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdAssignedPartitions.DisplayLayout.Override.FilterClearButtonAppearance = appearance871;
            appearance881.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance881.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdAssignedPartitions.DisplayLayout.Override.FilterRowPromptAppearance = appearance881;
            this.grdAssignedPartitions.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            appearance891.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance891.FontData.BoldAsString = "True";
            appearance891.FontData.Name = "Trebuchet MS";
            appearance891.FontData.SizeInPoints = 10F;
            appearance891.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance891.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance84.ImageBackground")));
            appearance891.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance891.TextHAlignAsString = "Left";
            appearance891.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdAssignedPartitions.DisplayLayout.Override.HeaderAppearance = appearance891;
            this.grdAssignedPartitions.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdAssignedPartitions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance901.BorderColor = System.Drawing.Color.Transparent;
            this.grdAssignedPartitions.DisplayLayout.Override.RowAppearance = appearance901;
            appearance911.BackColor = System.Drawing.Color.White;
            this.grdAssignedPartitions.DisplayLayout.Override.RowSelectorAppearance = appearance911;
            this.grdAssignedPartitions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdAssignedPartitions.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance921.BorderColor = System.Drawing.Color.Transparent;
            appearance921.ForeColor = System.Drawing.Color.Black;
            this.grdAssignedPartitions.DisplayLayout.Override.SelectedCellAppearance = appearance921;
            appearance931.BorderColor = System.Drawing.Color.Transparent;
            appearance931.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance931.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance88.ImageBackground")));
            appearance931.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance931.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions.DisplayLayout.Override.SelectedRowAppearance = appearance931;
            this.grdAssignedPartitions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdAssignedPartitions.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance941.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance941.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook5.Appearance = appearance941;
            appearance951.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance90.ImageBackground")));
            appearance951.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook5.AppearanceHorizontal = appearance951;
            appearance961.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance91.ImageBackground")));
            appearance961.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance961.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook5.AppearanceVertical = appearance961;
            appearance971.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance92.ImageBackground")));
            appearance971.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook5.TrackAppearanceHorizontal = appearance971;
            appearance981.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance93.ImageBackground")));
            appearance981.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance981.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook5.TrackAppearanceVertical = appearance981;
            this.grdAssignedPartitions.DisplayLayout.ScrollBarLook = scrollBarLook5;
            this.grdAssignedPartitions.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grdAssignedPartitions.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdAssignedPartitions.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdAssignedPartitions.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdAssignedPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAssignedPartitions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdAssignedPartitions.Location = new System.Drawing.Point(0, 0);
            this.grdAssignedPartitions.Name = "grdAssignedPartitions";
            this.grdAssignedPartitions.Size = new System.Drawing.Size(623, 442);
            this.grdAssignedPartitions.TabIndex = 2;
            this.grdAssignedPartitions.Text = "Assigned Partitions";
            this.grdAssignedPartitions.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPartitions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdAssignedPartitions_MouseDown);
            this.grdAssignedPartitions.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdAssignedPartitions_CellChange);
            //
            // cboPrivilege
            //
            this.cboPrivilege.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem4.DataValue = 0;
            valueListItem4.DisplayText = global::VelriRex.Languages.LanguageLoader.GetText("OperatorView_FullAccess");
            valueListItem5.DataValue = 1;
            valueListItem5.DisplayText = global::VelriRex.Languages.LanguageLoader.GetText("OperatorView_ReadOnly");
            this.cboPrivilege.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
            this.cboPrivilege.Location = new System.Drawing.Point(80, 105);
            this.cboPrivilege.Name = "cboPrivilege";
            this.cboPrivilege.Size = new System.Drawing.Size(155, 21);
            this.cboPrivilege.TabIndex = 0;
            this.cboPrivilege.Visible = false;
            //
            // lbAssignedPartitions
            //
            this.lbAssignedPartitions.FormattingEnabled = true;
            this.lbAssignedPartitions.Location = new System.Drawing.Point(0, 234);
            this.lbAssignedPartitions.Name = "lbAssignedPartitions";
            this.lbAssignedPartitions.Size = new System.Drawing.Size(274, 17);
            this.lbAssignedPartitions.TabIndex = 0;
            //
            // btnClose
            //
            appearance991.Image = ((object)(resources.GetObject("appearance94.Image")));
            this.btnClose.Appearance = appearance991;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.ImageSize = new System.Drawing.Size(20, 20);
            this.btnClose.Location = new System.Drawing.Point(454, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(103, 28);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Close";
            //
            // btnCancel
            //
            appearance1001.Image = ((object)(resources.GetObject("appearance95.Image")));
            this.btnCancel.Appearance = appearance1001;
            this.btnCancel.ImageSize = new System.Drawing.Size(20, 20);
            this.btnCancel.Location = new System.Drawing.Point(340, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 28);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnSave
            //
            appearance1011.Image = ((object)(resources.GetObject("appearance96.Image")));
            this.btnSave.Appearance = appearance1011;
            this.btnSave.ImageSize = new System.Drawing.Size(20, 20);
            this.btnSave.Location = new System.Drawing.Point(228, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(103, 28);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // txtRoleName
            //
            this.txtRoleName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRoleName.Location = new System.Drawing.Point(9, 9);
            this.txtRoleName.Name = "txtRoleName";
            this.txtRoleName.Size = new System.Drawing.Size(1215, 21);
            this.txtRoleName.TabIndex = 10;
            this.txtRoleName.ValueChanged += new System.EventHandler(this.txtRoleName_ValueChanged);
            //
            // btnDelete
            //
            appearance1021.Image = ((object)(resources.GetObject("appearance97.Image")));
            this.btnDelete.Appearance = appearance1021;
            this.btnDelete.ImageSize = new System.Drawing.Size(20, 20);
            this.btnDelete.Location = new System.Drawing.Point(116, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(103, 28);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // btnNew
            //
            appearance1031.Image = ((object)(resources.GetObject("appearance98.Image")));
            appearance1031.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance1031.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance1031.TextHAlignAsString = "Center";
            this.btnNew.Appearance = appearance1031;
            this.btnNew.ImageSize = new System.Drawing.Size(20, 20);
            this.btnNew.Location = new System.Drawing.Point(5, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(103, 28);
            this.btnNew.TabIndex = 8;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            //
            // grdRoles
            //
            this.grdRoles.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdRoles.DisplayLayout.MaxColScrollRegions = 1;
            this.grdRoles.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdRoles.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdRoles.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdRoles.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdRoles.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdRoles.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.grdRoles.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdRoles.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdRoles.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdRoles.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdRoles.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRoles.Location = new System.Drawing.Point(0, 0);
            this.grdRoles.Name = "grdRoles";
            this.grdRoles.Size = new System.Drawing.Size(1235, 163);
            this.grdRoles.TabIndex = 7;
            this.grdRoles.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdRoles_AfterSelectChange);
            //
            // pnlTop
            //
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Controls.Add(this.btnSave);
            this.pnlTop.Controls.Add(this.btnCancel);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1235, 39);
            this.pnlTop.TabIndex = 14;
            //
            // splitContainer3
            //
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer3.Panel1
            //
            this.splitContainer3.Panel1.Controls.Add(this.txtRoleName);
            //
            // splitContainer3.Panel2
            //
            this.splitContainer3.Panel2.Controls.Add(this.tbCtrlRoles);
            this.splitContainer3.Size = new System.Drawing.Size(1235, 510);
            this.splitContainer3.SplitterDistance = 38;
            this.splitContainer3.TabIndex = 16;
            //
            // tbCtrlRoles
            //
            this.tbCtrlRoles.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.tbCtrlRoles.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tbCtrlRoles.Controls.Add(this.ultraTabPageControl1);
            this.tbCtrlRoles.Controls.Add(this.ultraTabPageControl2);
            this.tbCtrlRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCtrlRoles.Location = new System.Drawing.Point(0, 0);
            this.tbCtrlRoles.Name = "tbCtrlRoles";
            this.tbCtrlRoles.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tbCtrlRoles.Size = new System.Drawing.Size(1235, 468);
            this.tbCtrlRoles.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.tbCtrlRoles.TabIndex = 16;
            ultraTab1.Key = "General";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "General";
            ultraTab2.Key = "Partitions";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Partitions";
            this.tbCtrlRoles.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tbCtrlRoles.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.tbGeneral_SelectedTabChanging);
            //
            // ultraTabSharedControlsPage1
            //
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1231, 442);
            //
            // splitContainer4
            //
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 39);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer4.Panel1
            //
            this.splitContainer4.Panel1.Controls.Add(this.grdRoles);
            //
            // splitContainer4.Panel2
            //
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer4.Size = new System.Drawing.Size(1235, 677);
            this.splitContainer4.SplitterDistance = 163;
            this.splitContainer4.TabIndex = 17;
            //
            // SetupRolesForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1235, 716);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer4);
            this.Controls.Add(this.pnlTop);
            this.MinimumSize = new System.Drawing.Size(500, 500);
            this.Name = "SetupRolesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup Roles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupRoleForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SetupRoleForm_FormClosed);
            this.Load += new System.EventHandler(this.SetupRolesForm_Load_1);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.scPlugins.Panel1.ResumeLayout(false);
            this.scPlugins.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPlugins)).EndInit();
            this.scPlugins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailablePlugins)).EndInit();
            this.scAssignedPlugins.Panel1.ResumeLayout(false);
            this.scAssignedPlugins.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scAssignedPlugins)).EndInit();
            this.scAssignedPlugins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedPlugins)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvprivileges1)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpbxPrivileges)).EndInit();
            this.grpbxPrivileges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.opPrivilegeLevelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opPrivilegeLevel)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.scPartitions.Panel1.ResumeLayout(false);
            this.scPartitions.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPartitions)).EndInit();
            this.scPartitions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailablePartitions)).EndInit();
            this.scAssignedPartitions.Panel1.ResumeLayout(false);
            this.scAssignedPartitions.Panel2.ResumeLayout(false);
            this.scAssignedPartitions.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scAssignedPartitions)).EndInit();
            this.scAssignedPartitions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedPartitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrivilege)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRoleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbCtrlRoles)).EndInit();
            this.tbCtrlRoles.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
