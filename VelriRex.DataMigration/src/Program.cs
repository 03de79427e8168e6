using System;

namespace VelriRex.DataMigration
{
	/// <summary>
	/// Starts the data migration: reads the database's version, then brings its schema to the snapshot's.
	/// Command line: server database [user password] (Windows login when no user is given).
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: VelriRex.DataMigration server database [user password]");
				return 2;
			}
			var database = new caDatabaseClass();
			int version = database.GetDBVersion(args[0], args[1], args.Length > 3 ? args[2] : "", args.Length > 3 ? args[3] : "");
			Console.WriteLine("Database version {0}, snapshot version {1}", version, database.GetSnapShotVersion());
			bool updated = database.UpdateDatabase();
			Console.WriteLine(updated ? "Database updated." : "Database not updated.");
			return updated ? 0 : 1;
		}
	}
}
