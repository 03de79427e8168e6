using System;
using System.Collections.Generic;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.Plugin.Common.Tests
{
    public class EditorByKey : PluginBase
    {
        public readonly DorteLorPlugin Plugin;
        public readonly string ObjectKey;
        public EditorByKey() { }
        public EditorByKey(DorteLorPlugin plugin) { Plugin = plugin; }
        public EditorByKey(DorteLorPlugin plugin, string objectKey) : this(plugin) { ObjectKey = objectKey; }
    }

    public class TableAddIn : CaPlugInBase
    {
        protected override void LoadEditorReferences()
        {
            AddEditorReference("Doors", "Configuration", typeof(EditorByKey), ControlFrameworkType.WindowsForms, "String_Doors", true, true);
            AddEditorReference("Doors", "Events", typeof(PluginBase), ControlFrameworkType.WPF, "String_Other", false, false);
            AddEditorReference("Plain", "Events", typeof(EditorByKey), ControlFrameworkType.WindowsForms, "String_Plain", false, false);
        }

        protected override void LoadMenuItemScreenLinks()
        {
            AddMenuItemScreenLink("DoorsMenu", "Doors");
            AddMenuItemScreenLink("DoorsMenu", "Plain");
            AddMenuItemExternalApplicationLink("ToolMenu", "first.exe");
            AddMenuItemExternalApplicationLink("ToolMenu", "second.exe");
        }

        public readonly List<string> Started = new List<string>();
        public readonly List<string> Unhandled = new List<string>();
        protected override void ExecuteExternalApp(string externalAppFileName) { Started.Add(externalAppFileName); }
        protected override void HandleUnhandledMenuItemClick(string menuItemKey) { Unhandled.Add(menuItemKey); }
    }

    public class CaPlugInBaseTests
    {
        [Fact]
        public void EditorTableBuildsTheFirstRegistrationWithTheConstructorItsFlagsName()
        {
            var addIn = new TableAddIn();
            Assert.Equal(new[] { "Doors", "Plain" }, addIn.ObjectTypeEditors);

            ControlFrameworkType framework; string category, title;
            var withKey = (EditorByKey)addIn.GetEditorForObject("Doors", "42", ControlDisplayType.Popup, out framework, out category, out title, 3);
            Assert.Same(addIn, withKey.Plugin);
            Assert.Equal("42", withKey.ObjectKey);
            Assert.Equal(3, withKey.SecurityLevel);
            Assert.Equal("Configuration", category);
            Assert.Equal("String_Doors", title);

            var withoutKey = (EditorByKey)addIn.GetEditorForObject("Doors", "", ControlDisplayType.Popup, out framework, out category, out title, 0);
            Assert.Same(addIn, withoutKey.Plugin);
            Assert.Null(withoutKey.ObjectKey);

            var plain = (EditorByKey)addIn.GetEditorForObject("Plain", "7", ControlDisplayType.Popup, out framework, out category, out title, 0);
            Assert.Null(plain.Plugin);

            Assert.Null(addIn.GetEditorForObject("Unknown", null, ControlDisplayType.Popup, out framework, out category, out title, 0));
            Assert.Equal(ControlFrameworkType.None, framework);
            Assert.Equal(string.Empty, category);
        }

        [Fact]
        public void MenuClickGoesToTheLinkedScreenThenTheScreenKeyThenTheLastExternalAppThenTheHook()
        {
            var addIn = new TableAddIn();
            var asked = new List<string>();
            addIn.ScreenDisplayNeeded += (s, e) => asked.Add(e.ScreenKey);

            addIn.MenuItemClicked("DoorsMenu", 0);
            addIn.MenuItemClicked("Plain", 0);
            addIn.MenuItemClicked("ToolMenu", 0);
            addIn.MenuItemClicked("Other", 0);
            addIn.MenuItemClicked("", 0);

            Assert.Equal(new[] { "Doors", "Plain" }, asked);
            Assert.Equal(new[] { "second.exe" }, addIn.Started);
            Assert.Equal(new[] { "Other" }, addIn.Unhandled);
        }

        [Fact]
        public void ToolbarStatesFollowTheSecurityLevelsAndTheirAliasesMeanTheSame()
        {
            Assert.Equal(MenuItemDisplayState.Enabled, ToolbarHelper.GetMenuItemDisplayState(3));
            Assert.Equal(MenuItemDisplayState.ViewOnly, ToolbarHelper.GetMenuItemDisplayState(4));
            Assert.Equal(MenuItemDisplayState.Hide, ToolbarHelper.GetMenuItemDisplayState(2));
            Assert.Equal(MenuItemDisplayState.Disable, ToolbarHelper.GetMenuItemDisplayState(8));
            Assert.Equal(MenuItemDisplayState.Enable, ToolbarHelper.GetMenuItemDisplayState(-1));
        }
    }
}
