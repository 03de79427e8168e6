namespace VelriRex.OperatorManagement
{
    partial class DevicePartitionsView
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override _override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePartitionsView));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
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
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode2 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.Override _override3 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override _override4 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tvDevices = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imglst = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.grdOwnedPartitions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblListPartitionsOwnCurDevice = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblListDevicesInPartition = new System.Windows.Forms.Label();
            this.tvDevicesInPartition = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboPartitionType = new System.Windows.Forms.ComboBox();
            this.lblParitionType = new System.Windows.Forms.Label();
            this.txtPartitionName = new System.Windows.Forms.TextBox();
            this.lblPatritionName = new System.Windows.Forms.Label();
            this.tlMain = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnClose = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdPartitions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tbPartitions = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOwnedPartitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvDevicesInPartition)).BeginInit();
            this.panel1.SuspendLayout();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPartitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPartitions)).BeginInit();
            this.tbPartitions.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.splitContainer2);
            this.ultraTabPageControl1.Controls.Add(this.panel1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(1004, 400);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 44);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tvDevices);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1004, 356);
            this.splitContainer2.SplitterDistance = 372;
            this.splitContainer2.TabIndex = 2;
            // 
            // tvDevices
            // 
            this.tvDevices.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.tvDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDevices.FullRowSelect = true;
            this.tvDevices.ImageList = this.imglst;
            this.tvDevices.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tvDevices.Location = new System.Drawing.Point(0, 0);
            this.tvDevices.Name = "tvDevices";
            this.tvDevices.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            _override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            ultraTreeNode1.Override = _override1;
            ultraTreeNode1.Text = "Root";
            this.tvDevices.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode1});
            _override2.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            _override2.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            _override2.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            _override2.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            _override2.CellClickAction = Infragistics.Win.UltraWinTree.CellClickAction.SelectNodeOnly;
            _override2.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.ToggleExpansion;
            _override2.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            appearance1.BackColor = System.Drawing.Color.Bisque;
            appearance1.BackColor2 = System.Drawing.Color.Goldenrod;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            _override2.SelectedNodeAppearance = appearance1;
            _override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            _override2.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.tvDevices.Override = _override2;
            this.tvDevices.Size = new System.Drawing.Size(372, 356);
            this.tvDevices.TabIndex = 0;
            this.tvDevices.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.tvDevices_AfterCheck);
            this.tvDevices.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tvDevices_AfterSelect);
            this.tvDevices.BeforeCheck += new Infragistics.Win.UltraWinTree.BeforeCheckEventHandler(this.tvDevices_BeforeCheck);
            this.tvDevices.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvDevices_MouseUp);
            // 
            // imglst
            // 
            this.imglst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglst.ImageStream")));
            this.imglst.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imglst.Images.SetKeyName(0, "FolderClosed.bmp");
            this.imglst.Images.SetKeyName(1, "FolderOpen.bmp");
            this.imglst.Images.SetKeyName(2, "Table.bmp");
            this.imglst.Images.SetKeyName(3, "TableChecked.bmp");
            this.imglst.Images.SetKeyName(4, "Edit.Bmp");
            // 
            // splitContainer3
            // 
            this.splitContainer3.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.grdOwnedPartitions);
            this.splitContainer3.Panel1.Controls.Add(this.lblListPartitionsOwnCurDevice);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.Size = new System.Drawing.Size(628, 356);
            this.splitContainer3.SplitterDistance = 317;
            this.splitContainer3.TabIndex = 2;
            // 
            // grdOwnedPartitions
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdOwnedPartitions.DisplayLayout.Appearance = appearance2;
            this.grdOwnedPartitions.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.None;
            ultraGridBand1.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdOwnedPartitions.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdOwnedPartitions.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.grdOwnedPartitions.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdOwnedPartitions.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.grdOwnedPartitions.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdOwnedPartitions.DisplayLayout.GroupByBox.Hidden = true;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdOwnedPartitions.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.grdOwnedPartitions.DisplayLayout.MaxColScrollRegions = 1;
            this.grdOwnedPartitions.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdOwnedPartitions.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdOwnedPartitions.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.grdOwnedPartitions.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOwnedPartitions.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdOwnedPartitions.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.grdOwnedPartitions.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.grdOwnedPartitions.DisplayLayout.Override.CellAppearance = appearance9;
            this.grdOwnedPartitions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdOwnedPartitions.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.grdOwnedPartitions.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance11.TextHAlignAsString = "Left";
            this.grdOwnedPartitions.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.grdOwnedPartitions.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdOwnedPartitions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            this.grdOwnedPartitions.DisplayLayout.Override.RowAppearance = appearance12;
            this.grdOwnedPartitions.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.None;
            this.grdOwnedPartitions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdOwnedPartitions.DisplayLayout.Override.SelectedAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.grdOwnedPartitions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdOwnedPartitions.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            this.grdOwnedPartitions.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdOwnedPartitions.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdOwnedPartitions.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdOwnedPartitions.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdOwnedPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOwnedPartitions.Location = new System.Drawing.Point(0, 54);
            this.grdOwnedPartitions.Name = "grdOwnedPartitions";
            this.grdOwnedPartitions.Size = new System.Drawing.Size(317, 302);
            this.grdOwnedPartitions.TabIndex = 1;
            this.grdOwnedPartitions.Click += new System.EventHandler(this.grdOwnedPartitions_Click);
            // 
            // lblListPartitionsOwnCurDevice
            // 
            this.lblListPartitionsOwnCurDevice.BackColor = System.Drawing.SystemColors.Control;
            this.lblListPartitionsOwnCurDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblListPartitionsOwnCurDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblListPartitionsOwnCurDevice.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblListPartitionsOwnCurDevice.Location = new System.Drawing.Point(0, 0);
            this.lblListPartitionsOwnCurDevice.Name = "lblListPartitionsOwnCurDevice";
            this.lblListPartitionsOwnCurDevice.Size = new System.Drawing.Size(317, 54);
            this.lblListPartitionsOwnCurDevice.TabIndex = 2;
            this.lblListPartitionsOwnCurDevice.Text = "List of Partitions Owned the Selected Device";
            this.lblListPartitionsOwnCurDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.tvDevicesInPartition);
            this.splitContainer4.Size = new System.Drawing.Size(307, 356);
            this.splitContainer4.SplitterDistance = 49;
            this.splitContainer4.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.lblListDevicesInPartition);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(307, 49);
            this.panel2.TabIndex = 0;
            // 
            // lblListDevicesInPartition
            // 
            this.lblListDevicesInPartition.BackColor = System.Drawing.SystemColors.Control;
            this.lblListDevicesInPartition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblListDevicesInPartition.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblListDevicesInPartition.Location = new System.Drawing.Point(8, 8);
            this.lblListDevicesInPartition.Name = "lblListDevicesInPartition";
            this.lblListDevicesInPartition.Size = new System.Drawing.Size(296, 36);
            this.lblListDevicesInPartition.TabIndex = 0;
            this.lblListDevicesInPartition.Text = "List of Devices in currently selected Partition which are configured";
            this.lblListDevicesInPartition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tvDevicesInPartition
            // 
            this.tvDevicesInPartition.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.tvDevicesInPartition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDevicesInPartition.FullRowSelect = true;
            this.tvDevicesInPartition.ImageList = this.imglst;
            this.tvDevicesInPartition.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tvDevicesInPartition.Location = new System.Drawing.Point(0, 0);
            this.tvDevicesInPartition.Name = "tvDevicesInPartition";
            this.tvDevicesInPartition.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            _override3.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            ultraTreeNode2.Override = _override3;
            ultraTreeNode2.Text = "Root";
            this.tvDevicesInPartition.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode2});
            _override4.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            _override4.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            _override4.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            _override4.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            _override4.CellClickAction = Infragistics.Win.UltraWinTree.CellClickAction.SelectNodeOnly;
            _override4.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.ToggleExpansion;
            _override4.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            appearance14.BackColor = System.Drawing.Color.Bisque;
            appearance14.BackColor2 = System.Drawing.Color.Goldenrod;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            _override4.SelectedNodeAppearance = appearance14;
            _override4.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            _override4.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.tvDevicesInPartition.Override = _override4;
            this.tvDevicesInPartition.Size = new System.Drawing.Size(307, 303);
            this.tvDevicesInPartition.TabIndex = 1;
            this.tvDevicesInPartition.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tvDevicesInPartition_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.cboPartitionType);
            this.panel1.Controls.Add(this.lblParitionType);
            this.panel1.Controls.Add(this.txtPartitionName);
            this.panel1.Controls.Add(this.lblPatritionName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1004, 44);
            this.panel1.TabIndex = 1;
            // 
            // cboPartitionType
            // 
            this.cboPartitionType.FormattingEnabled = true;
            this.cboPartitionType.Location = new System.Drawing.Point(669, 11);
            this.cboPartitionType.Name = "cboPartitionType";
            this.cboPartitionType.Size = new System.Drawing.Size(203, 21);
            this.cboPartitionType.TabIndex = 3;
            this.cboPartitionType.SelectionChangeCommitted += new System.EventHandler(this.cboPartitionType_SelectionChangeCommitted);
            this.cboPartitionType.SelectedValueChanged += new System.EventHandler(this.cboPartitionType_SelectedValueChanged);
            // 
            // lblParitionType
            // 
            this.lblParitionType.AutoSize = true;
            this.lblParitionType.Location = new System.Drawing.Point(498, 16);
            this.lblParitionType.Name = "lblParitionType";
            this.lblParitionType.Size = new System.Drawing.Size(110, 13);
            this.lblParitionType.TabIndex = 2;
            this.lblParitionType.Text = "Partition (Group) Type";
            // 
            // txtPartitionName
            // 
            this.txtPartitionName.Location = new System.Drawing.Point(124, 16);
            this.txtPartitionName.MaxLength = 50;
            this.txtPartitionName.Name = "txtPartitionName";
            this.txtPartitionName.Size = new System.Drawing.Size(322, 20);
            this.txtPartitionName.TabIndex = 1;
            this.txtPartitionName.TextChanged += new System.EventHandler(this.txtPartitionName_TextChanged);
            // 
            // lblPatritionName
            // 
            this.lblPatritionName.AutoSize = true;
            this.lblPatritionName.Location = new System.Drawing.Point(36, 19);
            this.lblPatritionName.Name = "lblPatritionName";
            this.lblPatritionName.Size = new System.Drawing.Size(82, 13);
            this.lblPatritionName.TabIndex = 0;
            this.lblPatritionName.Text = "Partition Name :";
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = false;
            this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnNew,
            this.toolStripBtnSave,
            this.toolStripBtnCancel,
            this.toolStripBtnDelete,
            this.toolStripBtnClose});
            this.tlMain.Location = new System.Drawing.Point(0, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.Size = new System.Drawing.Size(1008, 47);
            this.tlMain.Stretch = true;
            this.tlMain.TabIndex = 0;
            // 
            // toolStripBtnNew
            // 
            this.toolStripBtnNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnNew.Image")));
            this.toolStripBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnNew.Name = "toolStripBtnNew";
            this.toolStripBtnNew.Size = new System.Drawing.Size(35, 44);
            this.toolStripBtnNew.Text = "New";
            this.toolStripBtnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtnNew.Click += new System.EventHandler(this.toolStripBtnNew_Click);
            // 
            // toolStripBtnSave
            // 
            this.toolStripBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSave.Image")));
            this.toolStripBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnSave.Name = "toolStripBtnSave";
            this.toolStripBtnSave.Size = new System.Drawing.Size(35, 44);
            this.toolStripBtnSave.Text = "Save";
            this.toolStripBtnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtnSave.Click += new System.EventHandler(this.toolStripBtnSave_Click);
            // 
            // toolStripBtnCancel
            // 
            this.toolStripBtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnCancel.Image")));
            this.toolStripBtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnCancel.Name = "toolStripBtnCancel";
            this.toolStripBtnCancel.Size = new System.Drawing.Size(47, 44);
            this.toolStripBtnCancel.Text = "Cancel";
            this.toolStripBtnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtnCancel.Click += new System.EventHandler(this.toolStripBtnCancel_Click);
            // 
            // toolStripBtnDelete
            // 
            this.toolStripBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnDelete.Image")));
            this.toolStripBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnDelete.Name = "toolStripBtnDelete";
            this.toolStripBtnDelete.Size = new System.Drawing.Size(44, 44);
            this.toolStripBtnDelete.Text = "Delete";
            this.toolStripBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtnDelete.Click += new System.EventHandler(this.toolStripBtnDelete_Click);
            // 
            // toolStripBtnClose
            // 
            this.toolStripBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnClose.Image")));
            this.toolStripBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnClose.Name = "toolStripBtnClose";
            this.toolStripBtnClose.Size = new System.Drawing.Size(40, 44);
            this.toolStripBtnClose.Text = "Close";
            this.toolStripBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtnClose.Click += new System.EventHandler(this.toolStripBtnClose_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 47);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grdPartitions);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tbPartitions);
            this.splitContainer1.Size = new System.Drawing.Size(1008, 638);
            this.splitContainer1.SplitterDistance = 208;
            this.splitContainer1.TabIndex = 1;
            // 
            // grdPartitions
            // 
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdPartitions.DisplayLayout.Appearance = appearance15;
            this.grdPartitions.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdPartitions.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            this.grdPartitions.DisplayLayout.GroupByBox.Appearance = appearance16;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdPartitions.DisplayLayout.GroupByBox.BandLabelAppearance = appearance17;
            this.grdPartitions.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdPartitions.DisplayLayout.GroupByBox.Hidden = true;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance18.BackColor2 = System.Drawing.SystemColors.Control;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdPartitions.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
            this.grdPartitions.DisplayLayout.MaxColScrollRegions = 1;
            this.grdPartitions.DisplayLayout.MaxRowScrollRegions = 1;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdPartitions.DisplayLayout.Override.ActiveCellAppearance = appearance19;
            appearance20.BackColor = System.Drawing.SystemColors.Highlight;
            appearance20.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdPartitions.DisplayLayout.Override.ActiveRowAppearance = appearance20;
            this.grdPartitions.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdPartitions.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdPartitions.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            this.grdPartitions.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance22.BorderColor = System.Drawing.Color.Silver;
            appearance22.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.grdPartitions.DisplayLayout.Override.CellAppearance = appearance22;
            this.grdPartitions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdPartitions.DisplayLayout.Override.CellPadding = 0;
            appearance23.BackColor = System.Drawing.SystemColors.Control;
            appearance23.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance23.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance23.BorderColor = System.Drawing.SystemColors.Window;
            this.grdPartitions.DisplayLayout.Override.GroupByRowAppearance = appearance23;
            appearance24.TextHAlignAsString = "Left";
            this.grdPartitions.DisplayLayout.Override.HeaderAppearance = appearance24;
            this.grdPartitions.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdPartitions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.Color.Silver;
            this.grdPartitions.DisplayLayout.Override.RowAppearance = appearance25;
            this.grdPartitions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdPartitions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance26.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdPartitions.DisplayLayout.Override.TemplateAddRowAppearance = appearance26;
            this.grdPartitions.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdPartitions.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdPartitions.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdPartitions.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPartitions.Location = new System.Drawing.Point(0, 0);
            this.grdPartitions.Name = "grdPartitions";
            this.grdPartitions.Size = new System.Drawing.Size(1008, 208);
            this.grdPartitions.TabIndex = 0;
            this.grdPartitions.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdPartitions_AfterSelectChange);
            // 
            // tbPartitions
            // 
            this.tbPartitions.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.tbPartitions.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tbPartitions.Controls.Add(this.ultraTabPageControl1);
            this.tbPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPartitions.Location = new System.Drawing.Point(0, 0);
            this.tbPartitions.Name = "tbPartitions";
            this.tbPartitions.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tbPartitions.Size = new System.Drawing.Size(1008, 426);
            this.tbPartitions.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.tbPartitions.TabIndex = 0;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Device Partition";
            this.tbPartitions.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1004, 400);
            // 
            // DevicePartitionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 685);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tlMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DevicePartitionsView";
            this.ultraTabPageControl1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvDevices)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOwnedPartitions)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvDevicesInPartition)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPartitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPartitions)).EndInit();
            this.tbPartitions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip tlMain;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdPartitions;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tbPartitions;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTree.UltraTree tvDevices;
        private System.Windows.Forms.ToolStripButton toolStripBtnNew;
        private System.Windows.Forms.ToolStripButton toolStripBtnSave;
        private System.Windows.Forms.ToolStripButton toolStripBtnCancel;
        private System.Windows.Forms.ToolStripButton toolStripBtnDelete;
        private System.Windows.Forms.ToolStripButton toolStripBtnClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPatritionName;
        private System.Windows.Forms.TextBox txtPartitionName;
        private System.Windows.Forms.ImageList imglst;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdOwnedPartitions;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private Infragistics.Win.UltraWinTree.UltraTree tvDevicesInPartition;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblListDevicesInPartition;
        private System.Windows.Forms.ComboBox cboPartitionType;
        private System.Windows.Forms.Label lblParitionType;
        private System.Windows.Forms.Label lblListPartitionsOwnCurDevice;
    }
}
