using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AxEPIBUILDER;
using EPIBUILDER;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.Badging3000.Tests
{
    public class BadgingTests
    {
        static T Field<T>(BadgeDesignerView o, string name) { return (T)typeof(BadgeDesignerView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }

        static void Click(BadgeDesignerView view, string tool)
        {
            var manager = Field<UltraToolbarsManager>(view, "tbBadgeDesigner");
            typeof(UltraToolbarsManager).GetMethod("OnToolClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { new ToolClickEventArgs(manager.Tools[tool]) });
        }

        /// <summary>The badge templates of the database whose names end so.</summary>
        static string Stored(string end)
        {
            return string.Join(",", LiveServer.Rows("SELECT Format_Name FROM Template WHERE Format_Name LIKE '%" + end + "' ORDER BY Format_Name").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        /// <summary>
        /// The designer and the template browser as the add-in opens them, over the application server and the databases: a
        /// template with a rectangle is saved under a name, one more is refused the name already taken (the designer's own
        /// message) and saved under another, the first one's rectangle is moved and saved, the browser lists and finds them
        /// and deletes one.
        /// </summary>
        [Fact]
        public void ATemplateIsDesignedEditedListedAndDeletedAndATakenNameIsRefused()
        {
            using (var live = new LiveServer())
            using (var namer = new Timer { Interval = 100 })
            {
                // The name dialog answered as the operator types each name and presses OK.
                var names = new Queue<string>(new[] { "Staff Card", "Staff Card", "Visitor Card" });
                namer.Tick += (s, e) =>
                {
                    foreach (BadgeFormatNameDialog dialog in Application.OpenForms.OfType<BadgeFormatNameDialog>().Where(d => d.Visible).ToList())
                    {
                        dialog.Controls.OfType<TextBox>().Single().Text = names.Dequeue();
                        dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
                    }
                };
                namer.Start();

                using (var designer = new BadgeDesignerView(false))
                {
                    designer.Show();
                    Click(designer, "Rectangle");
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Field<AxEPILayoutDesign>(designer, "layoutDesigner"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0) });
                    Click(designer, "Save");
                }
                Assert.Equal("Staff Card", Stored("Card"));
                using (var designer = new BadgeDesignerView(false))
                {
                    designer.Show();
                    Click(designer, "Save");
                }
                Assert.Equal("Staff Card,Visitor Card", Stored("Card"));
                string staff = (string)LiveServer.Rows("SELECT Format_ID FROM Template WHERE Format_Name = 'Staff Card'").Rows[0][0];
                using (var designer = new BadgeDesignerView(staff, "Staff Card"))
                {
                    designer.Show();
                    Field<AxEPILayoutDesign>(designer, "layoutDesigner").Objects[0].Left = 3000;
                    Click(designer, "Save");
                }
                Assert.Contains("\t3000\t", Encoding.UTF8.GetString((byte[])ClientData.GetBadgeTemplate(staff).Tables[0].Rows[0]["templateFileData"]));

                using (var browser = new BadgeTemplateView())
                {
                    browser.Show();
                    var list = browser.Controls.OfType<ListBox>().Single();
                    browser.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().Single().Text = "visitor c";
                    Assert.Equal("Visitor Card", list.GetItemText(list.Items.Cast<object>().Single()));
                    list.SelectedIndex = 0;
                    browser.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == LanguageLoader.GetText("String_Delete")).PerformClick();
                }
                Assert.Equal("Staff Card", Stored("Card"));
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains("Staff Card " + LanguageLoader.GetText("BadgeDesignerView_AlreadyExists")));
            }
        }

        /// <summary>
        /// The badging screen of a person's badge (008, as the personnel screen holds it) over the application server and the
        /// databases: the templates are listed when the list is opened, the one chosen is kept with the badge and shown again.
        /// </summary>
        [Fact]
        public void TheBadgingScreenGivesAPersonsBadgeTheTemplateChosen()
        {
            using (new LiveServer())
            using (var form = new Form())
            {
                var template = new DataTable("Template") { Columns = { "Format_ID", "Format_Name", "Format_Layout", { "templateFileID", typeof(Guid) }, { "templateFileData", typeof(byte[]) } } };
                template.Rows.Add("b3000aaa", "Guest Pass", "Guest Pass.dgn", Guid.NewGuid(), new byte[0]);
                ClientData.UpdateEpiBadgeTemplate(new DataSet { Tables = { template } });
                Guid person = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Person (PersonID, caObjectID, LastName) VALUES ('" + person + "', '" + person + "', 'Guest') "
                    + "INSERT INTO Badge (Badge, Facility, PersonID, caObjectId) VALUES (9301, 0, '" + person + "', NEWID()) SELECT 1");
                Func<Badging.Badging3000.Badging3000View> open = () =>
                {
                    var badging = new Badging.Badging3000.Badging3000View { PersonID = person, Badge = 9301, Facility = 0 };
                    form.Controls.Clear();
                    form.Controls.Add(badging);
                    form.Show();
                    badging.LoadData(person);
                    return badging;
                };

                var view = open();
                var list = view.Controls.Find("cmbBadgeType", true).OfType<Infragistics.Win.UltraWinEditors.UltraComboEditor>().Single();
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                view.BadgeFormatID = "b3000aaa";
                Assert.Equal("Guest Pass", list.Text);
                view.UpdatePhoto();
                Assert.Equal("b3000aaa", LiveServer.Rows("SELECT FormatID FROM Badge WHERE Badge = 9301").Rows[0][0]);
                Assert.Equal("b3000aaa", open().BadgeFormatID);
            }
        }

        [Fact]
        public void AddIn_MenuLinksBothScreens_AndPhotoIdMenuIsDisabledWithoutBadging3000()
        {
            using (new LiveServer())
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

        /// <summary>A CA300 template opened in the designer: asked, and answered Yes, it is converted (its Badge fields to Person's, its
        /// user fields to this system's, which has one of its own here, the missing one made).</summary>
        [Fact]
        public void Ca300Conversion_MapsBadgeFieldsToPerson_AndMakesTheUserFieldsThatAreMissing()
        {
            using (var live = new LiveServer())
            {
                var template = new DataTable("Template") { Columns = { "Format_ID", "Format_Name", "Format_Layout", { "templateFileID", typeof(Guid) }, { "templateFileData", typeof(byte[]) } } };
                template.Rows.Add("ca300aaa", "Legacy", "Legacy.dgn", Guid.NewGuid(), Encoding.UTF8.GetBytes("5\tk1\t100\t200\t1440\t360\t0\t[Badge.Dept]\tDept\r\n5\tk2\t100\t600\t1440\t360\t0\t[Badge.UserField3]\tUF3"));
                Assert.Equal("", ClientData.UpdateEpiBadgeTemplate(new DataSet { Tables = { template } }) ?? "");
                LiveServer.Rows("IF NOT EXISTS (SELECT 1 FROM UserFieldDef WHERE UserFieldID = 1) INSERT INTO UserFieldDef (UserFieldID, UserFieldName, UserFieldTabId, UserFieldType, UserFieldLength) VALUES (1, 'Dept2', 1, 0, 32) SELECT 1");
                using (var view = new BadgeDesignerView("ca300aaa", "Legacy"))
                {
                    var layout = Field<AxEPILayoutDesign>(view, "layoutDesigner");
                    Application.DoEvents();
                    Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("String_Templete_convertion")));
                    layout.LayoutDisplay = (int)LayoutIndex.Front;
                    Assert.Equal(new[] { "Person.DeptID", "[UserFieldDef.UserField3]" }, Enumerable.Range(0, layout.Objects.Count).Select(i => layout.Objects[i].FieldName));
                    Assert.Equal(1, LiveServer.Rows("SELECT COUNT(*) FROM UserFieldDef WHERE UserFieldName = 'UserField3'").Rows[0][0]);
                }
            }
        }

        /// <summary>A CA300 template's dynamic texts converted: a location field, two badge parts joined, and a user field, whose
        /// field name takes the reference while the object keeps its own text.</summary>
        [Fact]
        public void Ca300Conversion_MapsLocationAndJoinedPartsAndKeepsADynamicTextsBinding()
        {
            using (new LiveServer())
            {
                var template = new DataTable("Template") { Columns = { "Format_ID", "Format_Name", "Format_Layout", { "templateFileID", typeof(Guid) }, { "templateFileData", typeof(byte[]) } } };
                template.Rows.Add("ca300bbb", "Legacy2", "Legacy2.dgn", Guid.NewGuid(), Encoding.UTF8.GetBytes("7\tk1\t100\t200\t1440\t360\t0\t[Badge.Location]\tWhere\r\n"
                    + "7\tk2\t100\t600\t1440\t360\t0\t[Badge.FrstName]+[Badge.LastName]\tName\r\n7\tk3\t100\t1000\t1440\t360\t0\t[Badge.UserField3]\tUF3"));
                Assert.Equal("", ClientData.UpdateEpiBadgeTemplate(new DataSet { Tables = { template } }) ?? "");
                using (var view = new BadgeDesignerView("ca300bbb", "Legacy2"))
                {
                    var layout = Field<AxEPILayoutDesign>(view, "layoutDesigner");
                    Application.DoEvents();
                    layout.LayoutDisplay = (int)LayoutIndex.Front;
                    Assert.Equal(new[] { "Person.LocationID|Person.LocationID", "Person.FrstName+Person.LastName|Person.FrstName+Person.LastName", "[UserFieldDef.UserField3]|UF3" },
                        Enumerable.Range(0, layout.Objects.Count).Select(i => layout.Objects[i].FieldName + "|" + layout.Objects[i].Text));
                }
            }
        }

        [Theory]
        [InlineData("To Narrowest", 1200, 1200, 500, 900)]
        [InlineData("To Widest", 3000, 3000, 500, 900)]
        [InlineData("To Tallest", 3000, 1200, 900, 900)]
        [InlineData("To Shortest", 3000, 1200, 500, 500)]
        public void Designer_MakeSameSizeGivesTheSelectedObjectsTheChosenObjectsSize(string tool, int width0, int width1, int height0, int height1)
        {
            using (new LiveServer())
            using (var view = new BadgeDesignerView())
            {
                view.Show();
                var layout = Field<AxEPILayoutDesign>(view, "layoutDesigner");
                foreach (int width in new[] { 3000, 1200 })
                {
                    Click(view, "Rectangle");
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(layout, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20 + width / 100, 20, 0) });
                    layout.Objects[layout.Objects.Count - 1].Width = width;
                    layout.Objects[layout.Objects.Count - 1].Height = width == 3000 ? 500 : 900;
                }
                layout.SelectObject(layout.Objects[0], true);
                Click(view, tool);
                Assert.Equal(new[] { width0, width1 }, Enumerable.Range(0, layout.Objects.Count).Select(i => layout.Objects[i].Width));
                Assert.Equal(new[] { height0, height1 }, Enumerable.Range(0, layout.Objects.Count).Select(i => layout.Objects[i].Height));
            }
        }

        [Fact]
        public void Designer_PrintIsRefusedWithoutTheEpiLicence()
        {
            using (var live = new LiveServer())
            using (var view = new BadgeDesignerView())
            {
                Click(view, "Print");
                Assert.False(EPILicense.Licensed);
                Application.DoEvents();
                Assert.Contains(LanguageLoader.GetText("String_NothingToPrint"), live.Boxes.Single());
            }
        }
    }
}
