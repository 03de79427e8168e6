using System;
using System.Configuration;
using System.Data.SqlClient;
using Xunit;

namespace VelriRex.DataMigration.Tests
{
    public class SnapshotTests
    {
        [Fact]
        public void TheSnapshotBesideTheProgramGivesItsSchemaVersion()
        {
            // the version that the program prints beside the database's ("snapshot version ...")
            Type type = Type.GetType("VelriRex.DataMigration.caDatabaseClass, VelriRex.DataMigration");
            Assert.Equal(300, (int)type.GetMethod("GetSnapShotVersion").Invoke(Activator.CreateInstance(type, true), null));
        }

        [Fact]
        public void WithNoLoginThatOpensTheDatabaseItsVersionIsReadAsSaWithThePasswordOfTheSettings()
        {
            // a database of its own with the snapshot's version procedure, on the SQL Server stand-in
            using (var connection = new SqlConnection("Data Source=127.0.0.1;Initial Catalog=master;User ID=sa;Password=" + ConfigurationManager.AppSettings["SaPassword"]))
            {
                connection.Open();
                new SqlCommand("IF DB_ID('MigrationVersion') IS NOT NULL DROP DATABASE [MigrationVersion]", connection).ExecuteNonQuery();
                new SqlCommand("CREATE DATABASE [MigrationVersion]", connection).ExecuteNonQuery();
                connection.ChangeDatabase("MigrationVersion");
                new SqlCommand("CREATE PROCEDURE [dbo].[ca_sp_DatabaseVersion] @caDBVersion int = 0 OUTPUT AS SET @caDBVersion = 280", connection).ExecuteNonQuery();
            }
            Type type = Type.GetType("VelriRex.DataMigration.caDatabaseClass, VelriRex.DataMigration");
            Assert.Equal(280, (int)type.GetMethod("GetDBVersion").Invoke(Activator.CreateInstance(type, true), new object[] { "127.0.0.1", "MigrationVersion", "", "" }));
        }

        [Fact]
        public void AnUpdateWhoseScriptTheServerRefusesIsNotReportedDone()
        {
            // a database of a version that may be updated, whose event classes hold a row but lack the snapshot's key column,
            // which the server then refuses to add
            using (var connection = new SqlConnection("Data Source=127.0.0.1;Initial Catalog=master;User ID=sa;Password=" + ConfigurationManager.AppSettings["SaPassword"]))
            {
                connection.Open();
                new SqlCommand("IF DB_ID('MigrationRefused') IS NOT NULL DROP DATABASE [MigrationRefused]", connection).ExecuteNonQuery();
                new SqlCommand("CREATE DATABASE [MigrationRefused]", connection).ExecuteNonQuery();
                connection.ChangeDatabase("MigrationRefused");
                new SqlCommand("CREATE PROCEDURE [dbo].[ca_sp_DatabaseVersion] @caDBVersion int = 0 OUTPUT AS SET @caDBVersion = 300", connection).ExecuteNonQuery();
                new SqlCommand("CREATE TABLE [dbo].[EventClassDefs] ([EventClassName] nvarchar(100) NULL)", connection).ExecuteNonQuery();
                new SqlCommand("INSERT INTO [dbo].[EventClassDefs] ([EventClassName]) VALUES ('Door')", connection).ExecuteNonQuery();
            }
            Type type = Type.GetType("VelriRex.DataMigration.caDatabaseClass, VelriRex.DataMigration");
            object database = Activator.CreateInstance(type, true);
            Assert.Equal(300, (int)type.GetMethod("GetDBVersion").Invoke(database, new object[] { "127.0.0.1", "MigrationRefused", "sa", ConfigurationManager.AppSettings["SaPassword"] }));
            Assert.False((bool)type.GetMethod("UpdateDatabase").Invoke(database, null));
        }
    }
}
