using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Xunit;
using static VelriRex.Personnel.Tests.PersonnelTests;

namespace VelriRex.Personnel.Tests
{
    public class BadgeRecordTests
    {
        static string Stored(string sql) => string.Join(",", LiveServer.Rows(sql).Rows.Cast<DataRow>().Select(r => string.Join(":", r.ItemArray)));

        /// <summary>
        /// A person with access group 1001 typed into a slot is deleted: its access group rows leave with it, and a new person given
        /// its badge number starts with none.
        /// </summary>
        [Fact]
        public void ADeletedPersonsAccessGroupsLeaveWithIt()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            using (var again = new Form { Width = 1100, Height = 800 })
            {
                LiveServer.Rows("INSERT INTO MAccGrp (AgrpNo, Description, caObjectID) SELECT 1001, 'Night staff', '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E1001' WHERE NOT EXISTS (SELECT 1 FROM MAccGrp WHERE AgrpNo = 1001); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT caObjectID, '" + Constants.ADMIN_PARTITION_ID + "' FROM MAccGrp WHERE AgrpNo = 1001 " +
                    "AND caObjectID NOT IN (SELECT caObjectID FROM devicepartitions); SELECT 1");
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtBadgeNumber", "9501", "txtLastName");
                Type(view, "txtLastName", "Leaver", "txtFirstName");
                screen.HandleButtonClick("AcceptButton");
                screen = OpenPersonnel(again);
                view = Field<PersonnelView>(screen, "pv");
                Pick(screen, "Leaver");
                for (Control c = Field<Control>(view, "tpAccessGroupsDet"); c != null; c = c.Parent) if (c is UltraTabPageControl page) page.Tab.Selected = true;
                var grid = Field<UltraGrid>(view, "grdAccessGroups");
                grid.Focus();
                grid.Rows[0].Cells["AGroupNo"].Activate();
                grid.PerformAction(UltraGridAction.EnterEditMode);
                for (int i = 1; i <= 4; i++) grid.EditingControl.Text = "1001".Substring(0, i);
                grid.Rows[1].Cells["AGroupNo"].Activate();
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("1001", Stored("SELECT AGroupNo FROM BadgeAccess WHERE Badge = 9501 AND AGroupNo <> 0"));

                screen.HandleButtonClick("btnDelete");
                Assert.Equal("", Stored("SELECT AGroupNo FROM BadgeAccess WHERE Badge = 9501"));
                screen.HandleButtonClick("btnNew");
                Type(view, "txtBadgeNumber", "9501", "txtLastName");
                Type(view, "txtLastName", "Comer", "txtFirstName");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("", Stored("SELECT AGroupNo FROM BadgeAccess WHERE Badge = 9501 AND AGroupNo <> 0"));
            }
        }

        /// <summary>
        /// With PIVI on, a new person's PIVI typed on the PIVI tab is saved as a PIVI badge: picked again it shows its PIVI there;
        /// another person's PIVI typed into it is refused. With PIV on, a new person's Credential typed once on the PIV tab is kept.
        /// </summary>
        [Fact]
        public void PiviAndPivBadgesAreSavedAsTyped()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                object usePiv = LiveServer.Rows("SELECT UsePIV FROM SystemSettings").Rows[0][0];
                try
                {
                    LiveServer.Rows("UPDATE SystemSettings SET UsePIV = 4; SELECT 1");
                    var screen = OpenPersonnel(form);
                    var view = Field<PersonnelView>(screen, "pv");
                    var tabs = Field<UltraTabControl>(view, "tcBadge");
                    foreach (var person in new[] { new[] { "PiviKept", "9511", "A9511" }, new[] { "PiviTaken", "9512", "A9512" } })
                    {
                        screen.HandleButtonClick("btnNew");
                        Type(view, "txtBadgeNumber", person[1], "txtLastName");
                        Type(view, "txtLastName", person[0], "txtFirstName");
                        tabs.SelectedTab = tabs.Tabs[2];
                        Type(view, "txtPiviData", person[2], "txtFirstName");
                        screen.HandleButtonClick("AcceptButton");
                    }
                    Assert.Equal("9511:2:A9511,9512:2:A9512", Stored("SELECT Badge, BadgeType, PIVI FROM Badge WHERE Badge IN (9511, 9512) ORDER BY Badge"));
                    Pick(screen, "PiviKept");
                    Assert.Equal("A9511", Field<Control>(view, "txtPiviData").Text);
                    Pick(screen, "PiviTaken");
                    live.Boxes.Clear();
                    Type(view, "txtPiviData", "A9511", "txtFirstName");
                    screen.HandleButtonClick("AcceptButton");
                    Application.DoEvents();
                    Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("PersonnelView_BadgeExists")));
                    Assert.Equal("9512:A9512", Stored("SELECT Badge, PIVI FROM Badge WHERE Badge = 9512"));
                    screen.HandleButtonClick("CancelButton");

                    LiveServer.Rows("UPDATE SystemSettings SET UsePIV = 1; SELECT 1");
                    screen.HandleButtonClick("btnNew");
                    Type(view, "txtLastName", "PivKept", "txtFirstName");
                    tabs.SelectedTab = tabs.Tabs[1];
                    Type(view, "txtBadgeCredential", "9521", "txtAgencyCode");
                    screen.HandleButtonClick("AcceptButton");
                    Assert.Equal("9521:1", Stored("SELECT b.Badge, b.BadgeType FROM Badge b INNER JOIN Person p ON p.PersonID = b.PersonID WHERE p.LastName = 'PivKept'"));
                }
                finally
                {
                    LiveServer.Rows("UPDATE SystemSettings SET UsePIV = " + (usePiv is DBNull ? "NULL" : usePiv) + "; SELECT 1");
                    ClientData.LoadSystemSettings();
                }
            }
        }
    }
}
