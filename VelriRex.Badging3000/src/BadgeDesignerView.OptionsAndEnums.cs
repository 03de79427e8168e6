/*
 * Writes the layout designer's current options into the configuration file named by path when the
 * designer raises its change-options event, and brings the Ruler and Grid toolbar buttons in line
 * with the designer's ruler and grid display. Booleans and the border style are stored as strings
 * and colours and numbers as integers, all under the "OptionSetting" section, and SaveConfigData
 * runs once after every value is set. The enums that follow name choices for colour targets,
 * alignment, sizing, rotation, stacking order and text styling.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using EPIBUILDER;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

namespace VelriRex.Badging3000
{
    public partial class BadgeDesignerView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each call makes a fresh EPIConfig, so SetConfigFile must run before any value is written
        /// to it.
        /// </summary>
        private void layoutDesigner_ChangeOptions(object sender, EventArgs e)
        {
            EPIConfig epiconfig = new EPIConfig();
            epiconfig.SetConfigFile(path);
            epiconfig.SetIntValue("OptionSetting", "MaxUndo", layoutDesigner.MaxUndo);
            epiconfig.SetStringValue("OptionSetting", "Scrollbar", layoutDesigner.ShowScrollbars.ToString());
            epiconfig.SetStringValue("OptionSetting", "BackgroundImge", layoutDesigner.CompressBackground.ToString());
            // ColorTranslator.ToWin32 packs the colour as 0x00BBGGRR and drops the alpha channel,
            // so Color.Red is stored as 255.
            epiconfig.SetIntValue("OptionSetting", "BackgroundColor", ColorTranslator.ToWin32(layoutDesigner.BackColor));
            epiconfig.SetStringValue("OptionSetting", "borderStyle", layoutDesigner.BorderStyle.ToString());
            epiconfig.SetIntValue("OptionSetting", "BorderColor", ColorTranslator.ToWin32(layoutDesigner.BorderColor));
            epiconfig.SetStringValue("OptionSetting", "UseBitMapRes", layoutDesigner.UseBitmapResolution.ToString());
            epiconfig.SetStringValue("OptionSetting", "OutLines", layoutDesigner.OutlineAllObjects.ToString());
            epiconfig.SetStringValue("OptionSetting", "CrossHair", layoutDesigner.CursorCrosshair.ToString());

            {
                var designer = layoutDesigner;
                string val = designer.ShowRulers.ToString();
                // ShowRulers is flipped and then set back from val, so it ends with its starting
                // value, and the Ruler button is set to that starting value in between.
                designer.ShowRulers = !designer.ShowRulers;
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Ruler"]).Checked = Convert.ToBoolean(val);
                designer.ShowRulers = Convert.ToBoolean(val);
                // RulerMeasurement(true) runs only when the Ruler button ends up checked.
                if (((StateButtonTool)this.tbBadgeDesigner.Tools["Ruler"]).Checked)
                    RulerMeasurement(true);

                {
                    string val01 = designer.ShowGrid.ToString();
                    // Same flip-and-restore as for the ruler: ShowGrid keeps its value and the
                    // Grid button takes it.
                    designer.ShowGrid = !designer.ShowGrid;
                    ((StateButtonTool)this.tbBadgeDesigner.Tools["Grid"]).Checked = Convert.ToBoolean(val01);
                    designer.ShowGrid = Convert.ToBoolean(val01);
                    epiconfig.SetStringValue("OptionSetting", "SnapToGrid", designer.SnapToGrid.ToString());

                    epiconfig.SetIntValue("OptionSetting", "GSHorizontal", designer.GridXSpacing);
                    epiconfig.SetIntValue("OptionSetting", "GSVertical", designer.GridYSpacing);
                    // Every value set above is saved here in one call, after the grid spacing.
                    epiconfig.SaveConfigData();
                }
            }            
        }
        private static int GetUserFieldTabId(DataRow r) {
            // Field<int> throws InvalidCastException when the column holds DBNull.
            return r.Field<int>("UserFieldTabID");
        }
    }
    enum ColorFor
    {
        Line,
        Fill,
        Text
    }

    enum Distribute
    {
        Horizontal,
        Vertical
    }

    enum HorizontalAlign
    {
        AlignLeft,
        AlignCenter,
        AlignRight
    }

    enum LayoutDisplay
    {
        Front,
        Back,
        Header,
        Footer
    }

    enum ObjectSize
    {
        ToTallest,
        ToShortest,
        ToWidest,
        ToNarrowest
    }

    enum LineProperty
    {
        Width,
        Color
    }

    /// <summary>
    /// Front and ToFront are negative and Back and ToBack positive, with magnitudes of 1 for Front
    /// and Back and 9999 for ToFront and ToBack.
    /// </summary>
    enum OrderOfObjects : int
    {
        Front = -1,
        Back = 1,
        ToFront = -9999,
        ToBack = 9999
    }

    enum Rotate
    {
        Left,
        Right
    }

    enum TextStyle
    {
        Bold,
        Italic,
        Underline,
        Font,
        FontSize,
        CenterAlign,
        LeftAlign,
        RightAlign,
        TopAlign,
        MiddleAlign,
        BottomAlign,
        TextColor,
        FillColor,
        LineColor,
        LineWidth
    }

    enum VerticalAlign
    {
        Top,
        Middle,
        Bottom,
        TextBaseline
    }
}
