/*
 * Reads a database's version number through a stored procedure, reads the version written into a
 * snapshot file beside the executable, and brings the live database's schema in line with a
 * snapshot by comparing the two and deploying every difference. GetDBVersion must run first, on
 * the same instance that later calls UpdateDatabase: it stores server, database and credentials in
 * static fields and keeps the version in the instance field iVer. UpdateDatabase then checks iVer
 * against a minimum read from db.cfg before calling ExecuteSnapShotFile. Most failures are caught
 * and come back as 0 or false rather than exceptions.
 */
using VelriRex.DataMigration.Properties;
using RedGate.SQLCompare.Engine;
using RedGate.SQLCompare.Engine.Deployment;
using RedGate.SQLCompare.Engine.ReadFromBackup;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace VelriRex.DataMigration
{
	internal class caDatabaseClass
	{
		/// <summary>
		/// The static connection fields are shared by every instance; when the user name or
		/// password is null or empty, the later steps use Windows authentication.
		/// </summary>
		private static string _UID;

		private static string _PWD;

		private static string DBSERVER;

		private static string DBNAME;

		private bool NTAUTHENTICATE;

		/// <summary>
		/// Version from the last successful GetDBVersion call; it stays 0 on a fresh instance, so
		/// UpdateDatabase then stops unless db.cfg allows 0.
		/// </summary>
		private int iVer;

		public int GetDBVersion(string server, string database, string UID, string PWD)
		{

			_UID = UID;

			_PWD = PWD;

			DBSERVER = server;

			DBNAME = database;

			// Both connection strings are built up front so the fallback attempts below can switch
			// between them.
			string sqlConString = this.GetSQLConString(DBSERVER, database, UID, PWD);

			string ntConString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, database);

			SqlConnection sqlConnection = null;

			sqlConnection = new SqlConnection();

			SqlCommand sqlCommand = null;

			sqlCommand = new SqlCommand();

			// SQL authentication is used only when both values are non-empty; for example, a user
			// name with an empty password falls back to Windows authentication.
			if (!string.IsNullOrEmpty(_UID) && !string.IsNullOrEmpty(_PWD))
			{

				sqlConnection.ConnectionString = sqlConString;

			}

			else
			{

				sqlConnection.ConnectionString = ntConString;

			}


			try
			{

				if (sqlConnection.State == ConnectionState.Closed)
				{

					try
					{

						sqlConnection.Open();

					}

					catch (Exception)
					{

						try
						{

							// The second attempt switches to the other mode: Windows
							// authentication becomes SQL authentication with the given
							// credentials, and the reverse.
							if (sqlConnection.ConnectionString == ntConString)
							{

								sqlConnection.ConnectionString = this.GetSQLConString(DBSERVER, database, _UID, _PWD);

							}

							else
							{

								sqlConnection.ConnectionString = ntConString;

							}

							sqlConnection.Open();

						}

						catch (Exception)
						{

							try
							{

								// The last attempt uses the sa login, its password from the settings
								// (App.config SaPassword), and also overwrites the static credentials,
								// so the later schema update connects with this login too.
								_UID = (UID = "sa");

								_PWD = (PWD = ConfigurationManager.AppSettings["SaPassword"]);

								sqlConnection.ConnectionString = this.GetSQLConString(DBSERVER, database, _UID, _PWD);

								sqlConnection.Open();

							}

							catch (Exception)
							{

							}

						}

					}

				}

				// If all three attempts failed, the connection is still closed and the method
				// returns the earlier iVer.
				if (sqlConnection.State == ConnectionState.Open)
				{

					sqlCommand.Connection = sqlConnection;

					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "[ca_sp_DatabaseVersion]";

					// The procedure reports the version through this InputOutput parameter. A
					// DBNull result passes the null check below and makes the cast throw, and the
					// outer catch then returns the earlier iVer.
					SqlParameter sqlParameter = sqlCommand.Parameters.Add("@caDBVersion", SqlDbType.Int);

					sqlParameter.Direction = ParameterDirection.InputOutput;

					sqlParameter.Value = 0;

					try
					{

						sqlCommand.ExecuteNonQuery();

						if (sqlParameter.Value != null)
						{

							this.iVer = (int)sqlParameter.Value;


						}

					}

					finally
					{

						sqlCommand.Connection.Close();

						sqlConnection.Close();

						sqlCommand.Dispose();

						sqlCommand = null;

						sqlConnection = null;

						// Clearing the pools after Close also drops the pooled physical
						// connections to the server.
						SqlConnection.ClearAllPools();

						GC.Collect();

					}

				}

				return this.iVer;

			}

			catch (Exception)
			{

				SqlConnection.ClearAllPools();

				GC.Collect();

				return this.iVer;

			}

		}

		public string GetSQLConString(string server, string database, string UID, string PWD)
		{

			// Persist Security Info=True keeps the password visible in the connection's
			// ConnectionString after it opens.
			return "Data Source=" + server + ";Initial Catalog=" + database + " ;Persist Security Info=True;User ID=" + UID + ";Password=" + PWD;

		}

		public int GetSnapShotVersion()
		{

			int version = 0;

			try
			{

				Database database = new Database();

				string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

				// The snapshot is looked up in the assembly's folder; if the file is missing, the
				// method returns 0.
				path += "\\caSnapshot211.snp";

				if (File.Exists(path))
				{

					database.LoadFromDisk(path, null);

					string text = database.StoredProcedures["[dbo].[ca_sp_DatabaseVersion]"].Text;

					// The version is the text after the first "=" in the procedure body; a body
					// ending in "= 276" yields " 276", which Convert.ToInt32 accepts. Any other
					// trailing text makes the conversion throw, and the method returns 0.
					int index = text.IndexOf("=", 0, text.Length);

					string s = text.Substring(index + 1);

					s.Trim();

					database.Dispose();

					return version = Convert.ToInt32(s);

				}

				return version;

			}
			catch (Exception)
			{

				return version;

			}

		}

		public bool UpdateDatabase()
		{

			try
			{
				if (!string.IsNullOrEmpty(_UID) && !string.IsNullOrEmpty(_PWD))
					this.NTAUTHENTICATE = false;

				// verifying minimum version for install process
				int verAllowed = GetDatabaseVerAllowed();

				// iVer comes from GetDBVersion on this same instance, not from the static fields.
				if (this.iVer < verAllowed)
				{
					MessageBox.Show($"Please update the database first to 2.9.88 (build 276) or later and try again.", "CardAccess Data Migration",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return false;
				}

				// The resource holds a file name, which ExecuteSnapShotFile resolves against the
				// assembly's folder.
				return this.ExecuteSnapShotFile(VelriRex.DataMigration.Properties.Resources.CA3000DBSNAPSHOT);

			}
			catch (Exception)
			{

				return false;

			}

		}

		private int GetDatabaseVerAllowed()
		{
			try
			{
				// The relative path resolves against the current working directory. int.Parse
				// ignores surrounding whitespace, so a trailing newline in the file is fine; a
				// missing or non-numeric file gives 276.
				using (StreamReader reader = new StreamReader(@"db.cfg"))
				{
					return int.Parse(reader.ReadToEnd());
				}
			}
			catch (Exception)
			{
				return 276;
			}
		}


		private bool ExecuteSnapShotFile(string ScriptFile)
		{

			bool result = false;

			try
			{

				string text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + ScriptFile;

				// A missing snapshot returns false and shows no message.
				if (File.Exists(text))
				{

					Database database = null;

					database = new Database();

					Database liveDatabase = null;

					liveDatabase = new Database();

					database.LoadFromDisk(text, null);


					if (!string.IsNullOrEmpty(_UID) && !string.IsNullOrEmpty(_PWD))
						liveDatabase.Register(new ConnectionProperties(DBSERVER, DBNAME, _UID, _PWD), Options.Default, null);

					else
						liveDatabase.Register(new ConnectionProperties(DBSERVER, DBNAME), Options.Default, null);


					Differences differences = database.CompareWith(liveDatabase, Options.Default, null, null);

					// Selecting every difference makes the built script cover all of them, not
					// just a subset.
					foreach (Difference current in differences)
					{

						current.Selected = true;

					}

					Work work = new Work("READ COMMITTED");

					work.BuildFromDifferences(differences, Options.Default, true);

					using (IExecutionBlock executionBlock = work.ExecutionBlock)
					{

						try
						{

							BlockExecutor blockExecutor = new BlockExecutor();


							// result becomes true only when ExecuteBlock returns without throwing.
							if (!string.IsNullOrEmpty(_UID) && !string.IsNullOrEmpty(_PWD))
							{

								blockExecutor.ExecuteBlock(executionBlock, DBSERVER, DBNAME, false, _UID, _PWD);

								result = true;

							}

							else
							{

								try
								{

									//Windows Authenticated

									blockExecutor.ExecuteBlock(executionBlock, DBSERVER, DBNAME, true, "", "");

									result = true;

								}

								catch (SqlException ex)
								{

									// Only the Windows-authentication path shows a SqlException; a
									// failure under SQL authentication is caught silently and the
									// method returns false.
									MessageBox.Show(string.Format("Error creating DB: {0} in {1}", ex.Message, ex.Procedure));

								}

								catch (Exception)
								{ }

							}



						}

						catch (Exception)
						{ }

					}

					database.Dispose();

					liveDatabase.Dispose();

				}

				return result;

			}

			catch (Exception)
			{

				return false;

			}

		}

		/// <summary>
		/// Registers the live database with Windows authentication, retrying with Options.None if
		/// the default options raise SQLBackupReaderLoadException.
		/// </summary>
		private void RegisterWindowsAuten(Database dbExecute)
		{

			try
			{

				dbExecute.Register(new ConnectionProperties(DBSERVER, DBNAME), Options.Default, null);

			}

			catch (SQLBackupReaderLoadException)
			{

				dbExecute.Register(new ConnectionProperties(DBSERVER, DBNAME), Options.None, null);

			}

		}

		/// <summary>
		/// Same retry as RegisterWindowsAuten, using the stored SQL login.
		/// </summary>
		private void RegisterSqlAuten(Database dbExecute)
		{

			try
			{

				dbExecute.Register(new ConnectionProperties(DBSERVER, DBNAME, _UID, _PWD), Options.Default, null);

			}

			catch (SQLBackupReaderLoadException)
			{

				dbExecute.Register(new ConnectionProperties(DBSERVER, DBNAME, _UID, _PWD), Options.None, null);

			}

		}

	}

}
