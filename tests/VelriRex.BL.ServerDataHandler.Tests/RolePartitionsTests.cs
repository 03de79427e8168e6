using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using VelriRex.Database;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>AddRemoveOperatorToFromRolePartitions: a role's partition set and the operators holding the role.</summary>
    [Collection("Databases")]
    public class RolePartitionsTests
    {
        private readonly LiveDatabases databases;

        public RolePartitionsTests(LiveDatabases databases)
        {
            this.databases = databases;
        }

        private object Scalar(string sql)
        {
            var s = databases.Settings;
            using (var connection = new SqlConnection(new DatabaseHelper().GetConnectionString(s.LiveConfigurationServer, s.LiveConfigurationDatabase,
                       s.DatabaseUserName, s.DatabasePassword)))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void AnEmptyListClearsTheRoleAsItClearsItsOperators()
        {
            Guid role = Guid.NewGuid(), partition = Guid.NewGuid(), oper = Guid.NewGuid();
            Scalar($"INSERT INTO RolePartitions (PartitionID, RoleID, Restriction) VALUES ('{partition}', '{role}', 0);" +
                   $"INSERT INTO Operators (OperatorID, RoleID) VALUES ('{oper}', '{role}');" +
                   $"INSERT INTO OperatorPartitions (OperatorID, PartitionId, IsPrimaryPartition, Restriction) VALUES ('{oper}', '{partition}', 1, 0);");

            string error = databases.NewHandler().AddRemoveOperatorToFromRolePartitions(new List<RolePartition>(), role, Guid.NewGuid(), 0);

            Assert.True(string.IsNullOrEmpty(error), error);
            Assert.Equal(0, Convert.ToInt32(Scalar($"SELECT COUNT(*) FROM OperatorPartitions WHERE OperatorID = '{oper}'")));
            Assert.Equal(0, Convert.ToInt32(Scalar($"SELECT COUNT(*) FROM RolePartitions WHERE RoleID = '{role}'")));
        }
    }
}
