using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.Formats.Tests
{
    public class FormatsTests
    {
        /// <summary>
        /// The screen as the shell opens it over the application server and the databases: a format is added, lengthened and
        /// deleted; a badge number that ends beyond the format's length gets the screen's own message and is not saved.
        /// </summary>
        [Fact]
        public void AFormatIsAddedEditedAndDeletedAndABadgeNumberBeyondItsLengthIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form())
            {
                var addIn = new FormatsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (FormatsView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                Func<string, UltraNumericEditor> field = name => (UltraNumericEditor)typeof(FormatsView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Action<string, int> set = (name, value) => { field(name).Value = value; field(name).DataBindings[0].WriteValue(); };
                int before = LiveServer.Rows("SELECT FmtNo FROM format").Rows.Count;
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT FmtLength FROM format WHERE FmtNo = " + field("neFormatNo").Value).Rows.Cast<DataRow>().Select(r => r[0]));

                view.HandleButtonClick("btnNew");
                set("neFormatLength", 26);
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("26", stored());
                Assert.Equal(before + 1, LiveServer.Rows("SELECT FmtNo FROM format").Rows.Count);
                set("neFormatLength", 34);
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("34", stored());
                // 34 bits (0 to 33): a 20-bit badge number from bit 15 ends one bit beyond.
                var parts = (System.Collections.Generic.Dictionary<string, UltraNumericEditor>)typeof(FormatsView).GetField("partEditors", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                foreach (var part in new[] { Tuple.Create("FmtCLen", 20), Tuple.Create("FmtCOff", 15) })
                {
                    parts[part.Item1].Value = part.Item2;
                    parts[part.Item1].DataBindings[0].WriteValue();
                }
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("34", stored());
                Assert.Equal(0, LiveServer.Rows("SELECT COUNT(*) FROM format WHERE FmtCLen = 20").Rows[0][0]);
                view.HandleButtonClick("CancelButton");
                view.HandleButtonClick("btnDelete");
                Assert.Equal("", stored());
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("String_Badge") + ": " + LanguageLoader.GetText("Format_FmtLength")));
            }
        }
    }
}
