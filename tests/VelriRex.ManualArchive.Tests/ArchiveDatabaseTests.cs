using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.ArchiveDataAccess;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.Database;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Tests;
using Xunit;

namespace VelriRex.ManualArchive.Tests
{
    /// <summary>
    /// The archive jobs on an events archive of their own, made as 001 makes one (015's DatabaseHelper), through 006 over
    /// Microsoft.Data.SqlClient and SMO on the SQL Server stand-in.
    /// </summary>
    [Collection("LiveServer")]
    public class ArchiveDatabaseTests
    {
        private const string Archive = "caArchiveEvents_ManualArchiveTests";
        private const string ConfigArchive = "caArchiveConfiguration_ManualArchiveTests";
        private static readonly System.Collections.Generic.HashSet<string> made = new System.Collections.Generic.HashSet<string>();
        private readonly LiveApplicationServer started;

        public ArchiveDatabaseTests(LiveApplicationServer started) => this.started = started;

        private string Server => started.Databases.Settings.LiveEventsServer;

        private void MakeArchive(string name = Archive, DatabaseTypeList type = DatabaseTypeList.LiveEventDB)
        {
            if (!made.Add(name)) return;
            var s = started.Databases.Settings;
            var helper = new DatabaseHelper();
            string error = null;
            Assert.True(helper.ExecuteDataNoReturn("IF DB_ID('" + name + "') IS NOT NULL DROP DATABASE [" + name + "]", Server, "master", s.DatabaseUserName, s.EventDatabasePassword, ref error), error);
            Assert.True(helper.CreateDatabase(Server, name, null, s.DatabaseUserName, s.EventDatabasePassword, helper.GenerateDatabasePath(Server), (int)type));
        }

