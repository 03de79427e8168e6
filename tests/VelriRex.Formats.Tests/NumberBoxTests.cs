using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Configuration.Tests;
using VelriRex.Plugin.Interface;
using Xunit;

// Each test starts its own application server and databases: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.Formats.Tests
{
    public class NumberBoxTests
    {
        /// <summary>A new format's length and four of its parts typed key by key, each box left with Tab, are saved as typed.</summary>
        [Fact]
        public void AFormatsLengthAndPartsTypedAndLeftAreSaved()
        {
            using (new LiveServer())
            using (var form = new Form())
            {
                var addIn = new FormatsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (FormatsView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                var parts = new Dictionary<string, UltraNumericEditor>((Dictionary<string, UltraNumericEditor>)typeof(FormatsView).GetField("partEditors", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view));
                parts["FmtLength"] = (UltraNumericEditor)typeof(FormatsView).GetField("neFormatLength", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                var typed = new[] { "FmtLength", "FmtCLen", "FmtCOff", "FmtFOff", "FmtILen" };
                view.HandleButtonClick("btnNew");
                int number = (int)((UltraNumericEditor)typeof(FormatsView).GetField("neFormatNo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).Value;
                foreach (var part in typed.Zip(new[] { "40", "16", "20", "2", "1" }, (p, v) => new { p, v }))
                {
                    UltraNumericEditor box = parts[part.p];
                    box.Focus();
                    TextBox keys = box.Controls.OfType<TextBox>().Single();
                    keys.SelectAll();
                    for (int i = 1; i <= part.v.Length; i++) keys.Text = part.v.Substring(0, i);
                    form.SelectNextControl(box, true, true, true, true);
                }
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("40,16,20,2,1", string.Join(",", LiveServer.Rows("SELECT FmtLength, FmtCLen, FmtCOff, FmtFOff, FmtILen FROM format WHERE FmtNo = " + number).Rows[0].ItemArray));
                view.HandleButtonClick("btnDelete");
            }
        }
    }
}
