using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.AddIns.Tests;
using Xunit;

namespace VelriRex.Formats.Tests
{
    public class FormatsTests
    {
        [Fact]
        public void TheAdministrationMenuOpensTheBadgeFormatsScreen()
        {
            var addIn = new FormatsAddIn();
            Assert.Equal(new[] { "Badge Formats" }, XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Where(k => k != null));
            Assert.IsType<FormatsView>(addIn.GetEditorForObject("Badge Formats", "", Plugin.Interface.ControlDisplayType.Embedded, out _, out _, out _, 0));
        }

        [Fact]
        public void AFormatWhoseBadgeNumberEndsBeyondItsLengthIsNotSaved()
        {
            var bc = new BusinessLayerClass();
            bc.WriteData.MainTable = "format";
            DataTable format = bc.WriteData.Data.Tables.Add("format");
            foreach (string c in new[] { "FmtNo", "FmtLength", "FmtType", "FmtCLen", "FmtCOff", "FmtFLen", "FmtFOff" })
                format.Columns.Add(c, typeof(int));
            format.Columns.Add("LastUpdated", typeof(DateTime));
            // 26 bits (0 to 25): facility in bits 1-8, an 18-bit badge number from bit 9 ends one bit beyond.
            format.Rows.Add(1, 26, 0, 18, 9, 8, 1);
            var view = new FormatsView();
            typeof(PluginBase).GetField("bc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, bc);

            var shown = FakeApplicationServer.CloseMessageBoxes();
            view.HandleButtonClick("AcceptButton");

            Assert.Contains(LanguageLoader.GetText("String_Badge") + ": " + LanguageLoader.GetText("Format_FmtLength"), string.Join(" ", shown));
            Assert.Equal(DBNull.Value, format.Rows[0]["LastUpdated"]);
        }
    }
}
