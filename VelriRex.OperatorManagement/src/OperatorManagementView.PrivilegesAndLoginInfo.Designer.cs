using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using VelriRex.Plugin.Common;

namespace VelriRex.OperatorManagement
{
    public partial class OperatorManagementView : PluginGridNoNameTabBase
    {
        #region COMPONENT METHODS

        /// <summary>
        /// This method handles the components
        /// </summary>
        private void InitializeComponentPart3()
        {
            // Create resource manager
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorManagementView));
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook42 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance260 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance261 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance262 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance263 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem44 = new Infragistics.Win.ValueListItem();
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
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook50 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance239 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance264 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance265 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance266 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance267 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance220 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance221 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance222 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance223 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance224 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance225 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance226 = new Infragistics.Win.Appearance();

            // 
            // grdScreens
            // 
            this.grdScreens.Name = "grdScreens";
            this.grdScreens.Size = new System.Drawing.Size(225, 281);
            this.grdScreens.TabIndex = 2;
            this.grdScreens.Text = "Screens";
            this.grdScreens.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            //
            // scPrivContent
            //
            this.scPrivContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPrivContent.Location = new System.Drawing.Point(0, 0);
            this.scPrivContent.Name = "scPrivContent";
            // grdScreenObjects Container
            this.scPrivContent.Panel1.Controls.Add(this.grdScreenObjects);
            // opAccessLevel Container
            this.scPrivContent.Panel2.Controls.Add(this.opAccessLevel);
            this.scPrivContent.Size = new System.Drawing.Size(356, 281);
            this.scPrivContent.SplitterDistance = 215;
            this.scPrivContent.TabIndex = 0;

            // 
            // grdScreenObjects
            // 
            this.grdScreenObjects.DataMember = "tblScreenObjects";
            this.grdScreenObjects.DataSource = this.dsOperators;

