using System;
using System.Data;
using System.Data.SqlClient;
using CardAccess.Settings;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>
    /// The events and communications databases as 001 creates them, on the server that the settings file names.
    /// </summary>
    [Collection("Databases")]
    public class EventsDatabaseTests
    {
        private readonly LiveDatabases databases;

        public EventsDatabaseTests(LiveDatabases databases)
        {
            this.databases = databases;
        }

        /// <summary>An event as the communications server's alert processor (031) hands it to ca_sp_ASTA_AddEvent.</summary>
        private static QueryParamList NewEvent(bool insert)
        {
            var p = new QueryParamList();
            p.AddParam("Priority", DbType.Int32, 5);
            p.AddParam("Cat", DbType.Int32, 1);
            p.AddParam("PnlNo", DbType.Int32, 3);
            p.AddParam("EDate", DbType.DateTime, DateTime.UtcNow.AddMinutes(-1));
            p.AddParam("DeviceNo", DbType.Int32, 2);
            p.AddParam("Status", DbType.Int32, 7);
            p.AddParam("Facno", DbType.Int32, 12);
            p.AddParam("Badge", DbType.Int64, 4711L);
            p.AddParam("Class", DbType.String, "Access Granted");
            p.AddParam("Description", DbType.String, "Front door");
            p.AddParam("Name", DbType.String, "Reader 2");
            p.AddParam("Arch", DbType.Int32, 0);
            p.AddParam("AckTStamp", DbType.String, DateTime.UtcNow.ToOADate());
            p.AddParam("Pending", DbType.Boolean, true);
            p.AddParam("RespReq", DbType.Boolean, false);
            p.AddParam("caObjectID", DbType.String, Guid.NewGuid().ToString());
            p.AddParam("Tag", DbType.Int32, 0);
            p.AddParam("HasPhoto", DbType.Boolean, false);
            p.AddParam("HasVideo", DbType.Boolean, false);
            p.AddParam("SeqNo", DbType.Guid, Guid.Empty);
            p.AddParam("UTCOffSet", DbType.Int32, 0);
            p.AddParam("EventCode", DbType.Int32, 22);
            p.AddOutputParam("EventDesc", DbType.String, 64);
            p.AddParam("Insert", DbType.Boolean, insert);
            return p;
        }

        [Fact]
        public void AnEventAddedAsTheCommunicationsServerAddsItIsInTheGuardStationsPendingList()
        {
            ServerDatabaseHandler handler = databases.NewHandler();
            string error = null;
            int pendingBefore = handler.GetPendingCount(0, Guid.NewGuid(), true, ref error);
            QueryParamList ev = NewEvent(false);
            Assert.Equal(string.Empty, handler.AddNewEvent(ref ev, 0));
            var seqNo = new Guid(ev.Item("SeqNo").ParamValue.ToString());
            Assert.NotEqual(Guid.Empty, seqNo);

            // The message service's insert (044 SubscriberObject, ZENMEZO installations) of the event it was sent.
            var row = new QueryParamList();
            row.AddParam("@Seqno", DbType.Guid, seqNo);
            foreach (string name in new[] { "Priority", "Cat", "PnlNo", "EDate", "DeviceNo", "Status", "Facno", "Badge", "Class", "Description", "Name", "Arch" })
                row.AddParam("@" + name, ev.Item(name).DBType, ev.Item(name).ParamValue);
            row.AddParam("@AckTStamp", DbType.DateTime, DateTime.UtcNow);
            row.AddParam("@AckOpr", DbType.Guid, Guid.Empty);
            row.AddParam("@RespReq", DbType.Int32, 0);
            row.AddParam("@caObjectID", DbType.Guid, Guid.NewGuid());
            row.AddParam("@Tag", DbType.Int64, 0L);
            row.AddParam("@HasPhoto", DbType.Boolean, false);
            row.AddParam("@HasVideo", DbType.Boolean, false);
            row.AddParam("@Pending", DbType.Boolean, true);
            row.AddParam("@utcoffset", DbType.Int32, 0);
            handler.ExecuteSqlQueryToEventDB(" EXEC ca_sp_InsertEvent @Seqno,@Priority,@Cat,@PnlNo,@EDate,@DeviceNo,@Status,@Facno,@Badge,@Class,@Description,@Name,@Arch,@AckTStamp,@AckOpr,@RespReq,@caObjectId,@Tag,@HasPhoto,@HasVideo,@Pending,@utcoffset", row, 0, ref error);
            Assert.True(string.IsNullOrEmpty(error), error);

            DataSet pending = handler.TopPendingEvents(50, 0, Guid.NewGuid(), true, ref error);
            Assert.True(string.IsNullOrEmpty(error), error);
            DataRow alert = Assert.Single(pending.Tables["tblAlerts"].Select("aSeqNo = '" + seqNo + "'"));
            Assert.Equal(4711L, Convert.ToInt64(alert["aBadge"]));
            Assert.Equal("Front door", alert["aDescription"]);
            Assert.Equal(pendingBefore + 1, handler.GetPendingCount(0, Guid.NewGuid(), true, ref error));
        }

        [Fact]
        public void TheDataPumpsMoveTakesTheEventsLoggedInTheCommunicationsDatabaseToTheEventsDatabase()
        {
            ServerDatabaseHandler handler = databases.NewHandler();
            QueryParamList ev = NewEvent(true);
            Assert.Equal(string.Empty, handler.AddNewEvent(ref ev, 0));
            var seqNo = new Guid(ev.Item("SeqNo").ParamValue.ToString());

            // The data pump's move, with the parameters 017/031 give it, on the communications database.
            CardAccessSettings settings = databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                settings.LiveCOMDBServer, settings.LiveCOMDBDatabase, settings.DatabaseUserName, settings.ComDatabasePassword)))
            using (var move = new SqlCommand("ca_sp_MoveHostEventToLiveEvent", connection) { CommandType = CommandType.StoredProcedure })
            {
                move.Parameters.Add("BeforeDateTime", SqlDbType.DateTime).Value = DateTime.UtcNow;
                foreach (string name in new[] { "RecordsCopied", "RecordsDeleted", "TotalToMove" })
                    move.Parameters.Add(name, SqlDbType.BigInt).Direction = ParameterDirection.Output;
                move.Parameters.Add("ServerName", SqlDbType.VarChar).Value = settings.LiveEventsServer;
                move.Parameters.Add("DatabaseName", SqlDbType.VarChar).Value = settings.LiveEventsDatabase;
                connection.Open();
                move.ExecuteNonQuery();
                Assert.True((long)move.Parameters["RecordsCopied"].Value >= 1);
                Assert.Equal(move.Parameters["RecordsCopied"].Value, move.Parameters["RecordsDeleted"].Value);
            }

            Assert.Empty(handler.GetComDBQuery("GetTopEventsFromHostEvent").Tables[0].Select("SeqNo = '" + seqNo + "'"));
            string error = null;
            DataSet pending = handler.TopPendingEvents(50, 0, Guid.NewGuid(), true, ref error);
            Assert.Single(pending.Tables["tblAlerts"].Select("aSeqNo = '" + seqNo + "'"));
        }

        [Fact]
        public void TheCommunicationsServersPanelsAreCopiedFromTheConfigurationDatabase()
        {
            CardAccessSettings settings = databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                settings.LiveConfigurationServer, settings.LiveConfigurationDatabase, settings.DatabaseUserName, settings.DatabasePassword)))
            using (var insert = new SqlCommand("INSERT INTO Panel (PnlNo, ZENMEZONo, PanelName, Address) VALUES (77, 5, N'North gate', 9)", connection))
            {
                connection.Open();
                insert.ExecuteNonQuery();
            }

            // 012 UpdateComDB: the cluster's rows from the configuration database replace the COM database's, by position.
            ServerDatabaseHandler handler = databases.NewHandler();
            DataSet ds = handler.GetDataForUpdateComDB("GetComDbDataPanel", 5, 0);
            var param = new QueryParamList();
            param.AddParam("ZENMEZONo", DbType.Int32, 5);
            param.AddParam("PnlNo", DbType.Int32, 0);
            Assert.Null(handler.UpdateComDBBulkData(ds.Tables[0].Select(), "Panel", "DeletePanel", param));

            DataRow panel = Assert.Single(handler.GetComDBQuery("panelall").Tables[0].Select("PnlNo = 77"));
            Assert.Equal("North gate", panel["PanelName"]);
            Assert.Equal(9, panel["Address"]);
        }

        [Fact]
        public void TheCommunicationsServerGetsOnlyThePanelsOnItsPortAndCluster()
        {
            databases.Scalar("INSERT INTO Panel (PnlNo, ZENMEZONo, ComPort, PanelName) VALUES (81, 6, 2, N'Port two'), (82, 6, 3, N'Port three'), (83, 7, 2, N'Cluster seven')");
            DataSet panels = databases.NewHandler().GetPanelsForCom(2, 6);
            Assert.Equal(81, ((DataRow)Assert.Single(panels.Tables[0].Rows))["PnlNo"]);
        }

        [Fact]
        public void AStationThatIsInsertedOrUpdatedGetsItsStationNumberBack()
        {
            ServerDatabaseHandler handler = databases.NewHandler();
            int number = handler.InsertUpdateStation(0, 0, 0, "WS-STATION", WorkstationStatus.RunningWithOperator, "admin");
            Assert.Equal(databases.Scalar("SELECT NetStationId FROM " + databases.Settings.LiveEventsDatabase + ".dbo.Station WHERE UNCName = N'WS-STATION'"), number);
            Assert.Equal(number, handler.InsertUpdateStation(0, 0, 0, "WS-STATION", WorkstationStatus.NotRunning, "admin"));
        }

        [Fact]
        public void TheLiveEventHistoryIsReadForADateRange()
        {
            string error = null;
            var filter = new BadgeFilterClass { FromDate = DateTime.UtcNow.AddDays(-1), ThruDate = DateTime.UtcNow.AddDays(1) };
            DataSet events = databases.NewHandler().GetAlternateLiveEventResultSet(null, null, "historygrid", new QueryParamList(), 0, ref error, filter);
            Assert.True(string.IsNullOrEmpty(error), error);
            Assert.NotNull(events.Tables["historygrid"]);
        }

        [Fact]
        public void TheLiveEventHistoryWithNoArchiveSetKeepsToTheDateRange()
        {
            databases.Scalar("INSERT INTO " + databases.Settings.LiveEventsDatabase + ".dbo.Event (SeqNo, EDate) VALUES (NEWID(), GETUTCDATE())");
            string error = null;
            var filter = new BadgeFilterClass { FromDate = new DateTime(2001, 1, 1), ThruDate = new DateTime(2001, 1, 2) };
            DataSet events = databases.NewHandler().GetAlternateLiveEventResultSet(null, null, "historygrid", new QueryParamList(), 0, ref error, filter);
            Assert.Empty(events.Tables["historygrid"].Rows);
        }

        [Fact]
        public void AnEventsBulkLoadWithADeleteQueryReplacesTheRowsInTheEventsDatabase()
        {
            ServerDatabaseHandler handler = databases.NewHandler();
            CardAccessSettings settings = databases.Settings;
            int number = handler.InsertUpdateStation(0, 0, 0, "WS-BULK", WorkstationStatus.NotRunning, "admin");
            var stations = new DataTable();
            using (var adapter = new SqlDataAdapter("SELECT * FROM Station WHERE NetStationId = " + number, string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                settings.LiveEventsServer, settings.LiveEventsDatabase, settings.DatabaseUserName, settings.EventDatabasePassword)))
                adapter.Fill(stations);
            stations.Rows[0]["UNCName"] = "WS-RELOADED";
            var param = new QueryParamList();
            param.AddParam("NetStationId", DbType.Int32, number);
            param.AddParam("Device", DbType.Int32, 0);
            Assert.Null(handler.UpdateEventDBBulkData(stations, "Station", "deleteserverstatus", param));
            Assert.Equal("WS-RELOADED", databases.Scalar("SELECT UNCName FROM " + settings.LiveEventsDatabase + ".dbo.Station WHERE NetStationId = " + number));
        }
    }
}
