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
using Infragistics.Win.UltraWinEditors;
using VelriRex.Configuration.Tests;
using Xunit;

namespace VelriRex.TimeSchedules.Tests
{
    public class TimeSchedulesTests
    {
        /// <summary>
        /// The screen as the shell opens it over the application server and the databases: a schedule with a time block is added,
        /// renamed and deleted; a blank name gets the screen's own message and is not saved.
        /// </summary>
        [Fact]
        public void AScheduleIsAddedRenamedAndDeletedAndABlankNameIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form())
            {
                var addIn = new TimeSchedulesAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (TimeSchedulesView)addIn.GetEditorForObject(key, "", Plugin.Interface.ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                var name = (UltraTextEditor)typeof(TimeSchedulesView).GetField("txtScheduleName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT m.Description, COUNT(t.TzId) FROM MTimeZon m LEFT JOIN Timezone t ON t.TzNo = m.TZNum "
                    + "WHERE m.Description LIKE 'Night Shift%' GROUP BY m.Description").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));

                view.HandleButtonClick("btnNew");
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("", stored());
                name.Text = "Night Shift";
                name.DataBindings[0].WriteValue();
                ((UltraButton)typeof(TimeSchedulesView).GetField("btnNewBlock", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).PerformClick();
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("Night Shift:1", stored());
                name.Text = "Night Shift B";
                name.DataBindings[0].WriteValue();
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("Night Shift B:1", stored());
                view.HandleButtonClick("btnDelete");
                Assert.Equal("", stored());
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("SchedulesView_BlankName")));
            }
        }

        /// <summary>
        /// A new schedule cancelled, another one chosen from the list: the screen shows the chosen one's number and name, and its
        /// rename is saved.
        /// </summary>
        [Fact]
        public void AScheduleChosenAfterANewOneWasCancelledIsShownAndSaved()
        {
            using (new LiveServer())
            using (var form = new Form())
            {
                var addIn = new TimeSchedulesAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (TimeSchedulesView)addIn.GetEditorForObject(key, "", Plugin.Interface.ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                Func<string, Control> box = n => (Control)typeof(TimeSchedulesView).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Action<string> type = text => { box("txtScheduleName").Focus(); box("txtScheduleName").Text = text; box("neScheduleNo").Focus(); };
                foreach (string name in new[] { "Early", "Late" })
                {
                    view.HandleButtonClick("btnNew");
                    type(name);
                    view.HandleButtonClick("AcceptButton");
                }
                object early = LiveServer.Rows("SELECT TZNum FROM MTimeZon WHERE Description = 'Early'").Rows[0][0];

                view.HandleButtonClick("btnNew");
                view.HandleButtonClick("CancelButton");
                var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(PluginGridNoNameTabBase).GetField("caGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                grid.Rows.Single(r => r.Cells.Cast<Infragistics.Win.UltraWinGrid.UltraGridCell>().Any(c => "Early".Equals(c.Value))).Activate();
                Assert.Equal(Convert.ToString(early), box("neScheduleNo").Text);
                type("Early Shift");
                view.HandleButtonClick("AcceptButton");
                Assert.Equal(early, LiveServer.Rows("SELECT TZNum FROM MTimeZon WHERE Description = 'Early Shift'").Rows[0][0]);
            }
        }

        /// <summary>
        /// The screen in the shell's editor frame: a saved schedule renamed twice in its name box, each time saved with the frame's
        /// Save tool, the focus staying in the box, has each name stored.
        /// </summary>
        [Fact]
        public void RenamesSavedOneAfterAnotherWithTheToolbarWhileTheNameBoxKeepsTheFocusAreEachStored()
        {
            using (new LiveServer())
            using (var form = new Form())
            {
                var addIn = new TimeSchedulesAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (TimeSchedulesView)addIn.GetEditorForObject(key, "", Plugin.Interface.ControlDisplayType.Embedded, out _, out string category, out _, 3);
                form.Controls.Add(new Shell.EmbeddedEditorDisplay(view, category) { Dock = DockStyle.Fill });
                form.Show();
                view.LoadComplete("", null);
                var name = (UltraTextEditor)typeof(TimeSchedulesView).GetField("txtScheduleName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                ToolStripItem save = form.Controls[0].Controls.OfType<Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea>()
                    .SelectMany(a => a.Controls.OfType<ToolStrip>()).SelectMany(s => s.Items.Cast<ToolStripItem>())
                    .Single(i => i.Text == LanguageLoader.GetText("String_Toolbar_SaveShortCut"));
                Func<string, int> typeAndSave = text =>
                {
                    name.Text = text;
                    save.PerformClick();
                    return LiveServer.Rows("SELECT TZNum FROM MTimeZon WHERE Description = '" + text + "'").Rows.Count;
                };

                view.HandleButtonClick("btnNew");
                typeAndSave("Swing");
                name.Focus();
                Assert.Equal(new[] { 1, 1 }, new[] { "Swing Early", "Swing Late" }.Select(typeAndSave).ToArray());
                view.HandleButtonClick("btnDelete");
            }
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

            using (var live = new LiveServer())
            {
                newBlock.PerformClick();
                Application.DoEvents();
                Assert.Equal(10, blocks.Select().Length);
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("String_TimeBlockLimit")));
            }
            form.Close();
        }
    }
}
