using System;
using System.IO;
using CardAccess.Settings;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>
    /// A handler on the shipped settings with every database on a loopback server (SQL Server login); the shipped
    /// settings file comes back when the test ends.
    /// </summary>
    public abstract class HandlerOnLoopback : IDisposable
    {
        private static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CardAccessSettings.SettingsFileName);
        private readonly string shippedSettings = File.ReadAllText(SettingsFile);

        public void Dispose() => File.WriteAllText(SettingsFile, shippedSettings);

        internal static ServerDatabaseHandler HandlerOn(LoopbackSqlServer server)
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
    }
}
