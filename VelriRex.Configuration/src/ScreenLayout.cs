using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using VelriRex.FacilityMaps.Common;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The layout the device screens without a designer file share (RelayView, LinkView, ...): a caption
    /// and its editor on one line of a page, lookup lists and the facility map of the device.
    /// </summary>
    internal static class ScreenLayout
    {
        internal const int LineHeight = 27;

        /// <summary>The caption (its text key) and the editor on line number line of the page, from x.</summary>
        internal static T Line<T>(Control page, UltraLabel label, string textKey, T editor, int line, int x = 10, int width = 180) where T : Control
        {
            label.AutoSize = true;
            label.Location = new Point(x, 13 + line * LineHeight);
            label.Text = LanguageLoader.GetText(textKey);
            editor.Location = new Point(x + 150, 10 + line * LineHeight);
            editor.Width = width;
            page.Controls.Add(label);
            page.Controls.Add(editor);
            return editor;
        }

        /// <summary>A check box (its text key) on line number line of the page, from x.</summary>
        internal static UltraCheckEditor Check(Control page, UltraCheckEditor check, string textKey, int line, int x = 10)
        {
            check.AutoSize = true;
            check.Location = new Point(x, 10 + line * LineHeight);
            check.Text = LanguageLoader.GetText(textKey);
            page.Controls.Add(check);
            return check;
        }

        /// <summary>A lookup (ValueMember, DisplayMember) in the combo; the texts of a fixed list are translated (List_...).</summary>
        internal static void SetList(UltraComboEditor combo, DataTable lookup, bool translate = false)
        {
            if (lookup == null)
                return;
            if (translate)
                LanguageLoader.TranslateTable(lookup, "List", "DisplayMember");
            combo.ValueMember = "ValueMember";
            combo.DisplayMember = "DisplayMember";
            combo.DataSource = lookup;
        }

        /// <summary>A fixed list whose values are 0, 1, 2 ... in the order of the texts (their keys).</summary>
        internal static void Items(UltraComboEditor combo, params string[] textKeys)
        {
            combo.Items.Clear();
            for (int i = 0; i < textKeys.Length; i++)
                combo.Items.Add(i, LanguageLoader.GetText(textKeys[i]));
        }

        /// <summary>The facility maps of the device in the page; View Maps opens the map in the facility maps screen.</summary>
        internal static void DisplayMap(PluginBase view, Control page, int deviceType, int panel, int device)
        {
            foreach (Control oldMap in page.Controls.Cast<Control>().ToArray())
                oldMap.Dispose();
            page.Controls.Clear();
            ReadOnlyMapViewWithDetails map = ReadOnlyMapViewWithDetails.GetInstance(deviceType, panel, device, view.Restriction);
            map.OnClickViewMaps += delegate(object sender, ViewMapsEventArg e) { view.FireViewRecordNeeded(new ViewRecordEventArgs(50, e.caObjectID)); };
            page.Controls.Add(map);
        }
    }
}
