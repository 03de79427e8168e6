using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Configuration.Tests;
using Xunit;
using static VelriRex.Personnel.Tests.PersonnelTests;

namespace VelriRex.Personnel.Tests
{
    public class AccessGroupSlotTests
    {
        /// <summary>
        /// An existing person picked from the list of the screen opened anew, its access group slots: the first gets 1001 typed
        /// key by key, the second the group chosen by its name from the slot's list; both are stored.
        /// </summary>
        [Fact]
        public void ASlotsAccessGroupIsTypedOrChosenFromItsListAndStored()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            using (var again = new Form { Width = 1100, Height = 800 })
            {
                LiveServer.Rows("DELETE FROM BadgeAccess WHERE Badge = 9181; DELETE FROM Badge WHERE Badge = 9181; DELETE FROM Person WHERE LastName = 'Slotted'; " +
                    AccessGroupRows + "SELECT 1");
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                foreach (var box in new[] { Tuple.Create("txtLastName", "Slotted"), Tuple.Create("txtBadgeNumber", "9181") })
                {
                    Field<Control>(view, box.Item1).Text = box.Item2;
                    foreach (Binding b in Field<Control>(view, box.Item1).DataBindings) b.WriteValue();
                }
                screen.HandleButtonClick("AcceptButton");
                screen = OpenPersonnel(again);
                view = Field<PersonnelView>(screen, "pv");
                Pick(screen, "Slotted");

                var grid = TypeSlot(view, 0, "1001");
                grid.PerformAction(UltraGridAction.EnterEditMode);
                var list = (ComboBox)grid.EditingControl;
                list.SelectedIndex = list.FindStringExact("Day staff");
                grid.Rows[2].Cells["AGroupNo"].Activate();
                Assert.Equal("Day staff", grid.Rows[1].Cells["AGroupNo"].Text);
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("1:1001,2:1002", string.Join(",", LiveServer.Rows("SELECT AGSeq, AGroupNo FROM BadgeAccess WHERE Badge = 9181 AND AGroupNo <> 0 ORDER BY AGSeq")
                    .Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
            }
        }

        /// <summary>The screen chosen again from the menu while it is open (the shell loads the open screen again) still lists the persons.</summary>
        [Fact]
        public void TheOpenScreenChosenAgainFromTheMenuLoadsAgain()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                foreach (var box in new[] { Tuple.Create("txtLastName", "Reopened"), Tuple.Create("txtBadgeNumber", "9172") })
                {
                    Field<Control>(view, box.Item1).Text = box.Item2;
                    foreach (Binding b in Field<Control>(view, box.Item1).DataBindings) b.WriteValue();
                }
                screen.HandleButtonClick("AcceptButton");
                screen.LoadComplete("", null);
                screen.LoadUserSettings();
                Field<QuickSearch>(view, "quickSearch").btnQuichShowAll.PerformClick();
                Application.DoEvents();
                Assert.Contains(Field<UltraGrid>(screen, "caGrid").Rows, r => "Reopened".Equals(r.Cells["LastName"].Value));
            }
        }
    }
}
