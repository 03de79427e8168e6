/*
 * Archives and restores configuration tables, builds filtered event report queries that can
 * include archived events, and runs small reads and updates against the live configuration
 * database. An ArchiveType becomes a list of table names, which ManualArchive and ManualRestore
 * hand to DataAccessClass to do the copying. For event reports, GetAlternateLiveEventResultSet
 * loads a named query, GetWhere turns a BadgeFilterClass into SQL conditions, and
 * AddWhereUnionClause splices them in. When the live event database is used, AddWhereUnionClause
 * consults GetArchiveSettings to add a UNION over the archive's event table. The other methods
 * wrap single statements or stored procedures, and many catch and log their own exceptions,
 * reporting failure through an empty string, false, zero, null or an error text instead of
 * throwing.
 */
namespace VelriRex.BL.ServerDataHandler
{
    using System;
    using System.Collections;
    using System.Data;
    using VelriRex.ArchiveDataAccess;
    using VelriRex.KnownObjects;
    using VelriRex.Logging;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data.Common;
    using System.Text;
    using System.Data.SqlClient;
    using CardAccess.Settings;
	using VelriRex.Languages;

	/// <summary>
	///     BaseDatabaseHandler class
	///     This class supports the reporting functionality possibilities with ServerDataHandler
	/// </summary>
	public abstract partial class BaseDatabaseHandler : IDisposable
	{
		/// <summary>
		/// Static, so one logger is shared by every instance; each catch block below checks it for
		/// null before logging.
		/// </summary>
		protected static ILog Log = Logger.GetLogger<BaseDatabaseHandler>();

		//The default SqlCommand.CommandTimeout property value is 30 seconds.
		protected static int SqlCmdTimeout = 120;  // 2 mins

		/// <summary>
		/// Maps an archive category to the configuration tables it covers; ArchiveType.none and any
		/// value without a case yield an empty list. Some tables belong to more than one category,
		/// such as OperatorSettings under Operators and SystemSettings, and Nodes under Hardware
		/// and SystemSettings, so both categories touch them. The same list feeds ManualArchive and
		/// ManualRestore, so a table added here is archived and restored alike.
		/// </summary>
		private ArrayList GetArchiveTableList(ArchiveType aType)
		{
			ArrayList ary = new ArrayList();

			switch (aType)
			{
				case ArchiveType.AccessGroups:
					ary.Add("accgrp");
					ary.Add("maccgrp");
					ary.Add("ElevAg");
					ary.Add("ElevAgFloors");

					break;

				case ArchiveType.AlertResponses:
					ary.Add("resp");

					break;

				case ArchiveType.BadgeFormats:
					ary.Add("format");

					break;

				case ArchiveType.DVRConfiguration:
					ary.Add("dvrConfig");
					ary.Add("dvrCamera");

					break;

				case ArchiveType.FacilityCodes:
					ary.Add("facility");

					break;

				case ArchiveType.Hardware:
					ary.Add("PanelTimeSchdule");
					ary.Add("PanelHoliday");
					ary.Add("MActiveLinks");
					ary.Add("ActiveLinks");
					ary.Add("CategoryCounters");
					ary.Add("MCom");
					ary.Add("Com");
					ary.Add("Input");
					ary.Add("Link");
					ary.Add("Nodes");
					ary.Add("Panel");
					ary.Add("Reader");
					ary.Add("Relay");
					ary.Add("Shunt");
					ary.Add("MShunt");
					ary.Add("ReaderPriority");
					ary.Add("ReaderCategories");
					ary.Add("Gateways");
					ary.Add("Locks");
					ary.Add("RepeaterStatus");
					ary.Add("ElevFacilities");
					ary.Add("ElevFloors");
					ary.Add("ElevServers");
					break;


				case ArchiveType.Maps:
					ary.Add("Map");
					ary.Add("MapAPBArea");
					ary.Add("MapEventFilter");
					ary.Add("MapPoints");
					ary.Add("MapPointsEventFilter");
					ary.Add("FacilityMap");
					ary.Add("FacilityMapPoints");
					break;

				case ArchiveType.BelmeTro:
					ary.Add("telratixAlarmAreaTypeDef");
					ary.Add("telratixDeviceStatus");
					ary.Add("telratixDeviceStatusDefs");
					ary.Add("telratixMPermissions");
					ary.Add("telratixPanelAreaEventDef");
					ary.Add("telratixPanelAreas");
					ary.Add("telratixPanelEventDef");
					ary.Add("telratixPanelRelayEventDef");
					ary.Add("telratixPanelRelays");
					ary.Add("telratixPanelUsers");
					ary.Add("telratixPanelZoneEventDef");
					ary.Add("telratixPanelZones");
					ary.Add("telratixPermissions");
					ary.Add("telratixWorkstations");
					ary.Add("telratixPanels");
					break;

				case ArchiveType.Operators:
					ary.Add("Operators");
					ary.Add("RolePlugins");
					ary.Add("Roles");
					ary.Add("RolePartitions");
					ary.Add("operatorInstructions");
					ary.Add("OperatorInstructLink");
					ary.Add("OperatorSettings");
					ary.Add("OperatorPrivileges");
					ary.Add("ManualPrivilege");
					ary.Add("Privilege");
					ary.Add("ScreenProperties");
					break;

				case ArchiveType.Partitions:
					ary.Add("Partition");
					ary.Add("DevicePartitions");
					ary.Add("OperatorPartitions");
					break;

				case ArchiveType.PersonnelRecords:
					ary.Add("BadgeAccess");
					ary.Add("Badgecategories");
					ary.Add("BadgePhoto");
					ary.Add("UserFields");
					ary.Add("UserFieldDef");
					ary.Add("UserFieldTabs");
					ary.Add("Person");
					ary.Add("Badge");
					ary.Add("BadgeUpdate");

					ary.Add("EPI_CONFIG");
					ary.Add("EPI_DBCONFIG");
					ary.Add("EPI_FORMAT");
					ary.Add("epiFiles");
					ary.Add("GA_ALIAS");
					ary.Add("GA_COLNAMES");
					ary.Add("GA_FK");
					ary.Add("GA_IMAGE");
					ary.Add("GA_IMAGEINFO");
					ary.Add("GA_LAYOUTFIELDS");
					ary.Add("GA_LIST");
					ary.Add("GA_LISTDATA");
					ary.Add("GA_PMK");
					ary.Add("GA_READER");
					ary.Add("GA_TABLENAMES");
					break;

				case ArchiveType.ScriptingData:
					ary.Add("scriptCounters");
					ary.Add("ScriptingServers");

					break;

				case ArchiveType.SystemSettings:
					ary.Add("SystemSettings");
					ary.Add("OperatorSettings");
					ary.Add("WorkstationSettings");
					ary.Add("snppProviders");
					ary.Add("MessageTemplates");
					ary.Add("CompanyInfo");
					ary.Add("DepartmentInfo");
					ary.Add("LocationInfo");
					ary.Add("APBAreas");
					ary.Add("APBNestedAreas");
					ary.Add("CentralStationServer");
					ary.Add("CentralStationLinks");
					ary.Add("GlobalVariables");
					ary.Add("ActiveThreatLevel");
					ary.Add("MActiveThreatLevel");
					ary.Add("AlarmLink_Schedule");
					ary.Add("AlarmLink_ScheduleDetail");
					ary.Add("AlarmLink_ScriptLinks");
					ary.Add("AlarmLink_Scripts");
					ary.Add("CentralStationAutho");
					ary.Add("LockdownAreas");
					ary.Add("MLockdownAreas");
					ary.Add("CustomMenuSettings");
					ary.Add("MPrivilege");
					ary.Add("Nodes");
					ary.Add("RuleSet");
					ary.Add("Template");
					ary.Add("ArchiveSettings");
					ary.Add("DatabaseList");
					break;

				case ArchiveType.TimeSchedules:
					ary.Add("Holiday");
					ary.Add("TimeZone");
					ary.Add("SchedEvent");
					ary.Add("MTimeZon");
					ary.Add("MHoliday");

					break;

				case ArchiveType.none:
					break;
			}
			return ary;
		}

