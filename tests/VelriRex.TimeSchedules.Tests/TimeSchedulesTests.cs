using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.Misc;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.AddIns.Tests;
using Xunit;

namespace VelriRex.TimeSchedules.Tests
{
    public class TimeSchedulesTests
    {
        [Fact]
        public void TheAdministrationMenuOpensTheTimeSchedulesScreen()
        {
            var addIn = new TimeSchedulesAddIn();
            Assert.Equal(new[] { "Time Schedules" }, XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Where(k => k != null));
            Assert.IsType<TimeSchedulesView>(addIn.GetEditorForObject("Time Schedules", "", Plugin.Interface.ControlDisplayType.Embedded, out _, out _, out _, 0));
        }

        [Fact]
        public void ASchedulesTenthTimeBlockIsItsLast()
        {
            var bc = new BusinessLayerClass();
            bc.WriteData.MainTable = "MTimeZon";
            bc.WriteData.Data.Tables.Add("MTimeZon").Columns.Add("TZNum", typeof(int));
            bc.WriteData.Data.Tables[0].Rows.Add(5);
            DataTable blocks = bc.WriteData.Data.Tables.Add("Timezone");
            foreach (string c in new[] { "DayFrom", "DayTo", "FrHr", "FrMin", "ToHr", "ToMin", "TzNo", "TzId", "UTCOffset" })
                blocks.Columns.Add(c, typeof(int));
            blocks.Columns.Add("TimeFrom", typeof(DateTime));
            blocks.Columns.Add("TimeTo", typeof(DateTime));
            blocks.Columns.Add("LastUpdated", typeof(DateTime));
            blocks.Columns.Add("caObjectId", typeof(Guid));
            for (int i = 0; i < 9; i++)
                blocks.Rows.Add(1, 8);
            blocks.AcceptChanges();
            blocks.Rows[0].Delete();
            blocks.Rows.Add(2, 6);

            var view = new TimeSchedulesView();
            var form = new Form { Controls = { view } };
            form.Show();
            typeof(PluginBase).GetField("bc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, bc);
            var newBlock = (UltraButton)typeof(TimeSchedulesView).GetField("btnNewBlock", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

            newBlock.PerformClick();
            DataRow added = blocks.Rows[blocks.Rows.Count - 1];
            Assert.Equal(10, blocks.Select().Length);
            Assert.Equal(new object[] { 1, 8, 10, 0, 0 }, new[] { added["DayFrom"], added["DayTo"], added["TzId"], added["FrHr"], added["ToMin"] });

            var shown = FakeApplicationServer.CloseMessageBoxes();
            newBlock.PerformClick();
            Assert.Equal(10, blocks.Select().Length);
            Assert.Contains(LanguageLoader.GetText("String_TimeBlockLimit"), string.Join(" ", shown));
            form.Close();
        }
    }
}
