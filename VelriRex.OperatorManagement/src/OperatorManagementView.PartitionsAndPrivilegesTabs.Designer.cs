namespace VelriRex.OperatorManagement
{
    public partial class OperatorManagementView : VelriRex.Plugin.Common.PluginGridNoNameTabBase
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorManagementView));
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook31 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance194 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance195 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance196 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance197 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance198 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance199 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance200 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance201 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance202 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance203 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance204 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance205 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance206 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance207 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance208 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance209 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance210 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance211 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance212 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance213 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance214 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance215 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance216 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook32 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance217 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance218 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance219 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance220 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance221 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook33 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance224 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance225 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance226 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance227 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance228 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance229 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance230 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance231 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance232 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance233 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance234 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance235 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance236 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance237 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance238 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance239 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance240 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook34 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance241 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance242 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance243 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance244 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance245 = new Infragistics.Win.Appearance();
            appearance194.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance194.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook31.Appearance = appearance194;
            appearance195.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance29.ImageBackground")));
            appearance195.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook31.AppearanceHorizontal = appearance195;
            appearance196.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance30.ImageBackground")));
            appearance196.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance196.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook31.AppearanceVertical = appearance196;
            appearance197.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance31.ImageBackground")));
            appearance197.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook31.TrackAppearanceHorizontal = appearance197;
            appearance198.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance32.ImageBackground")));
            appearance198.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance198.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook31.TrackAppearanceVertical = appearance198;
            this.grdAvailablePartitions.DisplayLayout.ScrollBarLook = scrollBarLook31;
            this.grdAvailablePartitions.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdAvailablePartitions.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdAvailablePartitions.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdAvailablePartitions.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdAvailablePartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAvailablePartitions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdAvailablePartitions.Location = new System.Drawing.Point(0, 0);
            this.grdAvailablePartitions.Name = "grdAvailablePartitions";
            this.fieldSecurityComponent.SetSecurityKey(this.grdAvailablePartitions, "Available Partitions");
            this.grdAvailablePartitions.Size = new System.Drawing.Size(318, 295);
            this.grdAvailablePartitions.TabIndex = 1;
            this.grdAvailablePartitions.Text = "Available Partitions";
            this.grdAvailablePartitions.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdAvailablePartitions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
            // 
            // dsOperators
            // 
            this.dsOperators.DataSetName = "NewDataSet";
            this.dsOperators.Tables.AddRange(new System.Data.DataTable[] {
            this.tblOperators,
            this.tblAvailablePartitions,
            this.tblAssignedPartitions,
            this.tblScreens,
            this.tblScreenObjects});
            // 
            // tblOperators
            // 
            this.tblOperators.TableName = "tblOperators";
            // 
            // tblAvailablePartitions
            // 
            this.tblAvailablePartitions.TableName = "tblAvailablePartitions";
            // 
            // tblAssignedPartitions
            // 
            this.tblAssignedPartitions.TableName = "tblAssignedPartitions";
            // 
            // tblScreens
            // 
            this.tblScreens.TableName = "tblScreens";
            // 
            // tblScreenObjects
            // 
            this.tblScreenObjects.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn4,
            this.dataColumn3});
            this.tblScreenObjects.TableName = "tblScreenObjects";
            // 
            // dataColumn4
            // 
            this.dataColumn4.Caption = "ScreenObjectID";
            this.dataColumn4.ColumnName = "ScreenObjectID";
            this.dataColumn4.DataType = typeof(int);
            // 
            // dataColumn3
            // 
            this.dataColumn3.Caption = "Object Name";
            this.dataColumn3.ColumnName = "ObjectName";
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
            this.scAssignedPartitions.Panel1.Controls.Add(this.btnRemove);
            this.scAssignedPartitions.Panel1.Controls.Add(this.btnAdd);
            // 
            // scAssignedPartitions.Panel2
            // 
            this.scAssignedPartitions.Panel2.Controls.Add(this.grdAssignedPartitions);
            this.scAssignedPartitions.Panel2.Controls.Add(this.lbAssignedPartitions);
            this.scAssignedPartitions.Size = new System.Drawing.Size(496, 295);
            this.scAssignedPartitions.SplitterDistance = 45;
            this.scAssignedPartitions.TabIndex = 0;
            // 
            // btnRemove
            // 
            appearance199.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnRemove.Appearance = appearance199;
            this.btnRemove.Location = new System.Drawing.Point(10, 123);
            this.btnRemove.Name = "btnRemove";
            this.fieldSecurityComponent.SetSecurityKey(this.btnRemove, "Remove Partition");
            this.btnRemove.Size = new System.Drawing.Size(30, 29);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "<";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            appearance200.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnAdd.Appearance = appearance200;
            this.btnAdd.Location = new System.Drawing.Point(10, 78);
            this.btnAdd.Name = "btnAdd";
            this.fieldSecurityComponent.SetSecurityKey(this.btnAdd, "Add Partition");
            this.btnAdd.Size = new System.Drawing.Size(30, 26);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = ">";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grdAssignedPartitions
            // 
            this.grdAssignedPartitions.DataMember = "tblAssignedPartitions";
            this.grdAssignedPartitions.DataSource = this.dsOperators;
            appearance201.BackColor = System.Drawing.Color.White;
            appearance201.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance201.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance201.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.Appearance = appearance201;
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance202.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance202.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance36.ImageBackground")));
            appearance202.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance202.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance202.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.ButtonAppearance = appearance202;
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAssignedPartitions.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance203.BackColor = System.Drawing.Color.White;
            this.grdAssignedPartitions.DisplayLayout.Appearance = appearance203;
            this.grdAssignedPartitions.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance204.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance204.FontData.Name = "Trebuchet MS";
            appearance204.FontData.SizeInPoints = 9F;
            appearance204.ForeColor = System.Drawing.Color.White;
            appearance204.TextHAlignAsString = "Center";
            this.grdAssignedPartitions.DisplayLayout.CaptionAppearance = appearance204;
            this.grdAssignedPartitions.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions.DisplayLayout.FixedHeaderOffImage")));
            this.grdAssignedPartitions.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions.DisplayLayout.FixedHeaderOnImage")));
            this.grdAssignedPartitions.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions.DisplayLayout.FixedRowOffImage")));
            this.grdAssignedPartitions.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdAssignedPartitions.DisplayLayout.FixedRowOnImage")));
            appearance205.FontData.BoldAsString = "True";
            appearance205.FontData.Name = "Trebuchet MS";
            appearance205.FontData.SizeInPoints = 10F;
            appearance205.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance205.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance39.ImageBackground")));
            appearance205.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance205.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions.DisplayLayout.GroupByBox.Appearance = appearance205;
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
            this.grdAssignedPartitions.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance206.BackColor = System.Drawing.Color.Transparent;
            this.grdAssignedPartitions.DisplayLayout.Override.CardAreaAppearance = appearance206;
            appearance207.BorderColor = System.Drawing.Color.Transparent;
            appearance207.FontData.Name = "Verdana";
            this.grdAssignedPartitions.DisplayLayout.Override.CellAppearance = appearance207;
            appearance208.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance208.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance42.ImageBackground")));
            appearance208.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance208.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions.DisplayLayout.Override.CellButtonAppearance = appearance208;
            this.grdAssignedPartitions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAssignedPartitions.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance209.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdAssignedPartitions.DisplayLayout.Override.FilterCellAppearance = appearance209;
            appearance210.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance210.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance44.ImageBackground")));
            appearance210.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdAssignedPartitions.DisplayLayout.Override.FilterClearButtonAppearance = appearance210;
            appearance211.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance211.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdAssignedPartitions.DisplayLayout.Override.FilterRowPromptAppearance = appearance211;
            this.grdAssignedPartitions.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            appearance212.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance212.FontData.BoldAsString = "True";
            appearance212.FontData.Name = "Trebuchet MS";
            appearance212.FontData.SizeInPoints = 10F;
            appearance212.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance212.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance46.ImageBackground")));
            appearance212.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance212.TextHAlignAsString = "Left";
            appearance212.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.grdAssignedPartitions.DisplayLayout.Override.HeaderAppearance = appearance212;
            this.grdAssignedPartitions.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdAssignedPartitions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance213.BorderColor = System.Drawing.Color.Transparent;
            this.grdAssignedPartitions.DisplayLayout.Override.RowAppearance = appearance213;
            appearance214.BackColor = System.Drawing.Color.White;
            this.grdAssignedPartitions.DisplayLayout.Override.RowSelectorAppearance = appearance214;
            this.grdAssignedPartitions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdAssignedPartitions.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance215.BorderColor = System.Drawing.Color.Transparent;
            appearance215.ForeColor = System.Drawing.Color.Black;
            this.grdAssignedPartitions.DisplayLayout.Override.SelectedCellAppearance = appearance215;
            appearance216.BorderColor = System.Drawing.Color.Transparent;
            appearance216.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance216.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance50.ImageBackground")));
            appearance216.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance216.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAssignedPartitions.DisplayLayout.Override.SelectedRowAppearance = appearance216;
            this.grdAssignedPartitions.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAssignedPartitions.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdAssignedPartitions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance217.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance217.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook32.Appearance = appearance217;
            appearance218.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance52.ImageBackground")));
            appearance218.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook32.AppearanceHorizontal = appearance218;
            appearance219.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance53.ImageBackground")));
            appearance219.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance219.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook32.AppearanceVertical = appearance219;
            appearance220.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance54.ImageBackground")));
            appearance220.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook32.TrackAppearanceHorizontal = appearance220;
            appearance221.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance55.ImageBackground")));
            appearance221.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance221.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook32.TrackAppearanceVertical = appearance221;
            this.grdAssignedPartitions.DisplayLayout.ScrollBarLook = scrollBarLook32;
            this.grdAssignedPartitions.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdAssignedPartitions.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdAssignedPartitions.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdAssignedPartitions.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdAssignedPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAssignedPartitions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdAssignedPartitions.Location = new System.Drawing.Point(0, 0);
            this.grdAssignedPartitions.Name = "grdAssignedPartitions";
            this.fieldSecurityComponent.SetSecurityKey(this.grdAssignedPartitions, "Assigned Partitions");
            this.grdAssignedPartitions.Size = new System.Drawing.Size(447, 295);
            this.grdAssignedPartitions.TabIndex = 2;
            this.grdAssignedPartitions.Text = "Assigned Partitions";
            this.grdAssignedPartitions.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdAssignedPartitions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
            // 
            // lbAssignedPartitions
            // 
            this.lbAssignedPartitions.FormattingEnabled = true;
            this.lbAssignedPartitions.Location = new System.Drawing.Point(0, 234);
            this.lbAssignedPartitions.Name = "lbAssignedPartitions";
            this.lbAssignedPartitions.Size = new System.Drawing.Size(274, 17);
            this.lbAssignedPartitions.TabIndex = 0;
            // 
            // tbPartitions
            // 
            this.tbPartitions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbPartitions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbPartitions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbAvailablePartitions,
            this.tbAssignedPartitions,
            this.toolStripSeparator1,
            this.btnSetupPartition,
            this.toolStripSeparator2,
            this.btnRoles});
            this.tbPartitions.Location = new System.Drawing.Point(0, 0);
            this.tbPartitions.Name = "tbPartitions";
            this.tbPartitions.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tbPartitions.Size = new System.Drawing.Size(818, 25);
            this.tbPartitions.TabIndex = 0;
            // 
            // tbAvailablePartitions
            // 
            this.tbAvailablePartitions.Name = "tbAvailablePartitions";
            this.tbAvailablePartitions.Size = new System.Drawing.Size(117, 22);
            this.tbAvailablePartitions.Text = "Available Partitions";
            // 
            // tbAssignedPartitions
            // 
            this.tbAssignedPartitions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbAssignedPartitions.Name = "tbAssignedPartitions";
            this.tbAssignedPartitions.Size = new System.Drawing.Size(116, 22);
            this.tbAssignedPartitions.Text = "Assigned Partitions";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSetupPartition
            // 
            this.btnSetupPartition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSetupPartition.Image = ((System.Drawing.Image)(resources.GetObject("btnSetupPartition.Image")));
            this.btnSetupPartition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetupPartition.Name = "btnSetupPartition";
            this.btnSetupPartition.Size = new System.Drawing.Size(102, 22);
            this.btnSetupPartition.Text = "Setup Partitions";
            this.btnSetupPartition.Click += new System.EventHandler(this.btnNewPartition_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnRoles
            // 
            this.btnRoles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRoles.Image = ((System.Drawing.Image)(resources.GetObject("btnRoles.Image")));
            this.btnRoles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRoles.Name = "btnRoles";
            this.btnRoles.Size = new System.Drawing.Size(42, 22);
            this.btnRoles.Text = "Roles";
            this.btnRoles.Click += new System.EventHandler(this.btnRoles_Click);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.scScreenPrivileges);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(818, 320);
            // 
            // scScreenPrivileges
            // 
            this.scScreenPrivileges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scScreenPrivileges.Location = new System.Drawing.Point(0, 0);
            this.scScreenPrivileges.Name = "scScreenPrivileges";
            // 
            // scScreenPrivileges.Panel1
            // 
            this.scScreenPrivileges.Panel1.Controls.Add(this.tvprivileges1);
            // 
            // scScreenPrivileges.Panel2
            // 
            this.scScreenPrivileges.Panel2.Controls.Add(this.grpbxPrivileges);
            this.scScreenPrivileges.Size = new System.Drawing.Size(818, 320);
            this.scScreenPrivileges.SplitterDistance = 641;
            this.scScreenPrivileges.TabIndex = 0;
            // 
            // tvprivileges1
            // 
            this.tvprivileges1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvprivileges1.HideSelection = false;
            this.tvprivileges1.Location = new System.Drawing.Point(0, 0);
            this.tvprivileges1.Name = "tvprivileges1";
            scrollBarLook33.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.tvprivileges1.ScrollBarLook = scrollBarLook33;
            this.fieldSecurityComponent.SetSecurityKey(this.tvprivileges1, "Operator Privileges");
            this.tvprivileges1.Size = new System.Drawing.Size(641, 320);
            this.tvprivileges1.TabIndex = 1;
            this.tvprivileges1.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.tvprivileges1_AfterCollapse);
            this.tvprivileges1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tvprivileges1_AfterSelect);
            this.tvprivileges1.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.tvprivileges1_BeforeExpand);
            this.tvprivileges1.ColumnSetGenerated += new Infragistics.Win.UltraWinTree.ColumnSetGeneratedEventHandler(this.tvprivileges1_ColumnSetGenerated);
            this.tvprivileges1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvprivileges1_MouseUp);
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
            this.fieldSecurityComponent.SetSecurityKey(this.grpbxPrivileges, "Operator Privileges");
            this.grpbxPrivileges.Size = new System.Drawing.Size(173, 320);
            this.grpbxPrivileges.TabIndex = 0;
            this.grpbxPrivileges.Text = "Privilege Level";
            // 
            // opPrivilegeLevelControl
            // 
            this.opPrivilegeLevelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opPrivilegeLevelControl.ItemOrigin = new System.Drawing.Point(5, 0);
            this.opPrivilegeLevelControl.ItemSpacingVertical = 20;
            this.opPrivilegeLevelControl.Location = new System.Drawing.Point(3, 16);
            this.opPrivilegeLevelControl.Name = "opPrivilegeLevelControl";
            this.opPrivilegeLevelControl.Size = new System.Drawing.Size(167, 239);
            this.opPrivilegeLevelControl.TabIndex = 1;
            this.opPrivilegeLevelControl.TextIndentation = 5;
            this.opPrivilegeLevelControl.ValueChanged += new System.EventHandler(this.opPrivilegeLevelControl_ValueChanged);
            // 
            // lblPriInfo
            // 
            this.lblPriInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPriInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPriInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblPriInfo.Location = new System.Drawing.Point(3, 255);
            this.lblPriInfo.Name = "lblPriInfo";
            this.lblPriInfo.Size = new System.Drawing.Size(167, 62);
            this.lblPriInfo.TabIndex = 2;
            // 
            // opPrivilegeLevel
            // 
            this.opPrivilegeLevel.CheckedIndex = 0;
            this.opPrivilegeLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opPrivilegeLevel.ItemOrigin = new System.Drawing.Point(5, 0);
            valueListItem26.DataValue = 0;
            valueListItem26.DisplayText = "Full Access";
            valueListItem27.DataValue = "ValueListItem1";
            valueListItem27.DisplayText = "Read Only";
            valueListItem28.DataValue = "ValueListItem2";
            valueListItem28.DisplayText = "Hidden";
            this.opPrivilegeLevel.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem26,
            valueListItem27,
            valueListItem28});
            this.opPrivilegeLevel.ItemSpacingVertical = 20;
            this.opPrivilegeLevel.Location = new System.Drawing.Point(3, 16);
            this.opPrivilegeLevel.Name = "opPrivilegeLevel";
            this.opPrivilegeLevel.Size = new System.Drawing.Size(167, 301);
            this.opPrivilegeLevel.TabIndex = 0;
            this.opPrivilegeLevel.Text = "Full Access";
            this.opPrivilegeLevel.TextIndentation = 5;
            this.opPrivilegeLevel.ValueChanged += new System.EventHandler(this.opPrivilegeLevel_ValueChanged);
            // 
            // tpEventViewing
            // 
            this.tpEventViewing.Controls.Add(this.gboEventViewing);
            this.tpEventViewing.Location = new System.Drawing.Point(-10000, -10000);
            this.tpEventViewing.Name = "tpEventViewing";
            this.tpEventViewing.Size = new System.Drawing.Size(818, 320);
            // 
            // gboEventViewing
            // 
            this.gboEventViewing.Controls.Add(this.ultraLabel1);
            this.gboEventViewing.Controls.Add(this.seEventCount);
            this.gboEventViewing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboEventViewing.Location = new System.Drawing.Point(0, 0);
            this.gboEventViewing.Name = "gboEventViewing";
            this.fieldSecurityComponent.SetSecurityKey(this.gboEventViewing, "Event Viewing");
            this.gboEventViewing.Size = new System.Drawing.Size(818, 320);
            this.gboEventViewing.TabIndex = 0;
            // 
            // ultraLabel1
            // 
            appearance224.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Appearance = appearance224;
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(79, 98);
            this.ultraLabel1.Name = "ultraLabel1";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel1, "Event Count");
            this.ultraLabel1.Size = new System.Drawing.Size(189, 14);
            this.ultraLabel1.TabIndex = 6;
            this.ultraLabel1.Text = "Number of Events to Retain in View :";
            // 
            // seEventCount
            // 
            this.seEventCount.Location = new System.Drawing.Point(274, 94);
            this.seEventCount.MaskInput = "nnn";
            this.seEventCount.MaxValue = 400;
            this.seEventCount.MinValue = 0;
            this.seEventCount.Name = "seEventCount";
            this.seEventCount.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seEventCount, "Event Count");
            this.seEventCount.Size = new System.Drawing.Size(133, 21);
            this.seEventCount.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seEventCount.TabIndex = 5;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowPartition});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(152, 26);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // mnuShowPartition
            // 
            this.mnuShowPartition.Name = "mnuShowPartition";
            this.mnuShowPartition.Size = new System.Drawing.Size(151, 22);
            this.mnuShowPartition.Text = "Show Partition";
            // 
            // tpPrivileges
            // 
            this.tpPrivileges.AutoScroll = true;
            this.tpPrivileges.Controls.Add(this.scPrivMain);
            this.tpPrivileges.Controls.Add(this.tbPrivileges);
            this.tpPrivileges.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPrivileges.Name = "tpPrivileges";
            this.tpPrivileges.Size = new System.Drawing.Size(585, 306);
            // 
            // scPrivMain
            // 
            this.scPrivMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPrivMain.Location = new System.Drawing.Point(0, 25);
            this.scPrivMain.Name = "scPrivMain";
            // 
            // scPrivMain.Panel1
            // 
            this.scPrivMain.Panel1.Controls.Add(this.grdScreens);
            // 
            // scPrivMain.Panel2
            // 
            this.scPrivMain.Panel2.Controls.Add(this.scPrivContent);
            this.scPrivMain.Size = new System.Drawing.Size(585, 281);
            this.scPrivMain.SplitterDistance = 225;
            this.scPrivMain.TabIndex = 2;
            // 
            // grdScreens
            // 
            this.grdScreens.DataMember = "tblScreens";
            this.grdScreens.DataSource = this.dsOperators;
            appearance225.BackColor = System.Drawing.Color.White;
            appearance225.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance225.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance225.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdScreens.DisplayLayout.AddNewBox.Appearance = appearance225;
            this.grdScreens.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance226.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance226.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance226.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance226.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdScreens.DisplayLayout.AddNewBox.ButtonAppearance = appearance226;
            this.grdScreens.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdScreens.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance227.BackColor = System.Drawing.Color.White;
            this.grdScreens.DisplayLayout.Appearance = appearance227;
            this.grdScreens.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance228.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance228.FontData.Name = "Trebuchet MS";
            appearance228.FontData.SizeInPoints = 9F;
            appearance228.ForeColor = System.Drawing.Color.White;
            appearance228.TextHAlignAsString = "Center";
            this.grdScreens.DisplayLayout.CaptionAppearance = appearance228;
            this.grdScreens.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdScreens.DisplayLayout.FixedHeaderOffImage")));
            this.grdScreens.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdScreens.DisplayLayout.FixedHeaderOnImage")));
            this.grdScreens.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdScreens.DisplayLayout.FixedRowOffImage")));
            this.grdScreens.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdScreens.DisplayLayout.FixedRowOnImage")));
            appearance229.FontData.BoldAsString = "True";
            appearance229.FontData.Name = "Trebuchet MS";
            appearance229.FontData.SizeInPoints = 10F;
            appearance229.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance229.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance229.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdScreens.DisplayLayout.GroupByBox.Appearance = appearance229;
            this.grdScreens.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdScreens.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdScreens.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdScreens.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdScreens.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdScreens.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdScreens.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdScreens.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdScreens.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdScreens.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdScreens.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance230.BackColor = System.Drawing.Color.Transparent;
            this.grdScreens.DisplayLayout.Override.CardAreaAppearance = appearance230;
            appearance231.BorderColor = System.Drawing.Color.Transparent;
            appearance231.FontData.Name = "Verdana";
            this.grdScreens.DisplayLayout.Override.CellAppearance = appearance231;
            appearance232.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance232.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance74.ImageBackground")));
            appearance232.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance232.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdScreens.DisplayLayout.Override.CellButtonAppearance = appearance232;
            this.grdScreens.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdScreens.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance233.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdScreens.DisplayLayout.Override.FilterCellAppearance = appearance233;
            appearance234.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance234.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance76.ImageBackground")));
            appearance234.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdScreens.DisplayLayout.Override.FilterClearButtonAppearance = appearance234;
            appearance235.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance235.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdScreens.DisplayLayout.Override.FilterRowPromptAppearance = appearance235;
            this.grdScreens.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            appearance236.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance236.FontData.BoldAsString = "True";
            appearance236.FontData.Name = "Trebuchet MS";
            appearance236.FontData.SizeInPoints = 10F;
            appearance236.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance236.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance236.TextHAlignAsString = "Left";
            appearance236.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.grdScreens.DisplayLayout.Override.HeaderAppearance = appearance236;
            this.grdScreens.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdScreens.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance237.BorderColor = System.Drawing.Color.Transparent;
            this.grdScreens.DisplayLayout.Override.RowAppearance = appearance237;
            appearance238.BackColor = System.Drawing.Color.White;
            this.grdScreens.DisplayLayout.Override.RowSelectorAppearance = appearance238;
            this.grdScreens.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdScreens.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance239.BorderColor = System.Drawing.Color.Transparent;
            appearance239.ForeColor = System.Drawing.Color.Black;
            this.grdScreens.DisplayLayout.Override.SelectedCellAppearance = appearance239;
            appearance240.BorderColor = System.Drawing.Color.Transparent;
            appearance240.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance240.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance82.ImageBackground")));
            appearance240.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance240.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdScreens.DisplayLayout.Override.SelectedRowAppearance = appearance240;
            this.grdScreens.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdScreens.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdScreens.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance241.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance241.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook34.Appearance = appearance241;
            appearance242.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance84.ImageBackground")));
            appearance242.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook34.AppearanceHorizontal = appearance242;
            appearance243.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance85.ImageBackground")));
            appearance243.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance243.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook34.AppearanceVertical = appearance243;
            appearance244.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook34.TrackAppearanceHorizontal = appearance244;
            appearance245.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance87.ImageBackground")));
            appearance245.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance245.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook34.TrackAppearanceVertical = appearance245;
            this.grdScreens.DisplayLayout.ScrollBarLook = scrollBarLook34;
            this.grdScreens.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdScreens.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdScreens.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdScreens.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdScreens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdScreens.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdScreens.Location = new System.Drawing.Point(0, 0);
        }
    }
}