            appearance69.BackColor = Color.White;
            appearance69.BackColor2 = Color.FromArgb(221, 221, 221);
            appearance69.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance69.ForeColor = Color.FromArgb(21, 27, 85);
            this.grdScreenObjects.DisplayLayout.AddNewBox.Appearance = appearance69;
            this.grdScreenObjects.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance70.ForeColor = Color.FromArgb(21, 27, 85);
            appearance70.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance70.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance70.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdScreenObjects.DisplayLayout.AddNewBox.ButtonAppearance = appearance70;
            this.grdScreenObjects.DisplayLayout.AddNewBox.ButtonConnectorColor = Color.FromArgb(21, 27, 85);
            this.grdScreenObjects.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            appearance71.BackColor = Color.White;
            this.grdScreenObjects.DisplayLayout.Appearance = appearance71;
            this.grdScreenObjects.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance72.BackColor = Color.FromArgb(21, 27, 85);
            appearance72.FontData.Name = "Trebuchet MS";
            appearance72.FontData.SizeInPoints = 9F;
            appearance72.ForeColor = Color.White;
            appearance72.TextHAlignAsString = "Center";
            this.grdScreenObjects.DisplayLayout.CaptionAppearance = appearance72;
            this.grdScreenObjects.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdScreenObjects.DisplayLayout.FixedHeaderOffImage")));
            this.grdScreenObjects.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdScreenObjects.DisplayLayout.FixedHeaderOnImage")));
            this.grdScreenObjects.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdScreenObjects.DisplayLayout.FixedRowOffImage")));
            this.grdScreenObjects.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdScreenObjects.DisplayLayout.FixedRowOnImage")));
            appearance76.FontData.BoldAsString = "True";
            appearance76.FontData.Name = "Trebuchet MS";
            appearance76.FontData.SizeInPoints = 10F;
            appearance76.ForeColor = Color.FromArgb(60, 127, 177);
            appearance76.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance76.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdScreenObjects.DisplayLayout.GroupByBox.Appearance = appearance76;
            this.grdScreenObjects.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdScreenObjects.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdScreenObjects.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdScreenObjects.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdScreenObjects.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdScreenObjects.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdScreenObjects.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdScreenObjects.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdScreenObjects.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdScreenObjects.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdScreenObjects.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            appearance84.BackColor = Color.Transparent;
            this.grdScreenObjects.DisplayLayout.Override.CardAreaAppearance = appearance84;
            appearance85.BorderColor = Color.Transparent;
            appearance85.FontData.Name = "Verdana";
            this.grdScreenObjects.DisplayLayout.Override.CellAppearance = appearance85;
            appearance86.ForeColor = Color.FromArgb(21, 27, 85);
            appearance86.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance95.ImageBackground")));
            appearance86.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance86.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdScreenObjects.DisplayLayout.Override.CellButtonAppearance = appearance86;
            this.grdScreenObjects.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdScreenObjects.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance87.BackColor = Color.FromArgb(240, 248, 251);
            this.grdScreenObjects.DisplayLayout.Override.FilterCellAppearance = appearance87;
            appearance88.ForeColor = Color.FromArgb(21, 27, 85);
            appearance88.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance97.ImageBackground")));
            appearance88.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdScreenObjects.DisplayLayout.Override.FilterClearButtonAppearance = appearance88;
            appearance89.BackColor = Color.FromArgb(251, 251, 251);
            appearance89.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdScreenObjects.DisplayLayout.Override.FilterRowPromptAppearance = appearance89;
            this.grdScreenObjects.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.Button;
            appearance90.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance90.FontData.BoldAsString = "True";
            appearance90.FontData.Name = "Trebuchet MS";
            appearance90.FontData.SizeInPoints = 10F;
            appearance90.ForeColor = Color.FromArgb(85, 85, 85);
            appearance90.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance90.TextHAlignAsString = "Left";
            appearance90.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdScreenObjects.DisplayLayout.Override.HeaderAppearance = appearance90;
            this.grdScreenObjects.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdScreenObjects.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance91.BorderColor = Color.Transparent;
            this.grdScreenObjects.DisplayLayout.Override.RowAppearance = appearance91;
            appearance93.BackColor = Color.White;
            this.grdScreenObjects.DisplayLayout.Override.RowSelectorAppearance = appearance93;
            this.grdScreenObjects.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdScreenObjects.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance99.BorderColor = Color.Transparent;
            appearance99.ForeColor = Color.Black;
            this.grdScreenObjects.DisplayLayout.Override.SelectedCellAppearance = appearance99;
            appearance92.BorderColor = Color.Transparent;
            appearance92.ForeColor = Color.FromArgb(21, 27, 85);
            appearance92.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance103.ImageBackground")));
            appearance92.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance92.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdScreenObjects.DisplayLayout.Override.SelectedRowAppearance = appearance92;
            this.grdScreenObjects.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdScreenObjects.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdScreenObjects.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance73.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance73.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook42.Appearance = appearance73;
            appearance260.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance105.ImageBackground")));
            appearance260.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook42.AppearanceHorizontal = appearance260;
            appearance261.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance106.ImageBackground")));
            appearance261.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance261.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook42.AppearanceVertical = appearance261;
            appearance262.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook42.TrackAppearanceHorizontal = appearance262;
            appearance263.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance108.ImageBackground")));
            appearance263.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance263.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook42.TrackAppearanceVertical = appearance263;
            this.grdScreenObjects.DisplayLayout.ScrollBarLook = scrollBarLook42;
            this.grdScreenObjects.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdScreenObjects.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdScreenObjects.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdScreenObjects.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;

