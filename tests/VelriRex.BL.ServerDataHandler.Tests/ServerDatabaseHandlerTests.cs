using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using CardAccess.Settings;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    public class ServerDatabaseHandlerTests : IDisposable
    {
        // The tests point the settings file at their loopback server; the shipped settings come back after each one.
        private static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CardAccessSettings.SettingsFileName);
        private readonly string shippedSettings = File.ReadAllText(SettingsFile);

        public void Dispose() => File.WriteAllText(SettingsFile, shippedSettings);

        /// <summary>
        /// The shipped settings, with every database on the loopback server (SQL Server login), and a
        /// handler built from them as the application server builds it.
        /// </summary>
        private static ServerDatabaseHandler HandlerOn(LoopbackSqlServer server)
        {
            var settings = new CardAccessSettings();
            settings.LoadEsfFile();
            settings.LiveConfigurationServer = settings.LiveEventsServer = settings.LiveCOMDBServer = "127.0.0.1," + server.Port;
            settings.DatabasePassword = settings.EventDatabasePassword = "loopback";
            settings.SaveEsfFile();
            var handler = new ServerDatabaseHandler();
            handler.SetXmlFileName("CBLComDBSchema.xml");
            return handler;
        }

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
