using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;
using Xunit;
using static VelriRex.Personnel.Tests.PersonnelTests;

namespace VelriRex.Personnel.Tests
{
    public class ReopenAndSaveTests
    {
        static string Stored(string where) => string.Join(",", LiveServer.Rows("SELECT p.FrstName, p.LastName, b.Badge FROM Person p INNER JOIN Badge b "
            + "ON b.PersonID = p.PersonID WHERE " + where + " ORDER BY b.Badge").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2]));

        static void AddPerson(SplitPersonnelView screen, string lastName, string badge)
        {
            var view = Field<PersonnelView>(screen, "pv");
            screen.HandleButtonClick("btnNew");
            Type(view, "txtLastName", lastName, "txtBadgeNumber");
            Type(view, "txtBadgeNumber", badge, "txtLastName");
            screen.HandleButtonClick("AcceptButton");
        }

        /// <summary>The screen chosen from the menu three times (as the shell loads it again) shows its selected person; the person then picked from the list is edited and saved.</summary>
        [Fact]
        public void TheScreenChosenAgainShowsTheSelectedPersonAndSavesAnEdit()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                AddPerson(screen, "Reloaded", "9231");
                for (int i = 0; i < 2; i++)
                {
                    screen.LoadComplete("", null);
                    screen.LoadUserSettings();
                    Application.DoEvents();
                    Assert.Equal(Field<UltraGrid>(screen, "caGrid").ActiveRow.Cells["LastName"].Value, Field<Control>(view, "txtLastName").Text);
                    Assert.Equal(MenuItemDisplayState.Disabled, screen.SaveButtonState);
                }
                Pick(screen, "Reloaded");
                Type(view, "txtFirstName", "Ree", "txtLastName");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("Ree:Reloaded:9231", Stored("b.Badge = 9231"));
            }
        }

        /// <summary>A badge number in use typed and saved with the focus kept in its box is refused; both persons keep their badges.</summary>
        [Fact]
        public void ABadgeNumberInUseSavedWithTheFocusInItsBoxIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                AddPerson(screen, "Kept", "9232");
                AddPerson(screen, "Focused", "9233");
                live.Boxes.Clear();
                Field<Control>(view, "txtBadgeNumber").Focus();
                Field<Control>(view, "txtBadgeNumber").Text = "9232";
                screen.HandleButtonClick("AcceptButton");
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("PersonnelView_BadgeExists")));
                Assert.Equal(":Kept:9232,:Focused:9233", Stored("b.Badge IN (9232, 9233)"));
            }
        }

        /// <summary>
        /// An access group typed whole into a slot of an existing person and saved: the screen is out of edit and lists every slot;
        /// a group typed into the next slot is then saved too.
        /// </summary>
        [Fact]
        public void AfterATypedSlotIsSavedTheScreenLeavesEditWithItsSlots()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            using (var again = new Form { Width = 1100, Height = 800 })
            {
                LiveServer.Rows(AccessGroupRows + "SELECT 1");
                AddPerson(OpenPersonnel(form), "Typed", "9234");
                var screen = OpenPersonnel(again);
                var view = Field<PersonnelView>(screen, "pv");
                Pick(screen, "Typed");
                var grid = Field<UltraGrid>(view, "grdAccessGroups");
                int slots = grid.Rows.Count;
                foreach (int slot in new[] { 0, 1 })
                {
                    TypeSlot(view, slot, (1001 + slot).ToString());
                    screen.HandleButtonClick("AcceptButton");
                    Application.DoEvents();
                    Assert.Equal(MenuItemDisplayState.Disabled, screen.SaveButtonState);
                    Assert.Equal(slots, grid.Rows.Count);
                }
                Assert.Equal("1:1001,2:1002", string.Join(",", LiveServer.Rows("SELECT AGSeq, AGroupNo FROM BadgeAccess WHERE Badge = 9234 AND AGroupNo <> 0 ORDER BY AGSeq")
                    .Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
            }
        }
    }
}
