using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.WebApp.UI;
using VelriRex.Messaging;
using Microsoft.AspNet.SignalR.Hubs;
using Xunit;

namespace Obmelor.Tests
{
    // With the application server's collection: its start registers the remoting channels that the sign-in test's client would take first.
    [Collection("LiveServer")]
    public class PageRulesTests
    {
        [Fact]
        public void SecurityLevelsGiveTheMenuItemStates()
        {
            Assert.Equal(MenuItemDisplayState.Enabled, ToolbarHelper.GetMenuItemDisplayState(3));
            Assert.Equal(MenuItemDisplayState.ReadOnly, ToolbarHelper.GetMenuItemDisplayState(4));
            Assert.Equal(MenuItemDisplayState.Hidden, ToolbarHelper.GetMenuItemDisplayState(2));
            Assert.Equal(MenuItemDisplayState.CreateEditOnly, ToolbarHelper.GetMenuItemDisplayState(7));
            Assert.Equal(MenuItemDisplayState.Disabled, ToolbarHelper.GetMenuItemDisplayState(8));
            Assert.Equal(MenuItemDisplayState.Enabled, ToolbarHelper.GetMenuItemDisplayState(-1));
        }

        [Fact]
        public void KeyValuePairsAreSplitOnBothSeparators()
        {
            var pairs = CAUtilityHelper.GetKeyValuePair("a=1;b=2", ';', '=');
            Assert.Equal("1", pairs["a"]);
            Assert.Equal("2", pairs["b"]);
            Assert.Equal(0, CAUtilityHelper.GetKeyValuePair(null, ';', '=').Count);
        }

        [Fact]
        public void SignInWithoutTheApplicationServerFailsWithTheConnectionMessage()
        {
            // The web module, as the login page hands it in; nothing listens on the server port.
            ClientData.AccessModule = new[] { "CardAccess.Web.UI", "00000000-0000-0000-0000-000000000000", "", "", "" };
            ClientData.Settings.BusinessServerPort = 1;
            ClientData.Settings.MaxConnectionRetries = 1;
            string error = null;

            bool valid = new LoginController().ValidateUser("admin", "secret", true, ref error);

            Assert.False(valid);
            Assert.Equal(LanguageLoader.GetText("String_Connection_Could_Not_Be_Established"), error);
            Assert.Empty(BaseController.LoginOperatorsList);
        }

        [Fact]
        public void PersonnelSearchBuildsItsWhereClauseFromTheCriteria()
        {
            NewRequest();
            // The page alone, without the controller that its fields make (that one asks the application server).
            var page = (Personnel_PersonnelBrowser)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Personnel_PersonnelBrowser));
            page.Session["ShowAll"] = false;
            Set(page, "srcFacility", new WebTextEditor { Text = "12" });
            Set(page, "srcBadgeForm", new WebTextEditor { Text = "100" });
            Set(page, "srcBadgeTo", new WebTextEditor { Text = "200" });
            Set(page, "srcChkBox", new CheckBox { Checked = true });
            Set(page, "srcFrstName", new WebTextEditor { Text = "O'Brien" });
            Set(page, "srcLastName", new WebTextEditor());
            Set(page, "srcGrpNo", new WebDropDown());
            Set(page, "srcField", new WebDropDown());