		/// <summary>
		///     ManualArchive
		/// </summary>
		/// <param name="server">Archive server</param>
		/// <param name="database">Archive database</param>
		/// <param name="aType">Archive Type</param>
		/// <returns>error string if did not go well</returns>
		public string ManualArchive(string server, string database, ArchiveType aType)
		{
			// Stays empty on success; a false result from ArchiveConfigurationTable gives a short
			// error text, and an exception also appends the full error message after a line break.
			string s = string.Empty;
			try
			{
				DataAccessClass dac = new DataAccessClass();
				ArrayList ary = GetArchiveTableList(aType);
				bool isOK = false;

				// DataAccessClass copies the listed tables into the given archive server and
				// database; this method only supplies the list and turns the outcome into text.
				isOK = dac.ArchiveConfigurationTable(server, database, ary);

				if (!isOK)
				{
					s = "Error archiving " + aType.ToString();
				}
			}
			catch (Exception err)
			{
				s = "Error archiving " + aType.ToString() + Environment.NewLine + GetFullErrorMessage(err);
				if (Log != null) Log.ErrorFormat("ManualArchive() Error: {0}", err);
			}

			return s;
		}

		/// <summary>
		///     ManualRestore  - restore back to Entry Sql Server, xtraction of this
		/// </summary>
		/// <param name="server">Archive server</param>
		/// <param name="database">Archive database</param>
		/// <param name="aType">Archive Type</param>
		/// <returns>error string if did not go well</returns>
		public string ManualRestore(string server, string database, ArchiveType aType)
		{
			string s = string.Empty;
			try
			{
				DataAccessClass dac = new DataAccessClass();
				ArrayList ary = GetArchiveTableList(aType);
				bool isOK = false;

				// Copies the listed tables from the archive server and database back into the live
				// configuration server and database named in Settings, the reverse of
				// ManualArchive.
				isOK = dac.RestoreConfigurationTable(server, database, Settings.LiveConfigurationServer,
													 Settings.LiveConfigurationDatabase, ary);
				if (!isOK)
				{
					s = "Error restoring " + aType.ToString();
				}
			}
			catch (Exception err)
			{
				s = "Error restoring " + aType.ToString() + Environment.NewLine + GetFullErrorMessage(err);
				if (Log != null) Log.ErrorFormat("ManualRestore() Error: {0}", err);
			}

			return s;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
		/// becomes a''b; null is returned unchanged.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Builds the body of a WHERE clause, without the keyword, from the report filter. The
		/// first condition is either the date range or the always-true " 1=1 ", so every later
		/// condition can start with "and". On an exception the text built so far is returned, which
		/// is empty when the filter could not be read at all.
		/// </summary>
		private string GetWhere(BadgeFilterClass filter)
		{
			string s = string.Empty;
			try
			{
				int utcOffset = 0;

				// Set the UTCOffset 
				if (!filter.TimeFormat.Equals(KnownConstants.TimeZoneAsUTC))
				{
					// Unless TimeFormat equals TimeZoneAsUTC, the offset in minutes is negated and
					// added to both bounds; with UTCOffSet 300, a FromDate of 08:00 becomes 03:00.
					utcOffset = (filter.UTCOffSet * -1);
				}

				if (!filter.IsUsingDate)
				{
					s = " 1=1 ";
				}
				else
				{
					//Compute modified time with UTCOffset
					DateTime pFromDate = filter.FromDate.AddMinutes(utcOffset);
					DateTime pThruDate = filter.ThruDate.AddMinutes(utcOffset);

					//If UTCOffset equals Zero, nothing will happen here
					s = "edate between '" + Convert.ToString(pFromDate.Year + "-" + pFromDate.Month + "-" + pFromDate.Day +
											  " " + pFromDate.Hour + ":" + pFromDate.Minute + ":" + pFromDate.Second) +
						"' AND '" +
						Convert.ToString(pThruDate.Year + "-" + pThruDate.Month + "-" + pThruDate.Day + " " +
										 pThruDate.Hour + ":" +
										 pThruDate.Minute + ":" + pThruDate.Second) + "'";
				}

				if (!string.IsNullOrEmpty(filter.Badge))
				{
					// Each text value goes through EscapeSqlLiteral before it is quoted;
					// caObjectId below is a Guid and is written directly.
					s += Environment.NewLine + "and badge = '" + EscapeSqlLiteral(filter.Badge) + "'";
				}
				if (!string.IsNullOrEmpty(filter.Last))
				{
					// Matches the surname as the start of Description followed by a comma: for
					// Last "Lee", length is 4 and the test becomes SUBSTRING(Description,1,4) =
					// 'Lee,'.
					int length = filter.Last.Length + 1;
					s += Environment.NewLine + "and SUBSTRING(Description,1," + length.ToString() + ") = '" + EscapeSqlLiteral(filter.Last) +
						 ",'";
				}
				if (!string.IsNullOrEmpty(filter.First))
				{
					// Takes the text starting two characters after the first comma, trimmed: for
					// Description "Lee, Ann", charindex returns 4, the substring starts at 6 and
					// yields "Ann".
					s += Environment.NewLine +
						 "and RTRIM(LTRIM(SUBSTRING(Description,charindex(',',Description)+2,LEN(Description)))) = '" +
						 EscapeSqlLiteral(filter.First) + "'";
				}
				if (!string.IsNullOrEmpty(filter.Status))
				{
					s += Environment.NewLine + "and status = '" + EscapeSqlLiteral(filter.Status) + "'";
				}

				if (!string.IsNullOrEmpty(filter.Cat))
				{
					// The value "101" is not compared literally; it selects rows whose Cat is
					// neither 0 nor 8, plus rows with Cat 0 or 8 and Status above 20.
					if (filter.Cat.Equals("101"))
						s += Environment.NewLine + "AND (Cat NOT IN (0, 8) OR (CAT IN (0,8) AND Status > 20))";
					else
						s += Environment.NewLine + "and cat = '" + EscapeSqlLiteral(filter.Cat) + "'";
				}
				if (!string.IsNullOrEmpty(filter.Dept))
				{
					// The department and partition filters run as subqueries against the live
					// configuration database named in Settings, while the outer query runs on an
					// event database.
					s += Environment.NewLine + "and Badge IN (select Badge from [" + Settings.LiveConfigurationDatabase +
						 "].[dbo].ca_vw_GetBadgeDept where DepartmentName='" + EscapeSqlLiteral(filter.Dept) + "')";
				}
				if (!filter.caObjectId.Equals(Guid.Empty))
				{
					s += Environment.NewLine + "AND caObjectId = '" + filter.caObjectId + "'";
				}
				if (!string.IsNullOrEmpty(filter.Arch))
				{
					// Added as given, in parentheses so any OR inside it stays grouped under the
					// preceding AND.
					s += Environment.NewLine + "AND (" + filter.Arch + ")";
				}

				// A partition equal to Guid.Empty's string form is treated as no partition filter.
				if (!string.IsNullOrEmpty(filter.Partition) && !filter.Partition.Equals(Guid.Empty.ToString()))
				{
					s += Environment.NewLine + "and Badge IN (select Badge from [" + Settings.LiveConfigurationDatabase +
						 "].[dbo].DevicePartitions INNER JOIN [" + Settings.LiveConfigurationDatabase +
						 "].[dbo].Badge on Badge.PersonID=DevicePartitions.caObjectID where PartitionID='" +
						 EscapeSqlLiteral(filter.Partition) + "')";
				}
			}
			catch (Exception err)
			{
				if (Log != null) Log.ErrorFormat("GetWhere() Error: {0}", err);
			}
			return s;
		}

		/// <summary>
		/// Splices pWhere into queryString and returns the combined SQL. Any ORDER BY is cut off
		/// first and appended last, so it sorts the whole statement, union included. As called from
		/// GetAlternateLiveEventResultSet, isUnion is true when the live event database is used,
		/// and isPartitioned carries the query's own flag. queryString is passed by ref and keeps
		/// the text before ORDER BY, and before WHERE in the union case. On an exception the partly
		/// built text is returned.
		/// </summary>
		private StringBuilder AddWhereUnionClause(string pWhere, bool isPartitioned, ref string queryString, bool isUnion, int pCompanyNumber)
		{
			StringBuilder sb = new StringBuilder();

			try
			{

				// An empty filter leaves the query untouched, its ORDER BY included.
				if (string.IsNullOrEmpty(pWhere))
				{
					sb.Append(queryString);
				}
				else
				{
					// Get the orderby if it exist so we can place it at the end when we are done manipulating the sql
					string tmpOrderByString = null;
					tmpOrderByString = queryString;
					// GetNextBigChunk is used to return the text before "order by" and leave the
					// rest in tmpOrderByString, which is appended again only when non-empty.
					queryString = Telratix.Common.MiscUtils.GetNextBigChunk("order by", ref tmpOrderByString);

					if (isUnion)
					{
						// Get the where if it exist so we can place it at the end when we are done manipulating the sql
						string tmpWhereString = null;
						tmpWhereString = queryString;
						// The same split at WHERE, so the query's own conditions and the filter
						// end up under a single WHERE.
						queryString = Telratix.Common.MiscUtils.GetNextBigChunk("WHERE", ref tmpWhereString);

						sb.Append(queryString);
						sb.Append(Environment.NewLine);

						string server = string.Empty;
						string database = string.Empty;
						// The live events are read with the filter; with an archive set, its events are joined to them.
						sb.Append(Environment.NewLine);
						sb.Append("WHERE " + tmpWhereString);
						sb.Append(Environment.NewLine);
						// "and" is written only when the query had conditions of its own;
						// otherwise WHERE is followed directly by the filter.
						if (!string.IsNullOrEmpty(tmpWhereString))
						{
							sb.Append("and");
						}
						sb.Append(Environment.NewLine);
						sb.Append(pWhere);
						// When ArchiveSettings names both an archive server and database, the
						// select is repeated against that archive's event table and joined with
						// UNION, which in SQL also drops rows duplicated between the two halves.
						if (GetArchiveSettings(ref server, ref database, pCompanyNumber))
						{
							// So just get the event filter and make the rest of code happy since it was not meant to be full sql state with selecting and doing unions and the like
							string s = queryString.Replace("FROM [dbo].[Event] ", "from " + server + "." + database + ".dbo.event ");

							sb.Append("Union");
							sb.Append(Environment.NewLine);
							sb.Append(s);
							sb.Append(Environment.NewLine);
							sb.Append("WHERE " + tmpWhereString);
							sb.Append(Environment.NewLine);
							if (!string.IsNullOrEmpty(tmpWhereString))
							{
								sb.Append("and");
							}
							sb.Append(Environment.NewLine);
							sb.Append(pWhere);
						}
					}
					else
					{
						sb.Append(queryString);
						sb.Append(Environment.NewLine);
						// Without the union, "and" is chosen when the caller flags the query or
						// its text contains "where" in any case; otherwise a new WHERE is started.
						if (isPartitioned || queryString.ToLower().Contains("where"))
						{
							sb.Append("and");
						}
						else
						{
							sb.Append("Where");
						}
						sb.Append(Environment.NewLine);
						sb.Append(pWhere);
					}

					if (!string.IsNullOrEmpty(tmpOrderByString))
					{
						sb.Append(Environment.NewLine);
						sb.Append("order by");
						sb.Append(Environment.NewLine);
						sb.Append(tmpOrderByString);
					}
				}
			}
			catch (Exception err)
			{
				if (Log != null) Log.ErrorFormat("AddWhereUnionClause() Error: {0}", err);
			}
			return sb;
		}

		/// <summary>
		/// Reads the first row of ArchiveSettings from the company's live configuration database
		/// and returns true only when both the archive events server and database are non-empty.
		/// The ref arguments stay as passed when no row is found, but they may be overwritten even
		/// when the result is false, for example when only the server column has a value. Errors
		/// are logged and give false.
		/// </summary>
		public bool GetArchiveSettings(ref string server, ref string database, int pCompanyNumber)
		{
			bool result = false;

			try
			{
				Database db = GetLiveConfigDb(pCompanyNumber);
				DataSet ds = new DataSet();

				string sql = "select ArchiveEventsServer, ArchiveEventsDatabase FROM ArchiveSettings";

				DbCommand cmd = db.GetSqlStringCommand(sql);

				db.LoadDataSet(cmd, ds, "as");

				if (Telratix.Common.MiscUtils.GotData(ds))
				{
					server = Telratix.Common.MiscUtils.CheckNull("ArchiveEventsServer", ds.Tables[0].Rows[0]);
					database = Telratix.Common.MiscUtils.CheckNull("ArchiveEventsDatabase", ds.Tables[0].Rows[0]);

					result = !string.IsNullOrEmpty(server) && !string.IsNullOrEmpty(database);
				}
			}
			catch (Exception err)
			{
				if (Log != null) Log.ErrorFormat("GetArchiveSettings() Error: {0}", err);
			}
			return result;
		}

		/// <summary>
		/// Gets the DataBaseList of Live Database
		/// </summary>
		/// <param name="pCompanyNumber">CompanyNumber to connect</param>
		/// <returns>returns the Datatable</returns>
		public DataTable GetDataBaseList(int pCompanyNumber)
		{
			// Holds the ServerName and DatabaseName rows whose DatabaseType is 1; it stays null
			// when the query returns no data or fails.
			DataTable dataBaseList = null;
			try
			{
				Database db = GetLiveConfigDb(pCompanyNumber);
				System.Data.DataSet dsDataBase = new DataSet();

				string sql = "select ServerName,DatabaseName from databaselist where DatabaseType = 1";

				DbCommand cmd = db.GetSqlStringCommand(sql);

				db.LoadDataSet(cmd, dsDataBase, "dbs");

				if (Telratix.Common.MiscUtils.GotData(dsDataBase))
				{
					dataBaseList = dsDataBase.Tables[0];
				}
			}
			catch (Exception err)
			{
				if (Log != null) Log.ErrorFormat("GetDataBaseList() Error: {0}", err);
			}
			return dataBaseList;
		}

		public DataSet GetAlternateLiveEventResultSet(string server, string database, string queryName,
													  QueryParamList queryParams, int pCompanyNumber,
													  ref string pErrString, BadgeFilterClass filter)
		{
			// Stays null when the named query is missing or empty, and any message then comes from
			// GetQueryString through pErrString. If execution fails after the DataSet is created,
			// that empty or partly loaded DataSet is returned along with pErrString.
			DataSet ds = null;
			try
			{
				Database db = null;
				bool isPartitioned = false;

				// Without both an alternate server and an alternate database, the company's live
				// event database is used, and the flag is set so archived events are added by
				// union when archive settings exist.
				if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(database))
				{
					db = GetLiveEventDb(pCompanyNumber);
					isPartitioned = true;
				}
				else
				{
					db = GetAlternateLiveEventDb(pCompanyNumber, server, database);
				}

				bool isUnion = false;

				// get query string
				string queryString = QueryStringProvider.GetQueryString(queryName, xmlLiveEventRdr, ref pErrString, ref isUnion, Settings.DatabaseTechnology);

				if (!string.IsNullOrEmpty(queryString))
				{
					ds = new DataSet();

					// isUnion holds the query's partitioned flag (GetQueryString's ref); isPartitioned is true for the
					// live database, whose events are joined with the archive's.
					StringBuilder sqlQuery = AddWhereUnionClause(GetWhere(filter), isUnion, ref queryString, isPartitioned, pCompanyNumber);

					//get command
					DbCommand cmd = db.GetSqlStringCommand(sqlQuery.ToString());

					if (queryParams != null)
					{
						foreach (QueryParamObj param in queryParams)
						{
							// On Oracle connections, Guid parameters are sent as their string form
							// with DbType.String; all other parameters keep their declared type.
							if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase && param.DBType == System.Data.DbType.Guid)
							{
								db.AddInParameter(cmd, param.ParamName, System.Data.DbType.String, param.ParamValue.ToString());
							}
							else
							{
								db.AddInParameter(cmd, param.ParamName, param.DBType, param.ParamValue);
							}
						}
					}

					// The result table is named after the query.
					db.LoadDataSet(cmd, ds, queryName);

					// Remove the TimeZone from results
					ds.RemoveTimezoneForDataSet();
				}
			}
			catch (Exception err)
			{
				pErrString = "Error executing " + queryName + Environment.NewLine + GetFullErrorMessage(err);

				if (Log != null) Log.ErrorFormat("GetAlternateLiveEventResultSet() Error: {0}", err);
			}
			return ds;
		}

