using System;
using System.Collections;
using System.Data;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    public class SetDataTests : HandlerOnLoopback
    {
        [Fact]
        public void ATableThatFailsToSaveIsReportedToTheCaller()
        {
            using (var server = new LoopbackSqlServer())
            {
                var data = new BusinessLayerDataClass { MainTable = "MHoliday" };
                DataTable table = data.Data.Tables.Add("MHoliday");
                table.Columns.Add("HolNo", typeof(int));
                table.Columns.Add("Descrip", typeof(string));
                table.Rows.Add(3, "New Year");
                data.TableArray.Add("MHoliday");
                data.FieldListHash["MHoliday"] = "HolNo,Descrip";
                data.FieldList.AddField("HolNo", "MHoliday", DbType.Int32, false, -99, -99, 0, false, null, true);
                data.FieldList.AddField("Descrip", "MHoliday", DbType.String, false, -99, -99, 30, false, null, true);
                data.TablePrimaryKeyList.AddTableKey("MHoliday", "HolNo", DbType.Int32);

                string error = HandlerOn(server).SetData(data, 0, null, Guid.NewGuid(), "WS-7", new ArrayList());

                Assert.Contains("MHoliday", error);
                Assert.Contains(LoopbackSqlServer.ErrorText, error);
            }
        }
    }
}
