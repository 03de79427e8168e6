/*
 * Replaces the caption of each badge designer toolbar and menu tool with text looked up through
 * LanguageLoader, so the form's commands show in the loaded language. SetupLanguage is one
 * straight sequence of assignments: each picks a tool from tbBadgeDesigner.Tools by its key and
 * writes the looked-up string into SharedProps.Caption. Several tools with different keys read the
 * same text key, so their captions stay identical. The whole sequence sits in one try block, so a
 * failure on any assignment leaves every later tool with the caption it had before.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.Languages;

namespace VelriRex.Badging3000
{
    public partial class BadgeDesignerView : Form
    {
        /// <summary>
        /// Returns nothing and changes only tool captions. Because every line indexes into
        /// tbBadgeDesigner.Tools, the toolbar and all its tools must already exist before this
        /// runs.
        /// </summary>
        private void SetupLanguage()
        {
            // One try covers all assignments instead of one per line, so the first exception,
            // whether from the tool lookup or the text lookup, abandons the rest. Tools above the
            // failing line keep their new captions and those below keep their earlier ones. The
            // catch breaks into an attached debugger and otherwise discards the exception, so the
            // user sees no message and the form carries on.
            try
            {
                // Tool keys on the left are matched exactly as written, so a tool renamed on the
                // toolbar must be renamed here too. Text keys on the right are a separate
                // namespace: the "File" tool, for example, reads "BadgeDesignerView_File". Writing
                // through SharedProps sets the caption shared by every instance of that tool.
                tbBadgeDesigner.Tools["File"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_File");
                // New reads a String_ entry rather than a BadgeDesignerView_ one, so its text
                // follows that shared entry; Save, Delete, Open and the other String_ lines below
                // work the same way.
                tbBadgeDesigner.Tools["New"].SharedProps.Caption = LanguageLoader.GetText("String_Toolbar_NewShortCut");
                tbBadgeDesigner.Tools["Open"].SharedProps.Caption = LanguageLoader.GetText("String_Open");
                tbBadgeDesigner.Tools["Close"].SharedProps.Caption = LanguageLoader.GetText("String_CloseShortCut");
                tbBadgeDesigner.Tools["Save"].SharedProps.Caption = LanguageLoader.GetText("String_Toolbar_SaveShortCut");
                tbBadgeDesigner.Tools["Save As"].SharedProps.Caption = LanguageLoader.GetText("String_SaveAs");
                tbBadgeDesigner.Tools["Print"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Print");
                tbBadgeDesigner.Tools["Print Preview"].SharedProps.Caption = LanguageLoader.GetText("String_PrintPreview");
                tbBadgeDesigner.Tools["Page Setup"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_PageSetup");
                tbBadgeDesigner.Tools["Layout Properties"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_LayoutProperties");
                tbBadgeDesigner.Tools["Exit"].SharedProps.Caption = LanguageLoader.GetText("String_Exit");
                // The tool key includes the three trailing dots, so it must be written as
                // "Import..." to find the tool.
                tbBadgeDesigner.Tools["Import..."].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Import");
                // Header tools such as Edit, Draw, Move and View get their captions the same way
                // as the commands listed after them.
                tbBadgeDesigner.Tools["Edit"].SharedProps.Caption = LanguageLoader.GetText("String_Toolbar_Edit");
                tbBadgeDesigner.Tools["Undo"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Undo");
                tbBadgeDesigner.Tools["Redo"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Redo");
                tbBadgeDesigner.Tools["Cut"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Cut");
                tbBadgeDesigner.Tools["Copy"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Copy");
                tbBadgeDesigner.Tools["Paste"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Paste");
                tbBadgeDesigner.Tools["Delete"].SharedProps.Caption = LanguageLoader.GetText("String_Toolbar_DeleteShortCut");
                tbBadgeDesigner.Tools["Select All"].SharedProps.Caption = LanguageLoader.GetText("String_SelectAll");
                tbBadgeDesigner.Tools["Define Expressions"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_DefineExpressions");
                tbBadgeDesigner.Tools["Draw"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Draw");
                tbBadgeDesigner.Tools["Select"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Select");
                // String_Line is read here and again for lblLine and Line1, so all three tools
                // show the same word.
                tbBadgeDesigner.Tools["Line"].SharedProps.Caption = LanguageLoader.GetText("String_Line");
                // Rectangle reads Mapping_APBRectangle_Title, an entry outside the
                // BadgeDesignerView_ group, so its text follows that entry rather than a
                // designer-specific one.
                tbBadgeDesigner.Tools["Rectangle"].SharedProps.Caption = LanguageLoader.GetText("Mapping_APBRectangle_Title");
                tbBadgeDesigner.Tools["Round Rectangle"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_RoundRectangle");
                tbBadgeDesigner.Tools["Ellipse"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Ellipse");
                tbBadgeDesigner.Tools["Static Text"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_StaticText");
                tbBadgeDesigner.Tools["Dynamic Text"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_DynamicText");
                tbBadgeDesigner.Tools["Static Image"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_StaticImage");
                tbBadgeDesigner.Tools["Dynamic Image"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_DynamicImage");
                tbBadgeDesigner.Tools["Bar Code"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_BarCode");
                tbBadgeDesigner.Tools["Object"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Object");
                tbBadgeDesigner.Tools["Move"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Move");
                tbBadgeDesigner.Tools["Forward"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Forward");
                tbBadgeDesigner.Tools["Back"].SharedProps.Caption = LanguageLoader.GetText("String_Back");
                tbBadgeDesigner.Tools["To Front"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ToFront");
                tbBadgeDesigner.Tools["To Back"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ToBack");
                // Align or Distribute is captioned like any other tool; the align and distribute
                // items that follow are separate tools with their own keys.
                tbBadgeDesigner.Tools["Align or Distribute"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_AlignOrDistribute");
                tbBadgeDesigner.Tools["Align Left"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_AlignLeft");
                // Both the tool key "Center Horigontally" and the text key
                // "BadgeDesignerView_CenterHorizotally" have to match their definitions letter for
                // letter. Changing either spelling here alone means it would no longer match.
                tbBadgeDesigner.Tools["Center Horigontally"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_CenterHorizotally");
                tbBadgeDesigner.Tools["Align Right"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_AlignRight");
                tbBadgeDesigner.Tools["Align Top"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_AlignTop");
                tbBadgeDesigner.Tools["Center Vertically"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_CenterVertically");
                tbBadgeDesigner.Tools["Align Bottom"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_AlignBottom");
                // The tool key is "Align Text Baseline", but the text key is shortened to
                // AlignTextBase, so the two cannot be derived from each other when adding similar
                // lines.
                tbBadgeDesigner.Tools["Align Text Baseline"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_AlignTextBase");
                tbBadgeDesigner.Tools["Distribute Horizontally"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_DistributeHorizontally");
                tbBadgeDesigner.Tools["Distribute Vertically"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_DistributeVertically");
                tbBadgeDesigner.Tools["Size"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Size");
                tbBadgeDesigner.Tools["To Tallest"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ToTallest");
                tbBadgeDesigner.Tools["To Shortest"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ToShortest");
                tbBadgeDesigner.Tools["To Widest"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ToWidest");
                tbBadgeDesigner.Tools["To Narrowest"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ToNarrowest");
                tbBadgeDesigner.Tools["Rotate 90 Degrees"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Rotate90Degrees");
                // "Left" and "Right" are tool keys of their own, distinct from "Align Left" and
                // "Align Right" above, and each reads its own entry.
                tbBadgeDesigner.Tools["Left"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Left");
                tbBadgeDesigner.Tools["Right"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Right");
                tbBadgeDesigner.Tools["Flip"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Flip");
                // The hyphenated keys "Left-Right" and "Top-Bottom" map to hyphen-free text keys,
                // LeftRight and TopBottom.
                tbBadgeDesigner.Tools["Left-Right"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_LeftRight");
                tbBadgeDesigner.Tools["Top-Bottom"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_TopBottom");
                tbBadgeDesigner.Tools["Set Default Properties"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_SetDefaultProperties");
                tbBadgeDesigner.Tools["Properties"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Properties");
                tbBadgeDesigner.Tools["View"].SharedProps.Caption = LanguageLoader.GetText("String_View");
                tbBadgeDesigner.Tools["Show"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Show");
                tbBadgeDesigner.Tools["Front of Layout"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_FrontOfLayout");
                tbBadgeDesigner.Tools["Back of Layout"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_BackOfLayout");
                tbBadgeDesigner.Tools["Layout Header"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_LayoutHeader");
                tbBadgeDesigner.Tools["Layout Footer"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_LayoutFooter");
                tbBadgeDesigner.Tools["Zoom"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Zoom");
                // Each zoom tool's key is already a percentage, yet its caption still comes from
                // its own entry, so the shown text is whatever that entry holds, not the key.
                tbBadgeDesigner.Tools["25%"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_25");
                tbBadgeDesigner.Tools["50%"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_50");
                tbBadgeDesigner.Tools["75%"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_75");
                tbBadgeDesigner.Tools["100%"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_100");
                tbBadgeDesigner.Tools["150%"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_150");
                tbBadgeDesigner.Tools["200%"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_200");
                tbBadgeDesigner.Tools["300%"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_300");
                // Other is set like the fixed zoom steps and reads its own entry.
                tbBadgeDesigner.Tools["Other"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Other");
                tbBadgeDesigner.Tools["Grid"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Grid");
                tbBadgeDesigner.Tools["Ruler"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Ruler");
                tbBadgeDesigner.Tools["Image Setup"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ImageSetup");
                tbBadgeDesigner.Tools["Options"].SharedProps.Caption = LanguageLoader.GetText("String_Options");
                // lblLine, lblFill and Text are captioned here like commands. lblLine reuses
                // String_Line, while Text reads BadgeDesignerView_lblText, whose name differs from
                // its tool key.
                tbBadgeDesigner.Tools["lblLine"].SharedProps.Caption = LanguageLoader.GetText("String_Line");
                tbBadgeDesigner.Tools["lblFill"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_lblFill");
                tbBadgeDesigner.Tools["Text"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_lblText");
                // Tools ending in "1" are separate keys that read the same text keys as the tools
                // named without the suffix. "New1" and "New" both get String_Toolbar_NewShortCut,
                // for instance. If a text key changes for one of a pair, change its partner too so
                // both captions still match.
                tbBadgeDesigner.Tools["New1"].SharedProps.Caption = LanguageLoader.GetText("String_Toolbar_NewShortCut");
                tbBadgeDesigner.Tools["Open1"].SharedProps.Caption = LanguageLoader.GetText("String_Open");
                tbBadgeDesigner.Tools["Save1"].SharedProps.Caption = LanguageLoader.GetText("String_Toolbar_SaveShortCut");
                tbBadgeDesigner.Tools["Cut1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Cut");
                tbBadgeDesigner.Tools["Copy1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Copy");
                tbBadgeDesigner.Tools["Paste1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Paste");
                tbBadgeDesigner.Tools["Undo1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Undo");
                tbBadgeDesigner.Tools["Redo1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Redo");
                // Flip Layout reads BadgeDesignerView_Flip, the same entry as the Flip tool, so
                // the two show identical captions.
                tbBadgeDesigner.Tools["Flip Layout"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Flip");
                // Zoom In and Zoom Out have their own entries and no plain counterpart among the
                // zoom tools above.
                tbBadgeDesigner.Tools["Zoom In"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ZoomIn");
                tbBadgeDesigner.Tools["Zoom Out"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_ZoomOut");
                // From Select1 to Bar Code1, each tool mirrors the draw tool of the same name
                // without the suffix and reads the identical text key.
                tbBadgeDesigner.Tools["Select1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Select");
                tbBadgeDesigner.Tools["Line1"].SharedProps.Caption = LanguageLoader.GetText("String_Line");
                tbBadgeDesigner.Tools["Rectangle1"].SharedProps.Caption = LanguageLoader.GetText("Mapping_APBRectangle_Title");
                tbBadgeDesigner.Tools["Round Rectangle1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_RoundRectangle");
                tbBadgeDesigner.Tools["Ellipse1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Ellipse");
                tbBadgeDesigner.Tools["Static Text1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_StaticText");
                tbBadgeDesigner.Tools["Dynamic Text1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_DynamicText");
                tbBadgeDesigner.Tools["Static Image1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_StaticImage");
                tbBadgeDesigner.Tools["Dynamic Image1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_DynamicImage");
                tbBadgeDesigner.Tools["Bar Code1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_BarCode");
                // Object Property reads BadgeDesignerView_Properties, and Layout Property on the
                // next line reads BadgeDesignerView_LayoutProperties. These match the Properties
                // and Layout Properties tools, though their tool keys differ.
                tbBadgeDesigner.Tools["Object Property"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Properties");
                tbBadgeDesigner.Tools["Layout Property"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_LayoutProperties");
                // Print1 and Print Preview1 repeat the text keys of Print and Print Preview.
                tbBadgeDesigner.Tools["Print1"].SharedProps.Caption = LanguageLoader.GetText("BadgeDesignerView_Print");
                tbBadgeDesigner.Tools["Print Preview1"].SharedProps.Caption = LanguageLoader.GetText("String_PrintPreview");
                // As the final assignment, lblPartitionGroups keeps its earlier caption whenever
                // any line before it throws. Its text comes from String_Partition_Group.
                tbBadgeDesigner.Tools["lblPartitionGroups"].SharedProps.Caption = LanguageLoader.GetText("String_Partition_Group");
            }
            catch (Exception) { if (Debugger.IsAttached) { Debugger.Break(); } }
        }
    }
}