            Assert.Equal("Facility = 12 AND Badge >= 100 AND Badge <= 200 AND FrstName LIKE 'O''Brien%'", page.GetSql);
            page.Session["ShowAll"] = true;
            Assert.Null(page.GetSql);
        }

        [Fact]
        public void TheScreensLevelComesFromTheRolesPermissions()
        {
            HttpContext context = NewRequest();
            Assert.Equal(-1, Personnel_PersonnelBrowser.GetSecurityLevel("", 9));

            var permissions = new DataSet();
            DataTable screens = permissions.Tables.Add();
            screens.Columns.Add("ScreenName");
            screens.Columns.Add("SecurityLevel", typeof(int));
            screens.Rows.Add("Personnel", (int)SecurityLevels.CLERK_RESTRICTION);
            context.Session["CurrentOperator"] = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CurrentOperatorClass));
            context.Session["OperatorScreenPermissions"] = permissions;
            Assert.Equal(4, Personnel_PersonnelBrowser.GetSecurityLevel("", 9));

            screens.Rows[0]["ScreenName"] = "Panels";
            Assert.Equal(0, Personnel_PersonnelBrowser.GetSecurityLevel("", 9));
        }

        // A request of a signed-in user with its own session, as the site hands the pages one (in an application at "/", so that
        // the configuration that a data set's deserialization reads is found).
        internal static HttpContext NewRequest()
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            var context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            context.User = new GenericPrincipal(new GenericIdentity("admin"), new string[0]);
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            return HttpContext.Current = context;
        }

        private static void Set(object page, string field, object control)
        {
            page.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(page, control);
        }

        [Fact]
        public void APersonsFullBadgeSplitsIntoFacilityAndBadgeAndJoinsBack()
        {
            var page = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Personnel_PersonnelInsertUpdate));
            var badge = new WebNumericEditor();
            var facility = new WebNumericEditor();
            Call(page, "SetFacBadgeString", "1200045", badge, facility);
            Assert.Equal("45", badge.Text);
            Assert.Equal("12", facility.Text);

            Assert.Equal(1200045L, Call(page, "GetFacBadgeValue", badge.Text, facility.Text));
            Assert.Equal(45L, Call(page, "GetFacBadgeValue", "45", ""));
            Call(page, "SetFacBadgeString", "345", badge, facility);
            Assert.Equal("0", facility.Text);
        }

        [Fact]
        public void TheLiveEventsHubSendsNewEventsToTheBrowsersButNotAlarmsBeingAnswered()
        {
            var hub = (LiveEventsHub)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(LiveEventsHub));
            var browsers = new Browsers();
            hub.Clients = browsers;
            Func<caAlertData.ChangeType, object> message = change => new DataEventArgs(new DataPacket(0, "", new caAlertData { aSeqNo = Guid.NewGuid().ToString(), aName = "Front door", EventChangeType = change }));

            Call(hub, "_subscriber_DataEvent", null, message(caAlertData.ChangeType.Pending));
            Assert.Empty(browsers.Calls);
            Call(hub, "_subscriber_DataEvent", null, message(caAlertData.ChangeType.New));
            Assert.Equal("broadcastEvent", Assert.Single(browsers.Calls).Item1);
            Assert.Contains("Front door", (string)browsers.Calls[0].Item2[0]);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(target, args);
        }

        // The browsers a hub calls: every group of them is the same recorder of the client methods called.
        internal class Browsers : System.Dynamic.DynamicObject, IHubCallerConnectionContext<object>
        {
            public readonly List<Tuple<string, object[]>> Calls = new List<Tuple<string, object[]>>();
            public override bool TryInvokeMember(System.Dynamic.InvokeMemberBinder binder, object[] args, out object result)
            {
                Calls.Add(Tuple.Create(binder.Name, args));
                result = null;
                return true;
            }
            public object All => this;
            public object Caller => this;
            public object CallerState => this;
            public object Others => this;
            public object OthersInGroup(string groupName) => this;
            public object OthersInGroups(IList<string> groupNames) => this;
            public object AllExcept(params string[] excludeConnectionIds) => this;
            public object Client(string connectionId) => this;
            public object Clients(IList<string> connectionIds) => this;
            public object Group(string groupName, params string[] excludeConnectionIds) => this;
            public object Groups(IList<string> groupNames, params string[] excludeConnectionIds) => this;
            public object User(string userId) => this;
            public object Users(IList<string> userIds) => this;
        }

        [Fact]
        public void TheAdvancedSearchAddsTheChosenConditionAndJoinsTheNextWithAnd()
        {
            var search = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Configuration_UserControl_AdvancedSearch));
            var fields = new WebDropDown();
            fields.Items.Add(new DropDownItem("Address", "1*Address*0*0*0*#Numeric"));
            fields.SelectedItemIndex = 0;
            var conditions = new WebDropDown();
            conditions.Items.Add(new DropDownItem(">=", "4"));
            conditions.SelectedItemIndex = 0;
            var operators = new RadioButtonList();
            foreach (var op in new[] { "-1 None", "1 NOT", "2 AND", "3 OR", "4 AND NOT", "5 OR NOT" })
                operators.Items.Add(new ListItem(op.Substring(op.IndexOf(' ') + 1), op.Remove(op.IndexOf(' '))));
            operators.Items[0].Selected = true;
            var found = new ListBox();
            var apply = new Infragistics.WebUI.WebDataInput.WebImageButton { Enabled = false };
            Set(search, "cmbFields", fields);
            Set(search, "cmbConditions", conditions);
            Set(search, "rgOperators", operators);
            Set(search, "lbConditions", found);
            Set(search, "spinFieldValue", new WebNumericEditor { Text = "12" });
            Set(search, "lblValueInfo", new Label());
            Set(search, "btnOK", apply);
            Set(search, "btnClearAll", new Infragistics.WebUI.WebDataInput.WebImageButton());
            Set(search, "btnClearSelected", new Infragistics.WebUI.WebDataInput.WebImageButton());

            Call(search, "btnAccept_Click", null, EventArgs.Empty);
            Call(search, "btnAccept_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { " (Address >= 12)", "AND (Address >= 12)" }, found.Items.Cast<ListItem>().Select(i => i.Text));
            Assert.True(apply.Enabled);
        }

        [Fact]
        public void ADirectoryThatCannotBeReachedGivesNoContext()
        {
            Assert.Null(LoginController.GetPrincipalContext("LDAPS://directory.invalid", "user", "secret", true));
        }
    }
}
