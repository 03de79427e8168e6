using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AxEPIBUILDER;
using EPIBUILDER;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.Configuration.Tests;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.Badging3000.Tests
{
    public class BadgingTests
    {
        // The settings (CardAccess.xml) are read beside the program: here, beside the tests (Mono's setup of this domain).
        static BadgingTests()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = System.IO.Path.GetDirectoryName(typeof(BadgingTests).Assembly.Location);
        }

        static T Field<T>(BadgeDesignerView o, string name) { return (T)typeof(BadgeDesignerView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }

        static void Click(BadgeDesignerView view, string tool)
        {
            var manager = Field<UltraToolbarsManager>(view, "tbBadgeDesigner");
            typeof(UltraToolbarsManager).GetMethod("OnToolClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { new ToolClickEventArgs(manager.Tools[tool]) });
        }

        /// <summary>The designer, with its CA300 template conversion at hand.</summary>
        class Designer : BadgeDesignerView
        {
            public Designer() : base("1a2b3c4d", "Staff") { }
            public void Convert() { TempleteMigration(); }
        }

        /// <summary>The server's Template row of format 1a2b3c4d: two text objects showing CA300 fields.</summary>
        static FakeServer ServerWithTemplate()
        {
            var server = new FakeServer();
            var template = new DataTable("Template") { Columns = { "Format_ID", "Format_Name", "Format_Layout", { "templateFileID", typeof(Guid) }, { "templateFileData", typeof(byte[]) } } };
            template.Rows.Add("1a2b3c4d", "Staff", "Staff.dgn", Guid.NewGuid(), Encoding.UTF8.GetBytes("5\tk1\t100\t200\t1440\t360\t0\t[Badge.Dept]\tDept\r\n5\tk2\t100\t600\t1440\t360\t0\t[Badge.UserField3]\tUF3"));
            server.Answers["GetBadgeTemplate"] = a => new DataSet { Tables = { template } };
            server.Answers["GetBadgingFieldList"] = a => new DataSet { Tables = { new DataTable { Columns = { "FieldName" }, Rows = { { "Person.DeptID" } } } } };
            return server;
        }

        [Fact]
        public void AddIn_MenuLinksBothScreens_AndPhotoIdMenuIsDisabledWithoutBadging3000()
        {
            using (new FakeServer())
            {
                DorteLorPlugin addIn = new Badging3000AddIn();
                Assert.Contains("Key=\"PhotoIDMenu\"", addIn.MenuXML);
                foreach (string screen in addIn.ObjectTypeEditors) Assert.Contains("ScreenKey=\"" + screen + "\"", addIn.MenuXML);
                ShellMenuItemDisplayStateChangeEventArgs state = null;
                addIn.ShellMenuItemDisplayStateChanged += (s, e) => state = e;
                addIn.AllPluginsLoaded();
                Assert.Equal("PhotoIDMenu", state.MenuItemKey);
                Assert.Equal(MenuItemDisplayState.VisibleDisabled, state.DisplayState);
            }
        }

        [Fact]
        public void Designer_EditsTheServersTemplate_AndSavesItBack()
        {
            using (var server = ServerWithTemplate())
            using (var view = new BadgeDesignerView("1a2b3c4d", "Staff"))
            {
                var layout = Field<AxEPILayoutDesign>(view, "layoutDesigner");
                Assert.Equal("[Badge.Dept]", layout.Objects[0].FieldName);
                // A CA300 field: the designer asks before converting (the box is closed: not converted).
                Assert.Contains(VelriRex.Languages.LanguageLoader.GetText("String_Templete_convertion"), server.Boxes.Single());
                Assert.Contains("Person.DeptID", Field<System.Collections.Generic.List<string>>(view, "lstFeildList"));

                layout.Objects[0].Left = 300;
                Click(view, "Save");
                var saved = (DataSet)server.CallsTo("UpdateEpiBadgeTemplate").Single()[0];
                Assert.Equal("1a2b3c4d", saved.Tables[0].Rows[0]["Format_ID"]);
                Assert.StartsWith("5\tk1\t300\t200", Encoding.UTF8.GetString((byte[])saved.Tables[0].Rows[0]["templateFileData"]));
            }
        }

        [Fact]
        public void Ca300Conversion_MapsBadgeFieldsToPerson_AndMakesTheUserFieldsThatAreMissing()
        {
            using (var server = ServerWithTemplate())
            {
                server.Answers["GetResultSet"] = a => (string)a[0] == "customfields" ? new DataSet { Tables = { new DataTable { Columns = { { "UserFieldID", typeof(int) }, "UserFieldName" }, Rows = { { 1, "Dept2" } } } } } : null;
                using (var view = new Designer())
                {
                    var layout = Field<AxEPILayoutDesign>(view, "layoutDesigner");
                    layout.LayoutDisplay = (int)LayoutIndex.Back;  // the back side converts without asking
                    view.Convert();
                    Assert.Equal("Person.DeptID", layout.Objects[0].FieldName);
                    Assert.Equal("[UserFieldDef.UserField3]", layout.Objects[1].FieldName);
                    var added = (VelriRex.KnownObjects.QueryParamList)server.CallsTo("AddUserFieldDef").Single()[0];
                    Assert.Equal("UserField3", added.Single(p => p.ParamName == "UserFieldName").ParamValue);
                }
            }
        }

        [Fact]
        public void Designer_PrintIsRefusedWithoutTheEpiLicence()
        {
            using (var server = new FakeServer())
            using (var view = new BadgeDesignerView())
            {
                Click(view, "Print");
                Assert.False(EPILicense.Licensed);
                Assert.Contains(VelriRex.Languages.LanguageLoader.GetText("String_NothingToPrint"), server.Boxes.Single());
            }
        }

        [Fact]
        public void TemplateBrowser_ListsTheFormats_AndFiltersBySearchKey()
        {
            using (var server = new FakeServer())
            using (var browser = new BadgeTemplateView())
            {
                server.Answers["GetBadgeFormatLookup"] = a => new DataSet { Tables = { new DataTable { Columns = { "ValueMember", "DisplayMember" }, Rows = { { "1", "Staff" }, { "2", "Visitor" } } } } };
                browser.Show();
                var list = browser.Controls.OfType<ListBox>().Single();
                Assert.Equal(2, list.Items.Count);
                browser.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().Single().Text = "vis";
                Assert.Equal("Visitor", list.GetItemText(list.Items.Cast<object>().Single()));
            }
        }
    }
}
