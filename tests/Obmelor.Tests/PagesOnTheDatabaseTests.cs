using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;
using VelriRex.Paging;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Tests;
using VelriRex.WebApp.UI;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>The web pages' controllers on the application server over the databases (the stand-in), as the pages call them.</summary>
    [Collection("LiveServer")]
    public class PagesOnTheDatabaseTests
    {
        private readonly LiveApplicationServer server;

        public PagesOnTheDatabaseTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
        }

        private static DataRow Main(VelriRex.KnownObjects.BusinessLayerClass bc) => bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];

        [Fact]
        public void AWrongPasswordDoesNotSignIn()
        {
            string error = null;
            Assert.False(new LoginController().ValidateUser("admin", "wrong", false, ref error));
            Assert.True(new LoginController().ValidateUser("admin", "admin", false, ref error));
        }

        [Fact]
        public void ANewScheduleIsSavedAndListedInTheSchedulesGrid()
        {
            var controller = new ScheduleController();
            controller.CreateNewDevice();
            Main(controller.bc)["TZNum"] = 7;
            Main(controller.bc)["Description"] = "Office hours";
            string error = null;

            Assert.True(controller.SaveChanges(ref error), error);

            DataRow listed = new ScheduleController().GetGridData().Tables[0].Select("[No:] = 7").Single();
            Assert.Equal("Office hours", listed["Description Text"]);
            Assert.Equal(Main(controller.bc)["caObjectID"], listed["caObjectId"]);
        }

        [Fact]
        public void TheOperatorPageGetsItsRoleListPrivilegesAndTheRolesScreenPermissions()
        {
            var controller = new OperatorController();
            controller.CreateNewDevice();

            var role = controller.bc.StaticData.GuiFieldList.Item("RoleId", "Operators");
            Assert.Contains(controller.bc.StaticData.Data.Tables[role.LookUp].Rows.Cast<DataRow>(), r => (string)r["DisplayMember"] == "Administrator");
            Assert.Equal(Enumerable.Range(1, 8).Select(i => i.ToString()), controller.bc.StaticData.Data.Tables["operatormanprivlist1"].Rows.Cast<DataRow>().Select(r => r["ValueMember"].ToString()));
            DataTable permissions = ToolbarHelper.GetOperatorScreenPermissions(ClientData.CurrentOperator.RoleId).Tables[0];
            Assert.Equal(3, Convert.ToInt32(permissions.Select("ScreenName = 'Panels'").First()["SecurityLevel"]));
        }

        [Fact]
        public void AScheduledChangeSavedFromItsPageKeepsTheOffsetThePageSets()
        {
            var controller = new ScheduledChangesController();
            controller.CreateNewDevice();
            var page = (ManualControl_ScheduledChangesInsertUpdate)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ManualControl_ScheduledChangesInsertUpdate));
            foreach (var control in new Dictionary<string, object> { ["txtDescription"] = new Infragistics.Web.UI.EditorControls.WebTextEditor { Text = "Lobby held open" },
                ["deFrom"] = new Infragistics.Web.UI.EditorControls.WebDatePicker { Value = DateTime.Now.AddHours(-1) }, ["deTo"] = new Infragistics.Web.UI.EditorControls.WebDatePicker { Value = DateTime.Now.AddHours(1) },
                ["cboNewTimeSchedule"] = new Infragistics.Web.UI.ListControls.WebDropDown(), ["cboDevice"] = new Infragistics.Web.UI.ListControls.WebDropDown(),
                ["cboField"] = new Infragistics.Web.UI.ListControls.WebDropDown(), ["cboDeviceType"] = new Infragistics.Web.UI.ListControls.WebDropDown() })
                typeof(ManualControl_ScheduledChangesInsertUpdate).GetField(control.Key, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(page, control.Value);
            typeof(ManualControl_ScheduledChangesInsertUpdate).GetMethod("BindDataFromControls", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { controller.bc.WriteData });
            string error = null;

            Assert.True(controller.SaveChanges(ref error), error);

            DataRow saved = ClientData.SqlQuery("SELECT UTCOffset FROM SchedEvent WHERE Description = 'Lobby held open'").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(-1 * Telratix.Common.MiscUtils.GetUTCOffset, Convert.ToInt32(saved["UTCOffset"]));
        }

        [Fact]
        public void AScheduledChangeIsListedWithItsDeviceKindAndState()
        {
            server.Execute("INSERT INTO SchedEvent (caObjectId, Description, Device, StartDate, EndDate, IsActive) VALUES (@p0, @p1, 2, @p2, @p3, 1)",
                Guid.NewGuid(), "Lobby strike held", DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1));

            DataRow listed = new ScheduledChangesController().GetGridData().Tables["scheduledchangegrid"].Select("[Description Text] = 'Lobby strike held'").Single();

            Assert.Equal("Relays", listed["Device Name"]);
            Assert.Equal(true, listed["Active"]);
        }

        [Fact]
        public void ANewPanelIsSavedWithATypeFromThePanelTypeListAndItsAddressIsThenTaken()
        {
            var controller = new PanelController();
            controller.CreateNewDevice();
            DataRow panel = Main(controller.bc);
            Assert.Equal("Accelaterm8", controller.bc.StaticData.Data.Tables["paneltypelookup1"].Select("ValueMember = 14").Single()["DisplayMember"]);
            panel["PanelName"] = "Lobby panel";
            panel["PanelType"] = 14;
            panel["Address"] = 3;
            string error = null;

            Assert.True(controller.SaveChanges(controller.bc.WriteData, ref error), error);

            Assert.Equal("Lobby panel", new PanelController().GetGridData().Tables[0].Select("PnlNo = " + panel["PnlNo"]).Single()["Device Name"]);
            Assert.True(PanelController.CheckPanelByAddressComZenmezo(0, 3, 1, 1, true));
        }

        [Fact]
        public void AnAccessGroupSavedThroughThePagesServiceIsListedWithItsReadersSchedule()
        {
            server.Execute("INSERT INTO Panel (PnlNo, PanelName, caObjectID, PanelType) VALUES (61, @p0, @p1, 14)", "Access group panel", Guid.NewGuid());
            Guid reader = Guid.NewGuid();
            server.Execute("INSERT INTO Reader (PnlRef, RdrNo, ReaderName, caObjectID) VALUES (61, 3, @p0, @p1)", "Vault door", reader);
            server.Execute("INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES (@p0, '3DC78C7B-C9CE-4485-A835-63D577F623E6')", reader);
            PageRulesTests.NewRequest().Session["CurrentOperator"] = ClientData.CurrentOperator;
            try
            {
                string error = Access_AccessGroups_AccessGroupsInsertUpdate.SaveAccessGroup("", "61", "Night shift", false, "admin", new List<string>(),
                    new List<TimeZoneObject> { new TimeZoneObject { pnlNo = 61, rdrNo = 3, timeZone = 2 } });

                Assert.True(string.IsNullOrEmpty(error), error);
                var list = new PagedItemResultDataSet("accessgroupsgrid", "AgrpNo = 61");
                list.itemspro.PageSize = 15;
                PagedItemResult listed = list.itemspro.DownloadNextPage().Single();
                Assert.Equal("Night shift", listed.ItemName);
                JToken panel = JObject.Parse(Access_AccessGroups_AccessGroupsInsertUpdate.GetPanelsData(listed.caObjectId.ToString(), "61", "admin", 0, 1000))["lstGuids"]
                    .Single(p => (int)p["IntItem1"] == 61);
                Assert.Equal(new object[] { "Vault door", 2 }, new object[] { (string)panel["InnerFrameClass"][0]["StringItem1"], (int)panel["InnerFrameClass"][0]["IntItem2"] });
            }
            finally { System.Web.HttpContext.Current = null; }
        }

        [Fact]
        public void APersonsBadgeIsListedInThePersonnelBrowsersGrid()
        {
            Guid person = Guid.NewGuid();
            server.Execute("INSERT INTO Person (PersonID, LastName, FrstName, LastUpdated) VALUES (@p0, @p1, @p2, GETUTCDATE())", person, "Lamarr", "Hedy");
            server.Execute("INSERT INTO Badge (PersonID, Badge, Facility, Enabled, caObjectID) VALUES (@p0, 4712, 3, 1, @p1)", person, Guid.NewGuid());

            var list = new PagedItemResultDataSet("personnelgrid", "LastName = 'Lamarr'");
            list.itemspro.PageSize = 15;
            PagedItemResult listed = list.itemspro.DownloadNextPage().Single();

            Assert.Equal(new object[] { person, "Lamarr", "Hedy", 3, "4712" }, new object[] { listed.caObjectId, listed.ItemField2, listed.ItemField3, listed.KeyValue1, listed.KeyValue2 });
        }

        [Fact]
        public void ANewTelratixPanelIsSavedWithTheAreasOfItsTypeAndBothAreListed()
        {
            var controller = new TELRATIXPanelsController { PanelType = 1 };
            controller.CreateNewDevice();
            DataRow panel = Main(controller.bc);
            panel["PanelName"] = "Vault alarm";
            panel["MasterProgramCode"] = "1234";
            string error = null;

            Assert.True(controller.SaveChanges(controller.bc.WriteData, ref error), error);

            string mine = "AlarmPanelID = " + panel["AlarmPanelID"];
            Assert.Equal("Vault alarm", new TELRATIXPanelsController().GetGridData().Tables[0].Select(mine).Single()["Panel Name"]);
            Assert.Equal(8, new TELRATIXAreasController().GetGridData().Tables[0].Select(mine).Length);
        }

        [Fact]
        public void AnElevatorFloorIsListedUnderTheColumnsTheFloorsPageShows()
        {
            server.Execute("INSERT INTO ElevFacilities (caObjectId, ElevFacilityId, ElevFacilityName, LastUpdated) VALUES (@p0, 5, @p1, GETUTCDATE())", Guid.NewGuid(), "Tower B");
            server.Execute("INSERT INTO ElevFloors (caObjectId, ElevFacilityId, FloorNumber, FloorName, LastUpdated) VALUES (@p0, 5, 3, @p1, GETUTCDATE())", Guid.NewGuid(), "Lobby");

            Assert.Equal("Lobby", new FloorController().GetGridData().Tables[0].Select("FloorNumber = 3").Single()["FloorName"]);
            Assert.Single(new ElevFacilityController().GetGridData().Tables[0].Select("[Elevator Facility Name] = 'Tower B'"));
        }
    }
}
