using System.Collections.Generic;
using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.WebApp.UI;
using Xunit;

namespace Obmelor.Tests
{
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
        public void ADirectoryThatCannotBeReachedGivesNoContext()
        {
            Assert.Null(LoginController.GetPrincipalContext("LDAPS://directory.invalid", "user", "secret", true));
        }
    }
}
