using System;
using System.Collections;
using System.Data;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>A badge deleted through SetData, with the badge list that queues changed badges for the panels.</summary>
    [Collection("Databases")]
    public class BadgeDeletionTests
    {
        private readonly LiveDatabases databases;

        public BadgeDeletionTests(LiveDatabases databases)
        {
            this.databases = databases;
        }

        [Fact]
        public void ADeletedBadgeIsDeletedAndQueued()
        {
            databases.Scalar("INSERT INTO Badge (Badge, Facility) VALUES (880011, 12)");
            var data = new BusinessLayerDataClass { MainTable = "badge" };
            DataTable table = data.Data.Tables.Add("badge");
            table.Columns.Add("badge", typeof(long));
            table.Columns.Add("facility", typeof(int));
            table.Rows.Add(880011L, 12);
            table.AcceptChanges();
            table.Rows[0].Delete();
            data.TableArray.Add("badge");
            data.FieldListHash["badge"] = "badge,facility";
            data.FieldList.AddField("badge", "badge", DbType.Int64, false, -99, -99, 0, false, null, true);
            data.FieldList.AddField("facility", "badge", DbType.Int32, false, -99, -99, 0, false, null, true);
            data.TablePrimaryKeyList.AddTableKey("badge", "badge", DbType.Int64);
            data.TablePrimaryKeyList.AddTableKey("badge", "facility", DbType.Int32);
            var queued = new BadgeCollection();

            string error = databases.NewHandler().SetData(data, 0, queued, Guid.NewGuid(), "WS-7", new ArrayList());

            Assert.True(string.IsNullOrEmpty(error), error);
            Assert.Equal(0, Convert.ToInt32(databases.Scalar("SELECT COUNT(*) FROM Badge WHERE Badge = 880011 AND Facility = 12")));
            Assert.Contains(Tuple.Create(880011L, 12), queued);
        }
    }
}
