using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using VelriRex.BL.ClientDataHandler;
using Obmelor.Web.Controllers;
using VelriRex.Tests;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>What the pages' own calls change, at the screen level of the signed-in operator's session.</summary>
    [Collection("LiveServer")]
    public class PageRightsOnTheDatabaseTests : IDisposable
    {
        private readonly LiveApplicationServer server;
        private readonly DataTable screens = new DataSet().Tables.Add();

        public PageRightsOnTheDatabaseTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
        }

        // The connection is left to be set up anew, as a test that signs in without the server expects it.
        public void Dispose()
        {
            HttpContext.Current = null;
            typeof(ClientData).GetField("bConnectionSetup", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        }

        // A signed-in operator's session whose role gives the screen the level.
        private void SignIn(string screen, int level)
        {
            HttpContext context = PageRulesTests.NewRequest();
            screens.Columns.Add("ScreenName");
            screens.Columns.Add("SecurityLevel", typeof(int));
            screens.Rows.Add(screen, level);
            context.Session["CurrentOperator"] = ClientData.CurrentOperator;
            context.Session["OperatorScreenPermissions"] = screens.DataSet;
            context.Session["LoggedOnUser"] = "admin";
        }

        // The page as the toolbar's Delete requests it (its master only names the page).
        private static System.Web.UI.Page Request(Type type, string query)
        {
            var page = (System.Web.UI.Page)FormatterServices.GetUninitializedObject(type);
            typeof(System.Web.UI.Control).GetField("_page", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, page);
            var master = new MasterPage();
            master.Controls.Add(new Label { ID = "pageName" });
            typeof(MasterPage).GetField("imgPageName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(master, new Image());
            foreach (var field in new Dictionary<string, object> { ["_request"] = new HttpRequest("", "http://localhost/Browser.aspx", query),
                ["_response"] = HttpContext.Current.Response, ["masterPageFile"] = "~/MasterPage.master", ["masterPage"] = master })
                typeof(System.Web.UI.Page).GetField(field.Key, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, field.Value);
            return page;
        }

        // The page's call; what the page does after the delete's request has ended needs its controls, which are not made here.
        private static void Call(object page, string method, params object[] args)
        {
            try { page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, args); }
            catch (TargetInvocationException) when (method == "Page_Load") { }
        }

        private int Count(string table, Guid id, string key = "caObjectID") => ClientData.SqlQuery("SELECT 1 FROM " + table + " WHERE " + key + " = '" + id + "'").Tables[0].Rows.Count;

        [Fact]
        public void ATelratixPermissionIsDeletedOnlyAtALevelThatAllowsIt()
        {
            Guid permission = Guid.NewGuid();
            server.Execute("INSERT INTO telratixMPermissions (caObjectID, PermissionID, PermissionName, LastUpdated) VALUES (@p0, 41, @p1, GETUTCDATE())", permission, "Night arm");
            SignIn("TELRATIX Permissions", 4);
            var page = Request(typeof(Configuration_TELRATIX_TELRATIXPermissionsBrowser), "Type=AjaxDelete&PermissionId=41&caObjectID=" + permission);

            Call(page, "DeleteRecord");
            Assert.Equal(1, Count("telratixMPermissions", permission));
            screens.Rows[0]["SecurityLevel"] = 3;
            Call(page, "DeleteRecord");
            Assert.Equal(0, Count("telratixMPermissions", permission));
        }

        [Fact]
        public void ATelratixRelayIsDeletedOnlyAtALevelThatAllowsIt()
        {
            // The browser's delete names no relay: the controller takes the panel type's relay count (8 on type 1) as its number.
            Guid relay = Guid.NewGuid();
            server.Execute("INSERT INTO telratixPanelRelays (caObjectID, AlarmPanelID, RelayNumber, RelayName, LastUpdated) VALUES (@p0, 42, 8, @p1, GETUTCDATE())", relay, "Siren");
            SignIn("TELRATIX Relays", 4);
            bool used = ClientData.SystemSettings().UseTelratix;
            ClientData.SystemSettings().UseTelratix = true;
            try
            {
                var page = Request(typeof(Configuration_TELRATIX_TELRATIXRelaysBrowser), "Type=AjaxDelete&panelType=1&panelNo=42&caObjectID=" + relay);

                Call(page, "Page_Load", null, EventArgs.Empty);
                Assert.Equal(1, Count("telratixPanelRelays", relay));
                screens.Rows[0]["SecurityLevel"] = 3;
                Call(page, "Page_Load", null, EventArgs.Empty);
                Assert.Equal(0, Count("telratixPanelRelays", relay));
            }
            finally { ClientData.SystemSettings().UseTelratix = used; }
        }

        [Fact]
        public void AScheduledChangesDeleteIsRefusedAtViewOnlyAndDoneAtFullRights()
        {
            Guid change = Guid.NewGuid();
            server.Execute("INSERT INTO SchedEvent (caObjectId, Description, Device, StartDate, EndDate, IsActive) VALUES (@p0, @p1, 2, @p2, @p3, 0)",
                change, "Dock held shut", DateTime.Now.AddHours(1), DateTime.Now.AddHours(2));
            SignIn("Schedule Changes", 4);
            var page = Request(typeof(ManualControl_ScheduledChanges), "Type=AjaxDelete&caObjectID=" + change);

            Call(page, "DeleteRecord");
            Assert.Equal(1, Count("SchedEvent", change));
            screens.Rows[0]["SecurityLevel"] = 3;
            Call(page, "DeleteRecord");
            Assert.Equal(0, Count("SchedEvent", change));
        }

        [Theory]
        [InlineData(typeof(Configuration_Relays_RelaysBrowser), "Relays", "INSERT INTO Relay (caObjectID, PnlRef, RelNo, RelayName, LastUpdated) VALUES (@p0, 33, 6, 'Gate horn', GETUTCDATE())",
            "Relay", "caObjectID", "")]
        [InlineData(typeof(Configuration_TELRATIX_TELRATIXPanelsBrowser), "TELRATIX Panels", "INSERT INTO telratixPanels (AlarmPanelID, caObjectID, PanelName, PanelType) VALUES (43, @p0, 'Vault alarm', 1)",
            "telratixPanels", "caObjectID", "&panelType=1&panelNo=43")]
        [InlineData(typeof(Administration_Operators_SetupPartitions), "Device Partitions", "INSERT INTO Partition (PartitionID, PartitionName) VALUES (@p0, 'Annex')",
            "Partition", "PartitionID", "")]
        public void ABrowsersDeleteIsDoneOnlyAtALevelThatAllowsIt(Type pageType, string screen, string insert, string table, string key, string query)
        {
            Guid record = Guid.NewGuid();
            server.Execute(insert, record);
            SignIn(screen, 4);
            var page = Request(pageType, "Type=AjaxDelete&caObjectID=" + record + query);

            Call(page, "Page_Load", null, EventArgs.Empty);
            Assert.Equal(1, Count(table, record, key));
            screens.Rows[0]["SecurityLevel"] = 3;
            Call(page, "Page_Load", null, EventArgs.Empty);
            Assert.Equal(0, Count(table, record, key));
        }

        [Fact]
        public void AnAccessGroupIsNotSavedForAnOperatorWhoseLevelOnlyReads()
        {
            SignIn("Access Groups", 4);

            string error = Access_AccessGroups_AccessGroupsInsertUpdate.SaveAccessGroup("", "63", "Read only", false, "admin", new List<string>(), new List<TimeZoneObject>());

            Assert.False(string.IsNullOrEmpty(error));
            Assert.False(ClientData.AccessGroupExists(63));
        }
    }
}