		/// <summary>
		/// Returns security level operator has for a particular screen
		/// </summary>
		/// <param name="pCompanyNumber">companyNumber useess for knowing the value of database</param>
		/// <param name="roleId">operator roleid . PassLastContext.Operator.RoleID</param>
		/// <param name="screenKey">name of the screen</param>
		/// <param name="errorMessage">any error while execution</param>
		/// <returns>returns the datatset - security level</returns>
		public DataSet GetSecurityLevel( int pCompanyNumber, Guid roleId, string screenKey,
														ref string errorMessage)
		{

			// Runs the OperatorScreenPermissions query for the role and screen, with
			// ScreenObjectID passed as DBNull. Null is returned both on an exception and when no
			// table came back, and errorMessage carries the failure text.
			QueryParamList lstQueryParams = new QueryParamList();
			lstQueryParams.AddParam("roleId", DbType.Guid, roleId, ParameterDirection.Input);
			lstQueryParams.AddParam("screenName", DbType.String, screenKey, ParameterDirection.Input);
			lstQueryParams.AddParam("ScreenObjectID", DbType.String, DBNull.Value);

			DataSet dsOperatorScreenPermss = null;

			try
			{
				dsOperatorScreenPermss = GetDBQuery("OperatorScreenPermissions", lstQueryParams, pCompanyNumber, ref errorMessage, roleId);
			}
			catch (Exception err)
			{
				errorMessage = GetFullErrorMessage(err);

				if (Log != null) Log.ErrorFormat("GetSecurityLevel() Error: {0}", err);
			}
			if (!Telratix.Common.MiscUtils.GotTable(dsOperatorScreenPermss)) return null;
			return dsOperatorScreenPermss;
		}

	
		/// <summary>
		/// Gets the Culture number for CultureInfo
		/// </summary>
		/// <param name="OperatorId">Operator Id of the Operator - current operator logged into the product</param>
		/// <returns></returns>
		public int GetCultureNumberForSQLServer(System.Guid OperatorId)
		{
			// Looks up the operator's LanguageId and, when it is positive, treats it as a Windows
			// culture identifier (LCID), takes that culture's name and maps it through
			// LanguageHelper to a SQL Server culture number. A missing row, an empty or zero
			// LanguageId, or any exception falls through to the default at the end.
			int languageId = 0;
			try
			{
				StringBuilder sqlQuery = new StringBuilder();
				sqlQuery.AppendFormat("SELECT LanguageId FROM Operators WHERE OperatorID = '{0}'", OperatorId);

				System.Data.DataTable dt = null;

				// The inner catch logs a failed read and continues without a table, which leads to
				// the default.
				try { dt = this.GetReportData(sqlQuery.ToString()).Tables[0]; }
				catch (Exception err) { dt = null; if (Log != null)Log.ErrorFormat("GetCultureNumberForSQLServer() 1 Error: {0}", err); }

				if (dt != null)
				{
					// A DBNull LanguageId converts to an empty string and so gives 0. With no
					// rows, Rows[0] throws and the outer catch applies.
					languageId = ((dt.Rows[0]["LanguageId"] != null)
									 && (!string.IsNullOrEmpty(dt.Rows[0]["LanguageId"].ToString())))
									 ? int.Parse(dt.Rows[0]["LanguageId"].ToString())
									 : 0;
				}

				if (languageId > 0)
				{
					//Gets the CultureInfo for the languageid
					System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.GetCultureInfo(languageId);

					return LanguageHelper.GetSQLCultureNumber(cInfo.Name);
				}

			}
			catch (Exception err)
			{
				if (Log != null) Log.ErrorFormat("GetCultureNumberForSQLServer() 2 Error: {0}", err);
			}

			// US - English as default
			return 101;
		}

