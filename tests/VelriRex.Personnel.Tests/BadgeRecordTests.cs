using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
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
    }
}
