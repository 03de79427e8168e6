using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
namespace VelriRex.Scripting
{
    partial class ScriptEditorView 
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptEditorView));
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            this.tpErrors = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lbErrors = new System.Windows.Forms.ListBox();
            this.tpWarnings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lbWarnings = new System.Windows.Forms.ListBox();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.lblProcName = new Infragistics.Win.Misc.UltraLabel();
            this.txtProcName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPriority = new Infragistics.Win.Misc.UltraLabel();
            this.spnAlertPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkGenerateEventOnExecute = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtScriptName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblScriptName = new Infragistics.Win.Misc.UltraLabel();
            this.sdSyntaxDocument = new Puzzle.SourceCode.SyntaxDocument(this.components);
            this.vsImageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlScriptingTop = new System.Windows.Forms.Panel();
            this.lblCompileStatus = new System.Windows.Forms.Label();
            this.lblLanguage = new Infragistics.Win.Misc.UltraLabel();
            this.btnCompile = new System.Windows.Forms.Button();
            this.rgLanguage = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.scScriptEditor = new Puzzle.Windows.Forms.SyntaxBoxControl();
            this.treeViewItems = new System.Windows.Forms.TreeView();
            this.splitterH = new System.Windows.Forms.Splitter();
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
            this.tpErrors.SuspendLayout();
            this.tpWarnings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnAlertPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGenerateEventOnExecute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScriptName)).BeginInit();
            this.pnlScriptingTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgLanguage)).BeginInit();
            this.pnlEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(959, 31);
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Size = new System.Drawing.Size(5995, 21);
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(959, 678);
            this.scMain.SplitterDistance = 259;
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            this.caGrid.DisplayLayout.Appearance = appearance1;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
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
            appearance4.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance4;
            appearance5.FontData.SizeInPoints = 9F;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance5;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextRow;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Size = new System.Drawing.Size(959, 259);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.pnlEditor);
            this.pnlCenter.Controls.Add(this.splitterH);
            this.pnlCenter.Location = new System.Drawing.Point(0, 31);
            this.pnlCenter.Size = new System.Drawing.Size(959, 384);
            this.pnlCenter.Controls.SetChildIndex(this.tcMain, 0);
            this.pnlCenter.Controls.SetChildIndex(this.splitterH, 0);
            this.pnlCenter.Controls.SetChildIndex(this.pnlEditor, 0);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpErrors);
            this.tcMain.Controls.Add(this.tpWarnings);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tcMain.Location = new System.Drawing.Point(0, 280);
            this.tcMain.Size = new System.Drawing.Size(959, 104);
            this.tcMain.TabPageMargins.ForceSerialization = true;
            ultraTab1.TabPage = this.tpErrors;
            ultraTab1.Text = "Errors";
            ultraTab2.TabPage = this.tpWarnings;
            ultraTab2.Text = "Warnings";
            this.tcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tcMain.Controls.SetChildIndex(this.tpWarnings, 0);
            this.tcMain.Controls.SetChildIndex(this.tpErrors, 0);
            this.tcMain.Controls.SetChildIndex(this.tpGeneral, 0);
            this.tcMain.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(955, 78);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cboPartitionGroups);
            this.tpGeneral.Controls.Add(this.lblPartition);
            this.tpGeneral.Controls.Add(this.lblProcName);
            this.tpGeneral.Controls.Add(this.txtProcName);
            this.tpGeneral.Controls.Add(this.lblPriority);
            this.tpGeneral.Controls.Add(this.spnAlertPriority);
            this.tpGeneral.Controls.Add(this.chkGenerateEventOnExecute);
            this.tpGeneral.Controls.Add(this.txtScriptName);
            this.tpGeneral.Controls.Add(this.lblScriptName);
            this.tpGeneral.Size = new System.Drawing.Size(955, 78);
            this.tpGeneral.Controls.SetChildIndex(this.lblScriptName, 0);
            this.tpGeneral.Controls.SetChildIndex(this.txtScriptName, 0);
            this.tpGeneral.Controls.SetChildIndex(this.chkGenerateEventOnExecute, 0);
            this.tpGeneral.Controls.SetChildIndex(this.spnAlertPriority, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblPriority, 0);
            this.tpGeneral.Controls.SetChildIndex(this.txtProcName, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblProcName, 0);
            this.tpGeneral.Controls.SetChildIndex(this.lblPartition, 0);
            this.tpGeneral.Controls.SetChildIndex(this.cboPartitionGroups, 0);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.Standard;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            this.cboPartitionGroups.Location = new System.Drawing.Point(679, 9);
            this.cboPartitionGroups.Size = new System.Drawing.Size(269, 21);
            // 
            // lblPartition
            // 
            this.lblPartition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPartition.Location = new System.Drawing.Point(589, 8);
            this.lblPartition.Size = new System.Drawing.Size(93, 21);
            // 
            // tpErrors
            // 
            this.tpErrors.Controls.Add(this.lbErrors);
            this.tpErrors.Location = new System.Drawing.Point(-10000, -10000);
            this.tpErrors.Name = "tpErrors";
            this.tpErrors.Size = new System.Drawing.Size(955, 78);
            // 
            // lbErrors
            // 
            this.lbErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbErrors.ForeColor = System.Drawing.Color.Red;
            this.lbErrors.FormattingEnabled = true;
            this.lbErrors.Location = new System.Drawing.Point(0, 0);
            this.lbErrors.Name = "lbErrors";
            this.lbErrors.Size = new System.Drawing.Size(955, 78);
            this.lbErrors.TabIndex = 1;
            // 
            // tpWarnings
            // 
            this.tpWarnings.Controls.Add(this.lbWarnings);
            this.tpWarnings.Location = new System.Drawing.Point(-10000, -10000);
            this.tpWarnings.Name = "tpWarnings";
            this.tpWarnings.Size = new System.Drawing.Size(955, 78);
            // 
            // lbWarnings
            // 
            this.lbWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbWarnings.FormattingEnabled = true;
            this.lbWarnings.Location = new System.Drawing.Point(0, 0);
            this.lbWarnings.Name = "lbWarnings";
            this.lbWarnings.Size = new System.Drawing.Size(955, 78);
            this.lbWarnings.TabIndex = 1;
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(955, 51);
            // 
            // lblProcName
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.lblProcName.Appearance = appearance7;
            this.lblProcName.Location = new System.Drawing.Point(285, 36);
            this.lblProcName.Name = "lblProcName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblProcName, "Procedure Name");
            this.lblProcName.Size = new System.Drawing.Size(90, 17);
            this.lblProcName.TabIndex = 58;
            this.lblProcName.Text = "Procedure Name";
            // 
            // txtProcName
            // 
            this.txtProcName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProcName.Location = new System.Drawing.Point(381, 34);
            this.txtProcName.Name = "txtProcName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtProcName, "Procedure Name");
            this.txtProcName.Size = new System.Drawing.Size(361, 21);
            this.txtProcName.TabIndex = 57;
            this.txtProcName.Text = "Default Procedure";
            // 
            // lblPriority
            // 
            this.lblPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.lblPriority.Appearance = appearance8;
            this.lblPriority.Location = new System.Drawing.Point(768, 35);
            this.lblPriority.Name = "lblPriority";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriority, "Event Priority");
            this.lblPriority.Size = new System.Drawing.Size(78, 19);
            this.lblPriority.TabIndex = 56;
            this.lblPriority.Text = "Event Priority";
            // 
            // spnAlertPriority
            // 
            this.spnAlertPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spnAlertPriority.Location = new System.Drawing.Point(852, 34);
            this.spnAlertPriority.Name = "spnAlertPriority";
            this.spnAlertPriority.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.spnAlertPriority, "Event Priority");
            this.spnAlertPriority.Size = new System.Drawing.Size(96, 21);
            this.spnAlertPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.spnAlertPriority.TabIndex = 55;
            this.spnAlertPriority.Value = 10;
            // 
            // chkGenerateEventOnExecute
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.chkGenerateEventOnExecute.Appearance = appearance3;
            this.chkGenerateEventOnExecute.BackColor = System.Drawing.Color.Transparent;
            this.chkGenerateEventOnExecute.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkGenerateEventOnExecute.Checked = true;
            this.chkGenerateEventOnExecute.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGenerateEventOnExecute.Location = new System.Drawing.Point(6, 35);
            this.chkGenerateEventOnExecute.Name = "chkGenerateEventOnExecute";
            this.fieldSecurityComponent.SetSecurityKey(this.chkGenerateEventOnExecute, "Generate Event On Execute");
            this.chkGenerateEventOnExecute.Size = new System.Drawing.Size(264, 20);
            this.chkGenerateEventOnExecute.TabIndex = 54;
            this.chkGenerateEventOnExecute.Text = "Generate Event On Execute";
            // 
            // txtScriptName
            // 
            this.txtScriptName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtScriptName.Location = new System.Drawing.Point(83, 9);
            this.txtScriptName.Name = "txtScriptName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtScriptName, "Script Name");
            this.txtScriptName.Size = new System.Drawing.Size(481, 21);
            this.txtScriptName.TabIndex = 53;
            // 
            // lblScriptName
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.lblScriptName.Appearance = appearance6;
            this.lblScriptName.Location = new System.Drawing.Point(6, 11);
            this.lblScriptName.Name = "lblScriptName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblScriptName, "Script Name");
            this.lblScriptName.Size = new System.Drawing.Size(78, 19);
            this.lblScriptName.TabIndex = 52;
            this.lblScriptName.Text = "Script Name";
            // 
            // sdSyntaxDocument
            // 
            this.sdSyntaxDocument.Lines = new string[] {
        ""};
            this.sdSyntaxDocument.MaxUndoBufferSize = 1000;
            this.sdSyntaxDocument.Modified = false;
            this.sdSyntaxDocument.UndoStep = 0;
            // 
            // vsImageList
            // 
            this.vsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("vsImageList.ImageStream")));
            this.vsImageList.TransparentColor = System.Drawing.Color.Lime;
            this.vsImageList.Images.SetKeyName(0, "Class.ico");
            this.vsImageList.Images.SetKeyName(1, "Constant.ico");
            this.vsImageList.Images.SetKeyName(2, "Delegate.ico");
            this.vsImageList.Images.SetKeyName(3, "Enum.ico");
            this.vsImageList.Images.SetKeyName(4, "EnumItem.ico");
            this.vsImageList.Images.SetKeyName(5, "Event.ico");
            this.vsImageList.Images.SetKeyName(6, "Exception.ico");
            this.vsImageList.Images.SetKeyName(7, "Field.ico");
            this.vsImageList.Images.SetKeyName(8, "Interface.ico");
            this.vsImageList.Images.SetKeyName(9, "Macro.ico");
            this.vsImageList.Images.SetKeyName(10, "Map.ico");
            this.vsImageList.Images.SetKeyName(11, "MapItem.ico");
            this.vsImageList.Images.SetKeyName(12, "Method.ico");
            this.vsImageList.Images.SetKeyName(13, "MethodOverload.ico");
            this.vsImageList.Images.SetKeyName(14, "Module.ico");
            this.vsImageList.Images.SetKeyName(15, "Namespace.ico");
            this.vsImageList.Images.SetKeyName(16, "Object.ico");
            this.vsImageList.Images.SetKeyName(17, "Properties.ico");
            this.vsImageList.Images.SetKeyName(18, "Structure.ico");
            this.vsImageList.Images.SetKeyName(19, "ValueType.ico");
            // 
            // pnlScriptingTop
            // 
            this.pnlScriptingTop.Controls.Add(this.lblCompileStatus);
            this.pnlScriptingTop.Controls.Add(this.lblLanguage);
            this.pnlScriptingTop.Controls.Add(this.btnCompile);
            this.pnlScriptingTop.Controls.Add(this.rgLanguage);
            this.pnlScriptingTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlScriptingTop.Location = new System.Drawing.Point(0, 0);
            this.pnlScriptingTop.Name = "pnlScriptingTop";
            this.pnlScriptingTop.Size = new System.Drawing.Size(959, 35);
            this.pnlScriptingTop.TabIndex = 60;
            // 
            // lblCompileStatus
            // 
            this.lblCompileStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompileStatus.Location = new System.Drawing.Point(309, 10);
            this.lblCompileStatus.Name = "lblCompileStatus";
            this.lblCompileStatus.Size = new System.Drawing.Size(647, 17);
            this.lblCompileStatus.TabIndex = 23;
            this.lblCompileStatus.Text = "compileStatus";
            this.lblCompileStatus.Visible = false;
            // 
            // lblLanguage
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Appearance = appearance19;
            this.lblLanguage.Location = new System.Drawing.Point(2, 10);
            this.lblLanguage.Name = "lblLanguage";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLanguage, "Compile");
            this.lblLanguage.Size = new System.Drawing.Size(90, 17);
            this.lblLanguage.TabIndex = 59;
            this.lblLanguage.Text = "Script Language";
            // 
            // btnCompile
            // 
            this.btnCompile.Location = new System.Drawing.Point(234, 7);
            this.btnCompile.Name = "btnCompile";
            this.fieldSecurityComponent.SetSecurityKey(this.btnCompile, "Compile");
            this.btnCompile.Size = new System.Drawing.Size(69, 23);
            this.btnCompile.TabIndex = 20;
            this.btnCompile.Text = "Compile";
            this.btnCompile.UseVisualStyleBackColor = true;
            this.btnCompile.Click += new System.EventHandler(this.btnCompile_Click);
            // 
            // rgLanguage
            // 
            this.rgLanguage.BackColor = System.Drawing.Color.Transparent;
            this.rgLanguage.BackColorInternal = System.Drawing.Color.Transparent;
            this.rgLanguage.CheckedIndex = 0;
            this.rgLanguage.Enabled = false;
            valueListItem4.DataValue = 0;
            valueListItem4.DisplayText = "CSharp";
            valueListItem5.DataValue = 1;
            valueListItem5.DisplayText = "VB.NET";
            this.rgLanguage.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
            this.rgLanguage.ItemSpacingVertical = 4;
            this.rgLanguage.Location = new System.Drawing.Point(98, 8);
            this.rgLanguage.Name = "rgLanguage";
            this.fieldSecurityComponent.SetSecurityKey(this.rgLanguage, "Compile");
            this.rgLanguage.Size = new System.Drawing.Size(130, 21);
            this.rgLanguage.TabIndex = 0;
            this.rgLanguage.Text = "CSharp";
            this.rgLanguage.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.rgLanguage.ValueChanged += new System.EventHandler(this.rgLanguage_ValueChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Lime;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            // 
            // pnlEditor
            // 
            this.pnlEditor.Controls.Add(this.scScriptEditor);
            this.pnlEditor.Controls.Add(this.pnlScriptingTop);
            this.pnlEditor.Controls.Add(this.treeViewItems);
            this.pnlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEditor.Location = new System.Drawing.Point(0, 0);
            this.pnlEditor.Margin = new System.Windows.Forms.Padding(0);
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.fieldSecurityComponent.SetSecurityKey(this.pnlEditor, "Script Editor");
            this.pnlEditor.Size = new System.Drawing.Size(959, 276);
            this.pnlEditor.TabIndex = 17;
            // 
            // scScriptEditor
            // 
            this.scScriptEditor.ActiveView = Puzzle.Windows.Forms.ActiveView.BottomRight;
            this.scScriptEditor.AutoListIcons = this.vsImageList;
            this.scScriptEditor.AutoListPosition = null;
            this.scScriptEditor.AutoListSelectedText = "a123";
            this.scScriptEditor.AutoListVisible = false;
            this.scScriptEditor.BackColor = System.Drawing.Color.White;
            this.scScriptEditor.BorderStyle = Puzzle.Windows.Forms.BorderStyle.None;
            this.scScriptEditor.CopyAsRTF = false;
            this.scScriptEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scScriptEditor.Document = this.sdSyntaxDocument;
            this.scScriptEditor.FontName = "Courier new";
            this.scScriptEditor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.scScriptEditor.InfoTipCount = 1;
            this.scScriptEditor.InfoTipPosition = null;
            this.scScriptEditor.InfoTipSelectedIndex = 1;
            this.scScriptEditor.InfoTipVisible = false;
            this.scScriptEditor.Location = new System.Drawing.Point(0, 35);
            this.scScriptEditor.LockCursorUpdate = false;
            this.scScriptEditor.Margin = new System.Windows.Forms.Padding(0);
            this.scScriptEditor.Name = "scScriptEditor";
            this.fieldSecurityComponent.SetSecurityKey(this.scScriptEditor, "Script Code Editor");
            this.scScriptEditor.ShowScopeIndicator = false;
            this.scScriptEditor.Size = new System.Drawing.Size(959, 231);
            this.scScriptEditor.SmoothScroll = true;
            this.scScriptEditor.SplitviewH = -4;
            this.scScriptEditor.SplitviewV = -4;
            this.scScriptEditor.TabGuideColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(243)))), ((int)(((byte)(234)))));
            this.scScriptEditor.TabIndex = 22;
            this.scScriptEditor.Tag = "0";
            this.scScriptEditor.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
            this.scScriptEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scScriptEditor_KeyDown);
            this.scScriptEditor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.scScriptEditor_KeyUp);
            // 
            // treeViewItems
            // 
            this.treeViewItems.FullRowSelect = true;
            this.treeViewItems.Location = new System.Drawing.Point(362, 156);
            this.treeViewItems.Name = "treeViewItems";
            this.treeViewItems.PathSeparator = ".";
            this.treeViewItems.Size = new System.Drawing.Size(432, 101);
            this.treeViewItems.TabIndex = 24;
            this.treeViewItems.Visible = false;
            // 
            // splitterH
            // 
            this.splitterH.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitterH.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterH.Location = new System.Drawing.Point(0, 276);
            this.splitterH.Name = "splitterH";
            this.splitterH.Size = new System.Drawing.Size(959, 4);
            this.splitterH.TabIndex = 18;
            this.splitterH.TabStop = false;
            // 
            // ScriptEditorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScriptEditorView";
            this.Size = new System.Drawing.Size(959, 700);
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
            this.tpErrors.ResumeLayout(false);
            this.tpWarnings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtProcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnAlertPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGenerateEventOnExecute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScriptName)).EndInit();
            this.pnlScriptingTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgLanguage)).EndInit();
            this.pnlEditor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public ScriptEditorView()
        {
            this.InitializeComponent();
            string pConfigPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            appConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(pConfigPath);
            this.HideDeviceDescription();

            this.tpErrors.Tab.Visible = false;
            this.tpWarnings.Tab.Visible = false;
            LoadTree();
            sdSyntaxDocument.SyntaxFile = this.CSSyntaxFilePath;

            this.ScriptLanguageChanged += _controller_ScriptLanguageChanged;
            this.SetupValueChangeEvents(this.scMain.Panel2);
        }

        private void LoadTree()
        {
            ReadAssembly(typeof(Script).Assembly.Location);
        }

        protected override void InternalDisableControls()
        {
            DisableControls(this.tpGeneral);
            this.scScriptEditor.Document.Text = string.Empty;
            this.scScriptEditor.ReadOnly = true;
            this.scScriptEditor.Enabled = false;
            this.btnCompile.Enabled = false;
        }

        void ReadAssembly(string filename)
        {

            treeViewItems.Nodes.Clear();
            namespaces = new System.Collections.Hashtable();
            //Load assembly from file path 
            assembly = System.Reflection.Assembly.LoadFrom(filename);
            //Get all types from loaded assembly
            Type[] types = assembly.GetTypes();

            treeViewItems.Nodes.Clear();
            foreach (Type type in types)
            {
                if (type.Namespace != null)
                {
                    if (namespaces.ContainsKey(type.Namespace))
                    {
                        TreeNode nameSpaceNode;
                        nameSpaceNode = (TreeNode)namespaces[type.Namespace];

                        nameSpaceNode = nameSpaceNode.Nodes.Add(type.Name);
                        addMembers(nameSpaceNode, type);

                        if (type.IsClass)
                        {
                            nameSpaceNode.Tag = ExtMemberTypes.Class;
                        }
                        else if (type.IsEnum)
                        {
                            nameSpaceNode.Tag = ExtMemberTypes.Enum;
                        }
                    }
                    else
                    {                     
                        TreeNode typeNode = null;
                        if (type.Namespace.IndexOf(".") != -1)
                        {
                            //first search for existing nodes
                            nameSpaceNode = null;
                            foundNode = false;
                            currentPath = "";
                            searchTree(treeViewItems.Nodes, type.Namespace, false);

                            //Not found create all node's structures
                            if (nameSpaceNode == null)
                            {
                                string[] nodes = type.Namespace.Split('.');
                                TreeNode node = treeViewItems.Nodes.Add(nodes[0]);
                                string path = nodes[0];
                                if (!namespaces.ContainsKey(path))
                                {
                                    namespaces.Add(path, node);
                                }
                                for (int i = 1; i < nodes.Length; i++)
                                {
                                    node = node.Nodes.Add(nodes[i]);
                                    path = path + "." + nodes[i];
                                    if (!namespaces.ContainsKey(path))
                                    {
                                        namespaces.Add(path, node);
                                    }
                                }
                                typeNode = node.Nodes.Add(type.Name);
                            }
                            else
                            {
                                string[] nodes = type.Namespace.Split('.');
                                TreeNode node = null;
                                if (!namespaces.ContainsKey(type.Namespace))
                                {
                                    node = nameSpaceNode.Nodes.Add(nodes[nodes.Length - 1]);
                                    namespaces.Add(type.Namespace, node);
                                }
                                else
                                {
                                    node = (TreeNode)namespaces[type.Namespace];
                                }
                                if (node != null)
                                {
                                    typeNode = node.Nodes.Add(type.Name);
                                    if (type.IsClass)
                                    {
                                        typeNode.Tag = ExtMemberTypes.Class;
                                    }
                                }
                            }
                        }
                        else
                        {
                            TreeNode node = treeViewItems.Nodes.Add(type.Namespace);
                            namespaces.Add(type.Namespace, node);
                            typeNode = node.Nodes.Add(type.Name);
                        }
                        if (typeNode != null)
                        {
                            addMembers(typeNode, type);
                        }
                    }
                }
            }
        }

        private void addMembers(TreeNode treeNode, Type type)
        {
            MemberInfo[] memberInfoArr = type.GetMembers();
            for (int i = 0; i < memberInfoArr.Length; i++)
            {
                if (memberInfoArr[i].ReflectedType.IsPublic)
                {
                    if (memberInfoArr[i].MemberType != MemberTypes.Method &&
                        memberInfoArr[i].MemberType != MemberTypes.Constructor)
                    {
                        if (!(type.IsEnum && memberInfoArr[i].MemberType == MemberTypes.Field && memberInfoArr[i].Name == "value__"))
                        {
                            TreeNode node = treeNode.Nodes.Add(memberInfoArr[i].Name);

                            node.Tag = memberInfoArr[i].MemberType;
                            if (type.IsEnum && memberInfoArr[i].MemberType == MemberTypes.Field)
                            {
                                node.Tag = ExtMemberTypes.EnumItem;
                            }
                            if (type.IsClass && memberInfoArr[i].MemberType == MemberTypes.Property)
                            {
                                node.Tag = ExtMemberTypes.Properties;
                            }
                        }
                    }
                }

            }
            if (!type.IsEnum)
            {
                MethodInfo[] methodInfoArr = type.GetMethods();
                for (int i = 0; i < methodInfoArr.Length; i++)
                {
                    if (methodInfoArr[i].MemberType != MemberTypes.Method ||
                        (!methodInfoArr[i].Name.StartsWith("get_") && !methodInfoArr[i].Name.StartsWith("set_")))
                    {
                        TreeNode node = treeNode.Nodes.Add(methodInfoArr[i].Name);

                        string paramToolTip = "";
                        ParameterInfo[] paramInfoArr = methodInfoArr[i].GetParameters();
                        for (int p = 0; p < paramInfoArr.Length; p++)
                        {

                            paramToolTip += paramInfoArr[p].ParameterType.ToString() + " " + paramInfoArr[p].Name + ", ";
                        }
                        if (paramToolTip.Length > 2)
                        {
                            paramToolTip = paramToolTip.Substring(0, paramToolTip.Length - 2);
                        }
                        node.Tag = paramToolTip;
                    }
                }
            }
        }
        private void searchTree(TreeNodeCollection treeNodes, string path, bool continueUntilFind)
        {
            if (foundNode)
            {
                return;
            }
            string paths = "";
            int pos = 0;
            pos = path.IndexOf(".");
            if (pos != -1)
            {
                paths = path.Substring(0, pos);
                if (currentPath != "")
                {
                    currentPath = currentPath + "." + paths;
                }
                else
                {
                    currentPath = paths;
                }
                path = path.Remove(0, pos + 1);

            }
            else
            {
                currentPath = currentPath + "." + path;
            }
            for (int i = 0; i < treeNodes.Count; i++)
            {
                if (treeNodes[i].FullPath == currentPath)
                {
                    if (continueUntilFind)
                    {
                        nameSpaceNode = treeNodes[i];
                    }
                    //found the namespace node,
                    nameSpaceNode = treeNodes[i];
                    searchTree(treeNodes[i].Nodes, path, continueUntilFind);
                }
                else if (!continueUntilFind && i == treeNodes.Count - 1)
                {
                    foundNode = true;
                    //not found
                    return;
                }
            }
        }
        private void findNode(string path, TreeNodeCollection treeNodes)
        {
            for (int i = 0; i < treeNodes.Count; i++)
            {
                if (treeNodes[i].FullPath == path)
                {
                    findNodeResult = treeNodes[i];
                    return;
                }
                else if (treeNodes[i].Nodes.Count > 0)
                {
                    findNode(path, treeNodes[i].Nodes);
                }

            }
        }
        //will return true if items were found
        private bool populateListBox()
        {
            bool itemsFound = false;
            // With no word typed, the members of the Script class are listed.
            string lastWord = getLastWord();
            lastWord = lastWord == "" ? this.AllowedMethodPrefix : this.AllowedMethodPrefix + "." + lastWord;
            scScriptEditor.AutoListBeginLoad();
            if (lastWord != "")
            {
                findNodeResult = null;
                findNode(lastWord, treeViewItems.Nodes);
                if (findNodeResult != null)
                {
                    scScriptEditor.AutoListClear();
                    if (findNodeResult.Nodes.Count > 0)
                    {
                        itemsFound = true;
                        MemberItem[] mi = new MemberItem[findNodeResult.Nodes.Count];

                        for (int i = 0; i < findNodeResult.Nodes.Count; i++)
                        {
                            MemberItem mi1 = new MemberItem();
                            mi1.DisplayText = findNodeResult.Nodes[i].Text;
                            mi1.Tag = findNodeResult.Nodes[i].Tag;
                            if (findNodeResult.Nodes[i].Tag != null)
                            {
                                mi1.Type = findNodeResult.Nodes[i].Tag.GetType();
                            }
                            mi[i] = mi1;


                        }
                        //sort
                        Array.Sort<MemberItem>(mi);
                        for (int i = 0; i < mi.Length; i++)
                        {
                            int displayIcon = 0;
                            if (mi[i].Tag != null)
                            {
                                displayIcon = 12;
                                if (mi[i].Tag is ExtMemberTypes)
                                {
                                    ExtMemberTypes externalType = (ExtMemberTypes)mi[i].Tag;
                                    switch (externalType)
                                    {
                                        case ExtMemberTypes.Class:
                                            displayIcon = 0;
                                            break;
                                        case ExtMemberTypes.Constants:
                                            displayIcon = 1;
                                            break;
                                        case ExtMemberTypes.Delegate:
                                            displayIcon = 2;
                                            break;
                                        case ExtMemberTypes.Enum:
                                            displayIcon = 3;
                                            break;
                                        case ExtMemberTypes.EnumItem:
                                            displayIcon = 4;
                                            break;
                                        case ExtMemberTypes.Event:
                                            displayIcon = 5;
                                            break;
                                        case ExtMemberTypes.Exception:
                                            displayIcon = 6;
                                            break;
                                        case ExtMemberTypes.Field:
                                            displayIcon = 7;
                                            break;
                                        case ExtMemberTypes.Interface:
                                            displayIcon = 8;
                                            break;
                                        case ExtMemberTypes.Macro:
                                            displayIcon = 9;
                                            break;
                                        case ExtMemberTypes.Map:
                                            displayIcon = 10;
                                            break;
                                        case ExtMemberTypes.MapItem:
                                            displayIcon = 11;
                                            break;
                                        case ExtMemberTypes.Method:
                                            displayIcon = 12;
                                            break;
                                        case ExtMemberTypes.MethodOverLoad:
                                            displayIcon = 13;
                                            break;
                                        case ExtMemberTypes.Module:
                                            displayIcon = 14;
                                            break;
                                        case ExtMemberTypes.Namespace:
                                            displayIcon = 15;
                                            break;
                                        case ExtMemberTypes.Object:
                                            displayIcon = 16;
                                            break;
                                        case ExtMemberTypes.Properties:
                                            displayIcon = 17;
                                            break;
                                        case ExtMemberTypes.Struct:
                                            displayIcon = 18;
                                            break;
                                        case ExtMemberTypes.ValueType:
                                            displayIcon = 19;
                                            break;
                                        default:
                                            displayIcon = 12;
                                            break;
                                    }

                                }
                            }
                            scScriptEditor.AutoListAdd(mi[i].DisplayText, mi[i].DisplayText, mi[i].DisplayText, displayIcon);
                        }
                    }
                }
            }

            else // show all namespaces
            {
                scScriptEditor.AutoListClear();
                if (treeViewItems.Nodes.Count > 0)
                {
                    itemsFound = true;
                    MemberItem[] mi = new MemberItem[treeViewItems.Nodes.Count];

                    for (int i = 0; i < treeViewItems.Nodes.Count; i++)
                    {
                        MemberItem mi1 = new MemberItem();
                        mi1.DisplayText = treeViewItems.Nodes[i].Text;
                        mi1.Tag = treeViewItems.Nodes[i].Tag;
                        mi[i] = mi1;
                    }
                    //sort
                    Array.Sort<MemberItem>(mi);
                    for (int i = 0; i < mi.Length; i++)
                    {
                        int displayIcon = 15;
                        if (mi[i].Tag != null)
                        {
                            displayIcon = 12;

                            if (mi[i].Tag is System.Reflection.MemberTypes)
                            {
                                System.Reflection.MemberTypes externalType = (System.Reflection.MemberTypes)mi[i].Tag;
                                switch (externalType)
                                {

                                    case System.Reflection.MemberTypes.Event:
                                        displayIcon = 5;
                                        break;

                                    case System.Reflection.MemberTypes.Method:
                                        displayIcon = 12;
                                        break;
                                    case System.Reflection.MemberTypes.Property:
                                        displayIcon = 17;
                                        break;
                                    case System.Reflection.MemberTypes.Field:
                                        displayIcon = 7;
                                        break;
                                    case System.Reflection.MemberTypes.Custom:
                                        displayIcon = 0;
                                        break;

                                    default:
                                        displayIcon = 12;
                                        break;
                                }
                            }
                        }
                        scScriptEditor.AutoListAdd(mi[i].DisplayText, displayIcon);
                    }
                }
            }
            scScriptEditor.AutoListEndLoad();
            return itemsFound;
        }

        private void selectItem()
        {
            if (wordMatched)
            {
                int fromIndex = this.scScriptEditor.Selection.SelStart - this.typed.Length;
                int toIndex = this.scScriptEditor.Selection.SelStart;
                if (toIndex >= this.scScriptEditor.Document.Text.Length)
                {
                    toIndex = this.scScriptEditor.Document.Text.Length;
                }

                string textA = this.scScriptEditor.Document.Text.Substring(0, fromIndex);
                string replacedText = this.scScriptEditor.AutoListSelectedText;
                string textB = this.scScriptEditor.Document.Text.Substring(toIndex, this.scScriptEditor.Document.Text.Length - toIndex);

                this.scScriptEditor.Document.Text = textA + replacedText + textB;
                this.scScriptEditor.Selection.SelStart = textA.Length + replacedText.Length;
            }
        }

        private string getLastWord()
        {
            string lastWord = "";
            int position = this.scScriptEditor.Selection.SelStart;
            if (position > 1)
            {
                string chr = "";
                char ch = '\0';
                while (ch != ' ' && ch != '\n' && position > 0)
                {
                    position = position - 1;
                    chr = this.scScriptEditor.Document.Text.Substring(position, 1);
                    ch = chr[0];
                    lastWord = lastWord + ch;
                }
                char[] cA = lastWord.ToCharArray();
                System.Array.Reverse(cA);
                lastWord = new string(cA);

            }
            return lastWord.Trim();
        }

        protected override void SetLanguageResource()
        {
            this.lblLanguage.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_gboLanguage");// "Script Language";
            this.btnCompile.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_btnCompile");//"Compile";
            this.tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");// "General";
            this.lblScriptName.Text = LanguageLoader.GetText("String_ScriptName");// "Script Name";
            this.chkGenerateEventOnExecute.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_chkGenerateEventOnExecute");// "Generate Event On Execute";
            this.lblProcName.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_lblProcName");//"Procedure Name";
            this.lblPriority.Text = LanguageLoader.GetText("String_Event_Priority");//"Event Priority";
            this.tpErrors.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_Error");//"Error";
            this.tpWarnings.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_Warning");//"Warning";
            this.rgLanguage.Items[0].DisplayText = LanguageLoader.GetText("String_CSharp");// "C#";
            this.rgLanguage.Items[1].DisplayText = LanguageLoader.GetText("String_VB");// "VB.NET";
        }

        private void btnCompile_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(sdSyntaxDocument.Text))
            {
                return;
            }
            bool compileSuccessful = CompileCode(sdSyntaxDocument.Text, this.ScriptLanguage);

            if (compileSuccessful)
            {
                this.lblCompileStatus.ForeColor = System.Drawing.Color.Green;
                this.lblCompileStatus.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_CompileSuccessText"); //"Compile Successful";
                this.lblCompileStatus.Visible = true;

                if (_originalScript != scScriptEditor.Document.Text)
                {
                    _originalScript = scScriptEditor.Document.Text;

                    SetChangesMade();
                }

            }
            else
            {
                this.lblCompileStatus.ForeColor = System.Drawing.Color.Red;
                this.lblCompileStatus.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_CompileFailedText");//"Compile Failed";
                this.lblCompileStatus.Visible = true;
            }
        }

        private bool CompileCode(string scriptText, ScriptLanguage scriptLanguage)
        {
            lblCompileStatus.Text = String.Empty;
            lblCompileStatus.Visible = false;

            lbErrors.Items.Clear();
            lbWarnings.Items.Clear();

            tpErrors.Tab.Text = string.Format("Errors :[{0}]", 0);
            tpWarnings.Tab.Text = string.Format("Warnings :[{0}]", 0);

            bool bReturn = false;


            string scriptFolder = System.IO.Path.Combine(Application.StartupPath, "Scripts");
            ScriptCompiler scriptCompiler = new ScriptCompiler(scriptFolder);

            if (scriptCompiler.HasCompiler(this.ScriptLanguage.ToString()))
            {
                try
                {
                    bReturn = scriptCompiler.CompileScriptForEditor(scriptText, scriptLanguage);
                }
                catch (Exception)
                {
                    bReturn = false;
                }

                if ((scriptCompiler.errors != null) && (scriptCompiler.errors.HasErrors || scriptCompiler.errors.HasWarnings))
                {
                    this.tpErrors.Tab.Visible = true;
                    this.tpWarnings.Tab.Visible = true;

                    int errors = 0;
                    int warnings = 0;

                    foreach (System.CodeDom.Compiler.CompilerError err in scriptCompiler.errors)
                    {
                        if (err.IsWarning)
                        {
                            lbWarnings.Items.Add(err);
                            warnings++;
                        }
                        else
                        {
                            if (!err.IsWarning)
                            {
                                lbErrors.Items.Add(err);
                                errors++;
                            }
                        }
                    }

                    tpErrors.Tab.Text = string.Format("Errors :[{0}]", errors);
                    tpWarnings.Tab.Text = string.Format("Warnings : [{0}]", warnings);
                }
            }
            else
            {
                bReturn = false;
            }
            return bReturn;

        }

        private void lbErrors_DoubleClick(object sender, EventArgs e)
        {
            if (lbErrors.Items.Count > 0)
            {
                if (lbErrors.SelectedItem != null)
                {
                    System.CodeDom.Compiler.CompilerError err = (System.CodeDom.Compiler.CompilerError)lbErrors.SelectedItem;
                    int temp1 = err.Line;
                    temp1 = temp1 - 1;
                    scScriptEditor.GotoLine(temp1);
                    scScriptEditor.Selection.SelLength = 100;
                }
            }
        }

        private void lbWarnings_DoubleClick(object sender, EventArgs e)
        {
            if (lbWarnings.Items.Count > 0)
            {
                if (lbWarnings.SelectedItem != null)
                {
                    System.CodeDom.Compiler.CompilerError err = (System.CodeDom.Compiler.CompilerError)lbWarnings.SelectedItem;
                    int temp1 = err.Line;
                    temp1 = temp1 - 1;
                    scScriptEditor.GotoLine(temp1);
                    scScriptEditor.Selection.SelLength = 100;
                }
            }
        }

        public void SetupDataReadOnly()
        {
            this.sdSyntaxDocument.SyntaxFile = this.CSSyntaxFilePath;

            this.ScriptLanguageChanged += _controller_ScriptLanguageChanged;

            this.scScriptEditor.ReadOnly = true;
            this.scScriptEditor.Enabled = false;

            btnCompile.Enabled = false;
            this.tpGeneral.Enabled = false;
        }

        public void LoadSingleItemReadOnly(Guid pObjectId)
        {
            LoadObjectFromId(pObjectId);
            DisableControls(this.tpGeneral);

            this.scScriptEditor.ReadOnly = true;
            this.scScriptEditor.Enabled = true;

            this.btnCompile.Enabled = true;
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                if (dt.Rows.Count > 0)
                {
                    object dttemp = dt.Rows[0]["LastUpdated"];
                    if ((dttemp != DBNull.Value) && (dttemp != null))
                    {
                        SetLastChange((DateTime)dttemp);
                    }
                    else
                    {
                        SetLastChange(DateTime.Now);
                    }
                }
                PostControlSet();
                return true;
            }
            return false;
        }

        private void PostControlSet()
        {
            if (SecurityLevel == Convert.ToInt32(ScreenSecurityLevel.ReadOnly) || (GetSecurityLevel(scScriptEditor.Name) == Convert.ToInt32(FieldSecurityLevel.ReadOnly)))
            {
                this.scScriptEditor.Enabled = true;
                this.scScriptEditor.ReadOnly = true;
                this.pnlCenter.Enabled = true;
                pnlEditor.Enabled = true;
            }
        }

        protected override bool CancelChanges()
        {
            bool returnValue = false;
            returnValue = base.CancelChanges();
            if (!InLoadingData)
            {
                if (returnValue)
                {
                    SetDataBindings();
                }
            }
            return returnValue;
        }

        private void SetSyntaxFile(string scriptLanguage)
        {
            Puzzle.SourceCode.SyntaxDocument document = this.scScriptEditor.Document;
            string folder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            switch (scriptLanguage.ToLower())
            {
                case "cs":
                    document.SyntaxFile = folder + @"\SyntaxFiles\CSharp.syn";
                    break;
                case "vb":
                    document.SyntaxFile = folder + @"\SyntaxFiles\VB.NET.syn";
                    break;
                case "js":
                    document.SyntaxFile = folder + @"\SyntaxFiles\JS.syn";
                    break;
                case "cpp":
                    document.SyntaxFile = folder + @"\SyntaxFiles\CPP.syn";
                    break;
                default:
                    document.SyntaxFile = folder + @"\SyntaxFiles\CSharp.syn";
                    break;
            }
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string tableName = bc.WriteData.MainTable;

            ClearAllBindings(this);

            this.spnAlertPriority.DataBindings.Add(new Binding("Value", ds, IsNull("executeEventPriority", bc)));
            this.chkGenerateEventOnExecute.DataBindings.Add(new Binding("Checked", ds, BooleanNull("GenerateEvent", bc)));
            this.txtProcName.DataBindings.Add(new Binding("Text", ds, tableName + ".ProcName"));
            this.txtScriptName.DataBindings.Add(new Binding("Text", ds, tableName + ".ScriptName"));

            lblCompileStatus.Text = String.Empty;
            lblCompileStatus.Visible = false;

            string scriptLanguage = string.Empty;
            if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
            {
                scScriptEditor.Document.clear();

                scriptLanguage = bc.WriteData.Data.Tables[tableName].Rows[0]["scriptLanguage"].ToString();

                SetSyntaxFile(scriptLanguage);

                scScriptEditor.Document.Text = bc.WriteData.Data.Tables[tableName].Rows[0]["ScriptText"].ToString();
                _originalScript = scScriptEditor.Document.Text;
            }

            if (!string.IsNullOrEmpty(scriptLanguage))
            {
                ScriptLanguage = (ScriptLanguage)Enum.Parse(typeof(ScriptLanguage), scriptLanguage);
            }
            else
            {
                ScriptLanguage = ScriptLanguage.cs;
            }

            this.rgLanguage.CheckedIndex = (int)ScriptLanguage;
            UpdateAllBindings(this);

            // security
            SetupControls(this.scMain.Panel2, bc, ds.Tables[bc.WriteData.MainTable].TableName, new EventHandler(CallValidateControl));

            if (this.tpGeneral.Enabled)
            {
                int securityLevel = GetSecurityLevel(scScriptEditor.Name);
                if (securityLevel == (int)FieldSecurityLevel.ReadOnly) // Read Only Access
                {
                    scScriptEditor.ReadOnly = true;
                    scScriptEditor.Enabled = false;
                }
                else if (securityLevel == (int)FieldSecurityLevel.Hidden) // make the control invisible
                {
                    scScriptEditor.Visible = false;
                }
                else // Full Access
                {
                    scScriptEditor.ReadOnly = false;
                    scScriptEditor.Enabled = true;
                }

                int btnCompileSecurityLevel = GetSecurityLevel(btnCompile.Name);
                if (btnCompileSecurityLevel == (int)FieldSecurityLevel.ReadOnly) // Read Only Access
                {
                    btnCompile.Enabled = false;
                }
                else if (btnCompileSecurityLevel == (int)FieldSecurityLevel.Hidden) // make the control invisible
                {
                    btnCompile.Visible = false;
                }
                else // Full Access
                {
                    btnCompile.Enabled = true;
                }


                int generateEventOnExecuteSecurityLevel = GetSecurityLevel(chkGenerateEventOnExecute.Name);
                if (generateEventOnExecuteSecurityLevel == (int)FieldSecurityLevel.ReadOnly) // Read Only Access
                {
                    chkGenerateEventOnExecute.Enabled = false;
                }
                else if (generateEventOnExecuteSecurityLevel == (int)FieldSecurityLevel.Hidden) // make the control invisible
                {
                    chkGenerateEventOnExecute.Visible = false;
                }

                int scriptNameSecurityLevel = GetSecurityLevel(txtScriptName.Name);
                if (scriptNameSecurityLevel == (int)FieldSecurityLevel.ReadOnly) // Read Only Access
                {
                    txtScriptName.Enabled = false;
                }
                else if (scriptNameSecurityLevel == (int)FieldSecurityLevel.Hidden) // make the control invisible
                {
                    txtScriptName.Visible = false;
                }

                int procNameSecurityLevel = GetSecurityLevel(txtProcName.Name);
                if (procNameSecurityLevel == (int)FieldSecurityLevel.ReadOnly) // Read Only Access
                {
                    txtProcName.Enabled = false;
                }
                else if (procNameSecurityLevel == (int)FieldSecurityLevel.Hidden) // make the control invisible
                {
                    txtProcName.Visible = false;
                }

                int alertPrioritySecurityLevel = GetSecurityLevel(spnAlertPriority.Name);
                if (alertPrioritySecurityLevel == (int)FieldSecurityLevel.ReadOnly) // Read Only Access
                {
                    spnAlertPriority.Enabled = false;
                }
                else if (alertPrioritySecurityLevel == (int)FieldSecurityLevel.Hidden) // make the control invisible
                {
                    spnAlertPriority.Visible = false;
                }
            }

            this.AddingNew = InsertMode;

            if (this.AddingNew)
            {
                this.scScriptEditor.Document.Text = this.ScriptText;
                this.rgLanguage.Enabled = true;
                InsertMode = false;
            }
            else
            {
                this.rgLanguage.Enabled = false;

            }
            tpErrors.Tab.Visible = false;
            tpWarnings.Tab.Visible = false;
            caGrid.FormatDate("Last Edit");
            caGrid.SortGrid();
        }

        private int GetSecurityLevel(string ctrlName)
        {
            return ToolbarHelper.GetCustomButtonSecurity(ctrlName, SecurityScreenName);
        }


        protected override void HideColumns()
        {
            HideColumn("ScriptID");
            HideColumn("ScriptText");
            HideColumn("scriptLanguage");
            HideColumn("LastUpdated");
            HideColumn("generateEvent");
            HideColumn("executeEventPriority");
            HideColumn("caObjectId");
            caGrid.TranslateColumns("String");
        }

        protected override bool SaveChanges()
        {
            bool returnValue = false;

            bool compileSuccessful = CompileCode(sdSyntaxDocument.Text, this.ScriptLanguage);
            if (compileSuccessful)
            {
                if ((bc != null) && bc.BusinessLayerOk)
                {
                    this.bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScriptText"] = this.scScriptEditor.Document.Text;
                    if (this.AddingNew)
                    {
                        this.bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScriptLanguage"] = ScriptLanguage.ToString();
                    }
                    this.bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;

                    if (IsValid(this.bc))
                    {
                        EndEdit();

                        if (base.SaveChanges())
                        {
                            string scriptID = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScriptID"].ToString();
                            NotifyScriptServer("Script Changed", scriptID, true);
                            return true;
                        }
                    }
                }
            }
            else
            {
                this.lblCompileStatus.ForeColor = System.Drawing.Color.Red;
                this.lblCompileStatus.Text = LanguageLoader.GetText("ScriptEditor_ScriptEditorView_CompileFailedText");//"Compile Failed";
                this.lblCompileStatus.Visible = true;
            }
            return returnValue;
        }

        private void _controller_ScriptLanguageChanged(object sender, EventArgs e)
        {
            SetSyntaxFile(this.ScriptLanguage.ToString());
            if (this.AddingNew)
            {
                sdSyntaxDocument.Text = this.ScriptText;
            }
        }

        public event EventHandler ScriptLanguageChanged;

        private void rgLanguage_ValueChanged(object sender, EventArgs e)
        {
            this.ScriptLanguage = (ScriptLanguage)this.rgLanguage.CheckedIndex;
        }

        private void scScriptEditor_KeyDown(object sender, KeyEventArgs e)
        {
            ScriptLength = sdSyntaxDocument.Text.Length;

            int position = this.scScriptEditor.Selection.SelStart;
            string chr = "";
            if (position > 0)
            {
                chr = this.scScriptEditor.Document.Text.Substring(position - 1, 1);
            }
            if (e.KeyCode == Keys.Space && e.Control)
            {
                if (!this.scScriptEditor.AutoListVisible)
                {
                    if (populateListBox())
                    {
                        if (this.scScriptEditor.Caret.CurrentWord != null)
                        {
                            int xPos = this.scScriptEditor.Caret.CurrentWord.Column;
                            xPos = this.scScriptEditor.Caret.Position.X;
                            int yPos = this.scScriptEditor.Caret.Position.Y;
                            this.scScriptEditor.AutoListPosition = new Puzzle.SourceCode.TextPoint(xPos, yPos);
                            this.scScriptEditor.AutoListVisible = true;
                            this.scScriptEditor.AutoListAutoSelect = true;
                        }
                    }
                }
                else
                {
                    this.scScriptEditor.AutoListVisible = false;
                    this.typed = "";
                }
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else if (e.KeyData == Keys.OemPeriod)
            {
                if (!this.scScriptEditor.AutoListVisible)
                {
                    if (populateListBox())
                    {
                        if (this.scScriptEditor.Caret.CurrentWord != null)
                        {
                            int xPos = this.scScriptEditor.Caret.CurrentWord.Column + scScriptEditor.Caret.CurrentWord.Text.Length;
                            xPos = xPos + 1;
                            int yPos = this.scScriptEditor.Caret.Position.Y; ;
                            this.scScriptEditor.AutoListPosition = new Puzzle.SourceCode.TextPoint(xPos, yPos);
                            this.scScriptEditor.AutoListVisible = true;
                            this.scScriptEditor.AutoListAutoSelect = true;
                        }
                    }
                }
                else
                {
                    this.scScriptEditor.AutoListVisible = false;
                    this.typed = "";
                }
            }

            else if (e.KeyCode == Keys.Back)
            {
                scScriptEditor.InfoTipVisible = false;
                if (this.typed.Length > 0)
                {
                    this.typed = this.typed.Substring(0, this.typed.Length - 1);
                }
                if (chr == ".")
                {
                    this.scScriptEditor.AutoListVisible = false;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                scScriptEditor.InfoTipVisible = false;
                if (this.scScriptEditor.AutoListVisible)
                {
                    wordMatched = true;
                    if (this.scScriptEditor.AutoListSelectedText != "")
                    {
                        this.scScriptEditor.AutoListSelectedText = "";
                    }
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                scScriptEditor.InfoTipVisible = false;
                if (this.scScriptEditor.AutoListVisible)
                {
                    wordMatched = true;
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.D9)
            {
                string searchPath = this.AllowedMethodPrefix + "." + getLastWord();
                foundNode = false;
                nameSpaceNode = null;
                currentPath = "";
                searchTree(treeViewItems.Nodes, searchPath, true);
                if (nameSpaceNode != null)
                {
                    if (nameSpaceNode.Tag is string)
                    {
                        this.scScriptEditor.InfoTipText = ((string)nameSpaceNode.Tag);
                        if (string.IsNullOrEmpty(this.scScriptEditor.InfoTipText))
                        {
                            this.scScriptEditor.InfoTipText = nameSpaceNode.Text;
                        }
                        if (this.scScriptEditor.Caret.CurrentWord != null)
                        {
                            int xPos = this.scScriptEditor.Caret.CurrentWord.Column;
                            int yPos = this.scScriptEditor.Caret.Position.Y;

                            this.scScriptEditor.InfoTipPosition =
                                new Puzzle.SourceCode.TextPoint(xPos, yPos);
                            this.scScriptEditor.InfoTipVisible = true;
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.D0)
            {
                scScriptEditor.InfoTipVisible = false;
            }
            else if ((e.KeyValue < 48) ||
                (e.KeyValue >= 58 && e.KeyValue <= 64) ||
                (e.KeyValue >= 91 && e.KeyValue <= 96) ||
                e.KeyValue > 122)
            {
                if (this.scScriptEditor.AutoListVisible)
                {
                    if (e.KeyCode ==Keys.Return ||  e.KeyCode == Keys.Tab || e.KeyCode ==Keys.Space)
                    {
                        this.scScriptEditor.InfoTipVisible = false;
                       
                        selectItem();
                        this.scScriptEditor.AutoListInsertSelectedText();
                        this.typed = "";
                        wordMatched = false;
                        e.Handled = true;
                    }
                    if (e.KeyCode != Keys.Shift)
                    {
                        if (e.KeyCode == Keys.ShiftKey)
                        {
                            return;
                        }

                        this.scScriptEditor.AutoListVisible = false;
                    }
                }
            }
            else
            {
                if (this.scScriptEditor.AutoListVisible)
                {
                    char c = (char)e.KeyValue;
                    this.typed += c;
                    wordMatched = false;
                }
                else
                {
                    this.typed = "";
                }
            }
        }

        private void scScriptEditor_KeyUp(object sender, KeyEventArgs e)
        {
            if (sdSyntaxDocument.Text.Length == ScriptLength)
            {
                return;
            }

            if (!this.ChangesMade)
            {
                this.SetChangesMade();
            }

        }

        protected override Guid CreateNewDevice()
        {
            string refValue = String.Empty;
            bc = ClientData.AddNewScript(ref refValue);

            if (refValue != null && string.IsNullOrEmpty(refValue))
            {
                AddingNew = true;

                Guid id = Guid.NewGuid();
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = id;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScriptName"] = String.Format("Generated - {0}", DateTime.Now.ToString());

                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ProcName"] = "ScriptWizardEntryProc";
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["executeEventPriority"] = 50;
                this.scriptText = GetDefaultScriptText(this.scriptLanguage);
                return id;
            }

            return Guid.Empty;
        }

        private static string GetDefaultScriptText(ScriptLanguage scriptLanguage)
        {
            string strScript = string.Empty;
            if (scriptLanguage == ScriptLanguage.cs)
            {
                strScript = appConfig.AppSettings.Settings["ScriptEditor_Controller_DefaultScriptCSharp"].Value.ToString();
            }
            else if (scriptLanguage == ScriptLanguage.vb)
            {
                strScript = appConfig.AppSettings.Settings["ScriptEditor_Controller_DefaultScriptVBDOTNET"].Value.ToString();
            }
            else if (scriptLanguage == ScriptLanguage.js)
            {
                strScript = LanguageLoader.GetText("ScriptEditor_Controller_DefaultScriptJS");
            }
            else if (scriptLanguage == ScriptLanguage.cpp)
            {
                strScript = LanguageLoader.GetText("ScriptEditor_Controller_DefaultScriptCPP");
            }
            return strScript;
        }

        protected override VelriRex.KnownObjects.QueryParamList GetParameters(Guid objectID)
        {
            VelriRex.KnownObjects.QueryParamList parms = new VelriRex.KnownObjects.QueryParamList();
            parms.AddParam("caObjectID", System.Data.DbType.Guid, objectID);
            return parms;
        }

        protected void InitSyntaxFiles()
        {
            string sTempPath = System.IO.Path.GetTempPath();

            string sVbFileName = string.Empty;
            string sCsFileName = string.Empty;
            string sJsFileName = string.Empty;
            string sCppFileName = string.Empty;

            if (string.IsNullOrEmpty(sTempPath))
            {
                sTempPath = System.Windows.Forms.Application.StartupPath;
            }
            sVbFileName = System.IO.Path.Combine(sTempPath, "SyntaxFiles.VB.NET.syn");
            sCsFileName = System.IO.Path.Combine(sTempPath, "SyntaxFiles.CSharp.syn");
            sJsFileName = System.IO.Path.Combine(sTempPath, "SyntaxFiles.JS.syn");
            sCppFileName = System.IO.Path.Combine(sTempPath, "SyntaxFiles.CPP.syn");

            System.Reflection.Assembly assembly = this.GetType().Assembly;
            System.IO.Stream csSyntaxFileStream = assembly.GetManifestResourceStream("SyntaxFiles.CSharp.syn");
            System.IO.FileStream outcsFile;

            if (csSyntaxFileStream != null)
            {
                outcsFile = new System.IO.FileStream(sCsFileName, System.IO.FileMode.Create);
                if (outcsFile != null)
                {
                    byte[] buffer = new byte[csSyntaxFileStream.Length];
                    csSyntaxFileStream.Read(buffer, 0, (int)csSyntaxFileStream.Length);
                    outcsFile.Write(buffer, 0, (int)csSyntaxFileStream.Length);
                    outcsFile.Close();
                    csSyntaxFileStream.Close();
                }
            }

            System.IO.Stream vbSyntaxFileStream = assembly.GetManifestResourceStream("SyntaxFiles.VB.NET.syn");
            System.IO.FileStream outvbFile;

            if (vbSyntaxFileStream != null)
            {
                outvbFile = new System.IO.FileStream(sVbFileName, System.IO.FileMode.Create);
                if (outvbFile != null)
                {
                    byte[] buffer = new byte[vbSyntaxFileStream.Length];
                    vbSyntaxFileStream.Read(buffer, 0, (int)vbSyntaxFileStream.Length);
                    outvbFile.Write(buffer, 0, (int)vbSyntaxFileStream.Length);
                    outvbFile.Close();
                    vbSyntaxFileStream.Close();
                }
            }
            System.IO.Stream jsSyntaxFileStream = assembly.GetManifestResourceStream("SyntaxFiles.JS.syn");
            System.IO.FileStream outjsFile;

            if (jsSyntaxFileStream != null)
            {
                outjsFile = new System.IO.FileStream(sJsFileName, System.IO.FileMode.Create);
                if (outjsFile != null)
                {
                    byte[] buffer = new byte[jsSyntaxFileStream.Length];
                    jsSyntaxFileStream.Read(buffer, 0, (int)jsSyntaxFileStream.Length);
                    outjsFile.Write(buffer, 0, (int)jsSyntaxFileStream.Length);
                    outjsFile.Close();
                    jsSyntaxFileStream.Close();
                }
            }
            System.IO.Stream cppSyntaxFileStream = assembly.GetManifestResourceStream("SyntaxFiles.CPP.syn");
            if (cppSyntaxFileStream != null)
            {
                System.IO.FileStream outcppFile = new System.IO.FileStream(sCppFileName, System.IO.FileMode.Create);
                if (outcppFile != null)
                {
                    byte[] buffer = new byte[cppSyntaxFileStream.Length];
                    cppSyntaxFileStream.Read(buffer, 0, (int)cppSyntaxFileStream.Length);
                    outcppFile.Write(buffer, 0, (int)cppSyntaxFileStream.Length);
                    outcppFile.Close();
                    cppSyntaxFileStream.Close();
                }
            }

            vbSyntaxFilePath = sVbFileName;
            csSyntaxFilePath = sCsFileName;
            cppSyntaxFilePath = sCppFileName;
            jsSyntaxFilePath = sJsFileName;
        }

        protected override bool DeleteItem()
        {
            if (bc == null)
            {
                return false;
            }

            string scriptID = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScriptID"].ToString();

            bool ret = base.DeleteItem();
            if (ret)
            {
                NotifyScriptServer("Script Deleted", scriptID, false);
            }
            return ret;
        }

        private string startPath
        {
            get
            {
                string filepath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
                filepath = filepath.Substring(6);
                return filepath;
                
            }
        }

        private void NotifyScriptServer(string commandText, String ScriptID, bool isChanged)
        {
            Messaging.SubscriberObject subscriber = new Messaging.SubscriberObject("Script Editor");
            subscriber.Active = true;
            Messaging.caCodedMessageData data = new Messaging.caCodedMessageData();
            data.CodedMessageId = isChanged ? 21111 : 21116;
            data.CodedMessageStr = ScriptID;
            subscriber.SendToServer(1234, commandText, data);
            subscriber.Active = false;
        }

        #region Properties

        protected override string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_ScriptEditor"); }//"Script Editor"; }
        }

        protected override string GetDataItemName
        {
            get
            {
                return "scriptEditorGrid";
            }
        }

        protected override string ScreenName
        {
            get { return "ScriptEditor"; }
        }

        public string FileExtension
        {
            get { return fileExtension; }
            set { fileExtension = value; }
        }

        public string TempFileName
        {
            get { return tempFileName; }
            set { tempFileName = value; }
        }


        public string CSSyntaxFilePath
        {
            get
            {
                return csSyntaxFilePath;
            }
        }
        public string VBSynFilePath
        {
            get
            {
                return vbSyntaxFilePath;
            }
        }
        public string JSSynFilePath
        {
            get
            {
                return jsSyntaxFilePath;
            }
        }
        public string CPPSynFilePath
        {
            get
            {
                return cppSyntaxFilePath;
            }
        }

        public ScriptLanguage ScriptLanguage
        {
            get
            {
                return scriptLanguage;
            }
            set
            {
                if (scriptLanguage != value)
                {
                    scriptLanguage = value;
                    if (ScriptLanguageChanged != null)
                    {
                        scriptText = GetDefaultScriptText(value);
                        ScriptLanguageChanged(this, new EventArgs());
                    }
                }
                this.fileExtension = "." + value;
            }
        }

        public string ScriptText
        {
            get
            {
                return scriptText;
            }
        }

        protected override Control ControlToFocus
        {
            get { return spnAlertPriority; }
        }

        public override bool NoContextMenu
        {
            get
            {
                return true;
            }
        }

        public override string SecurityScreenName
        {
            get { return "Script Editor"; }
        }

        #endregion


        private int ScriptLength = 0;
        private static System.Configuration.Configuration appConfig = null;
        private System.Collections.Hashtable namespaces;
        private System.Reflection.Assembly assembly;
        private TreeNode nameSpaceNode;
        private bool foundNode;
        private TreeNode findNodeResult;
        private bool wordMatched;
        private string fileExtension = null;
        private string tempFileName = null;

        private string csSyntaxFilePath;
        private string vbSyntaxFilePath;
        private string jsSyntaxFilePath;
        private string cppSyntaxFilePath;
        private ScriptLanguage scriptLanguage;
        private string scriptText;

        private string currentPath = String.Empty;

        private string typed = "";
        private string AllowedMethodPrefix = "VelriRex.Scripting.Script";
        private string _originalScript = string.Empty;


        #region Controls
        private Infragistics.Win.Misc.UltraLabel lblProcName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtProcName;
        private Infragistics.Win.Misc.UltraLabel lblPriority;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnAlertPriority;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkGenerateEventOnExecute;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtScriptName;
        private Infragistics.Win.Misc.UltraLabel lblScriptName;
        private Puzzle.SourceCode.SyntaxDocument sdSyntaxDocument;
        private Label lblCompileStatus;
        private Button btnCompile;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet rgLanguage;
        private ImageList imageList1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpErrors;
        private ImageList vsImageList;
        private Infragistics.Win.Misc.UltraLabel lblLanguage;
        private Panel pnlScriptingTop;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Splitter splitterH;
        private Panel pnlEditor;
        private Puzzle.Windows.Forms.SyntaxBoxControl scScriptEditor;
        private TreeView treeViewItems;
        private ListBox lbErrors;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpWarnings;
        private ListBox lbWarnings;

        #endregion
    }
}
