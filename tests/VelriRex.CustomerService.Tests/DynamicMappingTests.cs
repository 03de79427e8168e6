using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.BL.ServerDataHandler.Tests;
using VelriRex.Database;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.CustomerService.Tests
{
    /// <summary>FormPostFix2's one button and FormPostFix's events fix on the configuration database that the settings file names (see LiveDatabases).</summary>
    [Collection("Databases")]
    public class DynamicMappingTests
    {
        private const string CA3000 = "CA3000Maps";
        private readonly LiveDatabases databases;

        public DynamicMappingTests(LiveDatabases databases) => this.databases = databases;

        private void Execute(string database, string sql, params object[] values)
        {
            var s = databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", s.LiveConfigurationServer, database, s.DatabaseUserName, s.DatabasePassword)))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private object Scalar(string sql, params object[] values)
        {
            var s = databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", s.LiveConfigurationServer, s.LiveConfigurationDatabase, s.DatabaseUserName, s.DatabasePassword)))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void ReMigrationTakesTheMapsOfTheCA3000DatabaseWithTheMapsOfItsInputsAndLinks()
        {
            var s = databases.Settings;
            var helper = new DatabaseHelper();
            string error = null;
            // The CA3000 database: a configuration database of the same line, holding a map, one point on it, and an input and a
            // link shown on that map.
            helper.ExecuteDataNoReturn("IF DB_ID('" + CA3000 + "') IS NOT NULL DROP DATABASE [" + CA3000 + "]", s.LiveConfigurationServer, "master", s.DatabaseUserName, s.DatabasePassword, ref error);
            Assert.True(helper.CreateDatabase(s.LiveConfigurationServer, CA3000, null, s.DatabaseUserName, s.DatabasePassword, helper.GenerateDatabasePath(s.LiveConfigurationServer), (int)DatabaseTypeList.LiveConfigDB));
            Guid map = Guid.NewGuid(), point = Guid.NewGuid(), input = Guid.NewGuid();
            Execute(CA3000, "INSERT INTO Map (MapID, MapName, MapUID, MapWidth, MapHeight) VALUES (@p0, @p1, @p2, 800, 600)", 1, "Lobby", map);
            Execute(CA3000, "INSERT INTO MapPoints (MapPointsUID, MapUID, DeviceObjectID, DeviceType, PointX, PointY) VALUES (@p0, @p1, @p2, 1, 120, 80)", point, map, input);
            Execute(CA3000, "INSERT INTO Input (PnlRef, InpNo, MapID) VALUES (1, 2, @p0); INSERT INTO Link (PnlRef, ProgNo, MapID) VALUES (1, 3, @p0)", 1);
            // The live database: the same input and link without a map, and a map that the re-migration replaces.
            Execute(s.LiveConfigurationDatabase, "INSERT INTO Input (PnlRef, InpNo, caObjectID) VALUES (1, 2, @p0); INSERT INTO Link (PnlRef, ProgNo) VALUES (1, 3)", input);
            Execute(s.LiveConfigurationDatabase, "INSERT INTO Map (MapID, MapName, MapUID) VALUES (9, @p0, @p1)", "Old", Guid.NewGuid());

            var boxes = new List<string>();
            using (var answerer = new Timer { Interval = 100 })
            using (var form = new FormPostFix2())
            {
                answerer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                        box.DialogResult = DialogResult.Yes;
                        box.Close();
                    }
                };
                answerer.Start();
                form.Show();
                ((TextBox)typeof(FormPostFix2).GetField("txtdatabaseName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = CA3000;
                ((Button)typeof(FormPostFix2).GetField("buttonPostFix", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
            }

            Assert.Equal(new[] { "re-migrate" }, boxes.Select(b => b.Contains("re-migrate") ? "re-migrate" : b));
            Assert.Equal("Lobby", Scalar("SELECT MapName FROM Map"));
            Assert.Equal(point, Scalar("SELECT MapPointsUID FROM MapPoints WHERE MapUID = @p0", map));
            Assert.Equal(1, Scalar("SELECT MapID FROM Input WHERE PnlRef = 1 AND InpNo = 2"));
            Assert.Equal(1, Scalar("SELECT MapID FROM Link WHERE PnlRef = 1 AND ProgNo = 3"));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM DevicePartitions WHERE caObjectID = @p0", map));
        }

        [Fact]
        public void EventsFixGivesAPanelEventTheObjectIdOfItsOwnPanel()
        {
            var s = databases.Settings;
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), seq = Guid.NewGuid();
            string events = "[" + s.LiveEventsDatabase + "].[dbo].[Event]";
            Execute(s.LiveConfigurationDatabase, "INSERT INTO Panel (PnlNo, caObjectID) VALUES (61, @p0); INSERT INTO Panel (PnlNo, caObjectID) VALUES (62, @p1); " +
                "INSERT INTO " + events + " (SeqNo, Cat, PnlNo) VALUES (@p2, 4, 62)", first, second, seq);
            var settings = typeof(FormMain).Assembly.GetType("VelriRex.CustomerService.Properties.Settings");
            string sql = (string)settings.GetProperty("SqlEventsReport").GetValue(settings.GetProperty("Default").GetValue(null));

            // The statement that FormPostFix's events report fix runs on the configuration database.
            Execute(s.LiveConfigurationDatabase, sql.Replace("@LiveEventDatabase", s.LiveEventsDatabase));

            Assert.Equal(second, Scalar("SELECT caObjectID FROM " + events + " WHERE SeqNo = @p0", seq));
        }

        [Fact]
        public void MapPointsResetLeavesAMapWithoutAPictureAndRescalesTheOthers()
        {
            byte[] picture;
            using (var bitmap = new System.Drawing.Bitmap(890, 328))
            using (var stream = new System.IO.MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                picture = stream.ToArray();
            }
            Execute(databases.Settings.LiveConfigurationDatabase, "INSERT INTO FacilityMap (MapId, MapName) VALUES (71, 'Yard'); " +
                "INSERT INTO FacilityMap (MapId, MapName, MapImage) VALUES (72, 'Lobby', @p0); INSERT INTO FacilityMapPoints (MapPointId, MapId, PtX, PtY) " +
                "VALUES (1, 71, 250, 125); INSERT INTO FacilityMapPoints (MapPointId, MapId, PtX, PtY) VALUES (2, 72, 250, 125)", picture);
            typeof(FormMain).Assembly.GetType("VelriRex.CustomerService.CommonUtils").GetMethod("GetSettings").Invoke(null, null);

            typeof(FormPostFix).GetMethod("ResetMappingPoint", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormPostFix)), null);

            Assert.Equal(250.0, Scalar("SELECT PtX FROM FacilityMapPoints WHERE MapId = 71"));
            // 890x328 scales by 445/890: PtX 250 becomes 250/500*461*0.95/0.5+16.
            Assert.Equal(453.95, (double)Scalar("SELECT PtX FROM FacilityMapPoints WHERE MapId = 72"), 2);
        }
    }
}
