#pragma warning disable 1591
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace VelriRex.Badging3000
{
    public partial class BadgeDesignerView : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BadgeDesignerView));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel layoutName = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel mouseMove = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel layoutObject = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetLayout = new Infragistics.Win.UltraWinToolbars.OptionSet("LayoutOption");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetZoom = new Infragistics.Win.UltraWinToolbars.OptionSet("ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetVAlign = new Infragistics.Win.UltraWinToolbars.OptionSet("VAlign");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetDrawToolOption = new Infragistics.Win.UltraWinToolbars.OptionSet("DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetHAlign = new Infragistics.Win.UltraWinToolbars.OptionSet("HAlign");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetDrawTool = new Infragistics.Win.UltraWinToolbars.OptionSet("DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.UltraToolbar BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar6 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main Menu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool File = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Edit = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Draw = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Draw");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Object = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Object");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool View = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.UltraToolbar BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar7 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("DrawingObject");
            Infragistics.Win.UltraWinToolbars.ButtonTool New = new Infragistics.Win.UltraWinToolbars.ButtonTool("New1");
            Infragistics.Win.UltraWinToolbars.ButtonTool Open = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open1");
            Infragistics.Win.UltraWinToolbars.ButtonTool Save = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save1");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut1");
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy1");
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste1");
            Infragistics.Win.UltraWinToolbars.ButtonTool Undo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo1");
            Infragistics.Win.UltraWinToolbars.ButtonTool Redo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo1");
            Infragistics.Win.UltraWinToolbars.ButtonTool FlipLayout = new Infragistics.Win.UltraWinToolbars.ButtonTool("Flip Layout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ZoomIN = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom In");
            Infragistics.Win.UltraWinToolbars.ButtonTool ZoomOut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom Out");
            Infragistics.Win.UltraWinToolbars.StateButtonTool SelectDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool LineDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Line1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RectangleDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rectangle1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RoundRectangleDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Round Rectangle1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Ellipse_DrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ellipse1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StaticTextDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Text1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DynamictextDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Dynamic Text1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StaticImageDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Image1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DynamicImageDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Dynamic Image1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool BarCodeDrawTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bar Code1", "DrawToolOptionSer");
            Infragistics.Win.UltraWinToolbars.ButtonTool ObjectProperty = new Infragistics.Win.UltraWinToolbars.ButtonTool("Object Property");
            Infragistics.Win.UltraWinToolbars.ButtonTool LayoutProperty = new Infragistics.Win.UltraWinToolbars.ButtonTool("Layout Property");
            Infragistics.Win.UltraWinToolbars.ButtonTool Print = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print1");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintPreview = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview1");
            Infragistics.Win.UltraWinToolbars.UltraToolbar BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar9 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TextTool");
            Infragistics.Win.UltraWinToolbars.FontListTool FontList = new Infragistics.Win.UltraWinToolbars.FontListTool("FontList");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool SizeList = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("SizeList");
            Infragistics.Win.UltraWinToolbars.StateButtonTool BoldText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ItalicText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool UnderlineText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool LeftAlignText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Left Align", "HAlign");
            Infragistics.Win.UltraWinToolbars.StateButtonTool CenterAlignText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Center Align", "HAlign");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RightAlignText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Right Align", "HAlign");
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignBottomText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignBottom", "VAlign");
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignMiddleText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignMiddle", "VAlign");
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignTopText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignTop", "VAlign");
            Infragistics.Win.UltraWinToolbars.UltraToolbar BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar10 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ColorToolBar");
            Infragistics.Win.UltraWinToolbars.LabelTool lblLine = new Infragistics.Win.UltraWinToolbars.LabelTool("lblLine");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool LineColor = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("LineColor");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool LineWidth = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("LineWidth");
            Infragistics.Win.UltraWinToolbars.LabelTool lblFill = new Infragistics.Win.UltraWinToolbars.LabelTool("lblFill");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool FillColor = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("FillColor");
            Infragistics.Win.UltraWinToolbars.LabelTool Text = new Infragistics.Win.UltraWinToolbars.LabelTool("Text");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool TextColor = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("TextColor");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool FieldList = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("FieldList");
            Infragistics.Win.UltraWinToolbars.LabelTool lblPartitionGroups = new Infragistics.Win.UltraWinToolbars.LabelTool("lblPartitionGroups");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cboPartitionGroups = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cboPartitionGroups");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool File1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool New1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool Open1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool Import_ = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import...");
            Infragistics.Win.UltraWinToolbars.ButtonTool Close = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool Save1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save As");
            Infragistics.Win.UltraWinToolbars.ButtonTool Print1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintPreview1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview");
            Infragistics.Win.UltraWinToolbars.ButtonTool PageSetup = new Infragistics.Win.UltraWinToolbars.ButtonTool("Page Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool LayoutProperties = new Infragistics.Win.UltraWinToolbars.ButtonTool("Layout Properties");
            Infragistics.Win.UltraWinToolbars.ButtonTool Exit = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Edit1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool Undo1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Redo1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool Delete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool SelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select All");
            Infragistics.Win.UltraWinToolbars.ButtonTool DefineExpression = new Infragistics.Win.UltraWinToolbars.ButtonTool("Define Expressions");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Draw1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Draw");
            Infragistics.Win.UltraWinToolbars.StateButtonTool SelectDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool LineDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Line", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RectangleDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rectangle", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RoundRectangleDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Round Rectangle", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool EllipseDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ellipse", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StaticTextDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Text", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DynamicTestDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Dynamic Text", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StaticImageDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Image", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DynamicImageDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Dynamic Image", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool BarCodeDraw = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bar Code", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Object1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Object");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Move = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Move");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignOrDistribute = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Align or Distribute");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Size = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Size");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Rotate90Degrees = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Rotate 90 Degrees");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Flip = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Flip");
            Infragistics.Win.UltraWinToolbars.ButtonTool SetDefaultProperties = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set Default Properties");
            Infragistics.Win.UltraWinToolbars.ButtonTool Properties = new Infragistics.Win.UltraWinToolbars.ButtonTool("Properties");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool View1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Show_ = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Show");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Zoom = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Zoom");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Grid = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Grid", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Ruler = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ruler", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool Options = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool Undo3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Redo3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool Delete1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool SelectAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select All");
            Infragistics.Win.UltraWinToolbars.ButtonTool DefineExpression1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Define Expressions");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Move1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Move");
            Infragistics.Win.UltraWinToolbars.ButtonTool Forward = new Infragistics.Win.UltraWinToolbars.ButtonTool("Forward");
            Infragistics.Win.UltraWinToolbars.ButtonTool Back = new Infragistics.Win.UltraWinToolbars.ButtonTool("Back");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToFront = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Front");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToBack = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Back");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignOrDistribute1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Align or Distribute");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignLeft = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Left");
            Infragistics.Win.UltraWinToolbars.ButtonTool CenterHorigontally = new Infragistics.Win.UltraWinToolbars.ButtonTool("Center Horigontally");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignRight = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Right");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignTopObj = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Top");
            Infragistics.Win.UltraWinToolbars.ButtonTool CenterVertically = new Infragistics.Win.UltraWinToolbars.ButtonTool("Center Vertically");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignBottomObj = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Bottom");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignTextBaseLine = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Text Baseline");
            Infragistics.Win.UltraWinToolbars.ButtonTool DistributeHorizontally = new Infragistics.Win.UltraWinToolbars.ButtonTool("Distribute Horizontally");
            Infragistics.Win.UltraWinToolbars.ButtonTool DistributeVertically = new Infragistics.Win.UltraWinToolbars.ButtonTool("Distribute Vertically");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Size1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Size");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToTallest = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Tallest");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToShortest = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Shortest");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToWidest = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Widest");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToNarrowest = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Narrowest");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Rotate90Degrees1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Rotate 90 Degrees");
            Infragistics.Win.UltraWinToolbars.ButtonTool Right = new Infragistics.Win.UltraWinToolbars.ButtonTool("Right");
            Infragistics.Win.UltraWinToolbars.ButtonTool Left = new Infragistics.Win.UltraWinToolbars.ButtonTool("Left");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Flip1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Flip");
            Infragistics.Win.UltraWinToolbars.ButtonTool LeftRight = new Infragistics.Win.UltraWinToolbars.ButtonTool("Left-Right");
            Infragistics.Win.UltraWinToolbars.ButtonTool TopBottom = new Infragistics.Win.UltraWinToolbars.ButtonTool("Top-Bottom");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut_ = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut1");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy_ = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy1");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste_ = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste1");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool FlipLayoutBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Flip Layout");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ZoomInBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom In");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ZoomOutBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom Out");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool SizeList1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("SizeList");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.StateButtonTool BoldBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ItalicBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool UnderlineBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool LeftAlignTextBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Left Align", "HAlign");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool CenterAlignTextBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Center Align", "HAlign");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool RightAlignTextBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Right Align", "HAlign");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool lblLine1 = new Infragistics.Win.UltraWinToolbars.LabelTool("lblLine");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool LineWidth1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("LineWidth");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList7 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.LabelTool lblFill1 = new Infragistics.Win.UltraWinToolbars.LabelTool("lblFill");
            Infragistics.Win.UltraWinToolbars.ButtonTool New_ = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool Open_ = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool Close_ = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveAsBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save As");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintPreviewBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview");
            Infragistics.Win.UltraWinToolbars.ButtonTool PageSetupBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Page Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool LayoutPropertiesBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Layout Properties");
            Infragistics.Win.UltraWinToolbars.ButtonTool ExitBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ButtonTool NewBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("New1");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool OpenBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open1");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveToolBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save1");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool UndoBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo1");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool RedoBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo1");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.FontListTool FontListBar = new Infragistics.Win.UltraWinToolbars.FontListTool("FontList");
            Infragistics.Win.UltraWinToolbars.LabelTool Text2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Text");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool FieldList1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("FieldList");
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool Forward1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Forward");
            Infragistics.Win.UltraWinToolbars.ButtonTool Back1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Back");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToFront1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Front");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToBack1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Back");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignLeft1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Left");
            Infragistics.Win.UltraWinToolbars.ButtonTool CenterHorigontally1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Center Horigontally");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignRight1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Right");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignTopObj1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Top");
            Infragistics.Win.UltraWinToolbars.ButtonTool CenterVertically1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Center Vertically");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignBottomObj1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Bottom");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignTextBaseLine1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Align Text Baseline");
            Infragistics.Win.UltraWinToolbars.ButtonTool DistributeHorizontally1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Distribute Horizontally");
            Infragistics.Win.UltraWinToolbars.ButtonTool DistributeVertically1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Distribute Vertically");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToTallest1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Tallest");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToShortest1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Shortest");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToWidest1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Widest");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToNarrowest1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("To Narrowest");
            Infragistics.Win.UltraWinToolbars.ButtonTool Right1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Right");
            Infragistics.Win.UltraWinToolbars.ButtonTool Left1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Left");
            Infragistics.Win.UltraWinToolbars.ButtonTool LeftRight1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Left-Right");
            Infragistics.Win.UltraWinToolbars.ButtonTool TopBottom1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Top-Bottom");
            Infragistics.Win.UltraWinToolbars.ButtonTool SetDefaultProperties1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set Default Properties");
            Infragistics.Win.UltraWinToolbars.ButtonTool Properties1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Properties");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Grid1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Grid", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Ruler1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ruler", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ImageSetup = new Infragistics.Win.UltraWinToolbars.ButtonTool("Image Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool Options1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Show_1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Show");
            Infragistics.Win.UltraWinToolbars.StateButtonTool FrontOfLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Front of Layout", "LayoutOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool BackOfLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Back of Layout", "LayoutOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool LayoutHeader = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Layout Header", "LayoutOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool LayoutFooter = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Layout Footer", "LayoutOption");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Zoom1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Zoom");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _25_ = new Infragistics.Win.UltraWinToolbars.StateButtonTool("25%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _50_ = new Infragistics.Win.UltraWinToolbars.StateButtonTool("50%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _75_ = new Infragistics.Win.UltraWinToolbars.StateButtonTool("75%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _100_ = new Infragistics.Win.UltraWinToolbars.StateButtonTool("100%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _150_ = new Infragistics.Win.UltraWinToolbars.StateButtonTool("150%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _200_ = new Infragistics.Win.UltraWinToolbars.StateButtonTool("200%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _300_ = new Infragistics.Win.UltraWinToolbars.StateButtonTool("300%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Other = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Other", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool BackOfLayout1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Back of Layout", "LayoutOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool LayoutHeader1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Layout Header", "LayoutOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool LayoutFooter1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Layout Footer", "LayoutOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool FrontOfLayout1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Front of Layout", "LayoutOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _250 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("25%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _500 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("50%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _750 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("75%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _1000 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("100%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _1500 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("150%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _2000 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("200%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool _3000 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("300%", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Other1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Other", "ZoomOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Select = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Line = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Line", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Rectangle = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rectangle", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RoundRectangle = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Round Rectangle", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Ellipse = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ellipse", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StaticText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Text", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DynamicText = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Dynamic Text", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StaticImage = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Image", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DynamicImage = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Dynamic Image", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool BarCode = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bar Code", "DrawOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RectBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rectangle1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool roundRectBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Round Rectangle1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ellipseBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ellipse1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool staticTextBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Text1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool dynamicTextBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Dynamic Text1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool staticImageBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Image1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool dynamicImageBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Dynamic Image1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool barCodeBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bar Code1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ObjectPropertyBarTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Object Property");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool LayoutPropertyBarTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Layout Property");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintBarTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print1");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintPreviewBarTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview1");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool FillColorBarTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Fill Color");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool TextColorBarTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Text Color");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool SelectBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool LineBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Line1", "DrawToolOptionSer");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignBottomTextBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignBottom", "VAlign");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignMiddleTextBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignMiddle", "VAlign");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignTopTextBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignTop", "VAlign");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Import_Bar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import...");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DynTextBarTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonTool1", "");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StaticTextBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Static Text2", "");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool LineColor1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("LineColor");
            Infragistics.Win.ValueList valueList3 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool FillColor1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("FillColor");
            Infragistics.Win.ValueList valueList4 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool TextColor1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("TextColor");
            Infragistics.Win.ValueList valueList5 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.LabelTool PartitionGroups = new Infragistics.Win.UltraWinToolbars.LabelTool("lblPartitionGroups");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ComboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cboPartitionGroups");
            Infragistics.Win.ValueList valueList6 = new Infragistics.Win.ValueList(0);
            this.BadgeDesignerView_Fill_Panel = new System.Windows.Forms.Panel();
            this.layoutDesigner = new AxEPIBUILDER.AxEPILayoutDesign();
            this._BadgeDesignerView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BadgeDesignerView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BadgeDesignerView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.badgeStatus = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.tbBadgeDesigner = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.BadgeDesignerView_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDesigner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.badgeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBadgeDesigner)).BeginInit();
            this.SuspendLayout();
            //
            // BadgeDesignerView_Fill_Panel
            //
            this.BadgeDesignerView_Fill_Panel.Controls.Add(this.layoutDesigner);
            this.BadgeDesignerView_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.BadgeDesignerView_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BadgeDesignerView_Fill_Panel.Location = new System.Drawing.Point(0, 153);
            this.BadgeDesignerView_Fill_Panel.Name = "BadgeDesignerView_Fill_Panel";
            this.BadgeDesignerView_Fill_Panel.Size = new System.Drawing.Size(899, 401);
            this.BadgeDesignerView_Fill_Panel.TabIndex = 0;
            //
            // layoutDesigner
            //
            this.layoutDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutDesigner.Enabled = true;
            this.layoutDesigner.Location = new System.Drawing.Point(0, 0);
            this.layoutDesigner.Name = "layoutDesigner";
            this.layoutDesigner.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("layoutDesigner.OcxState")));
            this.layoutDesigner.Size = new System.Drawing.Size(899, 401);
            this.layoutDesigner.TabIndex = 0;
            this.layoutDesigner.SelectObjectEvent += new AxEPIBUILDER._DEPILayoutDesignEvents_SelectObjectEventHandler(this.layoutDesigner_SelectObjectEvent);
            this.layoutDesigner.ClearSelectionEvent += new System.EventHandler(this.layoutDesigner_ClearSelectionEvent);
            this.layoutDesigner.ChangeDrawingTool += new AxEPIBUILDER._DEPILayoutDesignEvents_ChangeDrawingToolEventHandler(this.layoutDesigner_ChangeDrawingTool);
            this.layoutDesigner.CreateObject += new AxEPIBUILDER._DEPILayoutDesignEvents_CreateObjectEventHandler(this.layoutDesigner_CreateObject);
            this.layoutDesigner.LayoutMouseMove += new AxEPIBUILDER._DEPILayoutDesignEvents_LayoutMouseMoveEventHandler(this.layoutDesigner_LayoutMouseMove);
            this.layoutDesigner.ModifyObject += new AxEPIBUILDER._DEPILayoutDesignEvents_ModifyObjectEventHandler(this.layoutDesigner_ModifyObject);
            this.layoutDesigner.ChangeOptions += new System.EventHandler(this.layoutDesigner_ChangeOptions);
            //
            // _BadgeDesignerView_Toolbars_Dock_Area_Left
            //
            this._BadgeDesignerView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BadgeDesignerView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._BadgeDesignerView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BadgeDesignerView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BadgeDesignerView_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 153);
            this._BadgeDesignerView_Toolbars_Dock_Area_Left.Name = "_BadgeDesignerView_Toolbars_Dock_Area_Left";
            this._BadgeDesignerView_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 401);
            this._BadgeDesignerView_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbBadgeDesigner;
            //
            // _BadgeDesignerView_Toolbars_Dock_Area_Right
            //
            this._BadgeDesignerView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BadgeDesignerView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._BadgeDesignerView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BadgeDesignerView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BadgeDesignerView_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(899, 153);
            this._BadgeDesignerView_Toolbars_Dock_Area_Right.Name = "_BadgeDesignerView_Toolbars_Dock_Area_Right";
            this._BadgeDesignerView_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 401);
            this._BadgeDesignerView_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbBadgeDesigner;
            //
            // _BadgeDesignerView_Toolbars_Dock_Area_Top
            //
            this._BadgeDesignerView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BadgeDesignerView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._BadgeDesignerView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BadgeDesignerView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BadgeDesignerView_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._BadgeDesignerView_Toolbars_Dock_Area_Top.Name = "_BadgeDesignerView_Toolbars_Dock_Area_Top";
            this._BadgeDesignerView_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(899, 153);
            this._BadgeDesignerView_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbBadgeDesigner;
            //
            // _BadgeDesignerView_Toolbars_Dock_Area_Bottom
            //
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 554);
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom.Name = "_BadgeDesignerView_Toolbars_Dock_Area_Bottom";
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(899, 0);
            this._BadgeDesignerView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbBadgeDesigner;
            //
            // badgeStatus
            //
            this.badgeStatus.Location = new System.Drawing.Point(0, 554);
            this.badgeStatus.Name = "badgeStatus";
            layoutName.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            layoutName.Key = "blank";
            layoutName.MarqueeInfo.Delay = 50;
            layoutName.Width = 200;
            mouseMove.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            mouseMove.Key = "pMouse";
            mouseMove.Width = 400;
            layoutObject.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            layoutObject.Key = "sObject";
            layoutObject.Width = 400;
            this.badgeStatus.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            layoutName,
            mouseMove,
            layoutObject});
            this.badgeStatus.Size = new System.Drawing.Size(899, 23);
            this.badgeStatus.TabIndex = 5;
            this.badgeStatus.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            //
            // tbBadgeDesigner
            //
            this.tbBadgeDesigner.DesignerFlags = 1;
            this.tbBadgeDesigner.DockWithinContainer = this;
            this.tbBadgeDesigner.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.tbBadgeDesigner.LockToolbars = true;
            this.tbBadgeDesigner.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.SlideUpDown;
            optionSetLayout.AllowAllUp = false;
            optionSetVAlign.AllowAllUp = false;
            optionSetDrawToolOption.AllowAllUp = false;
            optionSetHAlign.AllowAllUp = false;
            optionSetDrawTool.AllowAllUp = false;
            this.tbBadgeDesigner.OptionSets.Add(optionSetLayout);
            this.tbBadgeDesigner.OptionSets.Add(optionSetZoom);
            this.tbBadgeDesigner.OptionSets.Add(optionSetVAlign);
            this.tbBadgeDesigner.OptionSets.Add(optionSetDrawToolOption);
            this.tbBadgeDesigner.OptionSets.Add(optionSetHAlign);
            this.tbBadgeDesigner.OptionSets.Add(optionSetDrawTool);
            this.tbBadgeDesigner.ShowFullMenusDelay = 500;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar6.DockedColumn = 0;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar6.DockedRow = 0;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar6.IsMainMenuBar = true;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar6.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            File,
            Edit,
            Draw,
            Object,
            View});
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar6.Text = "Main Menu";
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar7.DockedColumn = 0;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar7.DockedRow = 1;
            Cut.InstanceProps.IsFirstInGroup = true;
            FlipLayout.InstanceProps.IsFirstInGroup = true;
            SelectDrawTool.Checked = true;
            SelectDrawTool.InstanceProps.IsFirstInGroup = true;
            LayoutProperty.InstanceProps.IsFirstInGroup = true;
            Print.InstanceProps.IsFirstInGroup = true;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar7.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            New,
            Open,
            Save,
            Cut,
            Copy,
            Paste,
            Undo,
            Redo,
            FlipLayout,
            ZoomIN,
            ZoomOut,
            SelectDrawTool,
            LineDrawTool,
            RectangleDrawTool,
            RoundRectangleDrawTool,
            Ellipse_DrawTool,
            StaticTextDrawTool,
            DynamictextDrawTool,
            StaticImageDrawTool,
            DynamicImageDrawTool,
            BarCodeDrawTool,
            ObjectProperty,
            LayoutProperty,
            Print,
            PrintPreview});
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar7.Text = "DrawingObject";
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar9.DockedColumn = 0;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar9.DockedRow = 2;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar9.FloatingLocation = new System.Drawing.Point(778, 137);
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar9.FloatingSize = new System.Drawing.Size(587, 22);
            FontList.InstanceProps.Width = 166;
            SizeList.InstanceProps.Width = 111;
            LeftAlignText.InstanceProps.IsFirstInGroup = true;
            AlignBottomText.InstanceProps.IsFirstInGroup = true;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar9.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            FontList,
            SizeList,
            BoldText,
            ItalicText,
            UnderlineText,
            LeftAlignText,
            CenterAlignText,
            RightAlignText,
            AlignBottomText,
            AlignMiddleText,
            AlignTopText});
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar9.Text = "TextTool";
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar10.DockedColumn = 0;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar10.DockedRow = 3;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar10.FloatingSize = new System.Drawing.Size(614, 22);
            lblLine.InstanceProps.Width = 50;
            LineColor.InstanceProps.Width = 56;
            LineWidth.InstanceProps.Width = 51;
            lblFill.InstanceProps.IsFirstInGroup = true;
            lblFill.InstanceProps.Width = 46;
            FillColor.InstanceProps.Width = 56;
            Text.InstanceProps.IsFirstInGroup = true;
            Text.InstanceProps.Width = 50;
            TextColor.InstanceProps.Width = 56;
            FieldList.InstanceProps.Width = 219;
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar10.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            lblLine,
            LineColor,
            LineWidth,
            lblFill,
            FillColor,
            Text,
            TextColor,
            FieldList,
            lblPartitionGroups,
            cboPartitionGroups});
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar10.Text = "ColorToolBar";
            this.tbBadgeDesigner.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar6,
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar7,
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar9,
            BadgeDesignerView_Toolbars_Dock_Area_Left_Toolbar10});
            this.tbBadgeDesigner.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.tbBadgeDesigner.ToolbarSettings.PaddingLeft = 5;
            File1.SharedPropsInternal.Caption = "File";
            Print1.InstanceProps.IsFirstInGroup = true;
            LayoutProperties.InstanceProps.IsFirstInGroup = true;
            Exit.InstanceProps.IsFirstInGroup = true;
            File1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            New1,
            Open1,
            Import_,
            Close,
            Save1,
            SaveAs,
            Print1,
            PrintPreview1,
            PageSetup,
            LayoutProperties,
            Exit});
            Edit1.SharedPropsInternal.Caption = "Edit";
            Cut1.InstanceProps.IsFirstInGroup = true;
            DefineExpression.InstanceProps.IsFirstInGroup = true;
            Edit1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Undo1,
            Redo1,
            Cut1,
            Copy1,
            Paste1,
            Delete,
            SelectAll,
            DefineExpression});
            Draw1.SharedPropsInternal.Caption = "Draw";
            SelectDraw.Checked = true;
            SelectDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            LineDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            RectangleDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            RoundRectangleDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            EllipseDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            StaticTextDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            DynamicTestDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            StaticImageDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            DynamicImageDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            BarCodeDraw.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Draw1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            SelectDraw,
            LineDraw,
            RectangleDraw,
            RoundRectangleDraw,
            EllipseDraw,
            StaticTextDraw,
            DynamicTestDraw,
            StaticImageDraw,
            DynamicImageDraw,
            BarCodeDraw});
            Object1.SharedPropsInternal.Caption = "Object";
            SetDefaultProperties.InstanceProps.IsFirstInGroup = true;
            Object1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Move,
            AlignOrDistribute,
            Size,
            Rotate90Degrees,
            Flip,
            SetDefaultProperties,
            Properties});
            View1.SharedPropsInternal.Caption = "View";
            Grid.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Ruler.Checked = true;
            Ruler.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Ruler.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Never;
            View1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Show_,
            Zoom,
            Grid,
            Ruler,
            Options});
            Undo3.SharedPropsInternal.Caption = "Undo";
            Undo3.SharedPropsInternal.Enabled = false;
            Redo3.SharedPropsInternal.Caption = "Redo";
            Redo3.SharedPropsInternal.Enabled = false;
            Cut3.SharedPropsInternal.Caption = "Cut";
            Cut3.SharedPropsInternal.Enabled = false;
            Copy3.SharedPropsInternal.Caption = "Copy";
            Copy3.SharedPropsInternal.Enabled = false;
            Paste3.SharedPropsInternal.Caption = "Paste";
            Paste3.SharedPropsInternal.Enabled = false;
            Delete1.SharedPropsInternal.Caption = "Delete";
            Delete1.SharedPropsInternal.Enabled = false;
            SelectAll1.SharedPropsInternal.Caption = "Select All";
            DefineExpression1.SharedPropsInternal.Caption = "Define Expressions";
            Move1.SharedPropsInternal.Caption = "Move";
            Move1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Forward,
            Back,
            ToFront,
            ToBack});
            AlignOrDistribute1.SharedPropsInternal.Caption = "Align or Distribute";
            AlignTopObj.InstanceProps.IsFirstInGroup = true;
            DistributeHorizontally.InstanceProps.IsFirstInGroup = true;
            AlignOrDistribute1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { AlignLeft,
            CenterHorigontally,
            AlignRight,
            AlignTopObj,
            CenterVertically,
            AlignBottomObj,
            AlignTextBaseLine,
            DistributeHorizontally,
            DistributeVertically});
            Size1.SharedPropsInternal.Caption = "Size";
            Size1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToTallest,
            ToShortest,
            ToWidest,
            ToNarrowest});
            Rotate90Degrees1.SharedPropsInternal.Caption = "Rotate 90 Degrees";
            Rotate90Degrees1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Right,
            Left});
            Flip1.SharedPropsInternal.Caption = "Flip";
            Flip1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            LeftRight,
            TopBottom});
            appearance1.Image = global::VelriRex.Badging3000.Properties.Resources.CutHS;
            Cut_.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            Cut_.SharedPropsInternal.Caption = "Cut";
            Cut_.SharedPropsInternal.Enabled = false;
            appearance2.Image = global::VelriRex.Badging3000.Properties.Resources.CopyHS;
            Copy_.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            Copy_.SharedPropsInternal.Caption = "Copy";
            Copy_.SharedPropsInternal.Enabled = false;
            appearance19.Image = global::VelriRex.Badging3000.Properties.Resources.PasteHS;
            Paste_.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            Paste_.SharedPropsInternal.Caption = "Paste";
            Paste_.SharedPropsInternal.Enabled = false;
            appearance21.Image = global::VelriRex.Badging3000.Properties.Resources.Flip;
            FlipLayoutBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            FlipLayoutBar.SharedPropsInternal.Caption = "Flip Layout";
            FlipLayoutBar.SharedPropsInternal.ToolTipText = "Flip Layout";
            appearance22.Image = ((object)(resources.GetObject("appearance5.Image")));
            ZoomInBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            ZoomInBar.SharedPropsInternal.Caption = "Zoom In";
            appearance24.Image = ((object)(resources.GetObject("appearance6.Image")));
            ZoomOutBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
            ZoomOutBar.SharedPropsInternal.Caption = "Zoom Out";
            SizeList1.SharedPropsInternal.Caption = "SizeList";
            SizeList1.ValueList = valueList1;
            appearance26.Image = global::VelriRex.Badging3000.Properties.Resources.boldhs;
            BoldBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            BoldBar.SharedPropsInternal.Caption = "Bold";
            appearance27.Image = global::VelriRex.Badging3000.Properties.Resources.ItalicHS;
            ItalicBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            ItalicBar.SharedPropsInternal.Caption = "Italic";
            appearance28.Image = global::VelriRex.Badging3000.Properties.Resources.underline;
            UnderlineBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
            UnderlineBar.SharedPropsInternal.Caption = "Underline";
            LeftAlignTextBar.OptionSetKey = "HAlign";
            appearance29.Image = global::VelriRex.Badging3000.Properties.Resources.Left_Align5;
            LeftAlignTextBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance29;
            LeftAlignTextBar.SharedPropsInternal.Caption = "Left Align";
            LeftAlignTextBar.SharedPropsInternal.Category = "HAlign";
            CenterAlignTextBar.OptionSetKey = "HAlign";
            appearance30.Image = global::VelriRex.Badging3000.Properties.Resources.Align_Center;
            CenterAlignTextBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance30;
            CenterAlignTextBar.SharedPropsInternal.Caption = "Center Align";
            CenterAlignTextBar.SharedPropsInternal.Category = "HAlign";
            RightAlignTextBar.OptionSetKey = "HAlign";
            appearance31.Image = global::VelriRex.Badging3000.Properties.Resources.Right_Align;
            RightAlignTextBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            RightAlignTextBar.SharedPropsInternal.Caption = "Right Align";
            RightAlignTextBar.SharedPropsInternal.Category = "HAlign";
            lblLine1.SharedPropsInternal.Caption = "Line";
            appearance39.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance39.ImageVAlign = Infragistics.Win.VAlign.Middle;
            LineWidth1.EditAppearance = appearance39;
            LineWidth1.SharedPropsInternal.Caption = "LineWidth";
            valueList7.DropDownListAlignment = Infragistics.Win.DropDownListAlignment.Right;
            valueList7.MaxDropDownItems = 10;
            valueList7.ScaleItemImage = Infragistics.Win.ScaleImage.Never;
            LineWidth1.ValueList = valueList7;
            lblFill1.SharedPropsInternal.Caption = "Fill";
            New_.SharedPropsInternal.Caption = "New";
            Open_.SharedPropsInternal.Caption = "Open";
            Close_.SharedPropsInternal.Caption = "Close";
            SaveBar.SharedPropsInternal.Caption = "Save";
            SaveAsBar.SharedPropsInternal.Caption = "Save As...";
            PrintBar.SharedPropsInternal.Caption = "Print";
            PrintPreviewBar.SharedPropsInternal.Caption = "Print Preview";
            PageSetupBar.SharedPropsInternal.Caption = "Page Setup...";
            LayoutPropertiesBar.SharedPropsInternal.Caption = "Layout Properties...";
            ExitBar.SharedPropsInternal.Caption = "Exit";
            appearance32.Image = global::VelriRex.Badging3000.Properties.Resources.New;
            NewBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance32;
            NewBar.SharedPropsInternal.Caption = "New";
            appearance33.Image = global::VelriRex.Badging3000.Properties.Resources.openHS;
            OpenBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance33;
            OpenBar.SharedPropsInternal.Caption = "Open";
            appearance34.Image = global::VelriRex.Badging3000.Properties.Resources.saveHS1;
            SaveToolBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance34;
            SaveToolBar.SharedPropsInternal.Caption = "Save";
            appearance35.Image = global::VelriRex.Badging3000.Properties.Resources.Edit_UndoHS;
            UndoBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance35;
            UndoBar.SharedPropsInternal.Caption = "Undo";
            UndoBar.SharedPropsInternal.Enabled = false;
            appearance36.Image = global::VelriRex.Badging3000.Properties.Resources.Edit_RedoHS;
            RedoBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
            RedoBar.SharedPropsInternal.Caption = "Redo";
            RedoBar.SharedPropsInternal.Enabled = false;
            FontListBar.SharedPropsInternal.Caption = "FontList";
            Text2.SharedPropsInternal.Caption = "Text";
            FieldList1.SharedPropsInternal.Caption = "FieldList";
            FieldList1.ValueList = valueList2;
            Forward1.SharedPropsInternal.Caption = "Forward";
            Back1.SharedPropsInternal.Caption = "Back";
            ToFront1.SharedPropsInternal.Caption = "To Front";
            ToBack1.SharedPropsInternal.Caption = "To Back";
            AlignLeft1.SharedPropsInternal.Caption = "Align Left";
            CenterHorigontally1.SharedPropsInternal.Caption = "Center Horigontally";
            AlignRight1.SharedPropsInternal.Caption = "Align Right";
            AlignTopObj1.SharedPropsInternal.Caption = "Align Top";
            CenterVertically1.SharedPropsInternal.Caption = "Center Vertically";
            AlignBottomObj1.SharedPropsInternal.Caption = "Align Bottom";
            AlignTextBaseLine1.SharedPropsInternal.Caption = "Align Text Baseline";
            DistributeHorizontally1.SharedPropsInternal.Caption = "Distribute Horizontally";
            DistributeVertically1.SharedPropsInternal.Caption = "Distribute Vertically";
            ToTallest1.SharedPropsInternal.Caption = "To Tallest";
            ToShortest1.SharedPropsInternal.Caption = "To Shortest";
            ToWidest1.SharedPropsInternal.Caption = "To Widest";
            ToNarrowest1.SharedPropsInternal.Caption = "To Narrowest";
            Right1.SharedPropsInternal.Caption = "Right";
            Left1.SharedPropsInternal.Caption = "Left";
            LeftRight1.SharedPropsInternal.Caption = "Left-Right";
            TopBottom1.SharedPropsInternal.Caption = "Top-Bottom";
            SetDefaultProperties1.SharedPropsInternal.Caption = "Set Default Properties";
            Properties1.SharedPropsInternal.Caption = "Properties";
            Grid1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Grid1.SharedPropsInternal.Caption = "Grid";
            Ruler1.Checked = true;
            Ruler1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Ruler1.SharedPropsInternal.Caption = "Ruler";
            Ruler1.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Never;
            ImageSetup.SharedPropsInternal.Caption = "Image Setup...";
            Options1.SharedPropsInternal.Caption = "Options...";
            Show_1.SharedPropsInternal.Caption = "Show";
            FrontOfLayout.Checked = true;
            FrontOfLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            FrontOfLayout.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Never;
            BackOfLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            LayoutHeader.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            LayoutFooter.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Show_1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            FrontOfLayout,
            BackOfLayout,
            LayoutHeader,
            LayoutFooter});
            Zoom1.SharedPropsInternal.Caption = "Zoom";
            _25_.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _50_.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _75_.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _100_.Checked = true;
            _100_.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _150_.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _200_.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _300_.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Other.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Zoom1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[8] {
            _25_,
            _50_,
            _75_,
            _100_,
            _150_,
            _200_,
            _300_,
            Other});
            BackOfLayout1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            BackOfLayout1.OptionSetKey = "LayoutOption";
            BackOfLayout1.SharedPropsInternal.Caption = "Back of Layout";
            BackOfLayout1.SharedPropsInternal.Category = "Layout";
            LayoutHeader1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            LayoutHeader1.OptionSetKey = "LayoutOption";
            LayoutHeader1.SharedPropsInternal.Caption = "Layout Header";
            LayoutHeader1.SharedPropsInternal.Category = "Layout";
            LayoutFooter1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            LayoutFooter1.OptionSetKey = "LayoutOption";
            LayoutFooter1.SharedPropsInternal.Caption = "Layout Footer";
            LayoutFooter1.SharedPropsInternal.Category = "Layout";
            FrontOfLayout1.Checked = true;
            FrontOfLayout1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            FrontOfLayout1.OptionSetKey = "LayoutOption";
            FrontOfLayout1.SharedPropsInternal.Caption = "Front of Layout";
            FrontOfLayout1.SharedPropsInternal.Category = "Layout";
            FrontOfLayout1.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Never;
            _250.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _250.OptionSetKey = "ZoomOptionSet";
            _250.SharedPropsInternal.Caption = "25%";
            _250.SharedPropsInternal.Category = "Zoom";
            _500.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _500.OptionSetKey = "ZoomOptionSet";
            _500.SharedPropsInternal.Caption = "50%";
            _500.SharedPropsInternal.Category = "Zoom";
            _750.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _750.OptionSetKey = "ZoomOptionSet";
            _750.SharedPropsInternal.Caption = "75%";
            _750.SharedPropsInternal.Category = "Zoom";
            _1000.Checked = true;
            _1000.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _1000.OptionSetKey = "ZoomOptionSet";
            _1000.SharedPropsInternal.Caption = "100%";
            _1000.SharedPropsInternal.Category = "Zoom";
            _1500.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _1500.OptionSetKey = "ZoomOptionSet";
            _1500.SharedPropsInternal.Caption = "150%";
            _1500.SharedPropsInternal.Category = "Zoom";
            _2000.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _2000.OptionSetKey = "ZoomOptionSet";
            _2000.SharedPropsInternal.Caption = "200%";
            _2000.SharedPropsInternal.Category = "Zoom";
            _3000.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            _3000.OptionSetKey = "ZoomOptionSet";
            _3000.SharedPropsInternal.Caption = "300%";
            _3000.SharedPropsInternal.Category = "Zoom";
            Other1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Other1.OptionSetKey = "ZoomOptionSet";
            Other1.SharedPropsInternal.Caption = "Other...";
            Other1.SharedPropsInternal.Category = "Zoom";
            Select.Checked = true;
            Select.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Select.OptionSetKey = "DrawOptionSet";
            Select.SharedPropsInternal.Caption = "Select";
            Select.SharedPropsInternal.Category = "Draw";
            Line.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Line.OptionSetKey = "DrawOptionSet";
            Line.SharedPropsInternal.Caption = "Line";
            Line.SharedPropsInternal.Category = "Draw";
            Rectangle.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Rectangle.OptionSetKey = "DrawOptionSet";
            Rectangle.SharedPropsInternal.Caption = "Rectangle";
            Rectangle.SharedPropsInternal.Category = "Draw";
            RoundRectangle.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            RoundRectangle.OptionSetKey = "DrawOptionSet";
            RoundRectangle.SharedPropsInternal.Caption = "Round Rectangle";
            RoundRectangle.SharedPropsInternal.Category = "Draw";
            Ellipse.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            Ellipse.OptionSetKey = "DrawOptionSet";
            Ellipse.SharedPropsInternal.Caption = "Ellipse";
            Ellipse.SharedPropsInternal.Category = "Draw";
            StaticText.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            StaticText.OptionSetKey = "DrawOptionSet";
            StaticText.SharedPropsInternal.Caption = "Static Text";
            StaticText.SharedPropsInternal.Category = "Draw";
            DynamicText.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            DynamicText.OptionSetKey = "DrawOptionSet";
            DynamicText.SharedPropsInternal.Caption = "Dynamic Text";
            DynamicText.SharedPropsInternal.Category = "Draw";
            StaticImage.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            StaticImage.OptionSetKey = "DrawOptionSet";
            StaticImage.SharedPropsInternal.Caption = "Static Image";
            StaticImage.SharedPropsInternal.Category = "Draw";
            DynamicImage.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            DynamicImage.OptionSetKey = "DrawOptionSet";
            DynamicImage.SharedPropsInternal.Caption = "Dynamic Image";
            DynamicImage.SharedPropsInternal.Category = "Draw";
            BarCode.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            BarCode.OptionSetKey = "DrawOptionSet";
            BarCode.SharedPropsInternal.Caption = "Bar Code";
            BarCode.SharedPropsInternal.Category = "Draw";
            RectBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance3.Image = global::VelriRex.Badging3000.Properties.Resources.rectangle;
            RectBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            RectBarTool.SharedPropsInternal.Caption = "Rectangle";
            RectBarTool.SharedPropsInternal.Category = "DrawTool";
            roundRectBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance4.Image = global::VelriRex.Badging3000.Properties.Resources.round_rect1;
            roundRectBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            roundRectBarTool.SharedPropsInternal.Caption = "Round Rectangle";
            roundRectBarTool.SharedPropsInternal.Category = "DrawTool";
            ellipseBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance5.Image = global::VelriRex.Badging3000.Properties.Resources.ellipse;
            ellipseBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            ellipseBarTool.SharedPropsInternal.Caption = "Ellipse";
            ellipseBarTool.SharedPropsInternal.Category = "DrawTool";
            staticTextBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance6.Image = global::VelriRex.Badging3000.Properties.Resources.TextboxHS;
            staticTextBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            staticTextBarTool.SharedPropsInternal.Caption = "Static Text";
            staticTextBarTool.SharedPropsInternal.Category = "DrawTool";
            dynamicTextBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance7.Image = ((object)(resources.GetObject("appearance23.Image")));
            dynamicTextBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            dynamicTextBarTool.SharedPropsInternal.Caption = "Dynamic Text";
            dynamicTextBarTool.SharedPropsInternal.Category = "DrawTool";
            staticImageBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance8.Image = global::VelriRex.Badging3000.Properties.Resources.InsertPictureHS;
            staticImageBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            staticImageBarTool.SharedPropsInternal.Caption = "Static Image";
            staticImageBarTool.SharedPropsInternal.Category = "DrawTool";
            dynamicImageBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance9.Image = ((object)(resources.GetObject("appearance25.Image")));
            dynamicImageBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            dynamicImageBarTool.SharedPropsInternal.Caption = "Dynamic Image";
            dynamicImageBarTool.SharedPropsInternal.Category = "DrawTool";
            barCodeBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance10.Image = global::VelriRex.Badging3000.Properties.Resources.BarCodeHS;
            barCodeBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            barCodeBarTool.SharedPropsInternal.Caption = "Bar Code";
            barCodeBarTool.SharedPropsInternal.Category = "DrawTool";
            appearance11.Image = global::VelriRex.Badging3000.Properties.Resources.ObjectProperties;
            ObjectPropertyBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            ObjectPropertyBarTool.SharedPropsInternal.Caption = "Object Property";
            appearance12.Image = global::VelriRex.Badging3000.Properties.Resources.PropertiesHS;
            LayoutPropertyBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            LayoutPropertyBarTool.SharedPropsInternal.Caption = "Layout Property";
            appearance13.Image = global::VelriRex.Badging3000.Properties.Resources.PrintHS;
            PrintBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            PrintBarTool.SharedPropsInternal.Caption = "Print";
            appearance14.Image = global::VelriRex.Badging3000.Properties.Resources.PrintPreviewHS;
            PrintPreviewBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            PrintPreviewBarTool.SharedPropsInternal.Caption = "Print Preview";
            appearance15.Image = global::VelriRex.Badging3000.Properties.Resources.DisplayInColorHS1;
            FillColorBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            FillColorBarTool.SharedPropsInternal.Caption = "Fill Color";
            appearance16.Image = global::VelriRex.Badging3000.Properties.Resources.Color_font;
            TextColorBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            TextColorBarTool.SharedPropsInternal.Caption = "Text Color";
            SelectBarTool.Checked = true;
            SelectBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance17.Image = global::VelriRex.Badging3000.Properties.Resources.PointerHS;
            SelectBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            SelectBarTool.SharedPropsInternal.Caption = "Select";
            SelectBarTool.SharedPropsInternal.Category = "DrawTool";
            LineBarTool.OptionSetKey = "DrawToolOptionSer";
            appearance18.Image = global::VelriRex.Badging3000.Properties.Resources.Line1;
            LineBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            LineBarTool.SharedPropsInternal.Caption = "Line";
            LineBarTool.SharedPropsInternal.Category = "DrawTool";
            AlignBottomTextBar.OptionSetKey = "VAlign";
            appearance20.Image = global::VelriRex.Badging3000.Properties.Resources.Align_bottom1;
            AlignBottomTextBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            AlignBottomTextBar.SharedPropsInternal.Caption = "Align Bottom";
            AlignBottomTextBar.SharedPropsInternal.Category = "VAlign";
            AlignMiddleTextBar.OptionSetKey = "VAlign";
            appearance23.Image = global::VelriRex.Badging3000.Properties.Resources.Align_middle1;
            AlignMiddleTextBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            AlignMiddleTextBar.SharedPropsInternal.Caption = "Align Middle";
            AlignMiddleTextBar.SharedPropsInternal.Category = "VAlign";
            AlignTopTextBar.OptionSetKey = "VAlign";
            appearance25.Image = global::VelriRex.Badging3000.Properties.Resources.Align_top;
            AlignTopTextBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            AlignTopTextBar.SharedPropsInternal.Caption = "Align Top";
            AlignTopTextBar.SharedPropsInternal.Category = "VAlign";
            Import_Bar.SharedPropsInternal.Caption = "Import...";
            appearance37.Image = ((object)(resources.GetObject("appearance38.Image")));
            DynTextBarTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance37;
            DynTextBarTool.SharedPropsInternal.Caption = "Dynamic Text";
            appearance38.Image = ((object)(resources.GetObject("appearance39.Image")));
            StaticTextBar.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
            StaticTextBar.SharedPropsInternal.Caption = "Static Text";
            LineColor1.SharedPropsInternal.Caption = "LineColor";
            valueList3.MaxDropDownItems = 20;
            LineColor1.ValueList = valueList3;
            FillColor1.SharedPropsInternal.Caption = "FillColor";
            valueList4.MaxDropDownItems = 20;
            FillColor1.ValueList = valueList4;
            TextColor1.SharedPropsInternal.Caption = "TextColor";
            valueList5.MaxDropDownItems = 20;
            TextColor1.ValueList = valueList5;
            PartitionGroups.SharedPropsInternal.Caption = "Partition Groups";
            ComboBoxTool2.SharedPropsInternal.Caption = "cboPartitionGroups";
            valueList6.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            ComboBoxTool2.ValueList = valueList6;
            this.tbBadgeDesigner.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            File1,
            Edit1,
            Draw1,
            Object1,
            View1,
            Undo3,
            Redo3,
            Cut3,
            Copy3,
            Paste3,
            Delete1,
            SelectAll1,
            DefineExpression1,
            Move1,
            AlignOrDistribute1,
            Size1,
            Rotate90Degrees1,
            Flip1,
            Cut_,
            Copy_,
            Paste_,
            FlipLayoutBar,
            ZoomInBar,
            ZoomOutBar,
            SizeList1,
            BoldBar,
            ItalicBar,
            UnderlineBar,
            LeftAlignTextBar,
            CenterAlignTextBar,
            RightAlignTextBar,
            lblLine1,
            LineWidth1,
            lblFill1,
            New_,
            Open_,
            Close_,
            SaveBar,
            SaveAsBar,
            PrintBar,
            PrintPreviewBar,
            PageSetupBar,
            LayoutPropertiesBar,
            ExitBar,
            NewBar,
            OpenBar,
            SaveToolBar,
            UndoBar,
            RedoBar,
            FontListBar,
            Text2,
            FieldList1,
            Forward1,
            Back1,
            ToFront1,
            ToBack1,
            AlignLeft1,
            CenterHorigontally1,
            AlignRight1,
            AlignTopObj1,
            CenterVertically1,
            AlignBottomObj1,
            AlignTextBaseLine1,
            DistributeHorizontally1,
            DistributeVertically1,
            ToTallest1,
            ToShortest1,
            ToWidest1,
            ToNarrowest1,
            Right1,
            Left1,
            LeftRight1,
            TopBottom1,
            SetDefaultProperties1,
            Properties1,
            Grid1,
            Ruler1,
            ImageSetup,
            Options1,
            Show_1,
            Zoom1,
            FrontOfLayout1,
            BackOfLayout1,
            LayoutHeader1,
            LayoutFooter1,
            _250,
            _500,
            _750,
            _1000,
            _1500,
            _2000,
            _3000,
            Other1,
            Select,
            Line,
            Rectangle,
            RoundRectangle,
            Ellipse,
            StaticText,
            DynamicText,
            StaticImage,
            DynamicImage,
            BarCode,
            RectBarTool,
            roundRectBarTool,
            ellipseBarTool,
            staticTextBarTool,
            dynamicTextBarTool,
            staticImageBarTool,
            dynamicImageBarTool,
            barCodeBarTool,
            ObjectPropertyBarTool,
            LayoutPropertyBarTool,
            PrintBarTool,
            PrintPreviewBarTool,
            FillColorBarTool,
            TextColorBarTool,
            SelectBarTool,
            LineBarTool,
            AlignBottomTextBar,
            AlignMiddleTextBar,
            AlignTopTextBar,
            Import_Bar,
            DynTextBarTool,
            StaticTextBar,
            LineColor1,
            FillColor1,
            TextColor1,
            PartitionGroups,
            ComboBoxTool2});
            this.tbBadgeDesigner.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbBadgeDesigner_ToolClick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 577);
            this.Controls.Add(this.BadgeDesignerView_Fill_Panel);
            this.Controls.Add(this._BadgeDesignerView_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BadgeDesignerView_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BadgeDesignerView_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.badgeStatus);
            this.Controls.Add(this._BadgeDesignerView_Toolbars_Dock_Area_Top);
            this.Name = "BadgeDesignerView";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BadgeDesignerView_FormClosing);
            this.Resize += new System.EventHandler(this.BadgeDesignerView_Resize);
            this.BadgeDesignerView_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutDesigner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.badgeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBadgeDesigner)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
#pragma warning restore 1591
