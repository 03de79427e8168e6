using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Infragistics.Web.UI.GridControls;
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>The holiday calendar page's rows of holidays.</summary>
    public class HolidayPageTests
    {
        [Fact]
        public void AHolidayAddedAfterADeleteTakesANumberNoOtherRowHolds()
        {
            var page = (ACProWeb.Administration.Holidays.Administration_Holidays_HolidaysInsertUpdate)FormatterServices.GetUninitializedObject(typeof(ACProWeb.Administration.Holidays.Administration_Holidays_HolidaysInsertUpdate));
            var controller = (HolidayController)FormatterServices.GetUninitializedObject(typeof(HolidayController));
            controller.bc = new BusinessLayerClass();
            controller.bc.WriteData.MainTable = "Holiday";
            DataTable holidays = controller.bc.WriteData.Data.Tables.Add("Holiday");
            foreach (var column in new[] { "CalendarNo", "HolNo", "EndHr", "EndMin", "FrHr", "FrMin" }) holidays.Columns.Add(column, typeof(int));
            foreach (var column in new[] { "SDate", "FromTime", "ToTime" }) holidays.Columns.Add(column, typeof(DateTime));
            holidays.Columns.Add("caObjectId", typeof(Guid));
            for (int number = 1; number <= 3; number++) holidays.Rows.Add(1, number, 0, 0, 0, 0, DateTime.Today, DateTime.Today, DateTime.Today, Guid.NewGuid());
            holidays.AcceptChanges();
            holidays.Rows[1].Delete();
            var grid = new WebDataGrid { DataSource = new DataView(holidays) };
            grid.DataBind();
            Field(page, "_controller").SetValue(page, controller);
            Field(page, "grdHolidays").SetValue(page, grid);

            page.GetType().GetMethod("AddNewTimeZone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);

            var numbers = holidays.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => (int)r["HolNo"]).ToList();
            Assert.Equal(3, numbers.Count);
            Assert.Equal(numbers.Count, numbers.Distinct().Count());
        }

        private static FieldInfo Field(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (info != null) return info;
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
