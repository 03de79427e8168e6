using System;
using System.Data;
using System.Linq;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>The handler's search filter, settings saves and report look-ups, on the loopback server.</summary>
    public class SettingsSavesAndReportFiltersTests : HandlerOnLoopback
    {
        [Fact]
        public void ASearchFilterWithOrStaysInsideTheOperatorsPartitionFilter()
        {
            using (var server = new LoopbackSqlServer())
            {
                string error = null;
                HandlerOn(server).GetWhereResultSet("operatorresponsegrid", "Description = N'Front' OR Description = N'Rear'", 0, Guid.NewGuid(), ref error, false);

                Assert.Contains(server.Requests, r => r.Contains("(Description = N'Front' OR Description = N'Rear') AND"));
            }
        }

        [Fact]
        public void SavingTheDirectoryGroupsReturnsTheServersError()
        {
            using (var server = new LoopbackSqlServer())
            {
                var groups = new DataTable("ADGroups");
                groups.Columns.Add("GroupGuid", typeof(string));
                groups.Columns.Add("GroupName", typeof(string));
                groups.Rows.Add(Guid.NewGuid().ToString(), "Staff");

                Assert.Contains(LoopbackSqlServer.ErrorText, HandlerOn(server).SaveADGroups(groups));
            }
        }

        [Fact]
        public void ACustomFieldThatTheServerFailsToAddReturnsTheServersError()
        {
            using (var server = new LoopbackSqlServer())
            {
                string error = null;
                HandlerOn(server).InsertUserFieldDef(1, "Mobile", Guid.NewGuid(), Guid.NewGuid(), ref error, 0);

                Assert.Contains(LoopbackSqlServer.ErrorText, error);
            }
        }

        [Fact]
        public void SavingTheMobileCredentialsReturnsTheServersError()
        {
            using (var server = new LoopbackSqlServer())
            {
                string error = null;
                HandlerOn(server).SetMobileCredentials("Mobile", "Email", "Phone", "Carrier", Guid.NewGuid(), ref error, 0);

                Assert.Contains(LoopbackSqlServer.ErrorText, error);
            }
        }

        [Fact]
        public void ADeletedCustomMenuIsAuditedOnTheCustomMenusTable()
        {
            using (var server = new LoopbackSqlServer())
            {
                var menus = new DataTable("CustomMenuSettings");
                menus.Columns.Add("caObjectID", typeof(Guid));
                menus.Columns.Add("DisplayName", typeof(string));
                menus.Rows.Add(Guid.NewGuid(), "Notepad");
                menus.AcceptChanges();
                menus.Rows[0].Delete();

                HandlerOn(server).SaveCustomMenus(menus, 0, Guid.NewGuid(), "WS-7");

                Assert.Contains(server.Requests, r => r.Contains("ca_sp_SetAuditFields") && r.Contains("CustomMenuSettings"));
            }
        }

        [Fact]
        public void AUserFieldLookUpThatTheServerFailsGivesAnEmptyTable()
        {
            using (var server = new LoopbackSqlServer())
            {
                var inList = new DataTable("InList");
                inList.Columns.Add("PersonID", typeof(Guid));
                inList.Rows.Add(Guid.NewGuid());

                DataTable departments = HandlerOn(server).GetUserField(inList, "-1", false, Guid.NewGuid());

                Assert.Empty(departments.Rows);
            }
        }
    }
}