		#region StoredProcedures

	/// <summary>
		/// Return the alarmShunt name and source Id
		/// </summary>
		/// <param name="ShuntId"> Id of the shunt. Key Column ShuntId in MShunt</param>
		/// <returns></returns>
		public DataSet GetAlarmShuntName(int ShuntId, ref string pErrString)
		{
			// The DataSet is created before the query, so on failure an empty DataSet is returned
			// with pErrString set, not null. The command is built outside the try, so errors there
			// reach the caller. The loaded table is named after the SQL text.
			DataSet ds_LimitedShunt = new DataSet();
			Database liveConfigdb = liveConfigDB;
			string sql = "Select ShuntName, isnull(Active,0) Active, caObjectID from MShunt where ShuntId = " +
						 DbNeutralParm("ShuntId");
			DbCommand cmd = liveConfigdb.GetSqlStringCommand(sql);
			liveConfigdb.AddInParameter(cmd, "ShuntId", DbType.Int32, ShuntId);

			try
			{
				liveConfigdb.LoadDataSet(cmd, ds_LimitedShunt, sql);
			}
			catch (Exception err)
			{
				pErrString = "Error executing " + sql + Environment.NewLine + GetFullErrorMessage(err);

				if (Log != null) Log.ErrorFormat("GetAlarmShuntName() Error: {0}", err);
			}
			return ds_LimitedShunt;
		}
		#endregion
		