        private DataTable Query(string database, string sql, params object[] values)
        {
            var s = started.Databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", Server, database, s.DatabaseUserName, s.EventDatabasePassword)))
            using (var adapter = new SqlDataAdapter(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    adapter.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        private void AddEvent(string database, string description, DateTime date)
        {
            Query(database, "INSERT INTO Event (SeqNo, EDate, Description, Pending) VALUES (NEWID(), @p0, @p1, 0)", date, description);
        }

        /// <summary>
        /// The system settings add an archive to the database list (011 takes its dates from the archive's events through
        /// 006), and 006's archive service brings the dates of the listed archives up to date.
        /// </summary>
        [Fact]
        public void TheDatabaseListCarriesTheDatesOfTheArchivesEvents()
        {
            started.Connect();
            MakeArchive();
            // Before and after the events that the archive test moves here.
            AddEvent(Archive, "ListTest first", new DateTime(1990, 3, 4, 5, 6, 7));
            AddEvent(Archive, "ListTest last", new DateTime(2030, 5, 6, 7, 8, 9));

            ClientData.UpdateDatabaseList(Server, Archive, -1, 1);
            DataRow row = LiveServer.Rows("SELECT DateFrom, DateTo FROM DatabaseList WHERE DatabaseName = '" + Archive + "'").Rows.Cast<DataRow>().Single();
            Assert.Equal(new DateTime(1990, 3, 4, 5, 6, 7), row["DateFrom"]);
            Assert.Equal(new DateTime(2030, 5, 6, 7, 8, 9), row["DateTo"]);

            AddEvent(Archive, "ListTest earlier", new DateTime(1980, 1, 2, 3, 4, 5));
            Assert.Equal(1, new DataAccessClass().UpdateDababaseListDates());
            row = LiveServer.Rows("SELECT DateFrom, DateTo FROM DatabaseList WHERE DatabaseName = '" + Archive + "'").Rows[0];
            Assert.Equal(new DateTime(1980, 1, 2, 3, 4, 5), row["DateFrom"]);
            ClientData.RemoveFromDatabaseList(Server, Archive, 1);
        }

        /// <summary>
        /// The manual archive screen moves the acknowledged events of the live events database, with the responses to them,
        /// into the events archive that the archive settings name, and tells the operator that the backup is complete.
        /// </summary>
        [Fact]
        public void ArchiveEventsMovesTheLiveEventsIntoTheArchive()
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var server = new LiveServer(started))
                {
                    MakeArchive();
                    SetArchives();
                    string live = started.Databases.Settings.LiveEventsDatabase;
                    AddEvent(live, "ArchiveTest door forced", new DateTime(2002, 1, 1, 8, 0, 0));
                    AddEvent(live, "ArchiveTest access granted", new DateTime(2002, 1, 2, 9, 0, 0));
                    Query(live, "EXEC ca_sp_InsertEventResponse @EventSeqNo = @p0, @EventResponse = N'ArchiveTest guard sent', @EventEDate = '2002-01-01 08:00'", Guid.NewGuid().ToString());

                    string complete = LanguageLoader.GetText("String_EventBackupComplete");
                    RunScreen(server, complete, field =>
                    {
                        ((UltraTabControl)field("tcMain")).SelectedTab = ((UltraTabPageControl)field("tpEvents")).Tab;
                        ((RadioButton)field("rbAllEvents")).Checked = true;
                        Assert.Equal(Archive, ((Control)field("cboEventDatabase")).Text);
                    });

                    Assert.Contains(server.Boxes, b => b.Contains(complete));
                    Assert.Empty(Query(live, "SELECT SeqNo FROM Event WHERE Description LIKE 'ArchiveTest%'").Rows);
                    Assert.Equal(2, Query(Archive, "SELECT SeqNo FROM Event WHERE Description LIKE 'ArchiveTest%'").Rows.Count);
                    Assert.Equal(1, Query(Archive, "SELECT EventResponseID FROM EventResponse WHERE EventResponse = N'ArchiveTest guard sent'").Rows.Count);
                }
            }
            finally
            {
                SetArchives(false);
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>An events archive to the alternate destination with no alternate server chosen fails: the operator is told so.</summary>
        [Fact]
        public void AFailedEventsArchiveIsReported()
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var server = new LiveServer(started))
                {
                    MakeArchive();
                    SetArchives();
                    string failed = LanguageLoader.GetText("String_EventBackupnotComplete");
                    RunScreen(server, failed, field =>
                    {
                        ((UltraTabControl)field("tcMain")).SelectedTab = ((UltraTabPageControl)field("tpEvents")).Tab;
                        ((Infragistics.Win.UltraWinEditors.UltraCheckEditor)field("chkAltSource")).Checked = true;
                    });
                    Assert.Contains(server.Boxes, b => b.Contains(failed));
                }
            }
            finally
            {
                SetArchives(false);
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>A manual events archive to an archive other than the one the archive settings name puts the events there.</summary>
        [Fact]
        public void ArchiveEventsGoesToTheChosenArchive()
        {
            const string Other = "caArchiveEvents2_ManualArchiveTests";
            using (new LiveServer(started))
            {
                MakeArchive();
                MakeArchive(Other);
                SetArchives();
                try
                {
                    AddEvent(started.Databases.Settings.LiveEventsDatabase, "DestinationTest door forced", new DateTime(2003, 1, 1, 8, 0, 0));
                    int count = 0;
                    Assert.Equal("", ClientData.ManualArchiveEvents(Server, Other, true, DateTime.MaxValue, 0, "3DC78C7B-C9CE-4485-A835-63D577F623E6", ref count) ?? "");
                    Assert.Single(Query(Other, "SELECT SeqNo FROM Event WHERE Description LIKE 'DestinationTest%'").Rows);
                    Assert.Empty(Query(Archive, "SELECT SeqNo FROM Event WHERE Description LIKE 'DestinationTest%'").Rows);
                }
                finally
                {
                    SetArchives(false);
                }
            }
        }

        /// <summary>The configuration tab copies every part of the live configuration into the configuration archive.</summary>
        [Fact]
        public void ArchiveConfigurationCopiesTheConfigurationIntoTheArchive()
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var server = new LiveServer(started))
                {
                    MakeArchive(ConfigArchive, DatabaseTypeList.LiveConfigDB);
                    MakeArchive();
                    SetArchives();
                    started.Execute("INSERT INTO Partition (PartitionID, PartitionName, Description, DeviceType) VALUES (NEWID(), @p0, N'', 0)", "ArchiveTest partition");

                    string complete = LanguageLoader.GetText("String_ArchiveComplete");
                    RunScreen(server, complete, field =>
                    {
                        Assert.Equal(ConfigArchive, ((Control)field("cboDatabase")).Text);
                        ((Infragistics.Win.UltraWinEditors.UltraCheckEditor)field("chkAll")).Checked = true;
                    });

                    Assert.Contains(server.Boxes, b => b.Contains(complete));
                    Assert.Single(Query(ConfigArchive, "SELECT PartitionID FROM Partition WHERE PartitionName = @p0", "ArchiveTest partition").Rows);
                }
            }
            finally
            {
                SetArchives(false);
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>
        /// As the system settings save the archive destinations (059) and list the archives; without a server, as they clear
        /// them (the other tests of the screen start with none).
        /// </summary>
        private void SetArchives(bool set = true)
        {
            var settings = new QueryParamList();
            settings.AddParam("ArchiveConfigServer", DbType.String, set ? Server : "");
            settings.AddParam("ArchiveConfigDatabase", DbType.String, set ? ConfigArchive : "");
            settings.AddParam("ArchiveEventsServer", DbType.String, set ? Server : "");
            settings.AddParam("ArchiveEventsDatabase", DbType.String, set ? Archive : "");
            settings.AddParam("DBFileSize", DbType.Int32, 2);
            settings.AddParam("FullDBFileSize", DbType.Int32, 10);
            settings.AddParam("EventsToRetain", DbType.Int32, 1000);
            settings.AddParam("EventsInArchiveDatabase", DbType.Int32, 2);
            settings.AddParam("LastWorkStation", DbType.String, ClientData.Settings.LocalMachineUNCName);
            settings.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            Assert.True(string.IsNullOrEmpty(ClientData.SetArchiveSettings(settings)));
            if (!set)
            {
                ClientData.RemoveFromDatabaseList(Server, ConfigArchive, 0);
                ClientData.RemoveFromDatabaseList(Server, Archive, 1);
                return;
            }
            ClientData.UpdateDatabaseList(Server, ConfigArchive, -1, 0);
            ClientData.UpdateDatabaseList(Server, Archive, -1, 1);
        }

        /// <summary>Opens the screen, lets the test choose, runs Archive Data and waits for the box that ends the run.</summary>
        private static void RunScreen(LiveServer server, string end, Action<Func<string, object>> choose)
        {
            var view = new ManualArchiveView();
            view.Show();
            choose(name => typeof(ManualArchiveView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view));
            typeof(ManualArchiveView).GetMethod("DoArchive", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
            for (var wait = Stopwatch.StartNew(); !server.Boxes.Any(b => b.Contains(end)) && wait.Elapsed.TotalSeconds < 600;)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            view.Close();
        }
    }
}
