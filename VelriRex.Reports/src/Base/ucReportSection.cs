using System.Windows.Forms;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Reports
{
    /// <summary>One criterion of the system health report: a box with a check box for each of its items, named by their language keys.</summary>
    public class ucReportSection : UserControl
    {
        public ucReportSection(ReportCriteria criteria)
        {
            var box = new GroupBox { Text = LanguageLoader.GetText(criteria.Name) ?? criteria.Name, Dock = DockStyle.Fill };
            var items = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            foreach (ReportItem item in criteria.ItemList)
            {
                var check = new CheckBox { Text = LanguageLoader.GetText(item.Description) ?? item.Name, Checked = item.Marked, AutoSize = true };
                check.CheckedChanged += (s, e) => item.Marked = check.Checked;
                items.Controls.Add(check);
            }
            box.Controls.Add(items);
            Controls.Add(box);
            Height = 40 + 24 * ((criteria.ItemList.Count + 2) / 3);
        }
    }
}
