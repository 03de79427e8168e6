using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>The schedule editor page's time blocks.</summary>
    public class SchedulePageTests
    {
        [Fact]
        public void ABlockAddedAfterADeleteGetsAnIdNoOtherBlockHas()
        {
            var page = (Administration_Schedules_SchedulesInsertUpdate)FormatterServices.GetUninitializedObject(typeof(Administration_Schedules_SchedulesInsertUpdate));
            var controller = new ScheduleController { bc = new BusinessLayerClass() };
            DataSet data = controller.bc.WriteData.Data;
            controller.bc.WriteData.MainTable = "MTimezon";
            data.Tables.Add("MTimezon").Columns.Add("TZNum", typeof(int));
            data.Tables["MTimezon"].Rows.Add(7);
            DataTable blocks = data.Tables.Add("Timezone");
            foreach (var column in new[] { "DayFrom", "DayTo", "FrHr", "FrMin", "ToHr", "ToMin", "TzId", "TzNo", "UTCOffset" }) blocks.Columns.Add(column, typeof(int));
            foreach (var column in new[] { "TimeFrom", "TimeTo", "LastUpdated" }) blocks.Columns.Add(column, typeof(DateTime));
            blocks.Columns.Add("caObjectId", typeof(Guid));
            for (int id = 1; id <= 3; id++) blocks.Rows.Add(1, 8, 0, 0, 0, 0, id, 7, 0, DateTime.Today, DateTime.Today, DateTime.UtcNow, Guid.NewGuid());
            blocks.AcceptChanges();
            blocks.Rows[1].Delete();
            var grid = new WebDataGrid { DataSource = data, DataMember = "Timezone" };
            grid.DataBind();
            Set(page, "_controller", controller);
            Set(page, "grdTimeBlocks", grid);
            Set(page, "neScheduleNo", new WebNumericEditor { Text = "7" });

            typeof(Administration_Schedules_SchedulesInsertUpdate).GetMethod("AddNewTimeZone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);

            Assert.Equal(new[] { 1, 2, 3 }, blocks.Select().Select(r => (int)r["TzId"]).OrderBy(id => id));
        }

        private static void Set(object target, string field, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null) { info.SetValue(target, value); return; }
            }
        }
    }
}
