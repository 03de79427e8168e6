using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Configuration.Tests;
using VelriRex.Plugin.Interface;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.Personnel.Tests
{
    public class PersonnelTests
    {
        internal static T Field<T>(object o, string name) where T : class
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static BatchModifyView OpenBatchModify()
        {
            var view = new BatchModifyView();
            view.SetupBatchModify();
            view.SecurityLevel = (int)ScreenSecurityLevel.FullAccess;
            view.Show();
            return view;
        }

        static void Check(BatchModifyView view, string box, bool value = true) { Field<UltraCheckEditor>(view, box).Checked = value; }

        static void Execute(BatchModifyView view)
        {
            Field<UltraButton>(view, "btnExecute").PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Batch modify as the personnel screen opens it, over the application server and the databases: a range of badges is
        /// created with a last name and an activation date, then modified (renamed, disabled) by that date, then deleted; a badge and person
        /// beside the range stay as they were.
        /// </summary>
        [Fact]
        public void ARangeOfBadgesIsCreatedModifiedAndDeletedInBatches()
        {
            using (new LiveServer())
            {
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT b.Badge, p.FrstName, p.LastName, b.Enabled FROM Badge b INNER JOIN Person p "
                    + "ON p.PersonID = b.PersonID WHERE b.Badge BETWEEN 9001 AND 9004 ORDER BY b.Badge").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2] + ":" + r[3]));
                Action<Action<BatchModifyView>, string> batch = (fill, to) =>
                {
                    var view = OpenBatchModify();
                    Field<Control>(view, "txtBadgeFrom").Text = "9001";
                    Field<Control>(view, "txtBadgeTo").Text = to ?? "9003";
                    fill(view);
                    Execute(view);
                    view.Close();
                };

                batch(view =>
                {
                    Field<RadioButton>(view, "rbCreateNewOnlyIgnoreExisting").Checked = true;
                    Check(view, "chkYesLastName");
                    Field<Control>(view, "txtLastName").Text = "Contractor";
                    Check(view, "chkYesEnabled");
                    Check(view, "chkEnabled");
                    Check(view, "chkYesActivationDate");
                    Field<UltraDateTimeEditor>(view, "deActivationDate").Value = new DateTime(2020, 1, 1);
                }, "9004");
                Assert.Equal("9001::Contractor:True,9002::Contractor:True,9003::Contractor:True,9004::Contractor:True", stored());
                batch(view =>
                {
                    Field<RadioButton>(view, "rbModifyExistingOnly").Checked = true;
                    Check(view, "chkYesFirstName");
                    Field<Control>(view, "txtFirstName").Text = "Modified";
                    Check(view, "chkYesEnabled");
                    Check(view, "chkEnabled", false);
                    Field<UltraDateTimeEditor>(view, "deCritActivationDate").Value = new DateTime(2020, 1, 1);
                }, null);
                Assert.Equal("9001:Modified:Contractor:False,9002:Modified:Contractor:False,9003:Modified:Contractor:False,9004::Contractor:True", stored());
                batch(view => Field<RadioButton>(view, "rbDeleteExisting").Checked = true, null);
                Assert.Equal("9004::Contractor:True", stored());
            }
        }

        /// <summary>A batch sets the categories it includes as checked and clears those included unchecked; the others stay.</summary>
        [Fact]
        public void ABatchSetsAndClearsTheBadgesCategories()
        {
            using (new LiveServer())
            {
                Action<Action<BatchModifyView>> batch = fill =>
                {
                    var view = OpenBatchModify();
                    Field<Control>(view, "txtBadgeFrom").Text = "9201";
                    Field<Control>(view, "txtBadgeTo").Text = "9202";
                    fill(view);
                    Execute(view);
                    view.Close();
                };
                batch(view =>
                {
                    Field<RadioButton>(view, "rbCreateNewOnlyIgnoreExisting").Checked = true;
                    Check(view, "chkYesLastName");
                    Field<Control>(view, "txtLastName").Text = "Visitor";
                });
                LiveServer.Rows("INSERT INTO BadgeCategories (Badge, Facility, CatNumber) SELECT Badge, Facility, n FROM Badge CROSS JOIN (VALUES (1), (2)) c(n) WHERE Badge = 9201; SELECT 1");
                batch(view =>
                {
                    Field<RadioButton>(view, "rbModifyExistingOnly").Checked = true;
                    Check(view, "chkYesCategory3");
                    Check(view, "chkCategory3");
                    Check(view, "chkYesCategory2");
                });
                Assert.Equal("9201:1,9201:3,9202:3", string.Join(",", LiveServer.Rows("SELECT Badge, CatNumber FROM BadgeCategories WHERE Badge IN (9201, 9202) ORDER BY Badge, CatNumber")
                    .Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
            }
        }

        /// <summary>A batch delete takes the badge in its range of a person with two badges, and keeps the person with the other.</summary>
        [Fact]
        public void ABatchDeleteKeepsAPersonsBadgeOutsideTheRange()
        {
            using (new LiveServer())
            {
                var view = OpenBatchModify();
                Field<Control>(view, "txtBadgeFrom").Text = "9301";
                Field<Control>(view, "txtBadgeTo").Text = "9302";
                Field<RadioButton>(view, "rbCreateNewOnlyIgnoreExisting").Checked = true;
                Check(view, "chkYesLastName");
                Field<Control>(view, "txtLastName").Text = "Twice";
                Execute(view);
                view.Close();
                LiveServer.Rows("UPDATE Badge SET PersonID = (SELECT PersonID FROM Badge WHERE Badge = 9301) WHERE Badge = 9302; SELECT 1");
                view = OpenBatchModify();
                Field<Control>(view, "txtBadgeFrom").Text = Field<Control>(view, "txtBadgeTo").Text = "9302";
                Field<RadioButton>(view, "rbDeleteExisting").Checked = true;
                Execute(view);
                view.Close();
                Assert.Equal("9301:Twice", string.Join(",", LiveServer.Rows("SELECT b.Badge, p.LastName FROM Badge b LEFT JOIN Person p ON p.PersonID = b.PersonID "
                    + "WHERE b.Badge IN (9301, 9302) ORDER BY b.Badge").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
            }
        }

        [Theory]
        [InlineData("", "chkYesLastName", "BatchModifyView_BadgeRangeMissing")]
        [InlineData("20", "", "BatchModifyView_NoInclude")]
        [InlineData("20", "chkYesLastName", "BatchModifyView_BlankLastName")]
        [InlineData("20", "criteria", "BatchModifyView_NoCriteriaForNewOnly")]
        [InlineData("20", "twice", "BatchModifyView_DuplicateAccessGroup")]
        public void ABatchThatBreaksARuleOfTheDialogIsNotSent(string to, string what, string message)
        {
            using (var live = new LiveServer())
            {
            var view = OpenBatchModify();
            Field<Control>(view, "txtBadgeFrom").Text = "10";
            Field<Control>(view, "txtBadgeTo").Text = to;
            if (what == "chkYesLastName") Check(view, what);
            if (what == "criteria")
            {
                Field<RadioButton>(view, "rbCreateNewOnlyIgnoreExisting").Checked = true;
                Check(view, "chkYesTrack");
                Field<UltraComboEditor>(view, "cboCritEnabled").Value = 0;
            }
            if (what == "twice")
                foreach (string n in new[] { "1", "5" })
                {
                    Check(view, "chkYesAccessGroup" + n);
                    Field<UltraComboEditor>(view, "cboAccessGroup" + n).Items.Add(3, "Staff");
                    Field<UltraComboEditor>(view, "cboAccessGroup" + n).Value = 3;
                }

            Execute(view);

            Assert.Equal(LanguageLoader.GetText(message), live.Boxes.Single().Trim());
            Assert.Equal(0, LiveServer.Rows("SELECT COUNT(*) FROM Badge WHERE Badge BETWEEN 10 AND 20").Rows[0][0]);
            view.Close();
            }
        }

        [Fact]
        public void TheRowsFollowTheOperatorsLevelTheirIncludeBoxesAndTheWayOfHandlingAndDeleteSendsOnlyTheRange()
        {
            using (var live = new LiveServer())
            {
            var view = OpenBatchModify();
            view.SecurityLevel = (int)ScreenSecurityLevel.ReadOnly;
            Assert.False(Field<Control>(view, "btnExecute").Enabled);
            view.SecurityLevel = (int)ScreenSecurityLevel.EditOnly;
            Assert.False(Field<Control>(view, "txtLastName").Enabled);
            Check(view, "chkYesLastName");
            Assert.True(Field<Control>(view, "txtLastName").Enabled);
            // An expired badge can't be set enabled.
            Check(view, "chkYesExpirationDate");
            Field<UltraDateTimeEditor>(view, "deExpirationDate").Value = DateTime.Now.AddDays(-1);
            Check(view, "chkEnabled");
            Assert.False(Field<UltraCheckEditor>(view, "chkEnabled").Checked);
            // Include on the general tab takes every row of the tab, then none.
            Field<UltraButton>(view, "btnInclude1").PerformClick();
            Assert.True(Field<UltraCheckEditor>(view, "chkYesTrack").Checked && Field<UltraCheckEditor>(view, "chkYesLastName").Checked);
            Assert.False(Field<UltraCheckEditor>(view, "chkYesAccessGroup1").Checked);
            Field<UltraButton>(view, "btnInclude1").PerformClick();
            Assert.False(Field<UltraCheckEditor>(view, "chkYesTrack").Checked);
            Field<RadioButton>(view, "rbCreateNewOnlyIgnoreExisting").Checked = true;
            Assert.False(Field<Control>(view, "cboCritEnabled").Enabled);
            Field<RadioButton>(view, "rbDeleteExisting").Checked = true;
            Assert.False(Field<Control>(view, "chkYesLastName").Enabled);
            Check(view, "chkYesLastName");
            Field<Control>(view, "txtBadgeFrom").Text = Field<Control>(view, "txtBadgeTo").Text = "44";

            Execute(view);

            Assert.Equal(LanguageLoader.GetText("BatchModifyView_NoMatchingCriteria"), live.Boxes.Last().Trim());
            Assert.Equal("", view.GetBadgeRangeString);
            view.Close();
            }
        }

        /// <summary>
        /// The personnel screen as the shell opens it over the application server and the databases: a person is added with a
        /// badge, renamed and deleted; without a last name it gets the screen's own message and is not saved.
        /// </summary>
        [Fact]
        public void APersonIsAddedRenamedAndDeletedAndNotSavedWithoutALastName()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var addIn = new PersonnelAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var screen = (SplitPersonnelView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                screen.Dock = DockStyle.Fill;
                form.Controls.Add(screen);
                form.Show();
                screen.LoadComplete("", null);
                var view = Field<PersonnelView>(screen, "pv");
                Action<string, string> type = (box, text) =>
                {
                    Field<Control>(view, box).Text = text;
                    foreach (Binding b in Field<Control>(view, box).DataBindings) b.WriteValue();
                };
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT p.FrstName, p.LastName, COUNT(b.Badge) FROM Person p LEFT JOIN Badge b ON b.PersonID = p.PersonID "
                    + "WHERE p.LastName = 'Smith' GROUP BY p.FrstName, p.LastName").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + ":" + r[2]));

                screen.HandleButtonClick("btnNew");
                type("txtFirstName", "Ann");
                type("txtBadgeNumber", "9101");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("", stored());
                type("txtLastName", "Smith");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("Ann Smith:1", stored());
                type("txtFirstName", "Anne");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("Anne Smith:1", stored());
                screen.HandleButtonClick("btnDelete");
                Assert.Equal("", stored());
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains("Last Name " + LanguageLoader.GetText("String_IsRequired")));
            }
        }

        /// <summary>After a person with a badge is saved, the screen shows the stored badge number in its box.</summary>
        [Fact]
        public void TheSavedBadgeNumberIsShownInItsBox()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var addIn = new PersonnelAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var screen = (SplitPersonnelView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                screen.Dock = DockStyle.Fill;
                form.Controls.Add(screen);
                form.Show();
                screen.LoadComplete("", null);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                foreach (var box in new[] { "txtLastName", "txtBadgeNumber" })
                {
                    Field<Control>(view, box).Text = box == "txtLastName" ? "Shown" : "9102";
                    foreach (Binding b in Field<Control>(view, box).DataBindings) b.WriteValue();
                }
                screen.HandleButtonClick("AcceptButton");
                Application.DoEvents();
                try
                {
                    Assert.Equal(1, LiveServer.Rows("SELECT COUNT(*) FROM Badge WHERE Badge = 9102").Rows[0][0]);
                    Assert.Equal("9102", Field<Control>(view, "txtBadgeNumber").Text);
                }
                finally { screen.HandleButtonClick("btnDelete"); }
            }
        }

        internal static SplitPersonnelView OpenPersonnel(Form form)
        {
            var addIn = new PersonnelAddIn();
            string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
            var screen = (SplitPersonnelView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
            screen.Dock = DockStyle.Fill;
            form.Controls.Add(screen);
            form.Show();
            screen.LoadComplete("", null);
            return screen;
        }

        /// <summary>The person of that last name picked from the screen's list of all persons, as an operator picks it.</summary>
        internal static void Pick(SplitPersonnelView screen, string lastName)
        {
            Field<QuickSearch>(Field<PersonnelView>(screen, "pv"), "quickSearch").btnQuichShowAll.PerformClick();
            Application.DoEvents();
            var person = Field<UltraGrid>(screen, "caGrid").Rows.Single(r => lastName.Equals(r.Cells["LastName"].Value));
            person.Selected = true;
            person.Activate();
            Application.DoEvents();
        }

        /// <summary>Access groups 1001 (Night staff) and 1002 (Day staff), in the administrator's partition.</summary>
        internal const string AccessGroupRows =
            "INSERT INTO MAccGrp (AgrpNo, Description, caObjectID) SELECT 1001, 'Night staff', '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E1001' WHERE NOT EXISTS (SELECT 1 FROM MAccGrp WHERE AgrpNo = 1001); " +
            "INSERT INTO MAccGrp (AgrpNo, Description, caObjectID) SELECT 1002, 'Day staff', '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E1002' WHERE NOT EXISTS (SELECT 1 FROM MAccGrp WHERE AgrpNo = 1002); " +
            "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT caObjectID, '" + Constants.ADMIN_PARTITION_ID + "' FROM MAccGrp WHERE AgrpNo IN (1001, 1002) " +
            "AND caObjectID NOT IN (SELECT caObjectID FROM devicepartitions); ";

        /// <summary>
        /// An access group typed key by key into a slot of the person's access groups (their tab brought to the front), as an operator
        /// types it; the next slot is then entered. Returns the grid of the slots.
        /// </summary>
        internal static UltraGrid TypeSlot(PersonnelView view, int slot, string group)
        {
            for (Control c = Field<Control>(view, "tpAccessGroupsDet"); c != null; c = c.Parent) if (c is Infragistics.Win.UltraWinTabControl.UltraTabPageControl page) page.Tab.Selected = true;
            var grid = Field<UltraGrid>(view, "grdAccessGroups");
            grid.Focus();
            grid.Rows[slot].Cells["AGroupNo"].Activate();
            grid.PerformAction(UltraGridAction.EnterEditMode);
            for (int i = 1; i <= group.Length; i++) grid.EditingControl.Text = group.Substring(0, i);
            grid.Rows[slot + 1].Cells["AGroupNo"].Activate();
            return grid;
        }

        /// <summary>
        /// Typed as an operator types: the box gets the focus, its text changes (a number box's in its text box), the focus goes on
        /// to the next box.
        /// </summary>
        internal static void Type(PersonnelView view, string box, string text, string next)
        {
            Control typed = Field<Control>(view, box);
            typed.Focus();
            if (typed is UpDownBase)
                for (int i = 1; i <= text.Length; i++) typed.Controls.OfType<TextBox>().Single().Text = text.Substring(0, i);
            else
                typed.Text = text;
            Field<Control>(view, next).Focus();
        }

        /// <summary>Keyed as an operator types: each key goes to the control that has the focus when it is pressed.</summary>
        internal static void Keys(Control window, string text)
        {
            Func<Control, Control> focused = null;
            focused = c => c.Focused ? c : c.Controls.Cast<Control>().Select(focused).FirstOrDefault(f => f != null);
            var press = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char key in text)
            {
                Control to = focused(window);
                if (to != null) press.Invoke(to, new object[] { Message.Create(to.Handle, 0x0102 /* WM_CHAR */, (IntPtr)key, IntPtr.Zero) });
                Application.DoEvents();
            }
        }

        /// <summary>
        /// A new person typed after another was saved keeps its own boxes: its first name brings back no last name of the person
        /// shown before, and it is saved with its own.
        /// </summary>
        [Fact]
        public void ANewPersonAfterAnotherTakesNothingOfThePersonShownBefore()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtLastName", "Jones", "txtFirstName");
                Type(view, "txtBadgeNumber", "9111", "txtLastName");
                screen.HandleButtonClick("AcceptButton");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtFirstName", "Ann", "txtBadgeNumber");
                Assert.Equal("", Field<Control>(view, "txtLastName").Text);
                Type(view, "txtLastName", "Smith", "txtBadgeNumber");
                Type(view, "txtBadgeNumber", "9112", "txtFirstName");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal(":Jones:9111,Ann:Smith:9112", string.Join(",", LiveServer.Rows("SELECT p.FrstName, p.LastName, b.Badge FROM Person p "
                    + "INNER JOIN Badge b ON b.PersonID = p.PersonID WHERE b.Badge IN (9111, 9112) ORDER BY b.Badge").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2])));
            }
        }

        /// <summary>A facility typed for a new person and left by a click into another box is saved with the person.</summary>
        [Fact]
        public void AFacilityTypedForANewPersonIsSavedAfterItsBoxIsLeft()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtBadgeNumber", "9161", "seFacility");
                Type(view, "seFacility", "11", "txtLastName");
                Type(view, "txtLastName", "Sited", "txtFirstName");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("9161:11", string.Join(",", LiveServer.Rows("SELECT Badge, Facility FROM Badge WHERE Badge = 9161").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
            }
        }

        /// <summary>A new person given the badge number and facility of another person is refused with the screen's message.</summary>
        [Fact]
        public void ANewPersonWithABadgeInUseIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                foreach (string name in new[] { "Holder", "Second" })
                {
                    screen.HandleButtonClick("btnNew");
                    Type(view, "txtBadgeNumber", "9171", "seFacility");
                    Type(view, "seFacility", "12", "txtLastName");
                    Type(view, "txtLastName", name, "txtFirstName");
                    screen.HandleButtonClick("AcceptButton");
                }
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("PersonnelView_BadgeExists")));
                Assert.Equal("Holder:12", string.Join(",", LiveServer.Rows("SELECT p.LastName, b.Facility FROM Person p INNER JOIN Badge b ON b.PersonID = p.PersonID "
                    + "WHERE b.Badge = 9171").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
            }
        }

        /// <summary>
        /// The list of the personnel screen: Show All lists every person, also once the first of them is loaded; the quick search by
        /// badge number finds the badge's person.
        /// </summary>
        [Fact]
        public void ShowAllListsEveryPersonAndTheQuickSearchByBadgeNumberFindsItsPerson()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                foreach (var person in new[] { new[] { "Able", "9121" }, new[] { "Baker", "9122" } })
                {
                    screen.HandleButtonClick("btnNew");
                    Type(view, "txtLastName", person[0], "txtBadgeNumber");
                    Type(view, "txtBadgeNumber", person[1], "txtLastName");
                    screen.HandleButtonClick("AcceptButton");
                }
                var quickSearch = Field<QuickSearch>(view, "quickSearch");
                var grid = Field<UltraGrid>(screen, "caGrid");
                int persons = Convert.ToInt32(LiveServer.Rows("SELECT COUNT(*) FROM Person").Rows[0][0]);

                quickSearch.btnQuichShowAll.PerformClick();
                Application.DoEvents();
                Assert.Equal(persons, grid.Rows.Count);

                foreach (DataRow row in Field<DataTable>(quickSearch, "_dtQuickSearch").Rows)
                    if (Convert.ToInt32(row["SearchType"]) == (int)PersonnelSearchType.Badge)
                        row["Values"] = "9122";
                quickSearch.btnQuickSearch.PerformClick();
                Application.DoEvents();
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Baker", Field<Control>(view, "txtLastName").Text);
            }
        }

        /// <summary>
        /// A new person saved with a badge: the list shows the person that the saved badge number finds, the badge grid of the
        /// person lists that badge once.
        /// </summary>
        [Fact]
        public void ASavedNewPersonIsListedByItsBadgeAndItsBadgeOnce()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtLastName", "Once", "txtBadgeNumber");
                Type(view, "txtBadgeNumber", "9141", "txtLastName");
                screen.HandleButtonClick("AcceptButton");
                var list = Field<UltraGrid>(screen, "caGrid");
                Assert.Equal(new object[] { "Once" }, list.Rows.Select(r => r.Cells["LastName"].Value).ToArray());
                Assert.Equal(new object[] { 9141L }, Field<UltraGrid>(view, "caGrid").Rows.Select(r => r.Cells["Badge"].Value).ToArray());
            }
        }

        /// <summary>
        /// A person chosen from the list, renamed and saved: the list keeps every person with the saved one selected and renamed,
        /// the badge grid keeps the person's badge; Delete then removes the person from the database and from the list.
        /// </summary>
        [Fact]
        public void AnEditedPersonStaysListedAmongTheOthersAndIsThenDeleted()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                foreach (var person in new[] { new[] { "Edited", "9151" }, new[] { "Kept", "9152" } })
                {
                    screen.HandleButtonClick("btnNew");
                    Type(view, "txtLastName", person[0], "txtBadgeNumber");
                    Type(view, "txtBadgeNumber", person[1], "txtLastName");
                    screen.HandleButtonClick("AcceptButton");
                }
                Pick(screen, "Edited");
                var list = Field<UltraGrid>(screen, "caGrid");
                int persons = list.Rows.Count;
                Type(view, "txtFirstName", "Ed", "txtLastName");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal(persons, list.Rows.Count);
                Assert.Equal("Ed", list.ActiveRow.Cells["FrstName"].Value);
                Assert.Equal(new object[] { 9151L }, Field<UltraGrid>(view, "caGrid").Rows.Select(r => r.Cells["Badge"].Value).ToArray());

                screen.HandleButtonClick("btnDelete");
                Assert.Equal(0, LiveServer.Rows("SELECT COUNT(*) FROM Person WHERE LastName = 'Edited'").Rows[0][0]);
                Assert.Equal(persons - 1, list.Rows.Count);
                Assert.DoesNotContain(list.Rows, r => "Edited".Equals(r.Cells["LastName"].Value));
            }
        }

        /// <summary>
        /// Cancel of a new person: with no person listed (a quick search that found none) the screen is left empty and
        /// disabled; after a person was shown, that person and badge come back.
        /// </summary>
        [Fact]
        public void ACancelledNewPersonLeavesTheScreenEmptyOrShowsThePersonShownBefore()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                var quickSearch = Field<QuickSearch>(view, "quickSearch");
                foreach (DataRow row in Field<DataTable>(quickSearch, "_dtQuickSearch").Rows)
                    if (Convert.ToInt32(row["SearchType"]) == (int)PersonnelSearchType.Badge)
                        row["Values"] = "9139";
                quickSearch.btnQuickSearch.PerformClick();
                Application.DoEvents();
                screen.HandleButtonClick("btnNew");
                Type(view, "txtLastName", "Dropped", "txtBadgeNumber");
                screen.HandleButtonClick("CancelButton");
                Assert.Equal("", Field<Control>(view, "txtLastName").Text);
                Assert.False(Field<Control>(view, "txtLastName").Enabled);

                screen.HandleButtonClick("btnNew");
                Type(view, "txtLastName", "Shown", "txtBadgeNumber");
                Type(view, "txtBadgeNumber", "9131", "txtLastName");
                screen.HandleButtonClick("AcceptButton");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtBadgeNumber", "9132", "txtLastName");
                screen.HandleButtonClick("CancelButton");
                Assert.Equal("Shown 9131", Field<Control>(view, "txtLastName").Text + " " + Field<Control>(view, "txtBadgeNumber").Text);
            }
        }

        /// <summary>
        /// A new person cancelled with the focus in its last name box, on an empty list: the next new person opens without the
        /// last-name message (the disabled box gave up the focus).
        /// </summary>
        [Fact]
        public void ANewPersonAfterACancelledOneOnAnEmptyListOpensWithoutAMessage()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                var quickSearch = Field<QuickSearch>(view, "quickSearch");
                foreach (DataRow row in Field<DataTable>(quickSearch, "_dtQuickSearch").Rows)
                    if (Convert.ToInt32(row["SearchType"]) == (int)PersonnelSearchType.Badge)
                        row["Values"] = "9149";
                quickSearch.btnQuickSearch.PerformClick();
                Application.DoEvents();
                screen.HandleButtonClick("btnNew");
                Type(view, "txtBadgeNumber", "9142", "txtLastName");
                screen.HandleButtonClick("CancelButton");
                live.Boxes.Clear();
                screen.HandleButtonClick("btnNew");
                Application.DoEvents();
                Assert.Empty(live.Boxes);
            }
        }

        [Fact]
        public void TheMobileCredentialNamesTheBadgeAndTheChosenLocksAndAFailedMailIsReported()
        {
            var readers = new DataTable();
            readers.Columns.Add("LockId");
            readers.Columns.Add("IsSelected", typeof(bool));
            readers.Rows.Add("L1", true);
            readers.Rows.Add("L2", false);
            string credential, pin, err = null;

            Assert.Equal(0, MobileCrendenttial.SendPhoneCredential(77, "", readers, MobileCredentialType.QRCode, out credential, "", "", "", "", "", 0, "", "", ref err, "p1", out pin, "Ann"));
            Assert.Equal("Badge=77;Person=p1;Name=Ann;Locks=L1", credential);
            Assert.Equal(120, MobileCrendenttial.GetQRCodeImage(credential, 120).Width);
            Assert.Equal(5, MobileCrendenttial.SendPhoneCredential(77, "", readers, MobileCredentialType.Email, out credential, "", "a@b.c", "", "127.0.0.1", "x@y.z", 1, "pw", "", ref err, "p1", out pin, "Ann"));
            Assert.False(string.IsNullOrEmpty(err));
        }
    }
}