		#region Update Function

		
		/// <summary>
		/// Update the Enable for the given PanelRef and InputNo
		/// </summary>
		/// <param name="pPnlRef">pPnlRef - paramata</param>
		/// <param name="pInpNo"> Input no</param>
		/// <param name="pEnable"> 1 - true 0- false </param>
		/// <returns>true if successfull else false</returns>
		public bool UpdateShuntInput(int pPnlRef, int pInpNo, int pEnable)
		{
			// Sets Input.Enabled for one panel reference and input number through parameters. True
			// means the statement ran without an exception, even if no row matched; an exception
			// during execution is logged and gives false.
			StringBuilder sqlQuery = null;
			DbCommand e_cmd = null;
			Database db = LiveConfigDB;

			sqlQuery = new StringBuilder();
			sqlQuery.Append("Update Input set Enabled = " + DbNeutralParm("Enable") + " where PnlRef = " + DbNeutralParm("PnlRef") + " and InpNo = " + DbNeutralParm("InpNo"));

			e_cmd = db.GetSqlStringCommand(sqlQuery.ToString());
			db.AddInParameter(e_cmd, "Enable", DbType.Int32, pEnable);
			db.AddInParameter(e_cmd, "PnlRef", DbType.Int32, pPnlRef);
			db.AddInParameter(e_cmd, "InpNo", DbType.Int32, pInpNo);
			try
			{
				db.ExecuteNonQuery(e_cmd);
				return true;
			}
			catch (Exception err)
			{
				if (Log != null) Log.ErrorFormat("UpdateShuntInput() Error: {0}", err);
				return false;
			}
		}

