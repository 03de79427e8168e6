using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using Xunit;
using static VelriRex.Personnel.Tests.PersonnelTests;

namespace VelriRex.Personnel.Tests
{
    public class BadgeChangeTests
    {
        /// <summary>
        /// A saved person's badge number and facility changed to another person's are refused with the screen's message, and both
        /// keep their badges; changed to a free number it is stored, and the person is saved again after it.
        /// </summary>
        [Fact]
        public void AnExistingPersonsBadgeChangedToOneInUseIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1100, Height = 800 })
            {
                var screen = OpenPersonnel(form);
                var view = Field<PersonnelView>(screen, "pv");
                Action<string, string, string> badge = (number, facility, name) =>
                {
                    Type(view, "txtBadgeNumber", number, "seFacility");
                    Type(view, "seFacility", facility, "txtLastName");
                    Type(view, "txtLastName", name, "txtFirstName");
                    screen.HandleButtonClick("AcceptButton");
                    Application.DoEvents();
                };
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT p.LastName, b.Badge, b.Facility FROM Person p INNER JOIN Badge b "
                    + "ON b.PersonID = p.PersonID WHERE b.Badge BETWEEN 9191 AND 9193 ORDER BY p.LastName, b.Badge").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2]));
                screen.HandleButtonClick("btnNew");
                badge("9192", "12", "Holder");
                screen.HandleButtonClick("btnNew");
                badge("9191", "14", "Mover");
                live.Boxes.Clear();

                badge("9192", "12", "Mover");
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("PersonnelView_BadgeExists")));
                Assert.Equal("Holder:9192:12,Mover:9191:14", stored());
                screen.HandleButtonClick("CancelButton");
                badge("9193", "14", "Mover");
                badge("9193", "14", "Moved");
                Assert.Equal("Holder:9192:12,Moved:9193:14", stored());
            }
        }
    }
}
