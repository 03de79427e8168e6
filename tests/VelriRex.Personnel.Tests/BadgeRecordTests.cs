using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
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
    }
}