		/// <summary>
		/// Delete the facility map point for the given Id
		/// </summary>
		/// <param name="mapPointid">key column for FacilityMapPoints</param>
		public void DeleteFacilityMapPoint(int mapPointid)
		{
			// Deletes one FacilityMapPoints row by parameter, always against company 0's live
			// configuration database. The connection opened here is closed in finally whether or
			// not the delete succeeds, and failures are only logged.
			string errorMessage = null;
			Database db = GetLiveConfigDb(0);
			DbConnection conn = db.CreateConnection();

			try
			{
                    conn.Open();
                    StringBuilder sqlQuery = new StringBuilder();
                   
                    sqlQuery.Append("delete FacilityMapPoints where MapPointId =");
                    sqlQuery.Append(DbNeutralParm("MapPointId"));
                    DbCommand cmd = db.GetSqlStringCommand(sqlQuery.ToString());
                        db.AddInParameter(cmd, "MapPointId", DbType.Int32, mapPointid);
                        db.ExecuteNonQuery(cmd);
                   
                
			}
			catch (Exception err)
			{
				errorMessage = "Error Delteing Map " + Environment.NewLine + GetFullErrorMessage(err);
			
				if (Log != null) Log.ErrorFormat("DeleteFacilityMapPoint() Error: {0}", err);
			}
            finally
            {
                conn.Close();
            }
		}

