using System;
using System.Collections.Generic;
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

        [Fact]
        public void AnEmptyListClearsTheRoleAsItClearsItsOperators()
        {
            Guid role = Guid.NewGuid(), partition = Guid.NewGuid(), oper = Guid.NewGuid();
            databases.Scalar($"INSERT INTO RolePartitions (PartitionID, RoleID, Restriction) VALUES ('{partition}', '{role}', 0);" +
                   $"INSERT INTO Operators (OperatorID, RoleID) VALUES ('{oper}', '{role}');" +
                   $"INSERT INTO OperatorPartitions (OperatorID, PartitionId, IsPrimaryPartition, Restriction) VALUES ('{oper}', '{partition}', 1, 0);");

            string error = databases.NewHandler().AddRemoveOperatorToFromRolePartitions(new List<RolePartition>(), role, Guid.NewGuid(), 0);

            Assert.True(string.IsNullOrEmpty(error), error);
            Assert.Equal(0, Convert.ToInt32(databases.Scalar($"SELECT COUNT(*) FROM OperatorPartitions WHERE OperatorID = '{oper}'")));
            Assert.Equal(0, Convert.ToInt32(databases.Scalar($"SELECT COUNT(*) FROM RolePartitions WHERE RoleID = '{role}'")));
        }
    }
}
