/*
 * Turns toolbar and menu clicks on the badge designer form into actions on the layoutDesigner
 * control, matched by each tool's key. Many commands have two keys, such as "Save" and "Save1",
 * that share one branch. New, Open and Import follow one pattern: when isCreate is set, dialogmsg
 * asks first, Yes saves, No discards and Cancel leaves the layout untouched. Text-style buttons
 * style the selected objects, or with nothing selected set form flags and subscribe handlers to
 * the Data* events. Grid and ruler toggles are written to the config file at path. Opening or
 * importing a template can start TempleteMigration, which rewrites field references on both sides
 * of the layout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Telratix.Common;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;


using EPIBUILDER;
using System.Runtime.InteropServices;
using VelriRex.Languages;
using System.Diagnostics;


namespace VelriRex.Badging3000
{
    public partial class BadgeDesignerView : System.Windows.Forms.Form
	{
        /// <summary>
        /// Handles every tool on tbBadgeDesigner by its Key string, so a key renamed in the toolbar
        /// designer must be renamed here too.
        /// </summary>
        private void tbBadgeDesigner_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
                case "New1":
                case "New":
                    NewDialog();
                    break;
                case "Open1":
                case "Open":
                    OpenFile();
					break;
				// Close goes through the same path as New: it empties the layout and keeps the
				// form open. Only Exit closes the form.
				case "Close":
                    NewDialog();
					break;
				case "Save1":
				case "Save":
					Save();
					break;
				case "Import...":
					Import();
					break;
				case "Save As":
                    SaveAs();
					break;
                    
				case "Print1":
				case "Print":
					// PrintLayout and PrintPreview can throw when the layout cannot be printed.
					// Any exception here is caught and only shows the localized "nothing to print"
					// message.
					try
					{
						layoutDesigner.PrintLayout(true);
					}
                    catch
					{
                        System.Windows.Forms.MessageBox.Show(LanguageLoader.GetText("String_NothingToPrint"), LanguageLoader.GetText("BadgeDesignerView_EIPDesign"));
					}
					break;

				case "Print Preview1":
				case "Print Preview":
					try
					{
						layoutDesigner.PrintPreview(false);
					}
                    catch
					{
                        System.Windows.Forms.MessageBox.Show(LanguageLoader.GetText("String_NothingToPrint"), LanguageLoader.GetText("BadgeDesignerView_EIPDesign"));
					}
					break;

				case "Page Setup":
					layoutDesigner.ShowPageSetupDialog();
					break;

				case "Layout Property":
				case "Layout Properties":
					layoutDesigner.ShowLayoutPropertyDialog();
					break;

				case "Options":
					layoutDesigner.ShowOptionsDialog();
					break;

				case "Exit":
					CloseWindow();
					break;

				case "Undo1":
				case "Undo":
					layoutDesigner.Undo();
                    // Called after each change to the layout's history so the Undo and Redo tools
                    // match what the designer can now undo or redo.
                    EnableUndoRedo();
					break;

				case "Redo1":
				case "Redo":
					layoutDesigner.Redo();
                    EnableUndoRedo();
					break;

				case "Cut1":
				case "Cut":
					// Cut copies first and then deletes, because the objects must still exist to
					// be copied. Clearing the selection and then EnableMenuOption leaves Cut and
					// Copy disabled and Paste enabled.
					layoutDesigner.CopyObjects();
					layoutDesigner.DeleteObjects();
					layoutDesigner.ClearSelection();
					EnableMenuOption();
                    EnableUndoRedo();
					break;

				case "Copy1":
				case "Copy":
					layoutDesigner.CopyObjects();
					break;

				case "Paste1":
				case "Paste":
					layoutDesigner.PasteObjects();
					// Invalidate repaints the designer so pasted objects show at once.
					layoutDesigner.Invalidate();
                    EnableUndoRedo();
					break;

				case "Flip Layout":
					FlipLayout();
					break;

				case "Delete":
					layoutDesigner.DeleteObjects();
                    EnableUndoRedo();
                    break;

				case "Select All":
					
					IEPILayoutObjectSet loDeviceSet;
					// Walks every layout object, not only the visible ones, and adds each to the
					// selection with SelectObject(obj, true). A single Invalidate afterwards
					// repaints all the selection marks.
					loDeviceSet = (IEPILayoutObjectSet)layoutDesigner.Objects;
					for (int loIndex = 0; loIndex < loDeviceSet.Count; loIndex++)
					{
						IEPILayoutObject loLayoutObject =
							(IEPILayoutObject)loDeviceSet[loIndex];
						layoutDesigner.SelectObject(loLayoutObject, true);
					}
					layoutDesigner.Invalidate();
					break;

				case "Define Expressions":
					layoutDesigner.ShowDefineExpressionDialog();
					break;

				case "Select1":
				case "Select":
					CheckDrawingMenu("Select", "Select1");
					// Each drawing-tool branch first sets which pair of menu and toolbar entries
					// is checked through CheckDrawingMenu, then passes the matching eTool value,
					// cast to int, to the designer.
					layoutDesigner.SetDrawingTool((int)eTool.eTool_Select);
					break;
				case "Line":
				case "Line1":
					CheckDrawingMenu("Line", "Line1");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_Line);
					break;
				case "Rectangle1":
				case "Rectangle":
					CheckDrawingMenu("Rectangle", "Rectangle1");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_Rectangle);
					break;
				case "Round Rectangle1":
				case "Round Rectangle":
					CheckDrawingMenu("Round Rectangle", "Round Rectangle1");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_RoundRect);
					break;
				case "Ellipse1":
				case "Ellipse":
					CheckDrawingMenu("Ellipse1", "Ellipse");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_Ellipse);
					break;
				case "Static Text2":
                case "Static Text1":
				case "Static Text":
					CheckDrawingMenu("Static Text1", "Static Text");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_StaticText);
					break;
				case "Dynamic Text1":
				case "Dynamic Text":
					CheckDrawingMenu("Dynamic Text", "Dynamic Text1");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_DynamicText);
					break;
				case "Static Image1":
				case "Static Image":
					CheckDrawingMenu("Static Image", "Static Image1");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_StaticImage);
					break;
				case "Dynamic Image1":
				case "Dynamic Image":
					CheckDrawingMenu("Dynamic Image", "Dynamic Image1");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_DynamicImage);
					break;
				case "Bar Code1":
				case "Bar Code":
					CheckDrawingMenu("Bar Code", "Bar Code1");
					layoutDesigner.SetDrawingTool((int)eTool.eTool_BarCode);
					break;

				case "Forward":
					// The ordering, alignment, distribution, sizing and rotation commands below
					// each pass one enum value to a helper that works on the current selection.
					ChangeOrderOfObject(OrderOfObjects.Front);
					break;

				case "Back":
					ChangeOrderOfObject(OrderOfObjects.Back);
					break;

				case "To Front":
					ChangeOrderOfObject(OrderOfObjects.ToFront);
					break;

				case "To Back":
					ChangeOrderOfObject(OrderOfObjects.ToBack);
					break;

				case "Align Left":
					AlignObjectsHorizontally(HorizontalAlign.AlignLeft);
					break;

				case "Center Horigontally":
					AlignObjectsHorizontally(HorizontalAlign.AlignCenter);
					break;

				case "Align Right":
					AlignObjectsHorizontally(HorizontalAlign.AlignRight);
					break;

				case "Align Top":
					AlignObjectsVertically(VerticalAlign.Top);
					break;

				case "Center Vertically":
					AlignObjectsVertically(VerticalAlign.Middle);
					break;

				case "Align Bottom":
					AlignObjectsVertically(VerticalAlign.Bottom);
					break;

				case "Align Text Baseline":
					AlignObjectsVertically(VerticalAlign.TextBaseline);
					break;

				case "Distribute Horizontally":
					DistributeObjects(Distribute.Horizontal);
					break;
				case "Distribute Vertically":
					DistributeObjects(Distribute.Vertical);
					break;
				case "To Tallest":
					MakeObjectsSameSize(ObjectSize.ToTallest);
					break;
				case "To Shortest":
					MakeObjectsSameSize(ObjectSize.ToShortest);
					break;
				case "To Widest":
					MakeObjectsSameSize(ObjectSize.ToWidest);
					break;
				case "To Narrowest":
					MakeObjectsSameSize(ObjectSize.ToNarrowest);
					break;

				case "Right":
					Rotate90Degrees(Rotate.Right);
					break;

				case "Left":
					Rotate90Degrees(Rotate.Left);
					break;

				case "Left-Right":
					// Only lines, dynamic images and bar codes are mirrored. Other selected object
					// types are skipped without notice.
					for (int loIndex = 0; loIndex < layoutDesigner.SelectedObjects.Count;
						loIndex++)
					{
						IEPILayoutObject loLayoutObject =
							(IEPILayoutObject)layoutDesigner.SelectedObjects.Item(loIndex).Data;
						if (loLayoutObject.Type == (int)eObjectType.eObjectType_Line ||
							loLayoutObject.Type == (int)eObjectType.eObjectType_DynamicImage ||
							loLayoutObject.Type == (int)eObjectType.eObjectType_BarCode)
						{
							loLayoutObject.FlipLR();
							layoutDesigner.Invalidate();
						}
					}
                    // Setting isCreate makes the next New, Open or Import show the dialogmsg
                    // prompt before the layout is replaced.
                    isCreate = true;
					break;

				// Same filter as Left-Right, but each matching object is mirrored top to bottom
				// with FlipTB.
				case "Top-Bottom":
					for (int loIndex = 0; loIndex < layoutDesigner.SelectedObjects.Count;	loIndex++)
					{
						IEPILayoutObject loLayoutObject =
							(IEPILayoutObject)layoutDesigner.SelectedObjects.Item(loIndex).Data;
						if (loLayoutObject.Type == (int)eObjectType.eObjectType_Line ||
							loLayoutObject.Type == (int)eObjectType.eObjectType_DynamicImage ||
							loLayoutObject.Type == (int)eObjectType.eObjectType_BarCode)
						{
							loLayoutObject.FlipTB();
							layoutDesigner.Invalidate();
						}
					}
                    isCreate = true;
					break;

				case "Set Default Properties":
					layoutDesigner.SetDefaultAttributes();
					break;

				case "Object Property":
				case "Properties":
                    ShowObjectProperty();
					break;

				case "Front of Layout":
                    // Switches the designer between front, back, header and footer views through
                    // SetLayoutDisplay.
                    SetLayoutDisplay(LayoutIndex.FrontLayout);
					break;

				case "Back of Layout":
                    SetLayoutDisplay(LayoutIndex.BackLayout);
					break;

                case "Layout Header":
                    SetLayoutDisplay(LayoutIndex.LayoutHeader);
                    break;

                case "Layout Footer":
                    SetLayoutDisplay(LayoutIndex.LayoutFooter);
                    break;

				case "25%":
					// Fixed zoom steps. "Other" below lets the user enter any value from 25 to
					// 500.
					Zoom(25);
					break;

				case "50%":
					Zoom(50);
					break;

				case "75%":
					Zoom(75);
					break;

				case "100%":
					Zoom(100); 
					break;

				case "150%":
					Zoom(150); 
					break;

				case "200%":
					Zoom(200); 
					break;

				case "300%":
					Zoom(300); 
					break;

				case "Grid":
					// A new config object is made for each click and pointed at path. The new
					// ShowGrid value is written as "True" or "False" under OptionSetting/GridLine
					// and saved, so the setting survives a restart.
					EPIConfig epiConfig = new EPIConfigClass();
					epiConfig.SetConfigFile(path);
					layoutDesigner.ShowGrid = !layoutDesigner.ShowGrid;
					// The cast assumes this tool is a StateButtonTool. Any other tool type would
					// throw InvalidCastException. InitializeChecked sets the button's checked
					// state to the new value.
					StateButtonTool btnTool1 = (StateButtonTool)e.Tool;
					btnTool1.InitializeChecked(layoutDesigner.ShowGrid);
					String isGridLine = layoutDesigner.ShowGrid.ToString();
					epiConfig.SetStringValue("OptionSetting", "GridLine", isGridLine);
					epiConfig.SaveConfigData();
					break;

				case "Ruler":
					EPIConfig epiConfig1 = new EPIConfigClass();
					epiConfig1.SetConfigFile(path);
					// Same pattern as Grid, stored under OptionSetting/ShowRuler.
					layoutDesigner.ShowRulers = !layoutDesigner.ShowRulers;
					((StateButtonTool)e.Tool).InitializeChecked(layoutDesigner.ShowRulers);
					string bIsruler = layoutDesigner.ShowRulers.ToString();
					epiConfig1.SetStringValue("OptionSetting", "ShowRuler", bIsruler);
					epiConfig1.SaveConfigData();
					break;

				case "Options...":
					layoutDesigner.ShowOptionsDialog();
					break;

                case "Bold":
                    // With objects selected, the style goes straight onto them. With nothing
                    // selected and checkSelect false, only the bold flag is flipped. In both cases
                    // BadgeDesignerView_DataBold is subscribed to DataBold, so a later raise of
                    // that event also applies bold.
                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        
                        SetTextProperty(TextStyle.Bold);
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        bold = !bold;
                    }
                    this.DataBold += new EventHandler(BadgeDesignerView_DataBold);
                    break;
                case "Italic":
                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        SetTextProperty(TextStyle.Italic);
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        italicValue = !italicValue;
                    }
                    this.DataItalic += new EventHandler(BadgeDesignerView_DataItalic);
                    break;
                case "Underline":

                    // Underline follows the same steps as Bold, but uses underlineValue and the
                    // DataUnderline event.
                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        SetTextProperty(TextStyle.Underline);
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        underlineValue = !underlineValue;
                    }
                    this.DataUnderline += new EventHandler(BadgeDesignerView_DataUnderline);
                    break;

                case "Left Align":

                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        SetTextProperty(TextStyle.LeftAlign);
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        // With nothing selected, this marks left as the only chosen horizontal
                        // alignment in the leftAlign, centerAlign and rightAlign flags.
                        toggleHorizontalAlignment(true, false, false);
                    }
                    // Subscribes the left-align handler and takes the center and right handlers
                    // off their events. Removing a handler that is not subscribed does nothing in
                    // C#.
                    this.DataLeftAlign += new EventHandler(BadgeDesignerView_DataLeftAlign);
                    this.DataCenterAlign -= new EventHandler(BadgeDesignerView_DataCenterAlign);
                    this.DataRightAlign -= new EventHandler(BadgeDesignerView_DataRightAlign);
                    break;
                case "Center Align":
                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        SetTextProperty(TextStyle.CenterAlign);
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        toggleHorizontalAlignment(false, true, false);
                    }
                    this.DataCenterAlign += new EventHandler(BadgeDesignerView_DataCenterAlign);

                    this.DataRightAlign -= new EventHandler(BadgeDesignerView_DataRightAlign);
                    this.DataLeftAlign -= new EventHandler(BadgeDesignerView_DataLeftAlign);
                    break;
                case "Right Align":
                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        SetTextProperty(TextStyle.RightAlign);
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        toggleHorizontalAlignment(false, false, true);
                    }

                    this.DataRightAlign += new EventHandler(BadgeDesignerView_DataRightAlign);

                    this.DataLeftAlign -= new EventHandler(BadgeDesignerView_DataLeftAlign);
                    this.DataCenterAlign -= new EventHandler(BadgeDesignerView_DataCenterAlign);
                    break;
                case "AlignBottom":

                    // The vertical alignment keys follow the same steps as the horizontal ones,
                    // using toggleVerticalAlignment and the DataAlignTop, DataAlignMiddle and
                    // DataAlignBottom events.
                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        SetTextProperty(TextStyle.BottomAlign);
                        
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        toggleVerticalAlignment(false, false, true);
                    }

                    this.DataAlignBottom += new EventHandler(BadgeDesignerView_DataAlignBottom);

                    this.DataAlignMiddle -= new EventHandler(BadgeDesignerView_DataAlignMiddle);
                    this.DataAlignTop -= new EventHandler(BadgeDesignerView_DataAlignTop);
                    break;
                case "AlignMiddle":
                    
                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        SetTextProperty(TextStyle.MiddleAlign);
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        toggleVerticalAlignment(false, true, false);
                    }
                    this.DataAlignMiddle += new EventHandler(BadgeDesignerView_DataAlignMiddle);
                    this.DataAlignTop -= new EventHandler(BadgeDesignerView_DataAlignTop);
                    this.DataAlignBottom -= new EventHandler(BadgeDesignerView_DataAlignBottom);
                    break;
                case "AlignTop":
                    
                    if (layoutDesigner.SelectedObjects.Count > 0)
                    {
                        SetTextProperty(TextStyle.TopAlign);
                    }
                    if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
                    {
                        toggleVerticalAlignment(true, false, false);
                    }
                    this.DataAlignTop += new EventHandler(BadgeDesignerView_DataAlignTop);
                    this.DataAlignMiddle -= new EventHandler(BadgeDesignerView_DataAlignMiddle);
                    this.DataAlignBottom -= new EventHandler(BadgeDesignerView_DataAlignBottom);
                    break;
                case "Other":
                    // OthersZoomLevel returns -1 when the zoom dialog is not confirmed. For
                    // example, entering 600 shows the range message and asks again, and then
                    // entering 150 leaves the loop and zooms to 150. Cancelling the second prompt
                    // returns -1, which calls ZoomChange and breaks out, so the check below skips
                    // Zoom.
                    int selZoomLevel = OthersZoomLevel();
                    if (selZoomLevel > 0)
                    {
                        // A confirmed 0 stays in this loop, because 0 is below 25 but not below 0.
                        // A first value of 0 or less goes to the else branch and ZoomChange
                        // instead.
                        while (selZoomLevel < 25 || selZoomLevel > 500)
                        {
                            System.Windows.Forms.MessageBox.Show("Please enter an integer between 25 and 500");
                            selZoomLevel = OthersZoomLevel();
                            if (selZoomLevel < 0)
                            {
                                ZoomChange();
                                break;
                            }
                        }
                        if (selZoomLevel > 0)
                            Zoom(selZoomLevel);
                    }
                    else
                        ZoomChange();
                    break;
                case "Zoom In":
                    // ToolZoom steps the zoom in with true and out with false.
                    ToolZoom(true);
                    break;
                case "Zoom Out":
                    ToolZoom(false);
                    break;
                // These keys are accepted and ignored here.
                case "Fill Color":
                case "lblFill":
                case "Text Color":
                case "Text":
                case "LineColor":
                case "lblLine":
                case "FieldList":
                case "FontList":
                    break;
                default:
                    Debugger.Break();
                    break;
                

			}
		}
        /// <summary>
        /// Returns the level entered in the shared zoomDialog. It returns -1 for any result other
        /// than OK, which callers treat as cancelled.
        /// </summary>
        private int OthersZoomLevel()
        {
            int zoom = -1;
            if (zoomDialog.ShowDialog() == DialogResult.OK)
            {
                zoom = zoomDialog.ZoomLevel;
            }
            return zoom;
        }
        /// <summary>
        /// Stores the three horizontal alignment flags as given. In each call in this file exactly
        /// one of them is true.
        /// </summary>
        private void toggleHorizontalAlignment(bool left, bool center, bool right)
        {
            leftAlign = left;
            centerAlign = center;
            rightAlign = right;
        }
        /// <summary>
        /// Vertical version of toggleHorizontalAlignment, storing the top, middle and bottom flags.
        /// </summary>
        private void toggleVerticalAlignment(bool top, bool middle, bool bottom)
        {
            topAlign = top;
            middleAlign = middle;
            bottomAlign = bottom;
        }
        /// <summary>
        /// The Data* handlers from here on each pass their style to the two-argument
        /// SetTextProperty with null as the second argument, and do nothing else.
        /// </summary>
        private void BadgeDesignerView_DataAlignTop(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.TopAlign,null);
        }
        private void BadgeDesignerView_DataAlignMiddle(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.MiddleAlign,null);
        }
        private void BadgeDesignerView_DataAlignBottom(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.BottomAlign,null);
        }
        private void BadgeDesignerView_DataRightAlign(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.RightAlign,null);
        }
        private void BadgeDesignerView_DataCenterAlign(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.CenterAlign,null);
        }
        private void BadgeDesignerView_DataLeftAlign(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.LeftAlign,null);
        }
        private void BadgeDesignerView_DataUnderline(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.Underline,null);
        }
        private void BadgeDesignerView_DataItalic(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.Italic,null);
        }
        private void BadgeDesignerView_DataBold(object sender, EventArgs e)
        {
            SetTextProperty(TextStyle.Bold,null);
        }
        /// <summary>
        /// Starts a blank template. A new CurrentTemplateFileID is assigned before the prompt, so
        /// the ID changes even when the user cancels.
        /// </summary>
        private void NewDialog()
        {
            CurrentTemplateFileID = Guid.NewGuid();
            if (isCreate)
            {
                // dialogmsg is the save-first prompt. Yes saves, No discards and any other result
                // returns with the layout unchanged.
                dialogmsg.ShowDialog();
                if (dialogmsg.DialogResult == DialogResult.Yes)
                {
                    Save();
                    // After Save, the layout is cleared only if dsBadgeFormat's first table has
                    // rows. Otherwise the layout stays as it is, and the toolbar reset and switch
                    // to the front view still run.
                    if (dsBadgeFormat.Tables[0].Rows.Count > 0)
                    {
                        isCreate = false;
                        layoutDesigner.ClearLayout();
                        dsBadgeFormat.Tables[0].Clear();
                    }
                }
                else if (dialogmsg.DialogResult == DialogResult.No)
                {
                    isCreate = false;
                    // The title reads "<caption> - <captionName> - <dialog caption>". When
                    // captionName is empty, the localized front-side text takes its place. This
                    // branch keeps captionName, but the branch taken when isCreate is false
                    // empties it after building the title.
                    if (captionName != "")
                    {
                        this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " " + "-" + " " + captionName + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                    }
                    else
                    {
                        this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_Front") + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                    }
                    // Clears the open, import and save names so nothing from the previous template
                    // is kept.
                    setTemplateName(string.Empty, string.Empty, string.Empty);
                    layoutDesigner.ClearLayout();
                    dsBadgeFormat.Tables[0].Clear();
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (captionName != "")
                {
                    this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " " + "-" + " " + captionName + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                }
                else
                {
                    this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_Front") + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                }
                setTemplateName(string.Empty, string.Empty, string.Empty);
                captionName = "";
                layoutDesigner.ClearLayout();
                dsBadgeFormat.Tables[0].Clear();
            }
            // Every path that does not return ends on the front view with the toolbar reset.
            ResetToolBar();
            SetLayoutDisplay(LayoutIndex.FrontLayout);
        }
        /// <summary>
        /// Used after Cut: nothing is selected any more, so Cut and Copy are disabled, while Paste
        /// is enabled because the clipboard now holds the cut objects.
        /// </summary>
        private void EnableMenuOption()
        {
            tbBadgeDesigner.Tools["Cut"].SharedProps.Enabled = false;
            tbBadgeDesigner.Tools["Cut1"].SharedProps.Enabled = false;
            tbBadgeDesigner.Tools["Copy"].SharedProps.Enabled = false;
            tbBadgeDesigner.Tools["Copy1"].SharedProps.Enabled = false;
            tbBadgeDesigner.Tools["paste"].SharedProps.Enabled = true;
            tbBadgeDesigner.Tools["paste1"].SharedProps.Enabled = true;
        }
        /// <summary>
        /// Records which name the current layout came from. Callers in this file pass only the
        /// relevant name and empty strings for the other two.
        /// </summary>
        private void setTemplateName(string openTemplateName, string importTemplateName, string saveTemplateName)
        {
            this.openTemplateName = openTemplateName;
            this.fileImportName = importTemplateName;
            this.saveTemplateName = saveTemplateName;
        }
        /// <summary>
        /// Empties dsBadgeFormat's first table before calling Save, so Save runs with no rows in
        /// that table.
        /// </summary>
        private void SaveAs()
        {
            dsBadgeFormat.Tables[0].Clear();
            Save();
        }
        private void Import()
        {
            // checkDialogResult records that the user answered No, so isCreate can be set again if
            // the file dialog is then cancelled and the unsaved layout stays in place.
            Boolean checkDialogResult = false;
            if (isCreate)
            {
                dialogmsg.ShowDialog();
                if (dialogmsg.DialogResult == DialogResult.Yes)
                {
                    Save();
                    // Save shows the form's dialog field. Cancelling it stops the import before
                    // any file is loaded.
                    if (dialog.DialogResult == DialogResult.Cancel)
                        return;
                }
                else if (dialogmsg.DialogResult == DialogResult.No)
                {
                    isCreate = false;
                    checkDialogResult = true;
                }
                else
                {
                    return;
                }
            }
            OpenFileDialog ofile = new OpenFileDialog();
            // Only .dgn and .gdr template files are offered.
            ofile.Filter = "All Supported Template Files|*.dgn;*.gdr";
            if (ofile.ShowDialog()== DialogResult.Cancel)
            {
                if (checkDialogResult == true)
                {
                    isCreate = true;
                    return;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // The loaded file replaces the layout. Its full path becomes the import name and
                // appears in the window title between the caption and either captionName or the
                // localized front-side text.
                layoutDesigner.LoadFromFile(ofile.FileName);
                this.setTemplateName(string.Empty, ofile.FileName, string.Empty);
                SetLayoutDisplay(LayoutIndex.FrontLayout);
                this.Text = "";
                if (captionName != "")
                {
                    this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " " + "-" + " " + ofile.FileName + " " + "-" + " " + captionName + " " +"-" + " " +LanguageLoader.GetText("BadgeDesignerView_DialogCaption");        
                }
                else
                {
                    this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " " + "-" + " " + ofile.FileName + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_Front") + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                }
                ResetToolBar();
                // CheckCA300Template runs first, and TempleteMigration runs only if isCA300Temp is
                // set afterwards.
                CheckCA300Template();
                if (isCA300Temp)
                {
                    TempleteMigration();
                }
            }
        }
        private void CloseWindow()
        {
            this.Close();
        }
        /// <summary>
        /// Opens a stored badge format with the same save-first prompt as Import, then loads it by
        /// its ID through LoadBadgeTemplate.
        /// </summary>
        private void OpenFile()
        {
            Boolean checkDialogResult = false;            
            if (isCreate)
            {
                dialogmsg.ShowDialog();

                if (dialogmsg.DialogResult == DialogResult.Yes)
                {
                    Save();
                    // this.dialog is the form's field, shown by Save. The local OpenBadgeDialog
                    // declared below is a different object.
                    if (this.dialog.DialogResult == DialogResult.Cancel)
                        return;
                }
                else if (dialogmsg.DialogResult == DialogResult.No)
                {
                    isCreate = false;
                    checkDialogResult = true;
                }
                else
                {                    
                    return;
                }
            }
            OpenBadgeDialog dialog = new OpenBadgeDialog();
            if (dialog.ShowDialog()== DialogResult.Cancel)
            {
                if (checkDialogResult == true)
                {
                    isCreate = true;
                    return;
                }
                else
                {
                    return;
                }
            }
            // Keeps the chosen format's ID in formatID and shows its FormatName in the title the
            // same way Import shows the file path.
            formatID = dialog.FormatID;
            this.setTemplateName(dialog.FormatName, string.Empty, string.Empty);
            this.Text = "";
            if (captionName != "")
            {
                this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " " + "-" + " " + dialog.FormatName + " " + "-" + " " + captionName + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
            }
            else
            {
                this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " " + "-" + " " + dialog.FormatName + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_Front") + " " + "-" + " " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
            }
            LoadBadgeTemplate(formatID);
            ResetToolBar();
            // isCA300Temp is tested with whatever value it has after LoadBadgeTemplate. This
            // method does not call CheckCA300Template.
            if (isCA300Temp)
            {
                TempleteMigration();
            }
        }

        /// <summary>
        /// Rewrites the field references of every object on the current side, calls FlipLayout and,
        /// if that pass began on the front view, calls itself once more for the other side. The
        /// question is asked only when LayoutDisplay is the front, and any other view is treated as
        /// Yes.
        /// </summary>
        protected void TempleteMigration()
        {
            try
            {
                DialogResult result = DialogResult.None;
                LayoutIndex co = (LayoutIndex)layoutDesigner.LayoutDisplay;
                if (co == LayoutIndex.FrontLayout)
                {
                    result = MessageBox.Show(LanguageLoader.GetText("String_Templete_convertion"), LanguageLoader.GetText("Badging_BadgeDesignerView_Caption"), MessageBoxButtons.YesNo);
                }
                else
                {
                    result = DialogResult.Yes;
                }
                if(result == DialogResult.Yes)
                {
                        // Walks all objects on the current side. Objects whose FieldName is empty
                        // are left unchanged.
                        for (int loIndex = 0; loIndex < layoutDesigner.Objects.Count; loIndex++)
                        {
                            IEPILayoutObject loLayoutObject =
                            (IEPILayoutObject)layoutDesigner.Objects[loIndex];
                            if (loLayoutObject != null)
                            {
                                string HFText = string.Empty, HFName = string.Empty;
                                string[] FieldName = null;
                                int loLayouttype = 0;
                                // Reading these properties can throw for some object types. On an
                                // exception the defaults stay, HFName is empty, and the object is
                                // skipped.
                                try { HFName = loLayoutObject.FieldName; HFText = loLayoutObject.Text; loLayouttype = loLayoutObject.Type; }
                                catch {  }
                                if (!string.IsNullOrEmpty(HFName))
                                {
                                    // The accumulators are reset for each object, so each field is
                                    // rebuilt from scratch.
                                    _FieldText = string.Empty;
                                    _FieldName = string.Empty;
                                    _FieldIndex = 0;
                                    // Removes all brackets and splits on '+'. For example,
                                    // "[Badge.FrstName]+ +[Badge.LastName]" gives three parts:
                                    // "Badge.FrstName", " " and "Badge.LastName".
                                    string Name = loLayoutObject.FieldName.Replace("[", "").Replace("]", "").ToString().Trim();
                                    FieldName = Name.Split('+');
                                    for (int i = 0; i < FieldName.Length; i++)
                                    {
                                        if (FieldName[i].Contains("."))
                                        {
                                            // Every part with exactly one dot ends at the continue
                                            // below. Such a part adds nothing unless its prefix is
                                            // badge, in any case, and its name matches one of the
                                            // lists that follow.
                                            if (FieldName[i].Split('.').Length == 2)
                                            {
                                                string[] _FilName = FieldName[i].Split('.');
                                                if (_FilName.Length == 2 && string.Equals(_FilName[0].ToLower().ToString().Trim(), "badge"))
                                                {
                                                    if (string.Equals(_FilName[1].ToLower().ToString().Trim(), "frstname")
                                                        || string.Equals(_FilName[1].ToLower().ToString().Trim(), "lastname")
                                                        || string.Equals(_FilName[1].ToLower().ToString().Trim(), "dept")
                                                        || string.Equals(_FilName[1].ToLower().ToString().Trim(), "contact")
                                                        || string.Equals(_FilName[1].ToLower().ToString().Trim(), "location")
                                                        || string.Equals(_FilName[1].ToLower().ToString().Trim(), "coid")
                                                        || string.Equals(_FilName[1].ToLower().ToString().Trim(), "ssn"))
                                                    {
                                                        string NewName = _FilName[1].ToString().Trim();
                                                        // Worked mappings: "Badge.Dept" becomes
                                                        // "Person.DeptID", "Badge.Contact" becomes
                                                        // "Person.SupervisorID", "Badge.CoID" becomes
                                                        // "Person.CompanyID", and "Badge.Location" becomes
                                                        // "Person.LocationID". "FrstName", "LastName" and
                                                        // "SSN" only gain the "Person." prefix.
                                                        if (string.Equals(NewName.ToLower(), "dept"))
                                                        {
                                                            NewName = NewName + "ID";
                                                        }
                                                        if (string.Equals(NewName.ToLower(), "contact"))
                                                        {
                                                            NewName = "SupervisorID";
                                                        }
                                                        if (string.Equals(NewName.ToLower(), "location"))
                                                        {
                                                            NewName = NewName + "ID";
                                                        }
                                                        if (string.Equals(NewName.ToLower(), "coid"))
                                                        {
                                                            NewName = "CompanyID";
                                                        }
                                                        NewName = "Person." + NewName;
                                                        // Mapped names are joined to earlier parts with '+'.
                                                        // _FieldIndex follows the accumulated name, so for a
                                                        // multi-part field it becomes -1 unless the combined
                                                        // string is itself in lstFeildList.
                                                        _FieldText = _FieldText + (_FieldText.Length > 0 && !_FieldText.EndsWith("+") ? "+" : "") + NewName;
                                                        // The '+' is added only between entries. In the
                                                        // example above, the parts build "Person.FrstName",
                                                        // then "Person.FrstName+ +", then "Person.FrstName+
                                                        // +Person.LastName", because the middle part already
                                                        // ends with '+'.
                                                        _FieldName = _FieldName + (_FieldName.Length > 0 && !_FieldName.EndsWith("+") ? "+" : "") + NewName;
                                                        _FieldIndex = lstFeildList.IndexOf(_FieldName);
                                                    }
                                                    else
                                                        if (string.Equals(_FilName[1].ToLower().ToString(), "embossed")
                                                            || string.Equals(_FilName[1].ToLower().ToString(), "badge")
                                                            || string.Equals(_FilName[1].ToLower().ToString(), "pin"))
                                                        {
                                                            string NewName = _FilName[1].ToString();
                                                            // These three names replace whatever earlier parts
                                                            // had built up, rather than being appended to it.
                                                            _FieldText = "Badge." + NewName;
                                                            _FieldName = "Badge." + NewName;
                                                            _FieldIndex = lstFeildList.IndexOf("Badge." + NewName);
                                                        }
                                                    if (_FilName[1].ToLower().Contains("userfield"))
                                                    {
                                                        DataSet dsApplicationSettings;
                                                        // The first row's variableValue holds entries
                                                        // separated by '^', and each entry holds fields
                                                        // separated by '§'. An entry whose first field
                                                        // equals the name, ignoring case, gives the
                                                        // UserFieldDef name from its second field.
                                                        dsApplicationSettings = ClientData.GetResultSet("getCA3000UserFields");
                                                        bool bFindtext = false;
                                                        if (MiscUtils.GotData(dsApplicationSettings))
                                                        {
                                                            string cardNumber = dsApplicationSettings.Tables[0].Rows[0]["variableValue"].ToString();
                                                            string text = cardNumber;
                                                            string[] words = text.Split('^');
                                                            foreach (string word in words)
                                                            {
                                                                string[] splitWord = word.Split('§');
                                                                if (splitWord.Length > 0)
                                                                    if (string.Equals(splitWord[0].ToString().ToLower(), _FilName[1].ToString().ToLower()))
                                                                    { 
                                                                        _FieldIndex = lstFeildList.IndexOf("[UserFieldDef."+splitWord[1].ToString()+"]");
                                                                        _FieldName = "[UserFieldDef."+splitWord[1].ToString()+"]";
                                                                        // Dynamic text objects keep their original text, and
                                                                        // other objects show the bracketed UserFieldDef
                                                                        // reference as their text.
                                                                        _FieldText = loLayouttype == (int)eTool.eTool_DynamicText ? HFText : "[UserFieldDef." + splitWord[1].ToString() + "]";
                                                                        bFindtext = true;
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        // If no matching entry is found, or the query
                                                        // returns no data, UserFieldConvertion handles the
                                                        // object.
                                                        if (bFindtext== false)
                                                            UserFieldConvertion(loLayoutObject, _FilName[1].ToString(), loLayouttype, HFText);
                                                    }
                                                }
                                                continue;
                                            }
                                        }
                                        // Parts with no dot, or more than one, are copied as they
                                        // are and wrapped in '+' on both sides.
                                        _FieldText = _FieldText +"+" + FieldName[i].ToString() + "+";
                                        _FieldName = _FieldName +"+"+ FieldName[i].ToString() + "+";
                                    }
                                    // Writes the rebuilt name and text back to the object. The
                                    // combo box is set for each object, so it ends on the last
                                    // migrated object's index. -1 clears the selection.
                                    loLayoutObject.FieldName = _FieldName;
                                    loLayoutObject.Text = _FieldText;
                                    comboBoxFieldList.SelectedIndex = _FieldIndex;
                                }
                            } 
                        }
                    // FlipLayout runs after each pass. The second pass, started only from the
                    // front view, handles the side shown after the flip.
                    FlipLayout();
                    if (co == LayoutIndex.FrontLayout)
                    {
                        TempleteMigration();
                    }
                }
                // Reached whether the user answers Yes or No, so a declined migration also clears
                // the flag. An exception skips this line, and the flag then keeps its value.
                isCA300Temp = false;
            }
            catch (Exception)
            {
            }
            
        }
	}
}
