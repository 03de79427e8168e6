using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>Batch modify of a badge range, on the loopback server.</summary>
    public class BatchModifyHandlerTests
    {
        [Fact]
        public void EveryAccessGroupCriterionLimitsTheBadgesToChange()
        {
            using (var server = new LoopbackSqlServer())
            {
                var data = new BatchModifyData { BatchModifyType = BatchModifyType.UpdateClearance, OperatorId = Guid.NewGuid() };
                data.AccessCritParamList.AddParam("AGroupNo1", DbType.Int32, 5);
                data.AccessCritParamList.AddParam("AGroupNo2", DbType.Int32, 7);
                var batch = new Batch { BatchId = 1, BatchStartNumber = 100, BatchEndNumber = 199 };
                var handler = new BatchModifyHandler
                {
                    DBNeutralParm = name => "@" + name,
                    BatchModifyData = data,
                    DB = new SqlDatabase("Data Source=127.0.0.1," + server.Port + ";User ID=sa;Password=loopback"),
                    BatchList = new List<Batch> { batch }
                };

                handler.UpdateBadgeRange();

                Assert.Contains(server.Requests, r => r.Contains("SELECT b.caObjectID, b.badge, b.facility")
                    && r.Contains("AGSeq = 1 and AGroupNo = 5") && r.Contains("AGSeq = 2 and AGroupNo = 7"));
                Assert.False(batch.IsSuccessful);
            }
        }
    }
}
