using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using VelriRex.KnownObjects;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>The elevator server page.</summary>
    public class ElevatorServerPageTests
    {
        [Fact]
        public void AnElevatorServerSavedWithoutTouchingItsFloorsKeepsItsDefaultFloor()
        {
            var page = (Administration_Floors_EleServerInsertUpdate)FormatterServices.GetUninitializedObject(typeof(Administration_Floors_EleServerInsertUpdate));
            var controller = (EleServerController)FormatterServices.GetUninitializedObject(typeof(EleServerController));
            controller.bc = new BusinessLayerClass();
            controller.ServerId = 2;
            controller.bc.StaticData.Data.Tables.Add("elevfloorlookup2");
            DataTable lookup = controller.bc.StaticData.Data.Tables.Add("elevDefaultfloorlookup1");
            lookup.Columns.Add("FloorNumber", typeof(int));
            lookup.Columns.Add("DoorType", typeof(int));
            lookup.Rows.Add(3, 1);
            DataTable floors = controller.bc.WriteData.Data.Tables.Add("ElevDefaultFloors");
            foreach (var column in new[] { "ServerId", "FloorNumber", "DoorType" }) floors.Columns.Add(column, typeof(int));
            floors.Rows.Add(2, 3, 1);
            floors.AcceptChanges();
            Set(page, "_controller", controller);
            Set(page, "DefaultArray", new Dictionary<string, int>());
            Set(page, "trvFloor", new TreeView());

            Call(page, "CheckFloors");
            Call(page, "SaveDefaultFloor");

            DataRow added = Assert.Single(floors.Select(null, null, DataViewRowState.Added));
            Assert.Equal(new object[] { 2, 3, 1 }, new[] { added["ServerId"], added["FloorNumber"], added["DoorType"] });
        }

        private static void Set(object target, string field, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null) { info.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        private static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
        }
    }
}
