using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Configuration.Tests;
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
                LiveServer.Rows(AccessGroupRows + "SELECT 1");
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtBadgeNumber", "9501", "txtLastName");
                Type(view, "txtLastName", "Leaver", "txtFirstName");
                screen.HandleButtonClick("AcceptButton");
                screen = OpenPersonnel(again);
                view = Field<PersonnelView>(screen, "pv");
                Pick(screen, "Leaver");
                TypeSlot(view, 0, "1001");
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
        /// A badge kept in its own zone (UTCOffset -300, the host's zone not used) with a null anti-passback state, its person picked,
        /// renamed and saved with Out chosen: its and its access group's dates stay as stored, and Out is stored.
        /// </summary>
        [Fact]
        public void ABadgeSavedAgainKeepsItsDatesAndTakesTheApbStateChosen()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            using (var again = new Form { Width = 1100, Height = 800 })
            {
                LiveServer.Rows(AccessGroupRows + "SELECT 1");
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtBadgeNumber", "9701", "txtLastName");
                Type(view, "txtLastName", "Zoned", "txtFirstName");
                screen.HandleButtonClick("AcceptButton");
                Pick(screen, "Zoned");
                TypeSlot(view, 0, "1001");
                screen.HandleButtonClick("AcceptButton");
                LiveServer.Rows("UPDATE Badge SET UTCOffset = -300, ActvDate = '2020-01-01 14:00', ExprDate = '2030-01-01 14:00', ApbSet = NULL WHERE Badge = 9701; "
                    + "UPDATE BadgeAccess SET AGroupActivationDate = '2020-01-01 14:00' WHERE Badge = 9701 AND AGroupNo = 1001; SELECT 1");
                screen = OpenPersonnel(again);
                view = Field<PersonnelView>(screen, "pv");
                Pick(screen, "Zoned");
                Field<RadioButton>(view, "rbAPBOut").Checked = true;
                Type(view, "txtFirstName", "Zoe", "txtLastName");
                screen.HandleButtonClick("AcceptButton");
                Assert.Equal("Zoe:2020-01-01 14:00:2030-01-01 14:00:1:2020-01-01 14:00", Stored("SELECT p.FrstName, CONVERT(varchar(16), b.ActvDate, 120), "
                    + "CONVERT(varchar(16), b.ExprDate, 120), b.ApbSet, CONVERT(varchar(16), a.AGroupActivationDate, 120) FROM Person p "
                    + "INNER JOIN Badge b ON b.PersonID = p.PersonID INNER JOIN BadgeAccess a ON a.Badge = b.Badge AND a.AGroupNo = 1001 WHERE b.Badge = 9701"));
            }
        }

        /// <summary>A person whose badge row holds no last-change time, picked: the person loads and the toolbar shows its name.</summary>
        [Fact]
        public void APersonWhoseBadgeHasNoLastChangeTimeIsLoaded()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            using (var again = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                screen.HandleButtonClick("btnNew");
                Type(view, "txtBadgeNumber", "9801", "txtLastName");
                Type(view, "txtLastName", "Undated", "txtFirstName");
                screen.HandleButtonClick("AcceptButton");
                LiveServer.Rows("UPDATE Badge SET LastUpdated = NULL WHERE Badge = 9801; SELECT 1");
                screen = OpenPersonnel(again);
                view = Field<PersonnelView>(screen, "pv");
                Pick(screen, "Undated");
                Assert.Contains("Undated", Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(view, "tbmPersonnel").Tools["LabelToolDisplay"].SharedProps.Caption);
            }
        }

        /// <summary>
        /// With PIVI on, a new person's PIVI typed key by key on the PIVI tab stays in its box with the focus (the Std tab hides at
        /// the first key) and is saved as a PIVI badge: picked again it shows its PIVI, and
        /// another person's PIVI typed into it is refused. With PIV on, a new person's Credential typed once on the PIV tab is kept
        /// and saved as its badge.
        /// </summary>
        [Fact]
        public void PiviAndPivBadgesAreSavedAsTyped()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            using (var again = new Form { Width = 1100, Height = 800 })
            {
                object usePiv = LiveServer.Rows("SELECT UsePIV FROM SystemSettings").Rows[0][0];
                try
                {
                    LiveServer.Rows("UPDATE SystemSettings SET UsePIV = 4; SELECT 1");
                    ClientData.LoadSystemSettings();
                    var screen = OpenPersonnel(form);
                    var view = Field<PersonnelView>(screen, "pv");
                    var tabs = Field<UltraTabControl>(view, "tcBadge");
                    foreach (string badge in new[] { "9601", "9602" })
                    {
                        screen.HandleButtonClick("btnNew");
                        Type(view, "txtBadgeNumber", badge, "txtLastName");
                        tabs.Tabs["PIVI"].Selected = true;
                        var pivi = Field<Control>(view, "txtPiviData");
                        pivi.Focus();
                        Keys(form, "A" + badge);
                        Assert.True(pivi.Focused);
                        Type(view, "txtLastName", "Pivi" + badge, "txtFirstName");
                        screen.HandleButtonClick("AcceptButton");
                        Application.DoEvents();
                    }
                    Assert.Equal("9601:2:A9601,9602:2:A9602", Stored("SELECT Badge, BadgeType, PIVI FROM Badge WHERE Badge IN (9601, 9602) ORDER BY Badge"));
                    Pick(screen, "Pivi9601");
                    Pick(screen, "Pivi9602");
                    Assert.True(tabs.Tabs["PIVI"].Visible);
                    Assert.Equal("A9602", Field<Control>(view, "txtPiviData").Text);
                    live.Boxes.Clear();
                    tabs.Tabs["PIVI"].Selected = true;
                    Type(view, "txtPiviData", "A9601", "txtLastName");
                    screen.HandleButtonClick("AcceptButton");
                    Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("PersonnelView_BadgeExists")));
                    Assert.Equal("9601:2:A9601,9602:2:A9602", Stored("SELECT Badge, BadgeType, PIVI FROM Badge WHERE Badge IN (9601, 9602) ORDER BY Badge"));
                    screen.HandleButtonClick("CancelButton");

                    LiveServer.Rows("UPDATE SystemSettings SET UsePIV = 5; SELECT 1");
                    ClientData.LoadSystemSettings();
                    screen = OpenPersonnel(again);
                    view = Field<PersonnelView>(screen, "pv");
                    screen.HandleButtonClick("btnNew");
                    Field<UltraTabControl>(view, "tcBadge").Tabs["PIV"].Selected = true;
                    Type(view, "txtBadgeCredential", "9603", "txtAgencyCode");
                    Assert.Equal("9603", Field<Control>(view, "txtBadgeCredential").Text);
                    Type(view, "txtLastName", "Piv9603", "txtFirstName");
                    screen.HandleButtonClick("AcceptButton");
                    Assert.Equal("9603:1", Stored("SELECT b.Badge, b.BadgeType FROM Badge b INNER JOIN Person p ON p.PersonID = b.PersonID WHERE p.LastName = 'Piv9603'"));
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