		/// <summary>
		/// Update the size and position of the panel
		/// </summary>
		/// <param name="pLocNSize">location and size value to store</param>
		/// <param name="pfield">name of the Operators column to update</param>
		/// <param name="pOperatorID">OperatorId of the person</param>
		public void UpdateMapDisplayLocation(string pLocNSize, string pfield, Guid pOperatorID, string workStationId)
		{
			// pfield serves both as the Operators column name and as the parameter name, so it
			// must be a valid column name. The update trigger on Operators is disabled first and
			// re-enabled at the end; the re-enable sits outside the try, so it also runs after a
			// failed update.
			string errorMessage = null;
			try
			{
				StringBuilder sqlQuery = null;
				DbCommand o_cmd = null;
				Database db = LiveConfigDB;

				// Disable the trigger
				EnableAllDBTriggers(false);

				sqlQuery = new StringBuilder();

				sqlQuery.Append(" UPDATE Operators SET " + pfield + " = " + DbNeutralParm(pfield) + ", LastWorkStation = " + DbNeutralParm("LastWorkStation") + " WHERE OperatorID = " + DbNeutralParm("OperatorID"));

				o_cmd = db.GetSqlStringCommand(sqlQuery.ToString());
				db.AddInParameter(o_cmd, pfield, DbType.String, pLocNSize);
				db.AddInParameter(o_cmd, "LastWorkStation", DbType.String, workStationId);
				db.AddInParameter(o_cmd, "OperatorID", DbType.Guid, pOperatorID);
				db.ExecuteNonQuery(o_cmd);


			}
			catch (Exception err)
			{
				errorMessage = "Error Update location and size" + Environment.NewLine + GetFullErrorMessage(err);
				
				if (Log != null) Log.ErrorFormat("UpdateMapDisplayLocation() Error: {0}", err);
			}
			// Enable the trigger
			EnableAllDBTriggers(true);
		}

		/// <summary>
		/// Despite the name, toggles only tr_Update_Operators on the Operators table of the live
		/// configuration database. Failures are logged and not rethrown, so the caller cannot see
		/// whether the trigger state changed.
		/// </summary>
		public void EnableAllDBTriggers(bool isEnable)
		{
			try
			{
				DbCommand cmd = null;
				Database db = LiveConfigDB;
				StringBuilder sqlQuery = new StringBuilder();

				if (isEnable)
				{
					sqlQuery.Append(" ENABLE TRIGGER tr_Update_Operators ON Operators");
				}
				else
				{
					sqlQuery.Append("DISABLE TRIGGER tr_Update_Operators ON Operators ");
				}
				cmd = db.GetSqlStringCommand(sqlQuery.ToString());
				db.ExecuteNonQuery(cmd);

			}
			catch (Exception err)
			{
				if (Log != null) Log.ErrorFormat("EnableAllDBTriggers() Error: {0}", err);
			}
		}

		#endregion

		/// <summary>
		/// Wraps DataAccessClass.SQLServerType and turns any exception into false.
		/// </summary>
		public bool IsFullSQLServer(string sqlserver)
		{
			bool result = false;
			try
			{
				DataAccessClass dac = new DataAccessClass();

				result = dac.SQLServerType(sqlserver);
			}
			catch (Exception err)
			{
				result = false;
				if (Log != null) Log.ErrorFormat("IsFullSQLServer() Error: {0}", err);
			}
			return result;
		}

		/// <summary>
		/// Wraps DataAccessClass.CheckSize for one table; an exception gives 0, the same value as a
		/// genuine zero result.
		/// </summary>
		public int CheckSize(string server, string database, string TableName)
		{
			int size = 0;
			try
			{
				DataAccessClass dac = new DataAccessClass();

				size = dac.CheckSize(server, database, TableName);
			}
			catch (Exception err)
			{
				size = 0;
				if (Log != null) Log.ErrorFormat("CheckSize() Error: {0}", err);
			}
			return size;
		}