            this.grdScreenObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdScreenObjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdScreenObjects.Location = new System.Drawing.Point(0, 0);
            this.grdScreenObjects.Name = "grdScreenObjects";
            this.grdScreenObjects.Size = new System.Drawing.Size(215, 281);
            this.grdScreenObjects.TabIndex = 2;
            this.grdScreenObjects.Text = "Screen Objects";
            this.grdScreenObjects.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // opAccessLevel
            // 
            this.opAccessLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            valueListItem41.DataValue = 0;
            valueListItem41.DisplayText = "Full Access";
            valueListItem42.DataValue = 1;
            valueListItem42.DisplayText = "Read Only";
            valueListItem44.DataValue = 2;
            valueListItem44.DisplayText = "Hidden";
            this.opAccessLevel.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem41,
            valueListItem42,
            valueListItem44});
            this.opAccessLevel.ItemSpacingVertical = 10;
            this.opAccessLevel.Location = new System.Drawing.Point(0, 0);
            this.opAccessLevel.Name = "opAccessLevel";
            this.opAccessLevel.Size = new System.Drawing.Size(137, 281);
            this.opAccessLevel.TabIndex = 0;
            // 
            // tbPrivileges
            // 
            this.tbPrivileges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbPrivileges.GripStyle = ToolStripGripStyle.Hidden;
            this.tbPrivileges.Items.AddRange(new ToolStripItem[] {
            this.tsAvailable,
            this.tsAssigned});
            this.tbPrivileges.Location = new System.Drawing.Point(0, 0);
            this.tbPrivileges.Name = "tbPrivileges";
            this.tbPrivileges.RenderMode = ToolStripRenderMode.Professional;
            this.tbPrivileges.Size = new System.Drawing.Size(585, 25);
            this.tbPrivileges.TabIndex = 1;
            // 
            // tsAvailable
            // 
            this.tsAvailable.Name = "tsAvailable";
            this.tsAvailable.Size = new System.Drawing.Size(116, 22);
            this.tsAvailable.Text = "Operator Privileges";
            // 
            // tsAssigned
            // 
            this.tsAssigned.Alignment = ToolStripItemAlignment.Right;
            this.tsAssigned.Name = "tsAssigned";
            this.tsAssigned.Size = new System.Drawing.Size(137, 22);
            this.tsAssigned.Text = "Privileges Access Level";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGrid1);
            this.ultraTabPageControl2.Controls.Add(this.toolStrip2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(585, 306);
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DataMember = "tblScreens";
            this.ultraGrid1.DataSource = this.dsOperators;

            appearance194.BackColor = Color.White;
            appearance194.BackColor2 = Color.FromArgb(221, 221, 221);
            appearance194.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance194.ForeColor = Color.FromArgb(21, 27, 85);
            this.ultraGrid1.DisplayLayout.AddNewBox.Appearance = appearance194;
            this.ultraGrid1.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance195.ForeColor = Color.FromArgb(21, 27, 85);
            appearance195.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance195.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance195.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonAppearance = appearance195;
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonConnectorColor = Color.FromArgb(21, 27, 85);
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            appearance196.BackColor = Color.White;
            this.ultraGrid1.DisplayLayout.Appearance = appearance196;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance197.BackColor = Color.FromArgb(21, 27, 85);
            appearance197.FontData.Name = "Trebuchet MS";
            appearance197.FontData.SizeInPoints = 9F;
            appearance197.ForeColor = Color.White;
            appearance197.TextHAlignAsString = "Center";
            this.ultraGrid1.DisplayLayout.CaptionAppearance = appearance197;
            this.ultraGrid1.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("ultraGrid1.DisplayLayout.FixedHeaderOffImage")));
            this.ultraGrid1.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("ultraGrid1.DisplayLayout.FixedHeaderOnImage")));
            this.ultraGrid1.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("ultraGrid1.DisplayLayout.FixedRowOffImage")));
            this.ultraGrid1.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("ultraGrid1.DisplayLayout.FixedRowOnImage")));
            appearance198.FontData.BoldAsString = "True";
            appearance198.FontData.Name = "Trebuchet MS";
            appearance198.FontData.SizeInPoints = 10F;
            appearance198.ForeColor = Color.FromArgb(60, 127, 177);
            appearance198.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance198.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance198;
            this.ultraGrid1.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            appearance199.BackColor = Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance199;
            appearance200.BorderColor = Color.Transparent;
            appearance200.FontData.Name = "Verdana";
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance200;
            appearance201.ForeColor = Color.FromArgb(21, 27, 85);
            appearance201.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance116.ImageBackground")));
            appearance201.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance201.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.Override.CellButtonAppearance = appearance201;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid1.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance202.BackColor = Color.FromArgb(240, 248, 251);
            this.ultraGrid1.DisplayLayout.Override.FilterCellAppearance = appearance202;
            appearance203.ForeColor = Color.FromArgb(21, 27, 85);
            appearance203.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance118.ImageBackground")));
            appearance203.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.ultraGrid1.DisplayLayout.Override.FilterClearButtonAppearance = appearance203;
            appearance204.BackColor = Color.FromArgb(251, 251, 251);
            appearance204.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.ultraGrid1.DisplayLayout.Override.FilterRowPromptAppearance = appearance204;
            this.ultraGrid1.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.Button;
            appearance205.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance205.FontData.BoldAsString = "True";
            appearance205.FontData.Name = "Trebuchet MS";
            appearance205.FontData.SizeInPoints = 10F;
            appearance205.ForeColor = Color.FromArgb(85, 85, 85);
            appearance205.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance205.TextHAlignAsString = "Left";
            appearance205.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance205;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance206.BorderColor = Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance206;
            appearance207.BackColor = Color.White;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance207;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance208.BorderColor = Color.Transparent;
            appearance208.ForeColor = Color.Black;
            this.ultraGrid1.DisplayLayout.Override.SelectedCellAppearance = appearance208;
            appearance209.BorderColor = Color.Transparent;
            appearance209.ForeColor = Color.FromArgb(21, 27, 85);
            appearance209.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance124.ImageBackground")));
            appearance209.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance209.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance209;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance239.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance239.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook50.Appearance = appearance239;
            appearance264.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance126.ImageBackground")));
            appearance264.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook50.AppearanceHorizontal = appearance264;
            appearance265.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance127.ImageBackground")));
            appearance265.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance265.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook50.AppearanceVertical = appearance265;
            appearance266.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook50.TrackAppearanceHorizontal = appearance266;
            appearance267.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance129.ImageBackground")));
            appearance267.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance267.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook50.TrackAppearanceVertical = appearance267;
            this.ultraGrid1.DisplayLayout.ScrollBarLook = scrollBarLook50;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid1.Dock = DockStyle.Fill;
            this.ultraGrid1.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.ultraGrid1.Location = new Point(0, 25);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new Size(585, 281);
            this.ultraGrid1.TabIndex = 3;
            this.ultraGrid1.Text = "Screens";
            this.ultraGrid1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;

            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold);
            this.toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolStripSeparator5,
            this.toolStripButton3,
            this.toolStripSeparator6,
            this.toolStripButton4});
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip2.Size = new Size(585, 25);
            this.toolStrip2.TabIndex = 1;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(44, 22);
            this.toolStripButton3.Text = "Setup";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(42, 22);
            this.toolStripButton4.Text = "Roles";
            // 
            // gboLoginInfo
            // 
            this.gboLoginInfo.Controls.Add(this.lblInfo);
            this.gboLoginInfo.Controls.Add(this.lblManualControlPrivilege);
            this.gboLoginInfo.Controls.Add(this.clbPrivileges);
            this.gboLoginInfo.Controls.Add(this.chkDisableLogoff);
            this.gboLoginInfo.Controls.Add(this.btnInvalidatePassword);
            this.gboLoginInfo.Controls.Add(this.cboRole);
            this.gboLoginInfo.Controls.Add(this.lblRole);
            this.gboLoginInfo.Controls.Add(this.txtOperatorID);
            this.gboLoginInfo.Controls.Add(this.lblAutoAckmin);
            this.gboLoginInfo.Controls.Add(this.lblLogoffmin);
            this.gboLoginInfo.Controls.Add(this.seAutoAckTime);
            this.gboLoginInfo.Controls.Add(this.seLogoffTime);
            this.gboLoginInfo.Controls.Add(this.lblAutoAcktime);
            this.gboLoginInfo.Controls.Add(this.lblLogoffTime);
            this.gboLoginInfo.Controls.Add(this.chkLegacyMode);
            this.gboLoginInfo.Controls.Add(this.txtConfirmPwd);
            this.gboLoginInfo.Controls.Add(this.lblConfirmPwd);
            this.gboLoginInfo.Controls.Add(this.chkAdmin);
            this.gboLoginInfo.Controls.Add(this.txtPassword);
            this.gboLoginInfo.Controls.Add(this.lblPassword);
            this.gboLoginInfo.Controls.Add(this.chkEnabled);
            this.gboLoginInfo.Controls.Add(this.txtLoginName);
            this.gboLoginInfo.Controls.Add(this.lblLoginName);
            this.gboLoginInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboLoginInfo.Location = new System.Drawing.Point(0, 0);
            this.gboLoginInfo.Name = "gboLoginInfo";
            this.fieldSecurityComponent.SetSecurityKey(this.gboLoginInfo, "Login Information");
            this.gboLoginInfo.Size = new System.Drawing.Size(818, 319);
            this.gboLoginInfo.TabIndex = 0;
            this.gboLoginInfo.Text = "Login Information";
            // 
            // lblInfo
            // 
            appearance220.BackColor = Color.Transparent;
            appearance220.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblInfo.Appearance = appearance220;
            this.lblInfo.Location = new System.Drawing.Point(341, 192);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(445, 41);
            this.lblInfo.TabIndex = 26;
            this.lblInfo.Text = "To change Password: Invalidate the password and enter new password at next login." +
                " Only administrator users are allowed to Setup Roles and Partitions.";
            // 
            // lblManualControlPrivilege
            // 
            appearance95.BackColor = Color.Transparent;
            this.lblManualControlPrivilege.Appearance = appearance95;
            this.lblManualControlPrivilege.Location = new System.Drawing.Point(619, 28);
            this.lblManualControlPrivilege.Name = "lblManualControlPrivilege";
            this.fieldSecurityComponent.SetSecurityKey(this.lblManualControlPrivilege, "Privilege Manual Control");
            this.lblManualControlPrivilege.Size = new System.Drawing.Size(167, 17);
            this.lblManualControlPrivilege.TabIndex = 25;
            this.lblManualControlPrivilege.Text = "Manual Control Privilege:";
            // 
            // clbPrivileges
            // 
            this.clbPrivileges.CheckOnClick = true;
            this.clbPrivileges.FormattingEnabled = true;
            this.clbPrivileges.Items.AddRange(new object[] {
            "Privilege 1",
            "Privilege 2",
            "Privilege 3",
            "Privilege 4",
            "Privilege 5",
            "Privilege 6",
            "Privilege 7",
            "Privilege 8"});
            this.clbPrivileges.Location = new System.Drawing.Point(619, 46);
            this.clbPrivileges.Name = "clbPrivileges";
            this.fieldSecurityComponent.SetSecurityKey(this.clbPrivileges, "Privilege Manual Control");
            this.clbPrivileges.Size = new System.Drawing.Size(167, 124);
            this.clbPrivileges.TabIndex = 24;
            // 
            // chkDisableLogoff
            // 
            this.chkDisableLogoff.BackColor = System.Drawing.Color.Transparent;
            this.chkDisableLogoff.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDisableLogoff.Location = new System.Drawing.Point(451, 79);
            this.chkDisableLogoff.Name = "chkDisableLogoff";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDisableLogoff, "Disable Auto Logoff");
            this.chkDisableLogoff.Size = new System.Drawing.Size(147, 20);
            this.chkDisableLogoff.TabIndex = 23;
            this.chkDisableLogoff.Text = "Disable Logoff";
            // 
            // btnInvalidatePassword
            // 
            this.btnInvalidatePassword.Location = new System.Drawing.Point(341, 159);
            this.btnInvalidatePassword.Name = "btnInvalidatePassword";
            this.fieldSecurityComponent.SetSecurityKey(this.btnInvalidatePassword, "Invalidate Password");
            this.btnInvalidatePassword.Size = new System.Drawing.Size(160, 27);
            this.btnInvalidatePassword.TabIndex = 22;
            this.btnInvalidatePassword.Text = "Invalidate Password";
            this.btnInvalidatePassword.Click += new System.EventHandler(this.btnInvalidatePassword_Click);
            // 
            // cboRole
            // 
            this.cboRole.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboRole.Location = new System.Drawing.Point(128, 187);
            this.cboRole.Name = "cboRole";
            this.fieldSecurityComponent.SetSecurityKey(this.cboRole, "Role");
            this.cboRole.Size = new System.Drawing.Size(183, 21);
            this.cboRole.TabIndex = 6;
            this.cboRole.ValueChanged += new System.EventHandler(this.cboRole_SelectionChanged);
            this.cboRole.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cboRole_MouseDown);
            // 
            // lblRole
            // 
            appearance221.BackColor = Color.Transparent;
            this.lblRole.Appearance = appearance221;
            this.lblRole.Location = new System.Drawing.Point(41, 191);
            this.lblRole.Name = "lblRole";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRole, "Role");
            this.lblRole.Size = new System.Drawing.Size(81, 28);
            this.lblRole.TabIndex = 17;
            this.lblRole.Text = "Role:";
            // 
            // txtOperatorID
            // 
            this.txtOperatorID.Location = new System.Drawing.Point(128, 160);
            this.txtOperatorID.Name = "txtOperatorID";
            this.txtOperatorID.Size = new System.Drawing.Size(183, 21);
            this.txtOperatorID.TabIndex = 16;
            this.txtOperatorID.TabStop = false;
            this.txtOperatorID.Visible = false;
            this.txtOperatorID.ValueChanged += new System.EventHandler(this.txtOperatorID_ValueChanged);
            // 
            // lblAutoAckmin
            // 
            appearance222.BackColor = Color.Transparent;
            this.lblAutoAckmin.Appearance = appearance222;
            this.lblAutoAckmin.Location = new System.Drawing.Point(317, 136);
            this.lblAutoAckmin.Name = "lblAutoAckmin";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAutoAckmin, "Auto Ack Time");
            this.lblAutoAckmin.Size = new System.Drawing.Size(76, 17);
            this.lblAutoAckmin.TabIndex = 14;
            this.lblAutoAckmin.Text = "Second(s)";
            // 
            // lblLogoffmin
            // 
            appearance223.BackColor = Color.Transparent;
            this.lblLogoffmin.Appearance = appearance223;
            this.lblLogoffmin.Location = new System.Drawing.Point(318, 111);
            this.lblLogoffmin.Name = "lblLogoffmin";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLogoffmin, "Logoff Time");
            this.lblLogoffmin.Size = new System.Drawing.Size(55, 17);
            this.lblLogoffmin.TabIndex = 13;
            this.lblLogoffmin.Text = "Minute(s)";
            // 
            // seAutoAckTime
            // 
            this.seAutoAckTime.Location = new System.Drawing.Point(128, 133);
            this.seAutoAckTime.MaskInput = "nnnnnnnnn";
            this.seAutoAckTime.Name = "seAutoAckTime";
            this.seAutoAckTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seAutoAckTime, "Auto Ack Time");
            this.seAutoAckTime.Size = new System.Drawing.Size(183, 21);
            this.seAutoAckTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seAutoAckTime.TabIndex = 5;
            // 
            // seLogoffTime
            // 
            this.seLogoffTime.Location = new System.Drawing.Point(128, 107);
            this.seLogoffTime.MaskInput = "nnnnnnnnn";
            this.seLogoffTime.Name = "seLogoffTime";
            this.seLogoffTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seLogoffTime, "Logoff Time");
            this.seLogoffTime.Size = new System.Drawing.Size(183, 21);
            this.seLogoffTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seLogoffTime.TabIndex = 4;
            // 
            // lblAutoAcktime
            // 
            appearance224.BackColor = Color.Transparent;
            this.lblAutoAcktime.Appearance = appearance224;
            this.lblAutoAcktime.Location = new System.Drawing.Point(41, 137);
            this.lblAutoAcktime.Name = "lblAutoAcktime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAutoAcktime, "Auto Ack Time");
            this.lblAutoAcktime.Size = new System.Drawing.Size(81, 17);
            this.lblAutoAcktime.TabIndex = 10;
            this.lblAutoAcktime.Text = "Auto Ack Time:";
            // 
            // lblLogoffTime
            // 
            appearance225.BackColor = Color.Transparent;
            this.lblLogoffTime.Appearance = appearance225;
            this.lblLogoffTime.Location = new System.Drawing.Point(41, 108);
            this.lblLogoffTime.Name = "lblLogoffTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLogoffTime, "Logoff Time");
            this.lblLogoffTime.Size = new System.Drawing.Size(81, 17);
            this.lblLogoffTime.TabIndex = 9;
            this.lblLogoffTime.Text = "Logoff Time:";
            // 
            // chkLegacyMode
            // 
            this.chkLegacyMode.BackColor = System.Drawing.Color.Transparent;
            this.chkLegacyMode.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkLegacyMode.Location = new System.Drawing.Point(451, 106);
            this.chkLegacyMode.Name = "chkLegacyMode";
            this.fieldSecurityComponent.SetSecurityKey(this.chkLegacyMode, "Use Legacy Mode");
            this.chkLegacyMode.Size = new System.Drawing.Size(147, 20);
            this.chkLegacyMode.TabIndex = 9;
            this.chkLegacyMode.Text = "Use Legacy Mode";
            // 
            // txtConfirmPwd
            // 
            this.txtConfirmPwd.Location = new System.Drawing.Point(128, 80);
            this.txtConfirmPwd.Name = "txtConfirmPwd";
            this.txtConfirmPwd.PasswordChar = '*';
            this.fieldSecurityComponent.SetSecurityKey(this.txtConfirmPwd, "Confirm Password");
            this.txtConfirmPwd.Size = new System.Drawing.Size(183, 21);
            this.txtConfirmPwd.TabIndex = 3;
            this.txtConfirmPwd.TextChanged += new System.EventHandler(this.txtConfirmPwd_TextChanged);
            // 
            // lblConfirmPwd
            // 
            appearance226.BackColor = Color.Transparent;
            this.lblConfirmPwd.Appearance = appearance226;
            this.lblConfirmPwd.Location = new System.Drawing.Point(41, 74);
            this.lblConfirmPwd.Name = "lblConfirmPwd";
            this.fieldSecurityComponent.SetSecurityKey(this.lblConfirmPwd, "Confirm Password");
            this.lblConfirmPwd.Size = new System.Drawing.Size(81, 29);
            this.lblConfirmPwd.TabIndex = 6;
            this.lblConfirmPwd.Text = "Confirm Password :";
            // 
            // chkAdmin
            // 
            this.chkAdmin.BackColor = System.Drawing.Color.Transparent;
            this.chkAdmin.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAdmin.Location = new System.Drawing.Point(451, 52);
            this.chkAdmin.Name = "chkAdmin";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAdmin, "Administrator");
            this.chkAdmin.Size = new System.Drawing.Size(147, 20);
            this.chkAdmin.TabIndex = 8;
            this.chkAdmin.Text = "Administrator";
        }
        #endregion
    }
}
