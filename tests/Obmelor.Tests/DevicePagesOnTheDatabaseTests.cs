using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.EditorControls;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Tests;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>
    /// The reader, input, link and activity link pages' controllers on the application server over the stand-in, as the
    /// pages call them, on a panel of their own; the com port page's callback; the partition lists of the advanced search
    /// and of an editor page when the server stops answering.
    /// </summary>
    [Collection("LiveServer")]
    public class DevicePagesOnTheDatabaseTests : IDisposable
    {
        private const int Panel = 29;
        private readonly LiveApplicationServer server;

        public DevicePagesOnTheDatabaseTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
            server.Execute("IF NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = @p0) INSERT INTO Panel (caObjectID, PnlNo, PanelName, PanelType, Address, Enabled, LastUpdated) VALUES (@p1, @p0, @p2, 14, 29, 1, GETUTCDATE())",
                Panel, Guid.NewGuid(), "Web panel");
        }

        // The connection is left to be set up anew, as a test that signs in without the server expects it.
        public void Dispose() => typeof(ClientData).GetField("bConnectionSetup", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);

        private static DataRow Main(BusinessLayerClass bc) => bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];

        [Fact]
        public void ANewReaderIsSavedWithItsShuntRelayAndListed()
        {
            var controller = new ReaderController { PnlRef = Panel };
            controller.CreateNewDevice();
            int panel = Panel;
            controller.GetNextPrimary(ref panel);
            Main(controller.bc)["ReaderName"] = "Web front door";
            Main(controller.bc)["Shunt"] = 3;
            string error = null;

            Assert.True(controller.SaveChanges(controller.bc.WriteData, ref error), error);

            var id = (Guid)controller.GetGridData().Tables[0].Select("[Device Name] = 'Web front door'").Single()["caObjectID"];
            var edit = new ReaderController();
            edit.InitializeControllerForEditMode(id);
            edit.LoadObjectFromId(id);
            Assert.Equal(3, Convert.ToInt32(Main(edit.bc)["Shunt"]));
        }

        [Fact]
        public void AnEditedInputIsSavedUnderItsNewName()
        {
            var controller = new InputController { PnlRef = Panel };
            controller.CreateNewDevice();
            controller.GetNextPrimary(Panel);
            Main(controller.bc)["InputName"] = "Web motion";
            string error = null;
            Assert.True(controller.SaveChanges(controller.bc.WriteData, ref error), error);
            var id = (Guid)Main(controller.bc)["caObjectID"];

            var edit = new InputController();
            edit.InitializeControllerForEditMode(id);
            edit.LoadObjectFromId(id);
            Main(edit.bc)["InputName"] = "Web motion (edited)";
            Assert.True(edit.SaveChanges(edit.bc.WriteData, ref error), error);

            var reload = new InputController();
            reload.InitializeControllerForEditMode(id);
            reload.LoadObjectFromId(id);
            Assert.Equal("Web motion (edited)", Main(reload.bc)["InputName"]);
        }

        [Fact]
        public void ANewLinkOffersItsPanelsInputsAndRelaysAndIsSavedWithThem()
        {
            server.Execute("INSERT INTO Input (caObjectID, PnlRef, InpNo, InputName, LastUpdated) VALUES (@p0, @p1, 7, @p2, GETUTCDATE())", Guid.NewGuid(), Panel, "Web door contact");
            server.Execute("INSERT INTO Relay (caObjectID, PnlRef, RelNo, RelayName, LastUpdated) VALUES (@p0, @p1, 5, @p2, GETUTCDATE())", Guid.NewGuid(), Panel, "Web siren");
            var controller = new LinkController { PnlRef = Panel };
            controller.CreateNewDevice();
            int progNo = controller.GetNextPrimary(Panel);

            Assert.Single(controller.DelayLookup_DataSet("inputlookup").Tables[0].Select("PnlRef = 29 AND DisplayMember = 'Web door contact'"));
            Assert.Single(controller.DelayLookup_DataSet("relaylookup").Tables[0].Select("PnlRef = 29 AND DisplayMember = 'Web siren'"));
            Assert.NotEmpty(controller.bc.StaticData.Data.Tables["linkbypanellookup1"].Rows);
            DataRow link = Main(controller.bc);
            link["LinkName"] = "Web door alarm";
            link["Inp1"] = 7;
            link["On1"] = 5;
            string error = null;

            Assert.True(controller.SaveChanges(controller.bc.WriteData, ref error), error);

            // Under the link number column that the links browser shows.
            Assert.Single(controller.GetGridData().Tables[0].Select("[Device Name] = 'Web door alarm' AND [Panel Prog] = '29- " + progNo + "'"));
        }

        [Fact]
        public void AnActivityLinksEditPassesThePagesRulesWhileANewOneMayNotTakeItsNumber()
        {
            var controller = new ActivityLinksController { PnlRef = Panel };
            controller.CreateNewDevice();
            int progNo = controller.GetNextPrimary(Panel);
            Main(controller.bc)["Description"] = "Web forced door";
            Main(controller.bc)["EventCode"] = 1004;
            string error = null;
            Assert.True(controller.SaveChanges(controller.bc.WriteData, ref error), error);
            Assert.True(controller.CheckForDuplicateALP(Panel, 1004, 0, 0, progNo));

            // The rule's edit page, as the browser's Edit opens it, checks the rule before it saves.
            var id = (Guid)Main(controller.bc)["caObjectID"];
            var page = (Configuration_ActivityLinks_ActivityLinksInsertUpdate)FormatterServices.GetUninitializedObject(typeof(Configuration_ActivityLinks_ActivityLinksInsertUpdate));
            // The request that the page holds while it runs (Mono's Page keeps it in _request).
            typeof(System.Web.UI.Page).GetField("_request", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(page, new HttpRequest("", "http://localhost/ActivityLinksInsertUpdate.aspx", "caObjectID=" + id + "&PnlRef=29&ProgNo=" + progNo));
            var panels = new DropDownList();
            panels.Items.Add(new ListItem("Web panel", "29") { Selected = true });
            var events = new DropDownList();
            events.Items.Add(new ListItem("Forced door", "1004") { Selected = true });
            Set(page, "cboPanel", panels);
            Set(page, "cboEventName", events);
            Set(page, "cboDevice", new DropDownList { Visible = false });
            Set(page, "chkUndoALP", new CheckBox());
            Set(page, "seCategory", new WebNumericEditor());
            Set(page, "seProgNo", new WebNumericEditor { Value = progNo });
            var edit = new ActivityLinksController { PnlRef = Panel, ProgNo = progNo };
            edit.LoadObjectFromId(id);
            Set(page, "_controller", edit);
            Assert.True((bool)page.GetType().GetMethod("CheckAllRules", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null));
            Main(edit.bc)["Description"] = "Web forced door (edited)";
            Assert.True(edit.SaveChanges(edit.bc.WriteData, ref error), error);
            Assert.Equal("Web forced door (edited)", controller.GetGridResultSet().Tables[0].Select("PnlRef = 29 AND ProgNo = " + progNo).Single()["Device Name"]);
        }

        [Fact]
        public void TheComPortPagesInputNumberCheckAnswersWhileANewServerIsAdded()
        {
            var page = (Configuration_ComPorts_ComportsInsertUpdate)FormatterServices.GetUninitializedObject(typeof(Configuration_ComPorts_ComportsInsertUpdate));
            // a new server's page has no query string
            typeof(System.Web.UI.Page).GetField("_request", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new HttpRequest("", "http://localhost/ComportsInsertUpdate.aspx", ""));

            page.RaiseCallbackEvent("7");

            Assert.Equal("false", page.GetCallbackResult());
        }

        [Fact]
        public void TheAdvancedSearchTellsTheOperatorWhenItsPartitionsCannotBeLoaded()
        {
            var search = (Configuration_UserControl_AdvancedSearch)FormatterServices.GetUninitializedObject(typeof(Configuration_UserControl_AdvancedSearch));
            var page = new System.Web.UI.Page();
            typeof(System.Web.UI.Control).GetField("_page", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(search, page);
            Set(search, "cboPartitionGroup", new Infragistics.Web.UI.ListControls.WebDropDown());
            ServerStopsAnswering();

            search.GetType().GetMethod("LoadPartitionts", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(search, null);

            Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(Configuration_UserControl_AdvancedSearch), "PartitionError"));
        }

        [Fact]
        public void AnEditorPageTellsTheOperatorWhenItsPartitionsCannotBeLoaded()
        {
            PageRulesTests.NewRequest();
            try
            {
                var page = new Administration_Schedules_SchedulesInsertUpdate();
                // the script manager that the master page holds (Mono keeps it in the page's items)
                page.Items[typeof(System.Web.UI.ScriptManager).GetField("ScriptManagerKey", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)] = new System.Web.UI.ScriptManager();
                ServerStopsAnswering();

                typeof(BasePage).GetMethod("LoadPartitionts", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(System.Web.UI.Control), typeof(int), typeof(Guid) }, null)
                    .Invoke(page, new object[] { new Infragistics.Web.UI.ListControls.WebDropDown(), 7, Guid.Empty });

                Assert.True(page.ClientScript.IsClientScriptBlockRegistered(page.GetType(), Guid.Empty.ToString()));
            }
            finally { HttpContext.Current = null; }
        }

        // The application server stops answering after the operator signed in.
        private static void ServerStopsAnswering()
        {
            ClientData.Settings.BusinessServerPort = 1;
            ClientData.Settings.MaxConnectionRetries = 1;
            typeof(ClientData).GetField("bConnectionSetup", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        }

        private static void Set(object page, string field, object value)
        {
            page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, value);
        }
    }
}
