using System;
using System.Collections;
using System.Data;
using System.Linq;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    public class ServerDatabaseHandlerTests : HandlerOnLoopback
    {
        [Fact]
        public void ShowEventsSendsItsFilterAsParametersAndReturnsTheServersError()
        {
            using (var server = new LoopbackSqlServer())
            {
                string error = null;
                DataTable events = HandlerOn(server).ShowEvents(ShowEventType.Personnel, 1234, 7, 0, 0, 0, 0, 0, ref error, Guid.NewGuid());

                Assert.Null(events);
                Assert.Contains(LoopbackSqlServer.ErrorText, error);
                string request = server.Requests.Single(r => r.Contains("SELECT TOP 1000"));
                Assert.Contains("AND (Cat=0 OR Cat=8)", request);
                Assert.Contains("AND Badge=@Badge", request);
                Assert.Contains("AND Facno=@Facility", request);
                Assert.Contains("@Badge bigint,@Facility int,@OperatorID uniqueidentifier", request);
            }
        }

        [Fact]
        public void ANamedQueryRunsItsCatalogueTextAndAnUnknownNameReachesNoServer()
        {
            using (var server = new LoopbackSqlServer())
            {
                ServerDatabaseHandler handler = HandlerOn(server);
                handler.GetWorkStationSettings("WS-7");
                Assert.Contains(server.Requests, r => r.Contains("SELECT * FROM WorkStationSettings WHERE UNCName = @workstationname")
                    && r.Contains("@workstationname nvarchar"));

                int before = server.Requests.Count;
                string error = null;
                Assert.Null(handler.GetDBQuery("NoSuchQuery", null, ref error, Guid.Empty));
                Assert.Equal(before, server.Requests.Count);
            }
        }

        [Fact]
        public void TheCommunicationsServersEventDataIsReadForItsClusterAndPanel()
        {
            using (var server = new LoopbackSqlServer())
            {
                ServerDatabaseHandler handler = HandlerOn(server);
                handler.SetXmlFileName("CBLComDBSchema.xml", "CBLComDBSchema.xml");
                handler.GetLiveEventDataForUpdateComDB("GetComDbDataEventClassDefs", 5, 3);

                Assert.Contains(server.Requests, r => r.Contains("SELECT * FROM EventClassDefs") && r.Contains("@ZENMEZONo int,@PnlNo int"));
            }
        }

        [Fact]
        public void SetDataWritesAnAddedRowThroughAParameterisedInsert()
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

                HandlerOn(server).SetData(data, 0, null, Guid.NewGuid(), "WS-7", new ArrayList());

                Assert.Contains(server.Requests, r => r.Contains("INSERT INTO MHoliday (HolNo, Descrip) VALUES (@HolNo, @Descrip)")
                    && r.Contains("@HolNo int,@Descrip nvarchar"));
            }
        }
    }
}
