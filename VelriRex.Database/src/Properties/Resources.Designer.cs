// The strongly typed resources of this assembly (file names of the scripts and schema snapshots that it runs
// beside itself), written for the Resources.resx beside this file.
namespace VelriRex.Database.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("VelriRex.Database.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>script that creates a database: &lt;#DBNAME&gt; and &lt;#DBFILEPATH&gt; are filled in: "caCreateDB.sql".</summary>
        internal static string CREATEDB => ResourceManager.GetString("CREATEDB", Culture);

        /// <summary>schema snapshot of the configuration database: "caLiveConfigDB.snp".</summary>
        internal static string CONFIGSNAPSHOT => ResourceManager.GetString("CONFIGSNAPSHOT", Culture);

        /// <summary>schema snapshot of the events database: "caLiveEventsDB.snp".</summary>
        internal static string EVENTSSNAPSHOT => ResourceManager.GetString("EVENTSSNAPSHOT", Culture);

        /// <summary>schema snapshot of the communications database: "caLiveCOMDB.snp".</summary>
        internal static string COMDBSNAPSHOT => ResourceManager.GetString("COMDBSNAPSHOT", Culture);

        /// <summary>script that adds the default rows: "caDefaults.sql".</summary>
        internal static string CADEFAULTS => ResourceManager.GetString("CADEFAULTS", Culture);

        /// <summary>script that creates the SQL Server login: "caCreateUser.sql".</summary>
        internal static string CICUSER => ResourceManager.GetString("CICUSER", Culture);

        /// <summary>script run before a schema update: "caPreUpdate.sql".</summary>
        internal static string PREUPDATESCRIPT => ResourceManager.GetString("PREUPDATESCRIPT", Culture);

        /// <summary>script that sets the server options: "caServerOptions.sql".</summary>
        internal static string SERVEROPTIONS => ResourceManager.GetString("SERVEROPTIONS", Culture);
    }
}
