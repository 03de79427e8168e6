namespace VelriRex.ViewHistory
{
	partial class EventsGridView
	{
		private System.Windows.Forms.Panel pnlDateRange;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteThru;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteFrom;
		private Infragistics.Win.Misc.UltraLabel lblThru;
		private Infragistics.Win.Misc.UltraLabel lblTimeFrom;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsGridView));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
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
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			this.dsEvents = new System.Data.DataSet();
			this.dataEvents = new System.Data.DataTable();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuShowPhoto = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowVideo = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlDateRange = new System.Windows.Forms.Panel();
			this.dteThru = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.dteFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.lblThru = new Infragistics.Win.Misc.UltraLabel();
			this.lblTimeFrom = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.scDevice)).BeginInit();
			this.scDevice.Panel2.SuspendLayout();
			this.scDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeViewFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDeviceView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scLockdown)).BeginInit();
			this.scLockdown.Panel2.SuspendLayout();
			this.scLockdown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scTelratix)).BeginInit();
			this.scTelratix.Panel2.SuspendLayout();
			this.scTelratix.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTree2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdTelratixView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tvLockdownAreas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tcLockdown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tvFirstInView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDatabase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboServer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tvThreatLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataEvents)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.pnlDateRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dteThru)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dteFrom)).BeginInit();
			this.SuspendLayout();
			// 
			// scDevice
			// 
			this.scDevice.Size = new System.Drawing.Size(922, 579);
			this.scDevice.SplitterDistance = 165;
			// 
			// imageListEvents
			// 
			this.imageListEvents.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEvents.ImageStream")));
			this.imageListEvents.Images.SetKeyName(0, "Find.bmp");
			this.imageListEvents.Images.SetKeyName(1, "Folder.bmp");
			this.imageListEvents.Images.SetKeyName(2, "Folder-3.bmp");
			this.imageListEvents.Images.SetKeyName(3, "Folder-Search.bmp");
			// 
			// treeViewFilter
			// 
			this.treeViewFilter.ColumnSettings.AutoFitColumns = Infragistics.Win.UltraWinTree.AutoFitColumns.ResizeAllColumns;
			this.treeViewFilter.ColumnSettings.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			appearance1.Image = global::VelriRex.ViewHistory.Properties.Resources.Event;
			appearance1.TextTrimming = Infragistics.Win.TextTrimming.None;
			this.treeViewFilter.ColumnSettings.CellAppearance = appearance1;
			this.treeViewFilter.ColumnSettings.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
			this.fieldSecurityComponent.SetSecurityKey(this.treeViewFilter, "Events Filter");
			this.treeViewFilter.Size = new System.Drawing.Size(193, 547);
			this.treeViewFilter.HideSelection = false;
			this.treeViewFilter.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tvFilter_AfterSelect);
			// 
			// grdDeviceView
			// 
			this.grdDeviceView.ContextMenuStrip = this.contextMenuStrip1;
			this.grdDeviceView.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grdDeviceView.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
			this.grdDeviceView.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			appearance2.BackColor = System.Drawing.Color.White;
			this.grdDeviceView.DisplayLayout.Appearance = appearance2;
			this.grdDeviceView.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
			appearance3.FontData.Name = "Trebuchet MS";
			appearance3.FontData.SizeInPoints = 9F;
			appearance3.ForeColor = System.Drawing.Color.White;
			appearance3.TextHAlignAsString = "Right";
			this.grdDeviceView.DisplayLayout.CaptionAppearance = appearance3;
			this.grdDeviceView.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdDeviceView.DisplayLayout.FixedHeaderOffImage")));
			this.grdDeviceView.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdDeviceView.DisplayLayout.FixedHeaderOnImage")));
			this.grdDeviceView.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdDeviceView.DisplayLayout.FixedRowOffImage")));
			this.grdDeviceView.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdDeviceView.DisplayLayout.FixedRowOnImage")));
			this.grdDeviceView.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grdDeviceView.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.grdDeviceView.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.grdDeviceView.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.grdDeviceView.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
			this.grdDeviceView.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.grdDeviceView.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.grdDeviceView.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
			this.grdDeviceView.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.grdDeviceView.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			appearance4.BackColor = System.Drawing.Color.Transparent;
			this.grdDeviceView.DisplayLayout.Override.CardAreaAppearance = appearance4;
			appearance5.BorderColor = System.Drawing.Color.Transparent;
			appearance5.FontData.Name = "Verdana";
			this.grdDeviceView.DisplayLayout.Override.CellAppearance = appearance5;
			appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
			appearance6.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
			appearance6.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.grdDeviceView.DisplayLayout.Override.CellButtonAppearance = appearance6;
			this.grdDeviceView.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
			this.grdDeviceView.DisplayLayout.Override.FilterCellAppearance = appearance7;
			appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
			appearance8.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance8.ImageBackground")));
			appearance8.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			this.grdDeviceView.DisplayLayout.Override.FilterClearButtonAppearance = appearance8;
			appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
			appearance9.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			this.grdDeviceView.DisplayLayout.Override.FilterRowPromptAppearance = appearance9;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			appearance10.FontData.BoldAsString = "True";
			appearance10.FontData.Name = "Trebuchet MS";
			appearance10.FontData.SizeInPoints = 10F;
			appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
			appearance10.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance10.ImageBackground")));
			appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
			appearance10.TextHAlignAsString = "Left";
			appearance10.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.grdDeviceView.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.grdDeviceView.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.grdDeviceView.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
			appearance11.BackColor = System.Drawing.Color.Beige;
			this.grdDeviceView.DisplayLayout.Override.RowAlternateAppearance = appearance11;
			appearance12.BorderColor = System.Drawing.Color.Transparent;
			this.grdDeviceView.DisplayLayout.Override.RowAppearance = appearance12;
			appearance13.BackColor = System.Drawing.Color.White;
			this.grdDeviceView.DisplayLayout.Override.RowSelectorAppearance = appearance13;
			this.grdDeviceView.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
			appearance14.BorderColor = System.Drawing.Color.Transparent;
			appearance14.ForeColor = System.Drawing.Color.Black;
			this.grdDeviceView.DisplayLayout.Override.SelectedCellAppearance = appearance14;
			appearance15.BorderColor = System.Drawing.Color.Transparent;
			appearance15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
			appearance15.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance15.ImageBackground")));
			appearance15.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
			appearance15.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.grdDeviceView.DisplayLayout.Override.SelectedRowAppearance = appearance15;
			this.grdDeviceView.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdDeviceView.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdDeviceView.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdDeviceView.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance16.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
			appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			scrollBarLook1.Appearance = appearance16;
			appearance17.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance17.ImageBackground")));
			appearance17.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
			scrollBarLook1.AppearanceHorizontal = appearance17;
			appearance18.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance18.ImageBackground")));
			appearance18.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
			appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			scrollBarLook1.AppearanceVertical = appearance18;
			appearance19.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance19.ImageBackground")));
			appearance19.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
			scrollBarLook1.TrackAppearanceHorizontal = appearance19;
			appearance20.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance20.ImageBackground")));
			appearance20.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
			appearance20.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			scrollBarLook1.TrackAppearanceVertical = appearance20;
			this.grdDeviceView.DisplayLayout.ScrollBarLook = scrollBarLook1;
			this.grdDeviceView.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grdDeviceView.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
			this.grdDeviceView.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.grdDeviceView.Size = new System.Drawing.Size(725, 579);
			// 
			// scLockdown
			// 
			this.scLockdown.Size = new System.Drawing.Size(922, 579);
			// 
			// ultraTree1
			// 
			this.ultraTree1.Size = new System.Drawing.Size(225, 547);
			// 
			// scTelratix
			// 
			this.scTelratix.Size = new System.Drawing.Size(922, 579);
			// 
			// ultraTree2
			// 
			this.ultraTree2.Size = new System.Drawing.Size(225, 547);
			// 
			// grdTelratixView
			// 
			this.grdTelratixView.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			appearance21.BackColor = System.Drawing.Color.White;
			appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
			this.grdTelratixView.DisplayLayout.Appearance = appearance21;
			this.grdTelratixView.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.grdTelratixView.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grdTelratixView.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.grdTelratixView.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.grdTelratixView.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.grdTelratixView.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.grdTelratixView.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			appearance22.FontData.BoldAsString = "True";
			appearance22.FontData.Name = "Arial";
			appearance22.FontData.SizeInPoints = 9F;
			appearance22.TextHAlignAsString = "Center";
			this.grdTelratixView.DisplayLayout.Override.HeaderAppearance = appearance22;
			this.grdTelratixView.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.grdTelratixView.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
			appearance23.BackColor = System.Drawing.Color.Beige;
			this.grdTelratixView.DisplayLayout.Override.RowAlternateAppearance = appearance23;
			appearance24.FontData.SizeInPoints = 9F;
			this.grdTelratixView.DisplayLayout.Override.RowAppearance = appearance24;
			this.grdTelratixView.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
			this.grdTelratixView.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdTelratixView.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdTelratixView.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdTelratixView.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.grdTelratixView.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grdTelratixView.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
			this.grdTelratixView.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
			this.grdTelratixView.Size = new System.Drawing.Size(693, 579);
			// 
			// tcMain
			// 
			this.tcMain.Location = new System.Drawing.Point(0, 63);
			this.tcMain.Size = new System.Drawing.Size(926, 605);
			this.tcMain.TabPageMargins.ForceSerialization = true;
			// 
			// tvLockdownAreas
			// 
			this.tvLockdownAreas.Size = new System.Drawing.Size(689, 553);
			// 
			// tcLockdown
			// 
			this.tcLockdown.Size = new System.Drawing.Size(693, 579);
			this.tcLockdown.TabPageMargins.ForceSerialization = true;
			// 
			// tvFirstInView
			// 
			this.tvFirstInView.Size = new System.Drawing.Size(689, 553);
			// 
			// cboDatabase
			// 
			this.fieldSecurityComponent.SetSecurityKey(this.cboDatabase, "Server and Database");
			// 
			// lblDatabase
			// 
			this.fieldSecurityComponent.SetSecurityKey(this.lblDatabase, "Server and Database");
			// 
			// cboServer
			// 
			this.fieldSecurityComponent.SetSecurityKey(this.cboServer, "Server and Database");
			// 
			// lblServer
			// 
			this.fieldSecurityComponent.SetSecurityKey(this.lblServer, "Server and Database");
			// 
			// tvThreatLevel
			// 
			this.tvThreatLevel.Size = new System.Drawing.Size(689, 553);
			// 
			// dsEvents
			// 
			this.dsEvents.DataSetName = "NewDataSet";
			this.dsEvents.Tables.AddRange(new System.Data.DataTable[] {
			this.dataEvents});
			// 
			// dataEvents
			// 
			this.dataEvents.TableName = "tblEvents";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuShowPhoto,
			this.mnuShowVideo});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(181, 48);
			// 
			// mnuShowPhoto
			// 
			this.mnuShowPhoto.Name = "mnuShowPhoto";
			this.mnuShowPhoto.Size = new System.Drawing.Size(180, 22);
			this.mnuShowPhoto.Text = "Show Photo";
			// 
			// mnuShowVideo
			// 
			this.mnuShowVideo.Name = "mnuShowVideo";
			this.mnuShowVideo.Size = new System.Drawing.Size(180, 22);
			this.mnuShowVideo.Text = "Show Video";
			// 
			// pnlDateRange
			// 
			this.pnlDateRange.Controls.Add(this.dteThru);
			this.pnlDateRange.Controls.Add(this.dteFrom);
			this.pnlDateRange.Controls.Add(this.lblThru);
			this.pnlDateRange.Controls.Add(this.lblTimeFrom);
			this.pnlDateRange.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDateRange.Location = new System.Drawing.Point(0, 27);
			this.pnlDateRange.Name = "pnlDateRange";
			this.fieldSecurityComponent.SetSecurityKey(this.pnlDateRange, "Date Range");
			this.pnlDateRange.Size = new System.Drawing.Size(926, 27);
			this.pnlDateRange.TabIndex = 18;
			// 
			// dteThru
			// 
			this.dteThru.Location = new System.Drawing.Point(391, 3);
			this.dteThru.MaskInput = "{LOC}mm/dd/yyyy hh:mm tt";
			this.dteThru.Name = "dteThru";
			this.dteThru.PromptChar = ' ';
			this.fieldSecurityComponent.SetSecurityKey(this.dteThru, "Date Range");
			this.dteThru.Size = new System.Drawing.Size(144, 21);
			this.dteThru.TabIndex = 5;
			this.dteThru.DateTime = System.DateTime.Now;
			this.dteThru.ValueChanged += new System.EventHandler(this.dteFrom_ValueChanged);
			// 
			// dteFrom
			// 
			this.dteFrom.Location = new System.Drawing.Point(69, 4);
			this.dteFrom.MaskInput = "{LOC}mm/dd/yyyy hh:mm tt";
			this.dteFrom.Name = "dteFrom";
			this.dteFrom.PromptChar = ' ';
			this.fieldSecurityComponent.SetSecurityKey(this.dteFrom, "Date Range");
			this.dteFrom.Size = new System.Drawing.Size(144, 21);
			this.dteFrom.TabIndex = 4;
			this.dteFrom.DateTime = System.DateTime.Now.AddDays(-1d);
			this.dteFrom.ValueChanged += new System.EventHandler(this.dteFrom_ValueChanged);
			// 
			// lblThru
			// 
			this.lblThru.AutoSize = true;
			this.lblThru.Location = new System.Drawing.Point(300, 7);
			this.lblThru.Name = "lblThru";
			this.fieldSecurityComponent.SetSecurityKey(this.lblThru, "Date Range");
			this.lblThru.Size = new System.Drawing.Size(46, 14);
			this.lblThru.TabIndex = 3;
			this.lblThru.Text = "Time To";
			// 
			// lblTimeFrom
			// 
			this.lblTimeFrom.AutoSize = true;
			this.lblTimeFrom.Location = new System.Drawing.Point(3, 7);
			this.lblTimeFrom.Name = "lblTimeFrom";
			this.fieldSecurityComponent.SetSecurityKey(this.lblTimeFrom, "Date Range");
			this.lblTimeFrom.Size = new System.Drawing.Size(59, 14);
			this.lblTimeFrom.TabIndex = 1;
			this.lblTimeFrom.Text = "Time From";
			// 
			// EventsGridView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.pnlDateRange);
			this.Name = "EventsGridView";
			this.Load += new System.EventHandler(this.EventsGridView_Load);
			this.Controls.SetChildIndex(this.tcMain, 0);
			this.Controls.SetChildIndex(this.pnlDateRange, 0);
			this.scDevice.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scDevice)).EndInit();
			this.scDevice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeViewFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDeviceView)).EndInit();
			this.scLockdown.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scLockdown)).EndInit();
			this.scLockdown.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
			this.scTelratix.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scTelratix)).EndInit();
			this.scTelratix.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTree2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdTelratixView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tvLockdownAreas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tcLockdown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tvFirstInView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDatabase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboServer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tvThreatLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataEvents)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.pnlDateRange.ResumeLayout(false);
			this.pnlDateRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dteThru)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dteFrom)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
