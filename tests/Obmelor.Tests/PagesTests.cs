using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.WebDataInput;
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using VelriRex.WebApp.UI;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>The pages of the shunt groups, scheduled changes, TELRATIX, status, report, access group, elevator server, holiday, personnel and schedule screens.</summary>
    public class PagesTests
    {
        [Fact]
        public void AShuntGroupsSaveReplacesItsInputsWithTheTickedOnes()
        {
            var page = New<Configuration_ShuntGroups_ShuntGroupsInsertUpdate>();
            var inputs = new CheckBoxList();
            inputs.Items.Add(new ListItem("Door 1", "3,12") { Selected = true });
            inputs.Items.Add(new ListItem("Door 2", "3,13"));
            Set(page, "clbInputs", inputs);
            var controller = New<ShuntGroupsController>();
            controller.ShuntId = 7;
            Set(page, "_controller", controller);
            var data = new BusinessLayerDataClass();
            DataTable shunt = data.Data.Tables.Add("Shunt");
            foreach (var column in new[] { "PnlRef", "InpRef", "shuntid" }) shunt.Columns.Add(column, typeof(int));
            shunt.Columns.Add("caObjectId", typeof(Guid));
            shunt.Columns.Add("LastUpdated", typeof(DateTime));
            shunt.Rows.Add(3, 13, 7, Guid.NewGuid(), DateTime.Now);
            shunt.AcceptChanges();

            page.SaveShunts(data);

            DataRow added = Assert.Single(shunt.Select(null, null, DataViewRowState.Added));
            Assert.Equal(new object[] { 3, 12, 7 }, new[] { added["PnlRef"], added["InpRef"], added["shuntid"] });
            Assert.Single(shunt.Select(null, null, DataViewRowState.Deleted));
        }

        [Fact]
        public void AShuntGroupsSaveTriedAgainDropsTheInputsItAddedTheFirstTime()
        {
            var page = New<Configuration_ShuntGroups_ShuntGroupsInsertUpdate>();
            var inputs = new CheckBoxList();
            inputs.Items.Add(new ListItem("Door 1", "3,12") { Selected = true });
            Set(page, "clbInputs", inputs);
            var controller = New<ShuntGroupsController>();
            controller.ShuntId = 7;
            Set(page, "_controller", controller);
            var data = new BusinessLayerDataClass();
            DataTable shunt = data.Data.Tables.Add("Shunt");
            foreach (var column in new[] { "PnlRef", "InpRef", "shuntid" }) shunt.Columns.Add(column, typeof(int));
            shunt.Columns.Add("caObjectId", typeof(Guid));
            shunt.Columns.Add("LastUpdated", typeof(DateTime));

            page.SaveShunts(data);
            page.SaveShunts(data);

            DataRow added = Assert.Single(shunt.Select(null, null, DataViewRowState.Added));
            Assert.Equal(new object[] { 3, 12, 7 }, new[] { added["PnlRef"], added["InpRef"], added["shuntid"] });
        }

        [Fact]
        public void AScheduledChangeOffersTheFourDevicesAndAReadersFiveSchedules()
        {
            var page = New<ManualControl_ScheduledChangesInsertUpdate>();
            var devices = new WebDropDown();
            var fields = new WebDropDown();
            Set(page, "cboDevice", devices);
            Set(page, "cboField", fields);

            Call(page, "SetupDeviceTableList");
            Call(page, "SetupReaderFieldTableList");

            Assert.Equal(new[] { 0, 1, 2, 3 }, ((DataTable)devices.DataSource).Rows.Cast<DataRow>().Select(r => (int)r["ValueMember"]).OrderBy(v => v));
            var schedules = ((DataTable)fields.DataSource).Rows.Cast<DataRow>().ToDictionary(r => (string)r["Fieldname"], r => (int)r["ValueMember"]);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, new[] { "Ctz", "Cctz", "Cytz", "Fatz", "DegrSchedule" }.Select(f => schedules[f]));
        }

        [Fact]
        public void ATelratixZonesFieldsAndEventDefinitionsGoIntoItsRecord()
        {
            var page = New<Configuration_TELRATIX_TELRATIXZonesInsertUpdate>();
            Set(page, "txtDeviceName", new WebTextEditor { Text = "Lobby" });
            Set(page, "cboAlarmPanel", new WebDropDown());
            Set(page, "cboArea", new WebDropDown());
            Set(page, "neZoneNo", new WebNumericEditor { Text = "4" });
            Set(page, "chkConfigured", new CheckBox { Checked = true });
            Set(page, "grdEventDefinitions", new Infragistics.Web.UI.GridControls.WebDataGrid());
            var controller = New<TELRATIXZonesController>();
            controller.bc = new BusinessLayerClass();
            DataTable grid = controller.bc.StaticData.Data.Tables.Add("napcozoneeventdefgrid1");
            grid.Columns.Add("StatusCode");
            grid.Columns.Add("GenerateEvent", typeof(bool));
            grid.Columns.Add("Event_Priority", typeof(int));
            grid.Columns.Add("ResponseRequired", typeof(bool));
            grid.Rows.Add("A1", true, 3, false);
            Set(page, "_controller", controller);
            var data = new BusinessLayerDataClass { MainTable = "telratixPanelZones" };
            DataTable zone = data.Data.Tables.Add("telratixPanelZones");
            foreach (var column in new[] { "ZoneName", "AlarmPanelID", "ZoneNumber", "AreaNumber", "ZoneConfigured" }) zone.Columns.Add(column, typeof(object));
            zone.Rows.Add();
            DataTable eventDefs = data.Data.Tables.Add("napcopanelzoneEventDef");
            eventDefs.Columns.Add("statuscode");
            eventDefs.Columns.Add("GenerateEvent", typeof(bool));
            eventDefs.Columns.Add("EventPriority", typeof(int));
            eventDefs.Columns.Add("ResponseRequired", typeof(bool));
            eventDefs.Rows.Add("A1", false, 0, true);

            page.GetType().GetMethod("BindDataFromControls", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { data });

            Assert.Equal(new object[] { "Lobby", true }, new[] { zone.Rows[0]["ZoneName"], zone.Rows[0]["ZoneConfigured"] });
            Assert.Equal(new object[] { true, 3, false }, new[] { eventDefs.Rows[0]["GenerateEvent"], eventDefs.Rows[0]["EventPriority"], eventDefs.Rows[0]["ResponseRequired"] });
        }

        [Fact]
        public void TheStatusHubTellsTheBrowsersWhichAlarmPanelCategoryChangedOnce()
        {
            var hub = New<StatusHub>();
            var browsers = new PageRulesTests.Browsers();
            hub.Clients = browsers;
            Func<int, DataEventArgs> coded = id => new DataEventArgs(new DataPacket(0, "", new caCodedMessageData { CodedMessageId = id }));

            Call(hub, "_subscriber_DataEvent", null, coded(61));
            Call(hub, "_subscriber_DataEvent", null, coded(61));
            Call(hub, "_subscriber_DataEvent", null, new DataEventArgs(new DataPacket(75, "", null)));
            hub.processAllStatusCategories();

            Assert.Equal(new object[] { (int)EventCats.EmergencyCommunications, (int)EventCats.Communications }, browsers.Calls.Select(c => c.Item2[0]));
            Assert.All(browsers.Calls, c => Assert.Equal("processEventCategory", c.Item1));
            var status = New<StatusController>();
            Assert.Equal("[PPS]", status.GetPanelStatusSortingColumn((int)PanelStatusGridClientColumnIndices.PPSLoadd));
            Assert.Equal("Panel", status.GetPanelStatusSortingColumn(-1));
        }

        [Fact]
        public void TheEventReportsAdvancedSearchRefusesANegativeBadge()
        {
            System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("", "http://localhost/", ""), new System.Web.HttpResponse(new System.IO.StringWriter()));
            var search = New<ReportLayer_EventAdvanceSearch>();
            var fieldList = new DataTable();
            fieldList.Columns.Add("DisplayMember");
            fieldList.PrimaryKey = new[] { fieldList.Columns.Add("ValueMember", typeof(int)) };
            fieldList.Columns.Add("DBFieldName");
            fieldList.Columns.Add("Type", typeof(int));
            fieldList.Rows.Add("Badge", 1, "B.Badge", 1);
            search.GetType().GetProperty("m_dtFields", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(search, fieldList);
            var fields = new WebDropDown();
            fields.Items.Add(new DropDownItem("Badge", "1"));
            fields.SelectedItemIndex = 0;
            var conditions = new WebDropDown();
            conditions.Items.Add(new DropDownItem("=", "0"));
            conditions.SelectedItemIndex = 0;
            var message = new Label();
            Set(search, "cmbFields", fields);
            Set(search, "cmbConditions", conditions);
            Set(search, "spinFieldValue", new WebNumericEditor { Text = "-5" });
            Set(search, "lblValueInfo", message);

            Call(search, "btnAccept_Click", null, EventArgs.Empty);

            Assert.Equal("Value cannot be empty or negative", message.Text);
        }

        [Fact]
        public void APartitionTakenBackOffTheRoleLeavesTheRemovalList()
        {
            var page = New<Administration_Operators_SetupPartitions>();

            Assert.True((bool)Call(page, "PartitionListAdd", "north"));
            Assert.False((bool)Call(page, "PartitionListAdd", "north"));
            Call(page, "PartitionListRemove", "north");
            Assert.Equal(new object[] { "north" }, ((System.Collections.ArrayList)page.GetType().GetProperty("RemovePartitionList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).ToArray());
            Assert.True((bool)Call(page, "PartitionListAdd", "north"));
            Assert.Empty((System.Collections.ArrayList)page.GetType().GetProperty("RemovePartitionList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page));
        }

        [Fact]
        public void TheAccessGroupTreeGivesEachReaderItsScheduleOrTheOneChosenBefore()
        {
            var tree = New<Controls_AccessGroupTree>();
            var container = new Panel();
            Set(tree, "pnlTreeContainer", container);
            var panel = new CAPanel { ID = 4, Name = "Lobby" };
            panel.Readers.Add(new CAReader { ID = 1, Name = "Front", TimeZoneID = 2 });
            panel.Readers.Add(new CAReader { ID = 17, Name = "Back", TimeZoneID = 2 });
            // panel 41's reader 7: its digits run together as panel 4's reader 17's do
            var annex = new CAPanel { ID = 41, Name = "Annex" };
            annex.Readers.Add(new CAReader { ID = 7, Name = "Side", TimeZoneID = 2 });
            var schedules = new DataTable();
            schedules.Columns.Add("DisplayMember");
            schedules.Columns.Add("ValueMember");
            schedules.Rows.Add("Always", "1");
            schedules.Rows.Add("Office", "2");

            tree.PopulateAgTree(new List<CAPanel> { panel, annex }, "4,17:1", schedules);

            var picks = Descendants(container).OfType<DropDownList>().ToList();
            Assert.Equal(new[] { "drpDown4:1", "drpDown4:17", "drpDown41:7" }, picks.Select(p => p.ID));
            Assert.Equal(new[] { "2", "1", "2" }, picks.Select(p => p.SelectedValue));
        }

        [Fact]
        public void AUserEditedInTheTelratixPanelsUsersGridGoesIntoItsRow()
        {
            var page = New<Configuration_TELRATIX_TELRATIXPanelsInsertUpdate>();
            var controller = New<TELRATIXPanelsController>();
            controller.bc = new BusinessLayerClass();
            DataTable users = controller.bc.WriteData.Data.Tables.Add("telratixPanelUsers");
            foreach (var column in new[] { "Facility", "UserNumber" }) users.Columns.Add(column, typeof(int));
            users.Columns.Add("Badge", typeof(long));
            users.Columns.Add("BadgeStr");
            users.Columns.Add("caObjectId", typeof(Guid));
            users.Rows.Add(0, 0, 0L, "0", Guid.NewGuid());
            Set(page, "_controller", controller);
            // the grid as the page's markup declares it: its columns, and the three that the cell editing edits
            var grid = new Infragistics.Web.UI.GridControls.WebDataGrid { ID = "grdPanelUsers", AutoGenerateColumns = false, DataSource = users };
            foreach (var key in new[] { "Facility", "BadgeStr", "UserNumber", "caObjectId" })
                grid.Columns.Add(new Infragistics.Web.UI.GridControls.BoundDataField { Key = key, DataFieldName = key });
            foreach (var key in new[] { "Facility", "BadgeStr", "UserNumber" })
                grid.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(new Infragistics.Web.UI.GridControls.EditingColumnSetting { ColumnKey = key });
            grid.RowUpdating += (sender, e) => Call(page, "grdPanelUsers_RowUpdating", sender, e);
            grid.DataBind();
            var posted = new System.Collections.Specialized.NameValueCollection { { "grdPanelUsers", "" }, { "grdPanelUsers$0_0", "2" }, { "grdPanelUsers$0_1", "4711" }, { "grdPanelUsers$0_2", "5" } };

            if (((IPostBackDataHandler)grid).LoadPostData("grdPanelUsers", posted)) ((IPostBackDataHandler)grid).RaisePostDataChangedEvent();

            Assert.Equal(new object[] { 2, 4711L, 5 }, new[] { users.Rows[0]["Facility"], users.Rows[0]["Badge"], users.Rows[0]["UserNumber"] });
        }

        [Fact]
        public void TheAreasTickedInAPermissionsTreeGoIntoItsRows()
        {
            var page = New<Configuration_TELRATIX_TELRATIXPermissionsInsertUpdate>();
            var controller = New<TELRATIXPermissionsController>();
            controller.bc = new BusinessLayerClass();
            controller.PnlNo = 4;
            DataTable permission = controller.bc.WriteData.Data.Tables.Add("telratixMPermissions");
            permission.Columns.Add("PermissionName");
            permission.Columns.Add("PermissionID", typeof(int));
            permission.Rows.Add();
            controller.bc.WriteData.MainTable = "telratixMPermissions";
            DataTable areas = controller.bc.WriteData.Data.Tables.Add("telratixPermissions");
            foreach (var column in new[] { "PermissionID", "AlarmPanelId", "AreaNumber" }) areas.Columns.Add(column, typeof(int));
            foreach (var column in new[] { "CanArm", "CanDisarm" }) areas.Columns.Add(column, typeof(bool));
            Set(page, "_controller", controller);
            Set(page, "txtDeviceName", new WebTextEditor { Text = "Guards" });
            Set(page, "nePermissionNo", new WebNumericEditor { Text = "4" });
            // the tree as the page's markup declares it: a panel's areas below it, each with its two tick boxes
            var tree = new Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid { AutoGenerateColumns = false };
            tree.Columns.Add(new Infragistics.Web.UI.GridControls.BoundDataField { Key = "AlarmPanelId", DataFieldName = "AlarmPanelId" });
            var band = new Infragistics.Web.UI.GridControls.Band();
            foreach (var key in new[] { "AlarmPanelId", "PanelName", "AreaNumber", "AreaName" })
                band.Columns.Add(new Infragistics.Web.UI.GridControls.BoundDataField { Key = key, DataFieldName = key });
            foreach (var box in new[] { "chkCanArm", "chkCanDisarm" })
                band.Columns.Add(new Infragistics.Web.UI.GridControls.TemplateDataField { Key = box, ItemTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new CheckBox { ID = box })) });
            tree.Bands.Add(band);
            var data = new DataSet();
            DataTable tree1 = data.Tables.Add("napcopermissiontree1");
            foreach (var column in new[] { "AlarmPanelId", "PanelName", "AreaNumber", "AreaName" }) tree1.Columns.Add(column);
            tree1.Rows.Add("3", "Vault", "1", "Lobby");
            tree1.Rows.Add("3", "Vault", "2", "Cash room");
            DataTable panels = tree1.DefaultView.ToTable("Panels", true, "AlarmPanelId");
            data.Tables.Add(panels);
            data.Relations.Add("PanelArea", panels.Columns["AlarmPanelId"], tree1.Columns["AlarmPanelId"]);
            tree.DataSource = data;
            tree.DataMember = panels.TableName;
            tree.DataBind();
            Set(page, "telratixPermissionsTree", tree);
            ((CheckBox)((Infragistics.Web.UI.GridControls.ContainerGridRecord)tree.Rows[0]).RowIslands[0].Rows[1].Items[4].FindControl("chkCanArm")).Checked = true;

            Call(page, "BindDataFromControls", controller.bc.WriteData);

            Assert.Equal(new object[] { 1, false, 2, true }, areas.Rows.Cast<DataRow>().SelectMany(r => new[] { r["AreaNumber"], r["CanArm"] }));
            Assert.All(areas.Rows.Cast<DataRow>(), r => Assert.Equal(new object[] { 4, 3, false }, new[] { r["PermissionID"], r["AlarmPanelId"], r["CanDisarm"] }));
        }

        [Fact]
        public void AnElevatorServerSavedWithoutTouchingItsFloorsKeepsItsDefaultFloor()
        {
            var page = New<Administration_Floors_EleServerInsertUpdate>();
            var controller = New<EleServerController>();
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

        [Fact]
        public void AHolidayAddedAfterADeleteTakesANumberNoOtherRowHolds()
        {
            var page = New<ACProWeb.Administration.Holidays.Administration_Holidays_HolidaysInsertUpdate>();
            var controller = New<HolidayController>();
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
            Set(page, "_controller", controller);
            Set(page, "grdHolidays", grid);

            Call(page, "AddNewTimeZone");

            var numbers = holidays.Select().Select(r => (int)r["HolNo"]).ToList();
            Assert.Equal(3, numbers.Count);
            Assert.Equal(numbers.Count, numbers.Distinct().Count());
        }

        [Fact]
        public void ABadgeNumberChangedAfterAnAccessGroupWasTakenOffGoesIntoTheGroupsLeft()
        {
            var controller = New<PersonnelController>();
            controller.bc = new BusinessLayerClass();
            DataTable access = controller.bc.WriteData.Data.Tables.Add("BadgeAccess");
            access.Columns.Add("Badge", typeof(long));
            access.Columns.Add("Facility", typeof(int));
            access.Rows.Add(100L, 12);
            access.Rows.Add(100L, 12);
            access.AcceptChanges();
            controller.Badge = 100;
            access.Rows[0].Delete();

            controller.UpdateBadgeFields(200);

            Assert.Equal(200L, access.Rows[1]["Badge"]);
            Assert.Equal(DataRowState.Deleted, access.Rows[0].RowState);
        }

        [Fact]
        public void ABlockAddedAfterADeleteGetsAnIdNoOtherBlockHas()
        {
            var page = New<Administration_Schedules_SchedulesInsertUpdate>();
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

            Call(page, "AddNewTimeZone");

            Assert.Equal(new[] { 1, 2, 3 }, blocks.Select().Select(r => (int)r["TzId"]).OrderBy(id => id));
        }

        [Fact]
        public void ScheduleEditorsOpenInTwoTabsOfOneSessionEachPostBackToTheirOwnSchedule()
        {
            PageRulesTests.NewRequest();
            try
            {
                var first = new Administration_Schedules_SchedulesInsertUpdate();
                var second = new Administration_Schedules_SchedulesInsertUpdate();
                Call(first, "SetUpData");
                Call(second, "SetUpData");
                // the first tab's postback: a page of its own, whose request's form holds the hidden fields that the first page
                // rendered (Mono keeps them in the script manager's hiddenFields, the form in the request's form)
                var postBack = new Administration_Schedules_SchedulesInsertUpdate();
                var request = new System.Web.HttpRequest("", "http://localhost/SchedulesInsertUpdate.aspx", "");
                FieldInfo formField = typeof(System.Web.HttpRequest).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic);
                var form = (System.Collections.Specialized.NameValueCollection)Activator.CreateInstance(formField.FieldType, true);
                var hidden = (System.Collections.Hashtable)typeof(ClientScriptManager).GetField("hiddenFields", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(first.ClientScript);
                foreach (System.Collections.DictionaryEntry field in hidden ?? new System.Collections.Hashtable()) form.Add((string)field.Key, (string)field.Value);
                formField.SetValue(request, form);
                Set(postBack, "_request", request);
                Set(postBack, "isPostBack", true);

                Call(postBack, "SetUpData");

                Assert.Same(first.Controller, postBack.Controller);
            }
            finally { System.Web.HttpContext.Current = null; }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var below in Descendants(child)) yield return below;
            }
        }

        private static T New<T>() => (T)FormatterServices.GetUninitializedObject(typeof(T));

        private static void Set(object target, string field, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null) { info.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
    }
}
