using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using Xunit;
using static VelriRex.Personnel.Tests.PersonnelTests;

namespace VelriRex.Personnel.Tests
{
    public class PivChangeTests
    {
        /// <summary>
        /// With PIVI on, a saved person's PIVI badge (the PIVI tab): saved with no PIV change it is stored; its PIVI data changed to
        /// another person's is refused with the screen's message and both keep theirs; changed to a free PIVI it is stored. With PIV on,
        /// a PIV badge's agency code changed so that the PIVI its fields make is another badge's is refused.
        /// </summary>
        [Fact]
        public void AnExistingPersonsPiviChangedToOneInUseIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            using (var again = new Form { Width = 1100, Height = 800 })
            {
                object usePiv = LiveServer.Rows("SELECT UsePIV FROM SystemSettings").Rows[0][0];
                try
                {
                    var screen = OpenPersonnel(form);
                    var view = Field<PersonnelView>(screen, "pv");
                    Action<string, string, string> save = (box, text, name) =>
                    {
                        if (box != null) Type(view, box, text, "txtLastName");
                        Type(view, "txtLastName", name, "txtFirstName");
                        screen.HandleButtonClick("AcceptButton");
                        Application.DoEvents();
                    };
                    Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT p.LastName, b.PIVI FROM Person p INNER JOIN Badge b "
                        + "ON b.PersonID = p.PersonID WHERE b.Badge IN (9401, 9402) ORDER BY b.Badge").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
                    screen.HandleButtonClick("btnNew");
                    save("txtBadgeNumber", "9401", "PiviHolder");
                    screen.HandleButtonClick("btnNew");
                    save("txtBadgeNumber", "9402", "PiviMover");
                    LiveServer.Rows("UPDATE SystemSettings SET UsePIV = 4; UPDATE Badge SET BadgeType = 2, PIVI = 'A' + CAST(Badge AS varchar(10)) "
                        + "WHERE Badge IN (9401, 9402); SELECT 1");
                    screen = OpenPersonnel(again);
                    view = Field<PersonnelView>(screen, "pv");
                    Pick(screen, "PiviMover");
                    live.Boxes.Clear();

                    save(null, null, "PiviMoved");
                    Assert.Equal("PiviHolder:A9401,PiviMoved:A9402", stored());
                    Pick(screen, "PiviMoved");
                    save("txtPiviData", "A9401", "PiviMover");
                    Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("PersonnelView_BadgeExists")));
                    Assert.Equal("PiviHolder:A9401,PiviMoved:A9402", stored());
                    screen.HandleButtonClick("CancelButton");
                    save("txtPiviData", "A9403", "PiviMover");
                    Assert.Equal("PiviHolder:A9401,PiviMover:A9403", stored());

                    // A PIV badge (the PIV tab): its agency code changed so that the PIVI its fields make is another badge's is refused.
                    LiveServer.Rows("UPDATE SystemSettings SET UsePIV = 5; UPDATE Badge SET BadgeType = 1, AgencyCode = 7, PIVI = '0' WHERE Badge = 9401; "
                        + "UPDATE Badge SET PIVI = '00080000009401000000000000000000' WHERE Badge = 9402; SELECT 1");
                    Pick(screen, "PiviHolder");
                    live.Boxes.Clear();
                    save("txtAgencyCode", "8", "PiviHolder");
                    Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("PersonnelView_BadgeExists")));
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
