using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.Misc;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.TimeSchedules;
using Xunit;

namespace VelriRex.Zenmezo.Service.Tests
{
    /// <summary>Time schedules (060) and holiday calendars reaching the panels, on the running service of ServiceTests.</summary>
    public partial class ServiceOnDatabaseTests
    {
        /// <summary>A new schedule with one time block, saved from its screen, reaches the panel as an edited one does.</summary>
        [Fact]
        public void ANewScheduleSavedFromItsScreenReachesThePanel()
        {
            for (int i = 0; i < 120 && !Got(service.StandIn, r => true); i++) Thread.Sleep(500); // the service's copy at its start is done: it polls
            using (var form = new Form())
            {
                var addIn = new TimeSchedulesAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (TimeSchedulesView)addIn.GetEditorForObject(key, "", Plugin.Interface.ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                Func<string, Control> box = n => (Control)typeof(TimeSchedulesView).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                view.HandleButtonClick("btnNew");
                box("txtScheduleName").Text = "Night";
                box("txtScheduleName").DataBindings[0].WriteValue();
                ((UltraButton)box("btnNewBlock")).PerformClick();
                view.HandleButtonClick("AcceptButton");
            }
            string err = null;
            int tzNo = Convert.ToInt32(ClientData.SqlQuery("SELECT TZNum FROM MTimeZon WHERE Description = 'Night'", ref err).Tables[0].Rows[0][0]);
            // the schedule packet (15): its number, then the block's days 1 to 8
            for (int i = 0; i < 60 && !Got(service.StandIn, 0x15, (byte)tzNo, 1, 8); i++) Thread.Sleep(500);
            Assert.True(Got(service.StandIn, 0x15, (byte)tzNo, 1, 8), "the new schedule did not reach the panel");
        }
    }
}