		/// <summary>
		/// Stamps pLastUpdated into the LastUpdated column of each added or modified row, in every
		/// table that has that column; other rows and tables are skipped. A null or table-less
		/// DataSet does nothing.
		/// </summary>
		private void SetLastUpdated(DataSet dsAudit, DateTime pLastUpdated)
		{
			try
			{
				if (dsAudit != null && dsAudit.Tables.Count > 0)
				{
					foreach (DataTable dt in dsAudit.Tables)
					{
						foreach (DataRow dr in dt.Rows)
						{
							if (dr.RowState.Equals(DataRowState.Modified) || dr.RowState.Equals(DataRowState.Added))
							{
								if (dr.Table.Columns.Contains("LastUpdated"))
								{
									dr["LastUpdated"] = pLastUpdated;
									dr.EndEdit();
								}
							}
						}
					}
				}
			}
			catch (Exception err)
			{
				if (Log != null) Log.ErrorFormat("SetLastUpdated() Error: {0}", err);
			}
		}

		/// <summary>
		/// Runs ca_sp_InsertUpdatePanelTimeSchdule for one panel on the company's live
		/// configuration database, sending hasChanged in and reading the procedure's output back
		/// into it. When no parameter list comes back, hasChanged keeps its incoming value. No
		/// exception is caught in this method.
		/// </summary>
		public void InsertUpdatePanelTimeSchdule(int pCompanyNumber, int pPanelNo, string pLastWorkstation, ref bool hasChanged)
				{
					QueryParamList parameters = new QueryParamList();
			parameters.AddParam("pPanelNo", DbType.Int32, pPanelNo);
			parameters.AddParam("LastWorkstation", DbType.String, pLastWorkstation);
			parameters.AddParam("hasChanged", DbType.Boolean, hasChanged, System.Data.ParameterDirection.InputOutput);

			QueryParamList paramList = GetSPResultParams("ca_sp_InsertUpdatePanelTimeSchdule", parameters, GetLiveConfigDb(pCompanyNumber));

			if (paramList != null)
			{
				foreach (QueryParamObj param in paramList)
						{
					if (param.ParamName == "hasChanged")
					{
						hasChanged = (bool)param.ParamValue;
					}
				}
			}
		}

		public string UpdateDbAuditForUnusedBadgeEnableDisable(int pCompanyNumber, Guid pOperatorId, Guid personID,
																int facility, Int64 badge, Guid badgeCaObjectId, int autoBadgeOperationType, 
																string stringUnusedBadgeAuto)
		{
			// Sends the badge details, plus the live configuration server and database as
			// destination names, to ca_sp_UpdateDbAuditForUnusedBadgeEnableDisable and returns the
			// string DBExecStoredProc produces.
			QueryParamList parameters = new QueryParamList();
			parameters.AddParam("PersonID", DbType.Guid, personID);
			parameters.AddParam("Facility", DbType.Int32, facility);
			parameters.AddParam("Badge", DbType.Int64, badge);
			parameters.AddParam("Badge_caObjectId", DbType.Guid, badgeCaObjectId);
			parameters.AddParam("AutoBadgeOperationType", DbType.Int32, autoBadgeOperationType);
			parameters.AddParam("stringUnusedBadgeAuto", DbType.String, stringUnusedBadgeAuto);

			parameters.AddParam("DestSvrName", DbType.String, settings.LiveConfigurationServer);
			parameters.AddParam("DestDBName", DbType.String, settings.LiveConfigurationDatabase);

			return DBExecStoredProc("ca_sp_UpdateDbAuditForUnusedBadgeEnableDisable", parameters, pCompanyNumber);

		}

		#region Private Enums

		/// <summary>
		///     Enumeration of reports
		/// </summary>
		private enum ReportName
		{
			/// <summary>
			/// Values start at 0 and count up by one, so Modem is 4.
			/// </summary>
			AlertResponse = 0,
			FacilityCode,
			Holidays,
			AuditTrail,
			Modem
		}

		#endregion

		#region Public Enums

		/// <summary>
		///     Enumeration of tables used for reports
		/// </summary>
		public enum TableName
		{
			/// <summary>
			/// Numbering starts at 1 and counts up by one, so Badges is 5 and BadgesForParam, the
			/// last of the 34 entries, is 34.
			/// </summary>
			AccessGroups = 1,
			Groups,
			GroupsBadge,
			GroupsAlarmShunt,
			Badges,
			Departments,
			Companies,
			Locations,
			Supervisors,
			DatabaseList,
			Templates,
			DeviceList,
			AlertResponse,
			FacilityCode,
			Readers,
			Panels,
			APBReaders,
			InList,
			Operator,
			Modem,
			Links,
			UserGroups,
			SystemSettings,
			LockSettings,
			APBAreas,
			GroupsAPBReader,
			TelratixPanel,
			Nodes,
			Inputs,
			Relays,
			CategoryCounters,
			ActivityLinks,
			Composites,
			BadgesForParam
		}

		#endregion
	}
}
