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

        /// <summary>
        /// A holiday calendar saved with the web client's holiday calls (064 HolidayController), given to the panel in the panel
        /// screen's Holiday Calendar box, then saved again renamed, with a second holiday: the panel gets both holidays.
        /// </summary>
        [Fact]
        public void AHolidayCalendarReachesThePanelItIsGivenTo()
        {
            for (int i = 0; i < 120 && !Got(service.StandIn, r => true); i++) Thread.Sleep(500); // the service's copy at its start is done: it polls
            string err = null;
            BusinessLayerClass bc = ClientData.AddNewHoliday(ref err, false);
            DataRow calendar = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            Guid id = Guid.NewGuid();
            calendar["caObjectID"] = id;
            calendar["Description"] = "Plant";
            int calendarNo = Convert.ToInt32(calendar["CalendarNo"]);
            AddHoliday(bc, calendarNo, new DateTime(2027, 12, 24));
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

            var keys = new QueryParamList();
            keys.AddParam("caObjectID", DbType.Guid, ClientData.SqlQuery("SELECT caObjectID FROM Panel WHERE PnlNo = " + service.PnlNo, ref err).Tables[0].Rows[0][0]);
            BusinessLayerClass panel = ClientData.GetData("Panel", keys, ref err);
            panel.WriteData.Data.Tables[panel.WriteData.MainTable].Rows[0]["DefaultCalendar"] = calendarNo;
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(panel.WriteData)));

            keys = new QueryParamList();
            keys.AddParam("caObjectID", DbType.Guid, id);
            keys.AddParam("CalendarNo", DbType.Int32, calendarNo);
            bc = ClientData.GetData("Holiday", keys, ref err);
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Description"] = "Plant 2027"; // the page writes its boxes at each save
            AddHoliday(bc, calendarNo, new DateTime(2027, 12, 31));
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            // the holiday packet (0C): month, day
            Func<bool> sent = () => Got(service.StandIn, 0x0C, 12, 24) && Got(service.StandIn, 0x0C, 12, 31);
            for (int i = 0; i < 60 && !sent(); i++) Thread.Sleep(500);
            Assert.True(sent(), "the calendar's holidays did not reach the panel");
        }

        /// <summary>A whole-day holiday as the web client's holiday page adds it (HolidaysInsertUpdate).</summary>
        private static void AddHoliday(BusinessLayerClass bc, int calendarNo, DateTime day)
        {
            DataTable holidays = bc.WriteData.Data.Tables["Holiday"];
            DataRow row = holidays.NewRow();
            row["CalendarNo"] = calendarNo;
            row["caObjectId"] = Guid.NewGuid();
            row["HolNo"] = holidays.Rows.Count + 1;
            row["SDate"] = day;
            row["FromTime"] = row["ToTime"] = day.Date;
            row["EndHr"] = row["EndMin"] = row["FrHr"] = row["FrMin"] = 0;
            holidays.Rows.Add(row);
        }
    }
}
